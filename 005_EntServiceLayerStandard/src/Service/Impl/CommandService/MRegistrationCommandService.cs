/*
 * Runs a four-step mobile self-registration for a user record that already exists, one step per
 * call. Each call loads the user by id and checks that the email matches. It then branches on
 * RegistrationStep. "USREML" issues and emails a fresh verification code, "VERC" checks that code
 * and its expiry, and "PASSCPASS" checks the code again and stores the password. "SECQUEANS" saves
 * the security question and answer, switches the status from "P" to "A", inserts alerts and
 * returns the profile. Only status "P" may take any step, and the code row written in step one is
 * what steps two and three read back. Business failures are collected in AppErrors and the first
 * one is copied into ProblemDto, while unexpected exceptions are logged and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Mobile;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no per-request state in fields; everything for one call lives in the request DTO, the
    /// SessionContext and the response being built.
    /// </summary>
    public class MRegistrationCommandService: IMRegistrationCommandService
    {
        /// <summary>
        /// Used only by the final step, to insert alert rows for the user who has just been
        /// activated.
        /// </summary>
        private MAlertDao _mAlertDao;
        /// <summary>
        /// Holds verification-code rows: step one deletes the user's old rows and generates a new
        /// one, and steps two and three read it back by user id.
        /// </summary>
        private readonly MvMBLVerificationDao _mvMBLVerificationDao;
        /// <summary>
        /// Gives the MBLUSERSTS code-table row whose description is formatted into the IRPMBL008
        /// message when a user's status is not "P".
        /// </summary>
        private readonly CodeTableDao _CodeTableDao;
        /// <summary>
        /// Written with type 'E' at the start of steps two, three and four, before the status
        /// check, so attempts by users of any status are recorded.
        /// </summary>
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// Used only in step three to store the password; it reports back through an out flag and
        /// by adding to the shared AppErrors.
        /// </summary>
        private readonly IMvMblUserCommandService _mvMblUserCommandService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IMvUserCommandService _MvUserCommandService;
        private readonly IMvUserSecurityQueryService _MvUserSecurityQueryService;
        private readonly IMvUserSecurityCommandService _MvUserSecurityCommandService;
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        /// <summary>
        /// Turns the collected AppErrors into an MErrorDto so that the first message can be copied
        /// into the response.
        /// </summary>
        private readonly MobileServiceUtil _mobileServiceUtil;
        private AppLogger logger = new AppLogger(typeof(MRegistrationCommandService));
        /// <summary>
        /// Stores each injected dependency exactly as given; nothing is checked here, so a null one
        /// surfaces only when the step that uses it runs.
        /// </summary>
        public MRegistrationCommandService(MAlertDao mAlertDao, MvMBLVerificationDao mvMBLVerificationDao, CodeTableDao codeTableDao, ActivityLog activityLog, IMvMblUserCommandService mvMblUserCommandService,
                                                                                                 IMvUserQueryService mvUserQueryService, IMvUserCommandService mvUserCommandService, IMvUserSecurityCommandService mvUserSecurityCommandService,
                                                                                                 IMvUserSecurityQueryService mvUserSecurityQueryService, ICorrespondenceQueryService correspondenceQueryService, IMvRoleQueryService mvRoleQueryService ,MobileServiceUtil mobileServiceUtil)
        {
            _mobileServiceUtil = mobileServiceUtil;
            _MvRoleQueryService = mvRoleQueryService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _MvUserSecurityCommandService = mvUserSecurityCommandService;
            _MvUserSecurityQueryService = mvUserSecurityQueryService;
            _MvUserCommandService = mvUserCommandService;
            _MvUserQueryService = mvUserQueryService;
            _mAlertDao = mAlertDao;
            _mvMBLVerificationDao = mvMBLVerificationDao;
            _CodeTableDao = codeTableDao;
            _ActivityLog = activityLog;
            _mvMblUserCommandService = mvMblUserCommandService;
        }

        /// <summary>
        /// Returns a response whose flags show how far the step got. IsValidUser is set once the
        /// user passes the email and status checks, IsVerificationCodeValid is set once the code
        /// matches and has not expired, and IsUserCreated comes from insertUserDetails. Business
        /// failures do not throw; they end up in ProblemDto instead.
        /// </summary>
        public MRegistrationRespDto ExecuteRegistrationProcess(MRegistrationReqDto mRegRequestDto, SessionContext context)
        {
            logger.info("Entering into MRegistrationCommandService.ExecuteRegistrationProcess()");
            MRegistrationRespDto mRegistrationRespDto = new MRegistrationRespDto();
            AppErrors appErrors = new AppErrors();

            try
            {

                // A null result falls through to the outer else and yields IRPMBL015.
                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(mRegRequestDto.Userid);
                if (mvUserDto != null)
                {
                    // The context is filled before any step runs, so the activity log and
                    // insertUserDetails see the requesting user id, the web location and the
                    // REGISTRATIONFORM function.
                    context.UserId = mRegRequestDto.Userid;
                    context.OfficeId = Constants.UtilSettings.WebUserLocation;
                    context.IrpFunction = "REGISTRATIONFORM";

                    // The email comparison ignores case. A mismatch yields IRPMBL015, the same
                    // message as an unknown user id, so the caller cannot tell the two cases
                    // apart.
                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserEmail, mRegRequestDto.EmailId))
                    {

                        // Step one accepts the step name in any letter case, because the
                        // comparison ignores case, and the same holds for the other step names.
                        if (StringUtil.equalsIgnoreCase(mRegRequestDto.RegistrationStep, "USREML"))
                        {
                            //Step 1
                            if (mvUserDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(mvUserDto.UserEmail, mRegRequestDto.EmailId))
                                {
                                    // Only users whose status is "P" move on; any other status
                                    // leads to the IRPMBL008 branch below.
                                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "P"))
                                    {
                                        // Old codes are removed first, so that
                                        // GetVerificationDtoByUserid in later steps finds the code
                                        // just issued.
                                        _mvMBLVerificationDao.DeleteAllAuthCodeOfUser(mRegRequestDto.Userid);
                                        MobileVerificationDto mobileVerificationDto = new MobileVerificationDto();
                                        mobileVerificationDto.UserId = mRegRequestDto.Userid;
                                        mobileVerificationDto.StartTs = DateTime.Now;
                                        // Expiry is counted from now. For example, if
                                        // VerficationCodeExpirationTime were 10, a code issued at
                                        // 10:00 would expire at 10:10, and a check at 10:10:01
                                        // would fail with IRPMBL011.
                                        mobileVerificationDto.EndTs = DateTime.Now.AddMinutes(Constants.UtilSettings.VerficationCodeExpirationTime);
                                        mobileVerificationDto.CreateTs = DateTime.Now; ;
                                        mobileVerificationDto.CreateUserId = string.Empty;
                                        // The DAO creates and stores the code and returns it so
                                        // that it can be mailed.
                                        string authCode = _mvMBLVerificationDao.GenerateVerificationCode(mobileVerificationDto);
                                        LetterTemplateDto letterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(NotificationType.MobileSendVerificationCode, 1, "E");
                                        EmailVo emailVo = new EmailVo();
                                        emailVo.Subject = AppResources.lblMBLMailSubVerification;
                                        // The code reaches the mail template through the Status
                                        // field of EmailVo.
                                        emailVo.Status = authCode;
                                        string type = NotificationType.MobileSendVerificationCode;
                                        string letterTemplateFileName = letterTemplateDto.FileName;
                                        // The template path is built as EmailTemplate +
                                        // notification type + "/" + the file name taken from the
                                        // letter template row.
                                        string path = Constants.UtilSettings.EmailTemplate + NotificationType.MobileSendVerificationCode + "/" + letterTemplateFileName;
                                        MailSender mailSender = new MailSender(string.Empty, mvUserDto.UserEmail, "", type, path, true, emailVo, "");
                                        // If sending fails, ENTCLT21 is added, but IsValidUser is
                                        // still set to true and the new code stays stored.
                                        bool emailStatus = mailSender.send();
                                        if (!emailStatus)
                                        {
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT21")));
                                        }
                                        mRegistrationRespDto.IsValidUser = true;
                                    }
                                    else
                                    {
                                        // The status code is looked up in MBLUSERSTS, and its
                                        // description is placed into the IRPMBL008 text through
                                        // string.Format.
                                        string message = _CodeTableDao.getCodeTableDtoByCode("MBLUSERSTS", mvUserDto.UserStatusInd).getTableE();
                                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL008), message)));
                                    }
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL009)));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL015)));
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(mRegRequestDto.RegistrationStep, "VERC"))
                        {
                            //Step 2
                            if (mvUserDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(mvUserDto.UserEmail, mRegRequestDto.EmailId))
                                {
                                    // Logged before the status check, so every matched-email
                                    // attempt at verification is recorded.
                                    _ActivityLog.addActivityToLog(Convert.ToChar("E"),
                                      context.UserId, context.IPAddress, "REGISTRATION VERIFY", mvUserDto.AccountNo, 0, 0, 0, 0, " ", 0, false, context);

                                    // Sets IsValidUser only for status "P", even when the code
                                    // later fails.
                                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "P"))
                                    {
                                        mRegistrationRespDto.IsValidUser = true;
                                        MobileVerificationDto mobileVerificationDto = _mvMBLVerificationDao.GetVerificationDtoByUserid(mRegRequestDto.Userid);
                                        // The code comparison ignores case. A wrong code and an
                                        // expired code both give IRPMBL011.
                                        if (StringUtil.equalsIgnoreCase(mobileVerificationDto.AuthCode, mRegRequestDto.VerificationCode))
                                        {
                                            // The code counts as valid only while EndTs is
                                            // strictly later than the current time.
                                            if (mobileVerificationDto.EndTs.CompareTo(DateTime.Now) > 0)
                                            {
                                                mRegistrationRespDto.IsVerificationCodeValid = true;
                                            }
                                            else
                                            {
                                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL011)));
                                            }
                                        }
                                        else
                                        {
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL011)));
                                        }
                                    }
                                    else
                                    {
                                        string message = _CodeTableDao.getCodeTableDtoByCode("MBLUSERSTS", mvUserDto.UserStatusInd).getTableE();
                                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL008), message)));
                                    }
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL009)));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL015)));
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(mRegRequestDto.RegistrationStep, "PASSCPASS"))
                        {
                            //Step 3
                            if (mvUserDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(mvUserDto.UserEmail, mRegRequestDto.EmailId))
                                {
                                    _ActivityLog.addActivityToLog(Convert.ToChar("E"),
                                      context.UserId, context.IPAddress, "REGISTRATION PASSWORD", mvUserDto.AccountNo, 0, 0, 0, 0, " ", 0, false, context);
                                    // Step three needs status "P" as well, so it cannot run again
                                    // once step four has switched the user to "A".
                                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "P"))
                                    {

                                        mRegistrationRespDto.IsValidUser = true;
                                        // The code and expiry are checked again here in a single
                                        // condition, so the client must send the step-two code
                                        // again with the password, and it must still be unexpired.
                                        MobileVerificationDto mobileVerificationDto = _mvMBLVerificationDao.GetVerificationDtoByUserid(mRegRequestDto.Userid);
                                        if (StringUtil.equalsIgnoreCase(mobileVerificationDto.AuthCode, mRegRequestDto.VerificationCode)
                                            && mobileVerificationDto.EndTs.CompareTo(DateTime.Now) > 0)
                                        {
                                            mRegistrationRespDto.IsVerificationCodeValid = true;
                                            // The existing security row supplies the password's
                                            // effective and expiry dates, so they carry over
                                            // unchanged into the new row.
                                            MvUserSecurityDto mvUserSecurityDtoPrev = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(mvUserDto.UserId);

                                            MvUserSecurityDto mvUserSecurityDto = new MvUserSecurityDto();
                                            mvUserSecurityDto.UserId = mRegRequestDto.Userid;
                                            mvUserSecurityDto.PasswordEffTs = mvUserSecurityDtoPrev.PasswordEffTs;
                                            mvUserSecurityDto.PasswordExpDt = mvUserSecurityDtoPrev.PasswordExpDt;
                                            mvUserSecurityDto.UserPassword = mRegRequestDto.Password;
                                            mvUserSecurityDto.CreateTs = DateTime.Now;
                                            // The creating and updating user ids both come from
                                            // the user record's CreateUserid, not from the
                                            // session.
                                            mvUserSecurityDto.CreateUserid = mvUserDto.CreateUserid;
                                            mvUserSecurityDto.LastUpdTs = DateTime.Now;
                                            mvUserSecurityDto.LastUpdUserid = mvUserDto.CreateUserid;
                                            mvUserSecurityDto.OfficeId = Constants.UtilSettings.WebUserLocation;
                                            mvUserSecurityDto.WorkstationId = context.WorkstationId;
                                            bool isUpdatePwdIntoCms;
                                            // Passes an empty role list and the "PASSCPASS" step
                                            // name; any errors go into the same appErrors that
                                            // decides PassFailFlag below.
                                            _mvMblUserCommandService.insertUserDetails(mvUserDto, new List<MvUserRoleDto>(), mvUserSecurityDto,
                                                "PASSCPASS", context, out isUpdatePwdIntoCms, appErrors);
                                            // The out flag from insertUserDetails becomes
                                            // IsUserCreated, so a false value here is reported
                                            // even when no error was added.
                                            mRegistrationRespDto.IsUserCreated = isUpdatePwdIntoCms;

                                        }
                                        else
                                        {
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL011)));
                                        }
                                    }
                                    else
                                    {
                                        string message = _CodeTableDao.getCodeTableDtoByCode("MBLUSERSTS", mvUserDto.UserStatusInd).getTableE();
                                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL008), message)));
                                    }
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL009)));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL015)));
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(mRegRequestDto.RegistrationStep, "SECQUEANS"))
                        {
                            //Step 4 
                            if (mvUserDto != null)
                            {
                                if (StringUtil.equalsIgnoreCase(mvUserDto.UserEmail, mRegRequestDto.EmailId))
                                {
                                    // Step four checks no verification code; it needs only a
                                    // matching email and status "P".
                                    _ActivityLog.addActivityToLog(Convert.ToChar("E"),
                                    context.UserId, context.IPAddress, "REGISTRATION QUESTION ANSWER", mvUserDto.AccountNo, 0, 0, 0, 0, " ", 0, false, context);
                                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "P"))
                                    {
                                        mRegistrationRespDto.IsValidUser = true;
                                        // Updates the existing security row in place with the
                                        // question and answer, so the row from step three must
                                        // already exist.
                                        MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(mvUserDto.UserId);
                                        mvUserSecurityDto.UserSecretQuestion = mRegRequestDto.SecurityQuestion;
                                        mvUserSecurityDto.UserSecretAnswer = mRegRequestDto.SecurityAnswer;
                                        _MvUserSecurityCommandService.updateMvUserSecurityDto(mvUserSecurityDto);
                                        // Activation: once the status is "A", every later step for
                                        // this user fails the "P" check with IRPMBL008.
                                        mvUserDto.UserStatusInd = "A";
                                        _MvUserCommandService.updateMvUserDto(mvUserDto);
                                        // Alerts are inserted after the user row is updated, keyed
                                        // by the user id.
                                        _mAlertDao.insertAlertsMobileUserDto(mvUserDto.UserId);
                                        // The role is looked up by the name "DRIVER", and its id
                                        // is returned as a string in RoleId.
                                        MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDtoByName("DRIVER");
                                        mRegistrationRespDto.UserId = mvUserDto.UserId;
                                        mRegistrationRespDto.UserName = mvUserDto.UserName;
                                        mRegistrationRespDto.UserType = mvUserDto.UserType;
                                        mRegistrationRespDto.RoleId = mvRoleDto.RoleId.ToString();
                                        mRegistrationRespDto.Jur = mvUserDto.Jur;
                                        mRegistrationRespDto.EmailId = mvUserDto.UserEmail;
                                        // ContactNo is always returned empty, whatever the user
                                        // record holds.
                                        mRegistrationRespDto.ContactNo = string.Empty;
                                        mRegistrationRespDto.AccountNo = mvUserDto.AccountNo;
                                        mRegistrationRespDto.CreateUserId = mvUserDto.CreateUserid;
                                        // The timestamps are returned through DateTime.ToString,
                                        // so their format follows the current culture.
                                        mRegistrationRespDto.CreateTs = mvUserDto.CreateTs.ToString();
                                        mRegistrationRespDto.LastUpdTs = mvUserDto.LastUpdTs.ToString();
                                        mRegistrationRespDto.LastUpdUserId = mvUserDto.LastUpdUserid;
                                    }
                                    else
                                    {
                                        string message = _CodeTableDao.getCodeTableDtoByCode("MBLUSERSTS", mvUserDto.UserStatusInd).getTableE();
                                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL008), message)));
                                    }
                                }
                                else
                                {
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL009)));
                                }
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL015)));
                            }
                        }
                        else
                        {
                            // A missing or unknown step name yields IRPMBL010.
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL010)));
                        }
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL015)));
                    }
                }
                else
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMBL015)));
                }

                // A non-null result from extractErrors means at least one error was collected;
                // only then is PassFailFlag set to 2.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    mRegistrationRespDto.ProblemDto.PassFailFlag = 2;
                    MErrorDto mErrorDto = _mobileServiceUtil.ExtractErrorDetails(appErrors);
                    // Only the first entry in the error list is copied into Messages; any further
                    // errors are not returned.
                    if (mErrorDto != null && mErrorDto.ErrorList != null && mErrorDto.ErrorList.Count > 0)
                    {
                        mRegistrationRespDto.ProblemDto.Messages = _mobileServiceUtil.ExtractErrorDetails(appErrors).ErrorList[0].ErrorMessage;
                    }

                }
               
                }
            catch (Exception ex)
            {
                    // Exceptions are logged in full, then rethrown with the original as the inner
                    // exception, and any errors already collected are not returned.
                    logger.fatal("Exception in MRegistrationCommandService.ExecuteRegistrationProcess():" +ex?.ToString());
                    throw new Exception("Exception in MRegistrationCommandService.ExecuteRegistrationProcess():" + ex.Message, ex);
                }
                // Reached only on the normal path, because the catch block always rethrows.
                logger.info("Exiting from MRegistrationCommandService.ExecuteRegistrationProcess()");
                return mRegistrationRespDto;
            }
        
    }
}
