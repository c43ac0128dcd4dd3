/*
 * Manages work-queue rows and the gratis work-queue workflow. The plain insert, update and delete
 * methods pass straight to McsWorkQueueDao and wrap any failure. insertGratisWorkQueueDetails
 * combines several services inside one TransactionScope. It saves page comments, then loads the
 * queue by id, stamps its status and audit fields and updates it. When the status is the notify
 * value and an email was given, it also stores a queue-notification row and sends an email listing
 * the queue's reasons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using GenServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsWorkQueueCommandService : IMcsWorkQueueCommandService
    {
        /// <summary>
        /// Supplies ids for new notification rows and stores those rows; only the gratis workflow
        /// uses it.
        /// </summary>
        private readonly McsQueueNotificationDao _mcsQueueNotificationDao;
        private readonly McsWorkQueueDao _mcsWorkQueueDao;
        private readonly IMcsWorkQueueQueryService _iMcsWorkQueueQueryService;
        private readonly IMcsWorkQueueReasonsQueryService _iMcsWorkQueueReasonsQueryService;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly ICommentCommandService _iCommentCommandService;

        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueCommandService));

        public McsWorkQueueCommandService(McsQueueNotificationDao mcsQueueNotificationDao, McsWorkQueueDao mcsWorkQueueDao,
            IMcsWorkQueueQueryService iMcsWorkQueueQueryService, IMcsWorkQueueReasonsQueryService iMcsWorkQueueReasonsQueryService,
            ICorrespondenceCommandService iCorrespondenceCommandService, ICommentCommandService iCommentCommandService)
        {
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
            _iMcsWorkQueueReasonsQueryService = iMcsWorkQueueReasonsQueryService;
            _iMcsWorkQueueQueryService = iMcsWorkQueueQueryService;
            _mcsQueueNotificationDao = mcsQueueNotificationDao;
            _mcsWorkQueueDao = mcsWorkQueueDao;
            _iCommentCommandService = iCommentCommandService;
        }

        /// <summary>
        ///  This method is used to insert supervisor queue start and reasons 
        /// </summary>
        /// <param name="mcsWorkQueueDto">McsWorkQueueDto</param>
        public void insertMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto)
        {
            logger.debug("Entering McsWorkQueueCommandService.insertMcsWorkQueueDto()");
            try
            {
                _mcsWorkQueueDao.insertMcsWorkQueueDto(mcsWorkQueueDto);
            }
            catch (Exception ex)
            {
                // The rethrown message appends ex.GetBaseException(), whose string form holds the
                // innermost exception's type, message and stack trace. The immediate exception
                // stays as the inner exception.
                logger.fatal("Exception while fetching McsWorkQueueCommandService.insertMcsWorkQueueDto() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueCommandService.insertMcsWorkQueueDto() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueCommandService.insertMcsWorkQueueDto()");
        }

        /// <summary>
        ///  This method is used to update supervisor queue work start and reasons 
        /// </summary>
        /// <param name="mcsWorkQueueDto">McsWorkQueueDto</param>
        public void updateMcsWorkQueueDto(McsWorkQueueDto mcsWorkQueueDto)
        {
            logger.debug("Entering McsWorkQueueCommandService.updateMcsWorkQueueDto()");
            try
            {
                _mcsWorkQueueDao.updateMcsWorkQueueDto(mcsWorkQueueDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueCommandService.updateMcsWorkQueueDto() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueCommandService.updateMcsWorkQueueDto() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueCommandService.updateMcsWorkQueueDto()");
        }

        /// <summary>
        ///  This method is used to delete working Queue start and reasons 
        /// </summary>
        /// <param name="queueId">int</param>
        public void deleteMcsWorkQueueDto(int queueId)
        {
            logger.debug("Entering McsWorkQueueCommandService.deleteMcsWorkQueueDto()");
            try
            {
                // The row is addressed by queue id alone, and reasons linked to the queue are not
                // touched by this call.
                _mcsWorkQueueDao.deleteMcsWorkQueueDto(queueId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueCommandService.deleteMcsWorkQueueDto() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueCommandService.deleteMcsWorkQueueDto() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueCommandService.deleteMcsWorkQueueDto()");
        }

        /// <summary>
        /// This method is used to Insert Gratis Work Queue Details
        /// </summary>
        /// <param name="QueueId"> selected gratis queue id</param>
        /// <param name="Status">selected status from page</param>
        /// <param name="Email">selected/entered Email from page</param>
        /// <param name="commentVoList"></param>
        /// <param name="appErrors"></param>
        /// <param name="context"></param>
        public void insertGratisWorkQueueDetails(int QueueId, string Status, string Email, List<CommentDtoVO> commentVoList,
            AppErrors appErrors, SessionContext context)
        {
            logger.debug("Entering McsWorkQueueCommandService.insertGratisWorkQueueDetails()");
            // Uses ReadCommitted isolation with a timeout of
            // Constants.IrpSettings.TransactionTimeout minutes, because TimeSpan(0, m, 0) reads as
            // hours, minutes, seconds. A value of 5 gives a five-minute limit.
            var transOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                // TransactionScopeOption.Required joins a caller's ambient transaction if one
                // exists and otherwise starts a new one. Leaving the using block without Complete,
                // including through an exception, rolls the work back.
                using (var trxScope = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {
                    // Comments are saved first and under the same scope, so they roll back if the
                    // queue lookup finds nothing or a later step throws. "GWQ" and the blank
                    // trans-log value are passed as given.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, context, commentVoList, QueueId, 0,
                        "GWQ", (GenServiceLayer.Standard.Util.TransLog.BLANK));

                    McsWorkQueueDto mcsWorkQueueDto = _iMcsWorkQueueQueryService.getMcsWorkQueueDto(QueueId);
                    // When no queue row matches the id, the method returns quietly without
                    // completing the scope. The comments just saved are then discarded, and no
                    // error reaches the caller.
                    if (mcsWorkQueueDto != null)
                    {
                        mcsWorkQueueDto.Status = Status;
                        mcsWorkQueueDto.LastUpdUserid = context.UserId;
                        mcsWorkQueueDto.LastUpdTs = DateTime.Now;
                        mcsWorkQueueDto.OfficeId = context.OfficeId;
                        // Goes through this class's own update method, so a DAO failure is wrapped
                        // once there and again by the outer catch below.
                        updateMcsWorkQueueDto(mcsWorkQueueDto);
                        // The notification path runs only for the exact notify status string
                        // together with a non-empty email. Any other status just saves the
                        // comments and the updated queue row.
                        if (Status == Constants.GratisNotifictionStatus.Notify && !StringUtil.isEmpty(Email))
                        {
                            List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtoList =
                                _iMcsWorkQueueReasonsQueryService.getMcsWorkQueueReasonsDtoListByQueueId(QueueId);
                            // A queue with no reasons gets neither a notification row nor an
                            // email, but the status update still commits.
                            if (mcsWorkQueueReasonsDtoList.Count > 0)
                            {
                                //Creating Notification
                                McsQueueNotificationDto mcsQueueNotificationDto = new McsQueueNotificationDto();
                                // The notification id is whatever the DAO's getMaxUid returns,
                                // read inside the same transaction.
                                mcsQueueNotificationDto.NotificationId = _mcsQueueNotificationDao.getMaxUid();
                                mcsQueueNotificationDto.NotificationDate = DateTime.Now;
                                mcsQueueNotificationDto.NotificationType = "E";
                                mcsQueueNotificationDto.EmailId = Email ?? " ";
                                mcsQueueNotificationDto.CreateTs = DateTime.Now;
                                mcsQueueNotificationDto.CreateUserid = context.UserId;
                                mcsQueueNotificationDto.OfficeId = context.OfficeId;
                                mcsQueueNotificationDto.WorkstationId = context.WorkstationId;
                                mcsQueueNotificationDto.QueueId = mcsWorkQueueDto.QueueId;
                                _mcsQueueNotificationDao.insertMcsQueueNotificationDto(mcsQueueNotificationDto);

                                //Calling CorrespondenceCommandService
                                EmailVo mailVo = new EmailVo();
                                mailVo.Subject = AppResources.lblGratisWorkQueue;
                                // Reason texts are joined in list order, each followed by an HTML
                                // line break, so reasons "A" and "B" give "A<br/>B<br/>".
                                List<string> reasonsTextList = mcsWorkQueueReasonsDtoList.Select(a => a.ReasonTxt).ToList();
                                string reasonTxt = string.Empty;
                                foreach (string reasonTxtList in reasonsTextList)
                                {
                                    reasonTxt = reasonTxt + reasonTxtList + "<br/>";
                                }
                                mailVo.Reasons = reasonTxt;
                                string emailType = "GRATISWORKQUEUE";
                                mailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;

                                // Errors the email call returns are collected into appErrors, and
                                // only an exception from it rolls back the scope. Returned errors
                                // therefore still let the notification row and queue update
                                // commit.
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP", new List<string> { "" },
                                    mailVo, Email, emailType, "Email", null));
                            }
                        }
                        // Reached only when the queue row exists. Completing here commits the
                        // comments, the queue update and any notification together, or leaves them
                        // to the caller's transaction.
                        trxScope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueCommandService.insertGratisWorkQueueDetails() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueCommandService.insertGratisWorkQueueDetails() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueCommandService.insertGratisWorkQueueDetails()");
        }
    }
}
