/*
 * Service-layer commands for letter and email templates, notification records and outgoing mail,
 * with all storage done through injected DAOs. Saving an email template takes the stored maximum
 * version plus one and writes the text to an .xslt file under the EmailTemplate root. It then
 * inserts the template row and, where one applies, a report-notification row carrying that version
 * and the next uid. sendEmailForAllApp picks the highest stored version of a template, checks its
 * file, builds a positional parameter array from an EmailVo by template id and sends the mail,
 * copying failed batch notices to a support address. Most methods log entry and exit, and most
 * rethrow failures wrapped in a new Exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no per-call state in fields: everything a method needs arrives as arguments or comes
    /// from the injected DAOs and settings. Several write methods copy the caller's office, user id
    /// or workstation from the SessionContext onto the record before handing it to the DAO.
    /// </summary>
    public class CorrespondenceCommandService : ICorrespondenceCommandService
    {
        /// <summary>
        /// Template rows are addressed by template id, version and type. The methods here use it
        /// for version lookups, single-row reads, inserts, status updates and reading every version
        /// of a template.
        /// </summary>
        private readonly LetterTemplateDao _LetterTemplateDao;
        /// <summary>
        /// Used only by the template-field insert and update methods, which hand the DTO straight
        /// to it.
        /// </summary>
        private readonly TemplateFieldsDao _TemplateFieldsDao;
        /// <summary>
        /// Used to update letters and to read the stored letter whose Can is copied onto a new
        /// letter notification.
        /// </summary>
        private readonly LetterDao _LetterDao;
        /// <summary>
        /// Issues notification ids and stores notification rows. Email notifications take
        /// getNextNotificationId, while letter notifications take getMaxNotificationId plus one.
        /// </summary>
        private readonly LetterNotificationDao _LetterNotificationDao;
        /// <summary>
        /// Report-notification rows per template. They provide the default recipient address in
        /// sendEmailForAllApp and the uid sequence (getmaxUid plus one) for each new row written
        /// after a template version is saved.
        /// </summary>
        private readonly McsReportNotificationDao _McsReportNotificationDao;
        /// <summary>
        /// Static, so one logger is shared by every instance of the class.
        /// </summary>
        static AppLogger Applogger = new AppLogger(typeof(CorrespondenceCommandService));
        /// <summary>
        /// Supplies the EmailTemplate root folder, the default notification URL, the watermark text
        /// and the message lookups (ApplicationMessages, ErrorMessages) whose results fill the
        /// returned AppErrors.
        /// </summary>
        private readonly Utility.Standard.Interface.IUtilSettings utilSettings;
        /// <summary>
        /// Used only to turn the AppErrors result of sendEmailForAllApp into text for the info log.
        /// </summary>
        private readonly Utility.Standard.Interface.IAppUtil appUtil;

        public CorrespondenceCommandService(LetterTemplateDao letterTemplateDao,
                                            LetterNotificationDao letterNotificationDao,
                                            McsReportNotificationDao mcsReportNotificationDao,
                                            Utility.Standard.Interface.IUtilSettings utilSettings,
                                            Utility.Standard.Interface.IAppUtil appUtil,
                                            TemplateFieldsDao templateFieldsDao,
                                            LetterDao letterDao)
        {
            // The constructor only stores its arguments and validates none of them. A null
            // dependency therefore surfaces later, as a NullReferenceException inside the method
            // that first uses it.
            _LetterTemplateDao = letterTemplateDao;
            _LetterNotificationDao = letterNotificationDao;
            _TemplateFieldsDao = templateFieldsDao;
            _LetterDao = letterDao;
            _McsReportNotificationDao = mcsReportNotificationDao;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// Update for record UPDATE
        /// </summary>
        /// <param name="letterTemplateDto"></param>
        /// <param name="context"></param>
        /// <exception cref="System.Exception"></exception>
        public void updateLetterTemplateDto(LetterTemplateDto letterTemplateDto, SessionContext context)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.updateLetterTemplateDto()");
            try
            {
                // The caller's office always replaces whatever OfficeId the DTO carried. Every
                // other field is updated exactly as the caller set it.
                letterTemplateDto.OfficeId = context.OfficeId;
                _LetterTemplateDao.updateLetterTemplateDto(letterTemplateDto);
            }
            catch (Exception e)
            {
                // Apart from the batch method, every catch in this class follows this pattern: log
                // at fatal level, then throw a new Exception. That exception's message puts the
                // method name before the original message and its InnerException is the original.
                // Callers see one exception type but can still reach the cause.
                Applogger.fatal("Exception in CorrespondenceServiceImpl.updateLetterTemplateDto()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.updateLetterTemplateDto():" + e.Message, e);
            }
            // Exit is logged only when the update succeeded, because the catch rethrows and skips
            // this line.
            Applogger.debug("Exiting CorrespondenceServiceImpl.updateLetterTemplateDto()");

        }

        /// <summary>
        /// Based on credetentials entering into notification table for email records
        /// </summary>
        /// <param name="context"></param>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcyy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="supNbr"></param>
        /// <param name="emailId"></param>
        /// <param name="emailTemplateId"></param>
        /// <param name="notifyParameters"></param>
        /// <param name="attachments"></param>
        /// <param name="emailsent"></param>
        /// <exception cref="System.Exception"></exception>
        public void insertForEmailNotification(SessionContext context,
                                                int accountNbr,
                                                short fltNbr,
                                                short fltExpCcyy,
                                                short fltExpMm,
                                                short supNbr,
                                                string emailId,
                                                string emailTemplateId,
                                                string[] notifyParameters,
                                                string[] attachments, bool emailsent)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.insertForEmailNotification()");
            try
            {
                // Builds one EMAIL notification row that is not tied to a letter, marked by
                // LetterId 0. The target is the email address, and the account, fleet, expiry and
                // supplement numbers identify what the mail concerned.
                LetterNotificationDto letterNotificationDto = new LetterNotificationDto();
                letterNotificationDto.LetterId = 0;
                letterNotificationDto.NotificationType = "EMAIL";
                // The id is obtained from the DAO before the insert, so it is fixed on the DTO
                // rather than assigned by the insert itself.
                int notificationId = _LetterNotificationDao.getNextNotificationId();
                letterNotificationDto.NotificationId = notificationId;
                letterNotificationDto.NotificationTarget = emailId;
                letterNotificationDto.AccountNbr = accountNbr;
                letterNotificationDto.FltNbr = fltNbr;
                letterNotificationDto.FltExpCcyy = fltExpCcyy;
                letterNotificationDto.FltExpMm = fltExpMm;
                letterNotificationDto.SupNbr = supNbr;
                letterNotificationDto.EmailTemplateId = emailTemplateId;
                // The notification parameters are flattened into one string by StringUtil.join
                // with "~" as the separator. This keeps their order in a single column.
                letterNotificationDto.NotifyParameters = StringUtil.join(notifyParameters, "~");
                // A mail the caller has already delivered is recorded as SENT; anything else is
                // recorded as PEND.
                if (emailsent)
                {
                    letterNotificationDto.NotifyStatus = "SENT";
                }
                else
                {
                    letterNotificationDto.NotifyStatus = "PEND";
                }
                // NotifyDt holds the date only, because DateTime.Today has a midnight time part.
                // LastUpdTs below keeps the full local time of the insert.
                letterNotificationDto.NotifyDt = DateTime.Today;

                // Attachment paths are flattened the same way as the parameters, with "~" between
                // them.
                letterNotificationDto.AttachPath = StringUtil.join(attachments, "~");
                letterNotificationDto.WorkstationId = context.WorkstationId;
                letterNotificationDto.LastUpdTs = System.DateTime.Now;
                letterNotificationDto.LastUpdUserid = context.UserId;
                letterNotificationDto.OfficeId = context.OfficeId;
                // Nothing is returned, so the caller learns of a failure only through the wrapped
                // exception from the catch.
                _LetterNotificationDao.insertLetterNotificationDto(letterNotificationDto);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.insertForEmailNotification()", e);
                throw new Exception("Exception in CorrespondenceServiceImpl.insertForEmailNotification():" + e.Message, e);
            }
            finally
            {

            }



            Applogger.debug("Exiting CorrespondenceServiceImpl.insertForEmailNotification()");
        }


        /// <summary>
        /// Based on credetentials executing Notification batch process
        /// </summary>
        /// <param name="batchresponse"></param>
        /// <returns></returns>
        public AppErrors executeNotificationBatchProcess(BatchResponse batchresponse)
        {
            Applogger.debug("Entered into CorrespondenceServiceImpl.executeNotificationBatchProcess()");
            // batchresponse.Info collects a text trace for the batch caller, so the same entry and
            // exit markers appear there as in the application log.
            batchresponse.Info.AppendLine("Entered in CorrespondenceServiceImpl.executeNotificationBatchProcess()");
            AppErrors appErrors = new AppErrors();
            try
            {

            }
            catch (Exception ex)
            {
                batchresponse.ErrorMessage.AppendLine("Failure reason: " + ex.Message);
            }
            finally
            {

            }

            batchresponse.Info.AppendLine("Exited from CorrespondenceServiceImpl.executeNotificationBatchProcess()");
            Applogger.debug("Exited from CorrespondenceServiceImpl.executeNotificationBatchProcess()");
            return appErrors;
        }



        /// <summary>
        /// Done to insert record in the given table
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="letterTemplateDto"></param>
        /// <param name="EmailTemplateTxt"></param>
        /// <param name="TemplateFileNameTxt"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public AppErrors insertEmailTemplate(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, string EmailTemplateTxt, string TemplateFileNameTxt)
        {
            Applogger.debug("Entering EmailManagementServiceImpl.insertEmailTemplate()");
            // The raw text arguments are collected here only so the fatal log in the catch can
            // show them beside the serialized session context and DTO.
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();

            parameters.Add("EmailTemplateTxt", EmailTemplateTxt);
            parameters.Add("TemplateFileNameTxt", TemplateFileNameTxt);
            string TemplatePath;
            AppErrors appErrors = new AppErrors();

            try
            {
                // The next email ("E") version is one more than the highest stored for this id.
                // When the DAO reports 0 for an id with no versions, the first save becomes
                // version 1, which selects the GEN2018 message below.
                int version = _LetterTemplateDao.getMaxLetterVersionId(letterTemplateDto.TemplateId, "E") + 1;
                LetterTemplateDto dto = _LetterTemplateDao.getLetterTemplateDto(letterTemplateDto.TemplateId, version - 1, "E");

                // templateFolderName throws ArgumentException for an id that is not a single valid
                // file-name segment. It does so before any directory or file is touched, and the
                // catch then wraps that exception like any other failure.
                string templateFolder = templateFolderName(letterTemplateDto.TemplateId);
                // The file path is the EmailTemplate root, then the template id as a folder, then
                // "<id>_<version>.xslt". For template "REN", version 4, that is
                // <root>REN/REN_4.xslt. The root is concatenated directly, so the setting must
                // already end with a path separator.
                TemplatePath = utilSettings.EmailTemplate + templateFolder + "/" + templateFolder + "_" + version.ToString() + ".xslt";

                // FilePath is the same string as TemplatePath; only its directory part is checked
                // and created.
                string FilePath = TemplatePath;
                // Creating the folder on demand lets the first version of a new template id be
                // saved without preparing its directory in advance.
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(FilePath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
                }

                // The file is written before the row is inserted. A StreamWriter opened on a path
                // creates the file or truncates an existing one, so a file already at this path is
                // overwritten.
                System.IO.TextWriter txtWriter = new System.IO.StreamWriter(TemplatePath);
                txtWriter.Write(EmailTemplateTxt);
                txtWriter.Close();

                // The caller's own DTO is filled in and inserted as the new version row, so on
                // return it carries the stored version. Only the file-name part of the path is
                // stored, without the root or folder.
                letterTemplateDto.TemplateVersion = version;
                letterTemplateDto.FileName = System.IO.Path.GetFileName(TemplatePath);
                letterTemplateDto.CreateTs = DateTime.Now;
                // Both user-id fields hold the upper-cased session user id. The ToUpper call means
                // a null user id fails here, and the catch then wraps that failure.
                letterTemplateDto.CreateUserid = irpSessionContext.getUserId().ToUpper();
                letterTemplateDto.Description = TemplateFileNameTxt;
                // A new email version starts in status "P" with both dates left at
                // DateTime.MinValue. Its type is forced to "E" so that it matches the type used
                // for the version lookup above.
                letterTemplateDto.TemplateStat = "P";
                letterTemplateDto.EffDt = DateTime.MinValue;
                letterTemplateDto.ExpDt = DateTime.MinValue;
                letterTemplateDto.TemplateType = "E";
                letterTemplateDto.LastUpdTs = DateTime.Now;
                letterTemplateDto.LastUpdUserid = irpSessionContext.getUserId().ToUpper();
                letterTemplateDto.OfficeId = irpSessionContext.OfficeId;
                _LetterTemplateDao.insertLetterTemplateDto(letterTemplateDto);
                // Version 1 means no earlier email template existed for this id. The message
                // therefore tells a new template (GEN2018) apart from a new version of an existing
                // one (GEN2019), and both carry the template id.
                if (letterTemplateDto.TemplateVersion == 1)
                {
                    appErrors.addAppError(utilSettings.ApplicationMessages("GEN2018", new string[] { letterTemplateDto.TemplateId }));
                }
                else
                {

                    appErrors.addAppError(utilSettings.ApplicationMessages("GEN2019", new string[] { letterTemplateDto.TemplateId }));
                }

                // If the DAO returns a report-notification row for this template, that object is
                // updated with the new version and audit fields and inserted again under a new
                // uid. When it returns null, no notification row is written.
                McsReportNotificationDto mcsReportNotificationDto = null;
                mcsReportNotificationDto = _McsReportNotificationDao.getMaxUidMcsReportNotificationDtobyTemplateId(letterTemplateDto.TemplateId);
                if (mcsReportNotificationDto != null)
                {
                    mcsReportNotificationDto.TemplateVersion = letterTemplateDto.TemplateVersion;
                    mcsReportNotificationDto.LastUpdTs = DateTime.Now;
                    mcsReportNotificationDto.LastUpdUserid = irpSessionContext.getUserId().ToUpper();
                    mcsReportNotificationDto.OfficeId = irpSessionContext.OfficeId;
                    int uid = _McsReportNotificationDao.getmaxUid(letterTemplateDto.TemplateId);
                    // The uid is recomputed from getmaxUid rather than taken from the fetched row;
                    // for example, a current maximum of 7 gives 8.
                    mcsReportNotificationDto.Uid = uid + 1;
                    // The type copied here is "E", which was set on the template DTO above.
                    mcsReportNotificationDto.TemplateType = letterTemplateDto.TemplateType;
                    _McsReportNotificationDao.insertMcsReportNotificationDto(mcsReportNotificationDto);
                }



            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in EmailManagementServiceImpl.insertEmailTemplate()-Data[" + SerializationUtil.InvokeMethods(irpSessionContext) + "," + SerializationUtil.InvokeMethods(letterTemplateDto) + "," + SerializationUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new Exception("Exception in EmailManagementServiceImpl.insertEmailTemplate():" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting EmailManagementServiceImpl.insertEmailTemplate()");

            return appErrors;

        }


        /// <summary>
        /// Data updates made in the letter template table
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="letterTemplateDto"></param>
        /// <param name="EmailTemplateTxt"></param>
        /// <param name="TemplateFileNameTxt"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public AppErrors updateEmailTemplate(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt,
               String TemplateFileNameTxt)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.updateEmailTemplate()");
            AppErrors appErrors = new AppErrors();
            try
            {

                // Only the key fields of the passed DTO (id, version and type) matter here. The
                // stored row is reloaded and replaces the local reference, so any other values the
                // caller set are not written.
                letterTemplateDto = _LetterTemplateDao.getLetterTemplateDto(letterTemplateDto.TemplateId, letterTemplateDto.TemplateVersion, letterTemplateDto.TemplateType);
                // Status "D" is the only change made to the reloaded row before it is written
                // back.
                letterTemplateDto.TemplateStat = "D";

                _LetterTemplateDao.updateLetterTemplateDto(letterTemplateDto);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.updateEmailTemplate():" + e?.ToString());
                throw new Exception("Exception in CorrespondenceServiceImpl.updateEmailTemplate():" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.updateEmailTemplate()");
            // Nothing is ever added to this AppErrors, so success is signalled only by returning
            // without an exception.
            return appErrors;
        }

        /// <summary>
        /// Done to insert the email in the Send Recipient Email Table
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="letterTemplateDto"></param>
        /// <param name="EmailTemplateTxt"></param>
        /// <param name="TemplateFileNameTxt"></param>
        /// <param name="mcsReportNotificationDto"></param>
        /// <param name="TemplateType"></param>
        /// <returns></returns>
        public AppErrors insertSendRecipient(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt, String TemplateFileNameTxt, McsReportNotificationDto mcsReportNotificationDto, string TemplateType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.insertSendRecipient()");
            // As in insertEmailTemplate, these entries exist only for the fatal log in the catch.
            Dictionary<String, Object> parameters = new Dictionary<String, Object>();

            parameters.Add("EmailTemplateTxt", EmailTemplateTxt);
            parameters.Add("TemplateFileNameTxt", TemplateFileNameTxt);

            string TemplatePath;
            int uid = 1;
            string dirname;
            AppErrors appErrors = new AppErrors();
            try
            {
                // All DAO calls up to Complete run inside one ReadCommitted transaction scope.
                // Because of Required, it joins an ambient transaction if the caller already has
                // one. The timeout is TransactionTimeout minutes, so a setting of 5 gives
                // 00:05:00.
                using (TransactionScope txscope = new TransactionScope(TransactionScopeOption.Required, 
                                                 new System.Transactions.TransactionOptions
                                                 {
                                                     IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                                                     Timeout = new TimeSpan(0,
                                                                            Constants.IrpSettings.TransactionTimeout, 0)

                                                 }))
                {

                    {
                        // The version lookup always uses type "N", independent of the TemplateType
                        // that is later copied from the notification DTO onto the row.
                        int version = _LetterTemplateDao.getMaxLetterVersionId(letterTemplateDto.TemplateId, "N") + 1;
                        string templateFolder = templateFolderName(letterTemplateDto.TemplateId);
                        // The path is built as in insertEmailTemplate, so both methods share the
                        // same folder and file naming under the EmailTemplate root.
                        TemplatePath = utilSettings.EmailTemplate + templateFolder + "/" + templateFolder + "_" + version.ToString() + ".xslt";
                        dirname = TemplatePath;
                        if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(dirname)))
                        {
                            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(dirname));
                        }
                        using (System.IO.TextWriter txtWriter = new System.IO.StreamWriter(TemplatePath))
                        {
                            txtWriter.Write(EmailTemplateTxt);
                            txtWriter.Close();
                        }

                        // Unlike insertEmailTemplate, this method does not set TemplateStat.
                        // Whatever status the caller put on the DTO is inserted as is, and that
                        // status also decides whether PERMITCORR23 is added below.
                        letterTemplateDto.TemplateVersion = version;
                        letterTemplateDto.FileName = System.IO.Path.GetFileName(TemplatePath);
                        letterTemplateDto.CreateTs = DateTime.Now;
                        letterTemplateDto.CreateUserid = irpSessionContext.getUserId().ToUpper();
                        letterTemplateDto.Description = TemplateFileNameTxt;
                        letterTemplateDto.EffDt = DateTime.MinValue;
                        letterTemplateDto.ExpDt = DateTime.MinValue;
                        // The type comes from the notification DTO, so the template row and the
                        // notification row carry the same type.
                        letterTemplateDto.TemplateType = mcsReportNotificationDto.TemplateType;
                        letterTemplateDto.LastUpdTs = DateTime.Now;
                        letterTemplateDto.LastUpdUserid = irpSessionContext.getUserId().ToUpper();
                        letterTemplateDto.OfficeId = irpSessionContext.OfficeId;
                        _LetterTemplateDao.insertLetterTemplateDto(letterTemplateDto);
                        // The notification uid is one past getmaxUid for the notification's own
                        // TemplateId, so 3 becomes 4. Its version is the one just assigned to the
                        // template row.
                        uid = _McsReportNotificationDao.getmaxUid(mcsReportNotificationDto.TemplateId);
                        mcsReportNotificationDto.Uid = uid + 1;
                        mcsReportNotificationDto.TemplateVersion = version;
                        mcsReportNotificationDto.CreateTs = DateTime.Now;
                        mcsReportNotificationDto.CreateUserid = irpSessionContext.getUserId().ToUpper();
                        mcsReportNotificationDto.LastUpdTs = DateTime.Now;
                        mcsReportNotificationDto.LastUpdUserid = irpSessionContext.getUserId().ToUpper();
                        mcsReportNotificationDto.OfficeId = irpSessionContext.OfficeId;
                        mcsReportNotificationDto.WorkStationId = irpSessionContext.WorkstationId;
                        _McsReportNotificationDao.insertMcsReportNotificationDto(mcsReportNotificationDto);
                        // PERMITCORR22 is always added once the inserts succeed, with the caller's
                        // TemplateType argument as its parameter. PERMITCORR23 is added as well
                        // when the caller's status is "N" in any letter case.
                        appErrors.addAppError(utilSettings.ApplicationMessages("PERMITCORR22", new string[] { TemplateType }));
                        if (StringUtil.equalsIgnoreCase(letterTemplateDto.TemplateStat, "N"))
                        {
                            appErrors.addAppError(utilSettings.ApplicationMessages("PERMITCORR23", new string[] { TemplateType }));
                        }
                        // Complete is reached only when every step above has succeeded. If
                        // anything throws first, disposing the scope without Complete rolls the
                        // transaction back, and the catch then wraps the exception.
                        txscope.Complete();

                    }
                    
                }
            }
            catch (Exception e)
            {

                Applogger.fatal("Exception in CorrespondenceServiceImpl.insertSendRecipient()-Data[" + SerializationUtil.InvokeMethods(irpSessionContext) + "," + SerializationUtil.InvokeMethods(letterTemplateDto) + "," + SerializationUtil.GiveStringOfParas(parameters) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.insertSendRecipient():" + e.Message, e);
            }
            finally
            {


            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.insertSendRecipient()");
            return appErrors;

        }

        /// <summary>
        /// Returns the id unchanged when it can serve as one folder and file-name segment, and
        /// throws ArgumentException otherwise. It rejects null or empty ids, and ids made only of
        /// dots such as "." or "..", which name the current or parent directory. It also rejects
        /// any character the platform forbids in file names, and both slash characters, which are
        /// checked explicitly because the platform list need not contain both. For example, "REN"
        /// passes, while "a/b" and ".." throw.
        /// </summary>
        private static string templateFolderName(string templateId)
        {
            if (string.IsNullOrEmpty(templateId)
                || templateId.Trim('.').Length == 0
                || templateId.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0
                || templateId.IndexOfAny(new[] { '\\', '/' }) >= 0)
            {
                throw new ArgumentException("Invalid template id: " + templateId);
            }
            return templateId;
        }

        /// <summary>
        /// Updates notifications records
        /// </summary>
        /// <param name="context"></param>
        /// <param name="letterNotificationDto"></param>
        /// <exception cref="System.Exception"></exception>
        public void updateLetterNotificationDto(SessionContext context, LetterNotificationDto letterNotificationDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.updateLetterNotificationDto()");
            try
            {
                // The caller's workstation, user, office and the current time overwrite what the
                // DTO held. All other fields are written as given.
                letterNotificationDto.WorkstationId = context.WorkstationId;
                letterNotificationDto.LastUpdTs = System.DateTime.Now;
                letterNotificationDto.LastUpdUserid = context.UserId;
                letterNotificationDto.OfficeId = context.OfficeId;
                _LetterNotificationDao.updateLetterNotificationDto(letterNotificationDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.updateLetterNotificationDto():" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.updateLetterNotificationDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.updateLetterNotificationDto()");
        }




        /// <summary>
        /// Done to insert record in the given table
        /// </summary>
        /// <param name="context"></param>
        /// <param name="letterTemplateDto"></param>
        public void insertLetterTemplateForConfiguration(SessionContext context, LetterTemplateDto letterTemplateDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.insertLetterTemplateForConfiguration()");
            try
            {
                // This version lookup uses the DTO's own TemplateType, unlike the fixed "E" and
                // "N" used by the two email-template methods.
                int version = _LetterTemplateDao.getMaxLetterVersionId(letterTemplateDto.TemplateId, letterTemplateDto.TemplateType);
                letterTemplateDto.TemplateVersion = version + 1;
                // The file name and the description are both "<id>_<next>.xml". For id ABC with a
                // stored maximum of 2, that gives version 3 and ABC_3.xml. Only the row is stored;
                // this method writes no file.
                letterTemplateDto.FileName = letterTemplateDto.TemplateId + "_" + (version + 1).ToString() + ".xml";
                letterTemplateDto.CreateTs = DateTime.Now;
                letterTemplateDto.CreateUserid = context.UserId;
                letterTemplateDto.Description = letterTemplateDto.TemplateId + "_" + (version + 1).ToString() + ".xml";
                // This version takes effect at the current time, while ExpDt stays at MinValue;
                // the email-template methods leave EffDt at MinValue instead.
                letterTemplateDto.EffDt = DateTime.Now;
                letterTemplateDto.ExpDt = DateTime.MinValue;
                letterTemplateDto.LastUpdTs = DateTime.Now;
                letterTemplateDto.LastUpdUserid = context.UserId;
                letterTemplateDto.OfficeId = context.OfficeId;
                // TemplateStat and TemplateType are inserted exactly as the caller set them.
                _LetterTemplateDao.insertLetterTemplateDto(letterTemplateDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.insertLetterTemplateForConfiguration()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.insertLetterTemplateForConfiguration():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.insertLetterTemplateForConfiguration()");
        }


        /// <summary>
        /// Based on credentials send email for all Application
        /// </summary>
        /// <param name="context"></param>
        /// <param name="application"></param>
        /// <param name="attachment"></param>
        /// <param name="emailVo"></param>
        /// <param name="emailAddress"></param>
        /// <param name="templateId"></param>
        /// <param name="emailType"></param>
        /// <returns></returns>
        public AppErrors sendEmailForAllApp(SessionContext context, string application, List<string> attachment, EmailVo emailVo, string emailAddress, string templateId, string emailType = "Email", List<string> linkedresouces = null)
        {

            Applogger.debug("Entering CorrespondenceServiceImpl.sendEmailForAllApp()");
            AppErrors appErrors = new AppErrors();
            McsReportNotificationDto mcsReportNotificationDto = null;

            List<LetterTemplateDto> letterTemplageDtoList = new List<LetterTemplateDto>();
            string templateFileName = string.Empty;
            // sendEmail holds the result of the main send and chooses the confirmation message.
            // failvalue is set only by the batch-notification branch, and it triggers a second
            // copy to support.
            bool sendEmail = false;


            bool failvalue = false;

            string emailString;
            string[] array = null;

            try
            {
                // With no address supplied, the recipient is taken from the template's
                // report-notification row. If there is no such row, or its address is blank, the
                // method returns an empty AppErrors without sending anything or adding any
                // message.
                if (StringUtil.isBlank(emailAddress))
                {
                    mcsReportNotificationDto = _McsReportNotificationDao.getMaxUidMcsReportNotificationDtobyTemplateId(templateId);
                    if (mcsReportNotificationDto != null)
                    {
                        emailAddress = mcsReportNotificationDto.ReportRecipientEmail;
                    }


                }


                if (StringUtil.isNotBlank(emailAddress))
                {
                    // Every stored version of the template is read and the highest TemplateVersion
                    // wins. A newly inserted version is therefore the one used, whatever its
                    // status, subject to the "N"/"N" check below.
                    letterTemplageDtoList = _LetterTemplateDao.getLetterTemplateDtosOfAllTemplates(templateId, null, null);

                    LetterTemplateDto letterTemplateDto = letterTemplageDtoList.OrderByDescending(item => item.TemplateVersion).FirstOrDefault();
                    if (letterTemplateDto != null)
                    {
                        // The file path: root + id + "/" + stored FileName (the folder MailSender loads it from).
                        emailString = StringUtil.resolvePath(utilSettings.EmailTemplate + letterTemplateDto.TemplateId + "/" + letterTemplateDto.FileName);
                        templateFileName = letterTemplateDto.FileName;

                        // A template whose status and type are both "N" is refused with ENTBATCH11
                        // and no mail is sent. Any other combination goes on to the file check,
                        // where a missing file gives ENTBATCH3.
                        if (!(letterTemplateDto.TemplateStat == "N" && letterTemplateDto.TemplateType == "N"))
                        {
                            if (!System.IO.File.Exists(emailString))
                            {
                                appErrors.addAppError(utilSettings.ErrorMessages("ENTBATCH3"));
                            }
                            else
                            {
                                // Apart from empty strings and nulls, MailSender receives only the
                                // resolved address and the configured sender display name.
                                MailSender mailSender1 = new MailSender(null, string.Empty, Utility.Standard.Util.Constants.IrpSettings.MailAddressFromDisplayName, emailAddress, String.Empty, "", "");
                                // attachment must not be null, because a foreach over null throws.
                                // Blank entries are skipped rather than attached.
                                foreach (string v1 in attachment)
                                {
                                    if (StringUtil.isNotBlank(v1)) mailSender1.attachFile(v1);
                                }
                                // linkedresouces defaults to null and is handed to MailSender
                                // exactly as received.
                                mailSender1.attachLinkedResourceFile(linkedresouces);


                                // The list is later passed as an array, so the template receives
                                // values by position. Each branch appends in a fixed order, and
                                // reordering a branch changes what the template sees at each
                                // index. Index 0 is always MtUrl; for example, REN gives MtUrl,
                                // Subject and FleetExpyr.
                                List<string> parameters = new List<string>();
                                {
                                    // An empty MtUrl is replaced by the configured notification
                                    // URL and written back to emailVo. The template and the
                                    // support copy therefore see the same value.
                                    emailVo.MtUrl = string.IsNullOrEmpty(emailVo.MtUrl) ? utilSettings.AppUrlPathForEmailNotification : emailVo.MtUrl;
                                    parameters.Add(emailVo.MtUrl);
                                    // The branches are separate ifs, not else-if. An id listed in
                                    // two branches would get both sets of values appended, in the
                                    // order the branches appear.
                                    if (StringUtil.equalsIgnoreCase(templateId, "REN"))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                    }

                                    if(StringUtil.equalsIgnoreCase(templateId, "LetterTempNotification"))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.Comments.ToString());
                                    }



                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.EmailTemplateTxt.Template, Utility.Standard.Util.Constants.OO.EmailTemplateTxt.PermitAttachment }))
                                    {

                                        parameters.Add(emailVo.Subject);
                                        // isInvRepForContent is set on emailVo itself: "Y" when
                                        // the subject equals the fee-notice label, ignoring case,
                                        // and "N" otherwise. The same value is then added as the
                                        // next parameter.
                                        if(StringUtil.equalsIgnoreCase(emailVo.Subject, AppResources.lblFeeNotice)) 
                                        {
                                            emailVo.isInvRepForContent = "Y";
                                        }
                                        else
                                        {
                                            emailVo.isInvRepForContent = "N";
                                        }
                                        parameters.Add(emailVo.isInvRepForContent);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Utility.Standard.Util.Constants.EmailTemplateTxt.TemplateVersion))
                                    {
                                        parameters.Add(emailVo.Subject);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Utility.Standard.Util.Constants.OO.EmailTemplateTxt.HOLD_QUEUE_BATCH))
                                    {
                                        // Hold-queue mails get seven values after MtUrl: account,
                                        // application, legal name, permit type, application URL
                                        // and the two contact numbers.
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.ApplicationNbr.ToString());
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.PermitType);
                                        parameters.Add(emailVo.ApplUrl);
                                        parameters.Add(emailVo.JALROTORContactNo);
                                        parameters.Add(emailVo.JALROTORContactNo_Fr);

                                    }
                                    // Internal workflow notices start with the same seven values
                                    // as the hold-queue branch. They then add company, user, work
                                    // group, contact, route, dimension, axle, comment and
                                    // assignment fields, 45 values after MtUrl in all.
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.OO.EmailTemplateTxt.WorkflowIntUsrNewInQ, Utility.Standard.Util.Constants.OO.EmailTemplateTxt.WorkflowIntUsrStatusChng, Utility.Standard.Util.Constants.OO.EmailTemplateTxt.WorkflowIntUsrAssgndU,Utility.Standard.Util.Constants.OO.EmailTemplateTxt.PRMTQUEUEAPPSUMMARY }))
                                    {
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.ApplicationNbr.ToString());
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.PermitType);
                                        parameters.Add(emailVo.ApplUrl);
                                        parameters.Add(emailVo.JALROTORContactNo);
                                        parameters.Add(emailVo.JALROTORContactNo_Fr);
                                        parameters.Add(emailVo.CompanyName);
                                        parameters.Add(emailVo.ExtIntUserName);
                                        parameters.Add(emailVo.WorkGroup);
                                        parameters.Add(emailVo.SubmittedBy);
                                        parameters.Add(emailVo.ContactName);
                                        parameters.Add(emailVo.ContactEmail);
                                        parameters.Add(emailVo.RouteDetails);
                                        parameters.Add(emailVo.DatePeriod);
                                        parameters.Add(emailVo.LoadDesc);
                                        parameters.Add(emailVo.OverallWidth);
                                        parameters.Add(emailVo.OverallLength);
                                        parameters.Add(emailVo.OverallWeight);
                                        parameters.Add(emailVo.OverallHeight);
                                        parameters.Add(emailVo.VWAList);
                                        parameters.Add(emailVo.AxleDesc1);
                                        parameters.Add(emailVo.IsDisplayBFDetails);

                                        parameters.Add(emailVo.NAgvwr1);
                                        parameters.Add(emailVo.RAgvwr1);
                                        parameters.Add(emailVo.EAgvwr1);

                                        parameters.Add(emailVo.AxleDesc2);
                                        parameters.Add(emailVo.NAgvwr2);
                                        parameters.Add(emailVo.RAgvwr2);
                                        parameters.Add(emailVo.EAgvwr2);




                                        parameters.Add(emailVo.Conditions);
                                        parameters.Add(emailVo.GeneralPageCom);
                                        parameters.Add(emailVo.LoadNDimPageCom);
                                        parameters.Add(emailVo.AssRoutingPageCom);
                                        parameters.Add(emailVo.PermitCd);
                                        parameters.Add(emailVo.PrimaryAssignUserName);
                                        parameters.Add(emailVo.PrimaryAssignUserEmail);
                                        parameters.Add(emailVo.PermitCategory);
                                        parameters.Add(emailVo.BillingPageCom);
                                        parameters.Add(emailVo.ApplicationAppPageCom);
                                        parameters.Add(emailVo.Assignment);
                                        parameters.Add(emailVo.AssignedWorkGroup);
                                        parameters.Add(emailVo.AssignedUser);
                                        parameters.Add(emailVo.ChangedStatus);
                                        parameters.Add(emailVo.Message);
                                    }
                                    // External workflow notices take the same first seven values,
                                    // then company name, feedback comment and permit category, ten
                                    // values after MtUrl.
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.OO.EmailTemplateTxt.WorkflowExtUsrApproved, Utility.Standard.Util.Constants.OO.EmailTemplateTxt.WorkflowExtUsrDenied, Utility.Standard.Util.Constants.OO.EmailTemplateTxt.WorkflowExtUsrFeedback }))
                                    {
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.ApplicationNbr.ToString());
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.PermitType);
                                        parameters.Add(emailVo.ApplUrl);
                                        parameters.Add(emailVo.JALROTORContactNo);
                                        parameters.Add(emailVo.JALROTORContactNo_Fr);
                                        parameters.Add(emailVo.CompanyName);
                                        parameters.Add(emailVo.FeedbackComment);
                                        parameters.Add(emailVo.PermitCategory);




                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.OO.EmailTemplateTxt.PERMIT_VCE_TEMPLATE }))
                                    {
                                        parameters.Add(emailVo.PermitNumber);
                                        parameters.Add(emailVo.ApplicationNbr.ToString());
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.JALROTORContactNo);
                                        parameters.Add(emailVo.JALROTORContactNo_Fr);

                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.OO.EmailTemplateTxt.NOTIFICATION_FOR_ANNUAL_PERMIT }))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        // The account number is right-padded with spaces to 10
                                        // characters, so 12345 becomes "12345" followed by five
                                        // spaces. PadRight never truncates, so longer numbers stay
                                        // as they are.
                                        parameters.Add(emailVo.AccountNbr.ToString().PadRight(10, ' '));
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.ApplicationNbr.ToString());
                                        parameters.Add(emailVo.PermitNumber);
                                        parameters.Add(emailVo.EffDt);
                                        parameters.Add(emailVo.ExpDt);
                                        parameters.Add(emailVo.ContactEmail);
                                        parameters.Add(emailVo.JALROTORContactNo);
                                       

                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.Routing.EmailTemplateTxt.MANUAL_RESTRICTION_NOTIFICATION }))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        // Padded to 10 characters in the same way as in the
                                        // annual-permit branch.
                                        parameters.Add(emailVo.AccountNbr.ToString().PadRight(10, ' '));
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.PermitType);
                                        parameters.Add(emailVo.PermitNumber);
                                        parameters.Add(emailVo.ApplicationNbr.ToString());
                                        parameters.Add(emailVo.RestrictionSource);
                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Utility.Standard.Util.Constants.Routing.EmailTemplateTxt.MANUAL_RESTRICTION_NOTIFICATION_SMRY }))
                                    {
                                        parameters.Add(emailVo.LegalName);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.Customer))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.UserId);
                                        parameters.Add(emailVo.Password);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.CUSTMRG))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.OldAccountNbr.ToString());
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.OPEN_BUSINESS_PERIOD))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.CashDrId);
                                        parameters.Add(emailVo.BusinessDate);
                                        parameters.Add(emailVo.ContactEmail);
                                        parameters.Add(emailVo.CashDrUserId);
                                        parameters.Add(emailVo.LocationId);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.OO.EmailTemplateTxt.WRPERMITINFO))
                                    {
                                        parameters.Add(emailVo.PermitNumber);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.BATCH_NOTIFICATION))
                                    {
                                        // When WaterMarkTxt is set, it is appended to the subject
                                        // after " - ", so subject Run with watermark TEST becomes
                                        // "Run - TEST". emailVo.Subject itself is changed, so the
                                        // main mail and the support copy both carry the watermark.
                                        string watermark = emailVo.Subject;
                                        if (StringUtil.isNotBlank(utilSettings.WaterMarkTxt))
                                        {
                                            watermark = watermark + " - "
                                            + utilSettings.WaterMarkTxt;
                                            emailVo.Subject = watermark;
                                        }
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AssignedUser);
                                        parameters.Add(emailVo.Assignment);
                                        parameters.Add(emailVo.PermitCategory);
                                        parameters.Add(emailVo.PermitType);
                                        parameters.Add(emailVo.AssignedWorkGroup);
                                        // A PermitCategory equal to the upper-cased failed label,
                                        // compared ignoring case, marks the batch as failed. This
                                        // causes a second send to the support address after the
                                        // main one.
                                        if (StringUtil.equalsIgnoreCase(emailVo.PermitCategory, AppResources.lblfailed.ToUpper()))
                                        {
                                            failvalue = true;
                                        }
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.TGTFILEVINOVERRIDE))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.VIN);
                                        parameters.Add(emailVo.NewUSDOT);
                                        parameters.Add(emailVo.Jur);
                                        parameters.Add(emailVo.PlateNbr);
                                        parameters.Add(emailVo.OldUSDOT);
                                    }
                                    if(StringUtil.equalsIgnoreCase(templateId,Constants.NotificationType.SUSPENSION_NOTIFICATION)) {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.SUSPENSION_NOTIFICATION_WARNING))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.SuppNo);
                                        parameters.Add(emailVo.PermitType);

                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Constants.NotificationType.WEB_PROC_ACR, Constants.NotificationType.WEB_PROC_APR }))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.SuppNo);
                                        parameters.Add(emailVo.FeedbackComment);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.IRPAUDITAPPRVAL))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.SuppNo);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.PERMANENTVEHICLENOTIFICATION))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.SuppNo);
                                        parameters.Add(emailVo.LegalName);
                                    }

                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.WEB_PAYMENT_FAILED))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.PermitType);
                                        parameters.Add(emailVo.WorkGroup);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.IFTAAUDITAPPROVAL))
                                    {

                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo.ToString());
                                        parameters.Add(emailVo.EffDt);
                                        parameters.Add(emailVo.ExpDt);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.IFTALATETAXRETURN))
                                    {

                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.EffDt);
                                        parameters.Add(emailVo.ExpDt);
                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Constants.NotificationType.IFTARENEWALNOTICE, Constants.NotificationType.IFTAREVOKEDRENEWAL }))
                                    {
                                        parameters.Add(emailVo.rundate);
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.AddressLine);
                                        parameters.Add(emailVo.Juris);
                                        parameters.Add(emailVo.City);
                                        parameters.Add(emailVo.ZipCode);
                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Constants.NotificationType.IFTAWEBPROCACR, Constants.NotificationType.IFTAWEBPROCAPR }))
                                    {

                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.SuppNo);
                                        parameters.Add(emailVo.FuelType);
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FeedbackComment);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.FUELLICENSE))
                                    {
                                        parameters.Add(emailVo.Subject);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.QUATERLYTAXRETURNNOTICEFTAX))
                                    {
                                        parameters.Add(emailVo.rundate);
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.AddressLine);
                                        parameters.Add(emailVo.Juris);
                                        parameters.Add(emailVo.City);
                                        parameters.Add(emailVo.ZipCode);
                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Constants.NotificationType.FTAXWEBPROCACR, Constants.NotificationType.FTAXWEBPROCAPR }))
                                    {

                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.SuppNo);
                                        parameters.Add(emailVo.FuelType);
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FeedbackComment);
                                    }
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.IFTAQTRTAXRTNNOTICE))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.SuppNo);
                                    }
                                    // This template receives MtUrl twice, at index 0 and again at
                                    // index 1, with the subject following at index 2.
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.NotificationType.IRPVEHSAFTYNOTICE))
                                    {
                                        parameters.Add(emailVo.MtUrl);
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.FleetNo);
                                        parameters.Add(emailVo.FleetExpyr.ToString());
                                        parameters.Add(emailVo.FleetExpMonth);
                                        parameters.Add(emailVo.USDOT);
                                    }
                                    // The four self-registration ids share one parameter layout:
                                    // subject, TIN, then the public and rejected public comments.
                                    if (StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.SELF_REG_APPROVE) || StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.SELF_REG_REJECTED) ||
                                        StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.SELF_REG_ACCOUNT) || StringUtil.equalsIgnoreCase(templateId, Constants.EmailTemplateTxt.SELF_REG_SP_ACCESS))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.TIN);
                                        parameters.Add(emailVo.PublicComments);
                                        parameters.Add(emailVo.RejectedPublicComments);
                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Constants.NotificationType.AT_ASSIGN_AUDITOR_NOTIFICATION, Constants.NotificationType.AT_SUPERVISOR_NOTIFICATION }))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.ApplicationNbr.ToString());

                                    }
                                    if (StringUtil.equalsIgnoreCaseOr(templateId, new string[] { Constants.NotificationType.AT_SUPERVISOR_RECONSIDERATION_NOTIFY_Demo, Constants.NotificationType.AT_RECONSIDERATION_CARRIER_NOTIFY_Demo }))
                                    {
                                        parameters.Add(emailVo.Subject);
                                        parameters.Add(emailVo.WorkGroup);
                                        parameters.Add(emailVo.Status);
                                        parameters.Add(emailVo.AccountNbr.ToString());
                                        parameters.Add(emailVo.LegalName);
                                        parameters.Add(emailVo.ApplicationNbr.ToString());

                                    }
                                }

                                // The mail is rendered from the template file name and emailVo.
                                // The parameter list is passed as an array to this call and to
                                // the support copy below.
                                array = parameters.ToArray();
                                // sendEmail records only this main send. The support copy below
                                // has no effect on the message returned to the caller.
                                sendEmail = mailSender1.SendEmailFromTemplate(letterTemplateDto.FileName, emailVo, application, array);
                                // The support copy reuses the same template file, emailVo and
                                // parameter array, so it carries the watermarked subject set
                                // above.
                                if (failvalue)
                                {
                                    mailSendForBatchProcessFail(context, letterTemplateDto.FileName, emailVo, application, array, templateId, parameters, attachment);
                                }


                                // GEN1329 reports success, with the email type label (default
                                // "Email") and the lower-cased address. GEN4138 reports a failed
                                // send, with the lower-cased address.
                                if (sendEmail)
                                {
                                    appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1329, new string[] { emailType, emailAddress.ToLower() }));
                                }
                                else
                                {
                                    appErrors.addAppError(utilSettings.ApplicationMessages("GEN4138", new string[] { emailAddress.ToLower() }));
                                }
                            }
                        }
                        else
                        {
                            appErrors.addAppError(utilSettings.ErrorMessages("ENTBATCH11"));
                        }
                    }
                    else
                    {

                        // No stored version for the id gives GEN21, which carries the id.
                        appErrors.addAppError(utilSettings.ApplicationMessages("GEN21", new string[] { templateId }));
                    }

                }
            }
            finally
            {
                // There is no catch, so an exception from a DAO or from MailSender propagates to
                // the caller. This finally still logs whatever messages had been collected up to
                // that point.
                Applogger.info("CorrespondenceServiceImpl.sendEmailForAllApp() response:" +
                           appUtil.extractString(appErrors));
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.sendEmailForAllApp()");
            return appErrors;
        }



        /// <summary>
        /// Sends the batch failure mail to the support address
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fileName"></param>
        /// <param name="emailVo"></param>
        /// <param name="application"></param>
        /// <param name="array"></param>
        /// <param name="templateId"></param>
        /// <param name="parameters"></param>
        /// <param name="attachment"></param>
        public void mailSendForBatchProcessFail(SessionContext context, string fileName, EmailVo emailVo, string application, string[] array, string templateId, List<string> parameters, List<string> attachment)
        {

            // The recipient is the fixed SupportEmailID, and no sender display name is given. The
            // same template file, emailVo and parameter array as the main mail are used, while
            // linked resources are not attached.
            string emailString = Constants.IrpSettings.SupportEmailID;

            MailSender mailSender = new MailSender(null, string.Empty, null, emailString, null, "", "");

            // attachment must not be null here either; blank entries are skipped.
            foreach (string v1 in attachment)
            {
                if (StringUtil.isNotBlank(v1))
                {
                    mailSender.attachFile(v1);
                }
            }
            // The result of the send is discarded, so a failed support copy raises no message.
            // Only an exception from MailSender reaches the caller.
            mailSender.SendEmailFromTemplate(fileName, emailVo, application, array);
        }


        /// <summary>
        /// Data is updated or inserted in the Table
        /// </summary>
        /// <param name="letterTemplateDto"></param>
        public void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.insertLetterTemplateDto()");
            try
            {
                // Pure pass-through: no version, file name or audit fields are set here, so the
                // caller must fill the DTO completely.
                _LetterTemplateDao.insertLetterTemplateDto(letterTemplateDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.insertLetterTemplateDto()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.insertLetterTemplateDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.insertLetterTemplateDto()");
        }



        /// <summary>
        /// Data is updated or inserted in the Table
        /// </summary>
        /// <param name="templateFieldsDto"></param>
        public void insertTemplateFieldsDto(TemplateFieldsDto templateFieldsDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.insertTemplateFieldsDto()");
            try
            {
                // Hands the DTO to the DAO unchanged, with no audit stamping.
                _TemplateFieldsDao.insertTemplateFieldsDto(templateFieldsDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.insertTemplateFieldsDto()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.insertTemplateFieldsDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.insertTemplateFieldsDto()");
        }

        /// <summary>
        /// Data is updated or inserted in the Table
        /// </summary>
        /// <param name="templateFieldsDto"></param>
        public void updateTemplateFieldsDto(TemplateFieldsDto templateFieldsDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.updateTemplateFieldsDto()");
            try
            {
                // Hands the DTO to the DAO unchanged, with no audit stamping.
                _TemplateFieldsDao.updateTemplateFieldsDto(templateFieldsDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.updateTemplateFieldsDto()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.updateTemplateFieldsDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.updateTemplateFieldsDto()");
        }

        /// <summary>
        /// Data is updated or inserted in the Table
        /// </summary>
        /// <param name="notificationDto"></param>
        public void insertNotificationLetter(LetterNotificationDto notificationDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.insertLetterNotificationDto()");
            try
            {
                // The id is the current maximum plus one, read just before the insert, so 41
                // becomes 42.
                int notificationId = _LetterNotificationDao.getMaxNotificationId() + 1;
                notificationDto.setNotificationId(notificationId);
                // Every row inserted here gets location "CORESYS" and the current time. User,
                // office and workstation are left as the caller set them.
                notificationDto.setLocationOfRecord("CORESYS");
                notificationDto.setLastUpdTs(System.DateTime.Now);
                notificationDto.setCAN(_LetterDao.getLetterDto(notificationDto.getLetterId()).Can);   // the letter's account, which the recipients grid shows
                _LetterNotificationDao.insertLetterNotificationDto(notificationDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.insertLetterNotificationDto()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.insertLetterNotificationDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.insertLetterNotificationDto()");

        }

        /// <summary>
        /// Data is updated or inserted in the Table
        /// </summary>
        /// <param name="letterDto"></param>
        /// <exception cref="System.Exception"></exception>
        public void updateLetterDto(LetterDto letterDto)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.updateLetterDto()");
            try
            {
                // Hands the DTO to the DAO unchanged, with no audit stamping.
                _LetterDao.updateLetterDto(letterDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.updateLetterDto()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.updateLetterDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.updateLetterDto()");
        }
    }
}
