/*
 * Serves the correspondence screens and batch jobs with letter templates, template fields, letters
 * and notifications, mostly by forwarding each call to one data access object and, on failure,
 * writing a fatal log entry and throwing a new Exception that wraps the original. A few methods do
 * more. sendEmail builds and sends a message from a report notification and its template file, and
 * the two validators check form input and compile XSLT content. generateLetter checks supplied
 * field values against a template's field list, then writes a letter and its field values in one
 * transaction, while generateFreeFormLetter shapes a label-to-value map into the request that
 * generateLetter expects. Both generation paths translate between field ids and field labels
 * through two lazily filled dictionaries that live as long as the service instance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Linq;
using System.Data;
using System.Transactions;
using System.Xml;
using System.Xml.Xsl;

using Utility.Standard.Util;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;

using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using Utility.Standard.Resources;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Apart from the injected collaborators, the only instance state is the two field lookup
    /// caches, which are filled on first use and never cleared afterwards, so every later call on
    /// the same instance sees the field list as it was at that first load.
    /// </summary>
    public class CorrespondenceQueryService : ICorrespondenceQueryService
    {
        /// <summary>
        /// The constructor stores these data access objects without null checks, so a missing one
        /// surfaces as a NullReferenceException at its first use, which the wrapping methods then
        /// report as their own Exception.
        /// </summary>
        private readonly LetterTemplateDao _LetterTemplateDao;
        private readonly LetterDao _LetterDao;
        private readonly LetterFieldValueDao _LetterFieldValueDao;
        private readonly LetterCdFieldDao _LetterCdFieldDao;
        private readonly TemplateFieldsDao _TemplateFieldsDao;

        private readonly LetterNotificationDao _LetterNotificationDao;
        private readonly McsReportNotificationDao _McsReportNotificationDao;
        /// <summary>
        /// Supplies the email template folder and message texts; validateSenderRecipientProceedBtn
        /// reads most of its messages from Constants.UtilSettings but its duplicate-id message from
        /// this field, so both must know the same codes.
        /// </summary>
        private readonly IUtilSettings utilSettings;
        private readonly IAppUtil appUtil;

        /// <summary>
        /// The parameter order differs from the field order; the body only copies each argument
        /// into its field, so the order of the assignments has no effect.
        /// </summary>
        public CorrespondenceQueryService(LetterTemplateDao letterTemplateDao,
           LetterCdFieldDao letterCdFieldDao,
            LetterNotificationDao letterNotificationDao,
            McsReportNotificationDao mcsReportNotificationDao, 
            IUtilSettings utilSettings, IAppUtil appUtil, TemplateFieldsDao templateFieldsDao, LetterDao letterDao, LetterFieldValueDao letterFieldValueDao)
        {
            this._LetterTemplateDao = letterTemplateDao;
            this._LetterCdFieldDao = letterCdFieldDao;
            this._LetterDao = letterDao;
            this._LetterFieldValueDao = letterFieldValueDao;

            this._LetterNotificationDao = letterNotificationDao;
            this._McsReportNotificationDao = mcsReportNotificationDao;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
            _TemplateFieldsDao = templateFieldsDao;
        }

        #region PUBLIC SERVICE METHODS
        /**
        * This method will return LetterTemplateDto.
        */
        public LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDto()");

            // The dictionary exists only to render the inputs into the fatal log message if the
            // DAO call fails; it is not sent anywhere else.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("templateVersion", templateVersion);
            

            LetterTemplateDto letterTemplateDto = null;

            try
            {

               // The DAO result is returned unchanged, including when nothing matches; sendEmail
               // relies on this method, while generateLetter calls the DAO directly and turns a
               // null result into "Template not found.".
               letterTemplateDto = _LetterTemplateDao.getLetterTemplateDto(templateId, templateVersion, templateType);
                
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                // The original exception is kept as InnerException and its message is prefixed
                // with this method's name, so callers always receive a plain Exception whatever
                // type the DAO threw.
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDto()");
            return letterTemplateDto;
        }

        /**
        * This method will retrieve LetterTemplateDto's.
        */
        public List<LetterTemplateDto> getLetterTemplateDtos(string templateId,
           string catagory, string templateType, string applicationType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDtos()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("catagory", catagory);

            List<LetterTemplateDto> templateDtos = null;
            try
            {
                // Same wrapper pattern as getLetterTemplateDto, with templateType as a single
                // string; a later overload takes an array of types for the same query.
                templateDtos = _LetterTemplateDao.getLetterTemplateDtos(templateId, catagory, templateType, applicationType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDtos()");
            return templateDtos;
        }

        public List<LetterTemplateDto> getLetterTemplateDtosForAllTemplates(string templateId,string catagory, string applicationType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDtosForAllTemplates()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("catagory", catagory);

            List<LetterTemplateDto> templateDtos = null;

            try
            {
                // Uses the DAO's all-templates query, which takes no template type; category and
                // application type are passed as given.
                templateDtos = _LetterTemplateDao.getLetterTemplateDtosOfAllTemplates(templateId,catagory,applicationType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDtosForAllTemplates()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDtosForAllTemplates():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDtosForAllTemplates()");
            return templateDtos;
        }
        /**
       * This method will retrieve LetterCdFieldDto.
       */
        public LetterCdFieldDto getLetterCdFieldDto(string fieldId)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterCdFieldDto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fieldId", fieldId);

            LetterCdFieldDto letterCdFieldDto = null;

            try
            {              
               // Single-field lookup by id that goes to storage on every call, unlike the
               // FieldLabelByFieldId cache below.
               letterCdFieldDto = _LetterCdFieldDao.getLetterCdFieldDto(fieldId);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterCdFieldDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterCdFieldDto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterCdFieldDto()");
            return letterCdFieldDto;
        }

        /// <summary>
        /// Backing store for FieldLabelByFieldId, kept for the life of the instance, so fields
        /// added to storage after the first read are not seen by this instance.
        /// </summary>
        private Dictionary<string, string> fieldLabelByFieldId = new Dictionary<string, string>();
        public Dictionary<string, string> FieldLabelByFieldId
        {
            get
            {
                // An empty dictionary is the only sign that loading is needed: if the DAO returns
                // no fields, the next read queries again. Dictionary.Add throws ArgumentException
                // if two fields share a FieldId, and that exception reaches whoever read the
                // property.
                if (fieldLabelByFieldId.Count == 0)
                {
                    List<LetterCdFieldDto> letterCdFields = _LetterCdFieldDao.getLetterCdFieldDtos();
                    foreach (LetterCdFieldDto letterCdField in letterCdFields)
                    {
                        fieldLabelByFieldId.Add(letterCdField.FieldId, letterCdField.FieldLabel);
                    }
                }
                return fieldLabelByFieldId;
            }
        }

        private Dictionary<string, string> fieldIdByFieldLabel = new Dictionary<string, string>();
        public Dictionary<string, string> FieldIdByFieldLabel
        {
            get
            {
                // Mirror of FieldLabelByFieldId keyed by label; two fields with the same
                // FieldLabel make Add throw, and any lookup of a label that is not in the field
                // list throws KeyNotFoundException.
                if (fieldIdByFieldLabel.Count == 0)
                {
                    List<LetterCdFieldDto> letterCdFields = _LetterCdFieldDao.getLetterCdFieldDtos();
                    foreach (LetterCdFieldDto letterCdField in letterCdFields)
                    {
                        fieldIdByFieldLabel.Add(letterCdField.FieldLabel, letterCdField.FieldId);
                    }
                }
                return fieldIdByFieldLabel;
            }
        }


        /**
       * This method will retrieve LetterCdFieldDto.
       */
        public List<LetterCdFieldDto> getLetterCdFieldsDtos()
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterCdFieldsDtos()");


            List<LetterCdFieldDto> letterCdFieldDtos = null;

            try
            {
                // Returns a fresh list from the DAO each time; nothing here is cached, and the two
                // caches above load their own copies.
                letterCdFieldDtos = _LetterCdFieldDao.getLetterCdFieldDtos();
            }

            catch (Exception e)
            {
                
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterCdFieldsDtos():" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterCdFieldsDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterCdFieldsDtos()");
            return letterCdFieldDtos;
        }

        #endregion
       
       



        /// <summary>
        /// DateTime values are rendered through StringUtil so dates take its format; anything else
        /// uses Convert.ToString, which turns a null object into an empty string. Used only by
        /// generateFreeFormLetter.
        /// </summary>
        string convertToString(object value)
        {
            string stringValue = null;
            if (value is DateTime)
            {            
                stringValue = StringUtil.DateToString(StringUtil.ConvertToDateTime(value));
            }
            else
            {
                stringValue = Convert.ToString(value);
            }
            return stringValue;
        }

        public void sendEmail(string emailId)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.sendEmail()");

            try
            {
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.sendEmail():" + e);
                throw new Exception("Exception in CorrespondenceServiceImpl.sendEmail():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.sendEmail()");

        }

        /**
         * This method will retrieve maximum version id for a given template id.
         */
        public int getmaximumVersionId(string templateId, string templateType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getmaximumVersionId()");

            int maxVersionId = 0;

            try
            {
                // maxVersionId starts at 0 and is replaced by the DAO result; on failure the
                // method throws rather than returning that 0.
                maxVersionId = _LetterTemplateDao.getMaxLetterVersionId(templateId, templateType);
            }

            catch (Exception e)
            {           
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getmaximumVersionId():" + e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getmaximumVersionId():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getmaximumVersionId()");
            return maxVersionId;
        }

        /**
         * This method will retrieve.
         */
        public McsReportNotificationDto getMcsReportNotificationDtobyAppTypandReporname(string appType, string reportname)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getMcsReportNotificationDtobyAppTypandReporname()");

            McsReportNotificationDto mcsReportNotificationDto = null;

            try
            {

                // The arguments are passed in the order application type, report name; sendEmail
                // calls this with its application and moduleId parameters in that order.
                mcsReportNotificationDto = _McsReportNotificationDao.getMcsReportNotificationDtobyAppTypandReporname(appType, reportname);

            }
            catch (Exception e)
            {       
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getMcsReportNotificationDtobyAppTypandReporname():" + e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getMcsReportNotificationDtobyAppTypandReporname():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getMcsReportNotificationDtobyAppTypandReporname()");
            return mcsReportNotificationDto;
        }

        /// <summary>
        /// Exceptions raised inside the try block are caught and only their message is appended to
        /// the returned AppErrors, so callers must read it for both success and failure messages
        /// rather than relying on an exception.
        /// </summary>
        public AppErrors sendEmail(string moduleId, string application, string attechment, EmailVo emailVo, string emailAddress)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.sendEmail()");

            AppErrors appErrors = new AppErrors();

            try
            {
                bool emailSent = false;
                String[] filePaths = null;
                int templateVersion;
                
               
                // The notification is found by application type and report name; when none exists
                // the method returns an empty AppErrors and sends nothing.
                McsReportNotificationDto mcsReportNotificationDto = getMcsReportNotificationDtobyAppTypandReporname(application, moduleId);
                if (mcsReportNotificationDto != null)
                {
                    templateVersion = mcsReportNotificationDto.TemplateVersion;
                  
                    // A wrapped exception rethrown by getLetterTemplateDto lands in the catch
                    // below as an error message; a null template makes the next line throw a
                    // NullReferenceException, reported the same way.
                    LetterTemplateDto letterTemplateDto = getLetterTemplateDto(mcsReportNotificationDto.TemplateId, mcsReportNotificationDto.TemplateVersion,mcsReportNotificationDto.TemplateType);
                    // The path is the configured email template folder, then the template id as a
                    // subfolder, then the file name; e.g. folder "C:\Templates\", id "WELCOME" and
                    // file "w.xslt" give "C:\Templates\WELCOME\w.xslt". No separator is added
                    // after the folder, so the setting must end with one.
                    String emailTemplate = utilSettings.EmailTemplate + letterTemplateDto.TemplateId + "\\" + letterTemplateDto.FileName;

                    // The branch is skipped, silently, only when both TemplateStat and
                    // TemplateType equal "N"; any other combination goes on to the file check.
                    if (letterTemplateDto.TemplateStat != "N" || letterTemplateDto.TemplateType != "N")
                    {
                        //check file exists
                        if (!File.Exists(emailTemplate))
                        {
                            // ENTBATCH3 is the message for a template file that is not on disk; in
                            // that case nothing is sent.
                            appErrors.addAppError(utilSettings.ErrorMessages("ENTBATCH3"));
                        }

                        else
                        {
                            // A non-blank emailAddress overwrites the recipient on the
                            // notification object itself, so the override is also the address
                            // quoted in the GEN4091 or GEN4138 message.
                            if (StringUtil.isNotBlank(emailAddress))
                            {
                                mcsReportNotificationDto.ReportRecipientEmail = emailAddress;
                            }
                            // Sender and recipient come from the notification; the remaining
                            // constructor arguments are left null or empty.
                            MailSender mailSender = new MailSender(null, mcsReportNotificationDto.ReportSenderEmail, null, mcsReportNotificationDto.ReportRecipientEmail, null, "", "");
                            // The attachment path is added only when it is non-empty; a blank
                            // attechment sends the mail without attachments.
                            if (!StringUtil.isEmpty(attechment))
                            {
                                mailSender.attachFile(attechment);
                            }
                            // application is reassigned to "ENT" here, so the caller's value only
                            // affects the notification lookup above and never reaches the sender.
                            application = "ENT";
                            // Only the template's file name is passed here, not the full path
                            // checked above, and filePaths is still null at this point.
                            emailSent = mailSender.SendEmailFromTemplate(letterTemplateDto.FileName, emailVo, application, filePaths);

                            if (emailSent)
                            {
                                // Both outcomes are reported through AppErrors, GEN4091 when
                                // SendEmailFromTemplate returns true and GEN4138 otherwise, each
                                // quoting the recipient address.
                                appErrors.addAppError(utilSettings.ApplicationMessages("GEN4091", new[] { mcsReportNotificationDto.ReportRecipientEmail }));
                            }
                            else
                            {
                                appErrors.addAppError(utilSettings.ApplicationMessages("GEN4138", new[] { mcsReportNotificationDto.ReportRecipientEmail }));
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.sendEmail():" + e);
                // Only the message text reaches the caller; the full exception with its stack
                // trace goes to the fatal log.
                appErrors.addAppError(e.Message);
            }
            finally
            {
                // The finally block runs on every exit path, including the no-notification case,
                // and logs the collected messages as the response.
                Applogger.info("CorrespondenceServiceImpl.sendEmail() response:" + appUtil.extractString(appErrors));
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.sendEmail()");
            return appErrors;
        }

        public List<LetterTemplateDto> getLetterTemplateDtos(string templateId,
           string category, string[] templateType, string applicationType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDtos()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("catagory", category);

            List<LetterTemplateDto> templateDtos = null;
            try
            {
                // Same as the single-type overload except that templateType is an array handed to
                // the DAO's matching overload.
                templateDtos = _LetterTemplateDao.getLetterTemplateDtos(templateId, category, templateType, applicationType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDtos()");
            return templateDtos;
        }

        /// <summary>
        /// Errors are collected rather than thrown. The required-id and extension checks run first,
        /// the duplicate-id check runs only if they found nothing, and the XSLT compile check
        /// always runs. FileName must be non-null because ToUpper is called on it outside any try;
        /// TemplateContent is dereferenced inside the try, so a null content ends up as GEN2001.
        /// </summary>
        public AppErrors ValidateEmailTemplate(EmailTemplateVo emailTemplateVo, SessionContext context)
        {
            AppErrors appErrors = new AppErrors();

            if (StringUtil.isBlank(emailTemplateVo.TemplateId))
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblEmailTemplateId}));
            }
            // Path.GetExtension of the upper-cased name must equal ".XSLT" exactly, so "mail.xslt"
            // and "MAIL.XSLT" pass, while "mail.xsl" or a name without an extension adds
            // PERMITCORR14.
            if (Path.GetExtension(emailTemplateVo.FileName.ToUpper()) != ".XSLT")
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("PERMITCORR14").getMessage()); //Please upload the Letter Template of type .xsl or .xslt.
            }
            //Check for duplicate templateId, not in Letter Maintenance screen
            if (appUtil.extractErrors(appErrors) == null)
            {
                // Compared ignoring case; under any other session function an id that already
                // exists is accepted without the PERMITCORR11 error.
                if (StringUtil.equalsIgnoreCase(context.IrpFunction, "EMAILCREATETEMP"))
                {
                    // Looks up email templates (type "E") with the trimmed id, no category and an
                    // empty application type; any row returned counts as a duplicate.
                    List<LetterTemplateDto> letterTemplateDtos = getLetterTemplateDtos(emailTemplateVo.TemplateId.Trim(), null, "E", "");
                    if (letterTemplateDtos.Count > 0)
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages("PERMITCORR11", new string[] { emailTemplateVo.TemplateId.Trim() }));
                    }
                }
            }
            // Blank or whitespace-only content skips the compile entirely, so an empty template
            // produces no GEN2001 error here.
            try
            {
                // Loading the stylesheet only proves that it compiles; any load failure becomes
                // the GEN2001 message. "&amp;" is replaced before decoding so that the decode does
                // not produce a bare ampersand.
                if (emailTemplateVo.TemplateContent.ToString().Trim() != "")
                {
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    String s = emailTemplateVo.TemplateContent.Replace("&amp;", "AND");
                    // HTML-decoding turns entity-escaped markup from the form, e.g.
                    // "&lt;xsl:stylesheet&gt;", back into real tags before XmlReader parses it.
                    StringReader stringReader = new StringReader(HttpUtility.HtmlDecode(s));
                    XmlReader xmlReader = XmlReader.Create(stringReader);
                    // Load compiles the stylesheet; the compiled transform is not kept, because
                    // this step exists only as a check.
                    xslt.Load(xmlReader);
                    xmlReader.Close();
                    stringReader.Close();
                }

            }
            catch (Exception)
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("GEN2001", new string[] { AppResources.lblTemplate }));
            }
            return appErrors;
        }
        /**
                * This method will retrieve LetterTemplateDto's.
               */
        public DataSet getLetterTemplateDtos(int CurrentIndex, int BlockSize,
                string SortExpression, SortDirection SortDirection, string templateId,
                    string catagory, string templateType, string applicationType, ref int totalCount)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDtos()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("catagory", catagory);

            DataSet ds = null;
            try
            {
                // totalCount is passed by reference straight to the DAO, so whatever count the DAO
                // assigns reaches the caller; the paging and sort arguments are forwarded
                // untouched.
                ds = _LetterTemplateDao.getLetterTemplateDtos(CurrentIndex, BlockSize,
                 SortExpression, SortDirection, templateId,
                 catagory, templateType, applicationType, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDtos()");
            return ds;
        }


        /**
      * This method will retrieve LetterNotificationDto's.
      */
        public LetterNotificationDto getLetterNotificationDto(int accountNbr,
            short fltNbr, short fltExpCcyy, short fltExpMm,
            short supNbr, string emailTemplateId)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterNotificationDto()");


            LetterNotificationDto letterNotificationDto = null;

            try
            {
                // All six keys are forwarded as given; unlike most wrappers here no input
                // dictionary is built, so the failure log carries only the exception.
                letterNotificationDto = _LetterNotificationDao.getLetterNotificationDto(accountNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr, emailTemplateId);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterNotificationDto():" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterNotificationDto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterNotificationDto()");
            return letterNotificationDto;
        }
        /**
      * This method will retrieve list of LetterNotificationDto's.
      */
        public List<LetterNotificationDto> getLetterNotificationDtos(string[] statusesNotIn)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterNotificationDtos()");

            List<LetterNotificationDto> letterNotificationDtos = null;

            try
            {
                // statusesNotIn is forwarded as is; which rows a null or empty array selects is
                // decided by the DAO.
                letterNotificationDtos = _LetterNotificationDao.getLetterNotificationDtos(statusesNotIn);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterNotificationDtos():" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterNotificationDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterNotificationDtos()");
            return letterNotificationDtos;
        }


        #region Batch Processing Methods

        public List<LetterTemplateDto> getAllMaxActiveLetterTemplates()
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getAllMaxActiveLetterTemplates().");
            List<LetterTemplateDto> templates = null;

            try
            {
                // Takes no filters and returns the DAO list unchanged; on failure no inputs are
                // logged because there are none.
                templates = _LetterTemplateDao.getAllMaxActiveLetterTemplates();
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getAllMaxActiveLetterTemplates(): " + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getAllMaxActiveLetterTemplates():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getAllMaxActiveLetterTemplates().");
            return templates;
        }

        #endregion

        /// <summary>
        /// Every check appends to the same AppErrors and none returns early, so one call can report
        /// every missing or malformed field at once; only the final compile check is guarded by
        /// try/catch.
        /// </summary>
        public AppErrors validateSenderRecipientProceedBtn(SenderRecipientVo model)
        {
            AppErrors appErrors = new AppErrors();

            string templateName = StringUtil.trimToEmpty(model.TemplateName);
            string templateId = StringUtil.trimToEmpty(model.TemplateId);
            string emailRecipient = StringUtil.trimToEmpty(model.RecipientEmail);
            string emailSender = StringUtil.trimToEmpty(model.SenderEmail);
        string template = StringUtil.trimToEmpty(model.Template);
            if (!StringUtil.isBlank(templateName))
            {
                // The extension check runs only for a non-blank name; a blank name is reported by
                // the required-name check further down instead.
                if (Path.GetExtension(templateName.ToUpper()) != ".XSLT")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR14")); //Please upload the Letter Template of type .xsl or .xslt.
                }
            }
            //Validate ApplicationType
            if (StringUtil.isBlank(StringUtil.trimToEmpty(model.SelectedApplicationType)))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblApplicationType }));
            }

            //Validate ReportType
            if (StringUtil.isBlank(StringUtil.trimToEmpty(model.SelectedReportType)))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblReportType }));
            }

            //Validate OwnerName
            if (StringUtil.isBlank(StringUtil.trimToEmpty(model.OwnerName)))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblOwnerName }));
            }

            //Validate senderEmail
            if (StringUtil.isBlank(StringUtil.trimToEmpty(model.SenderEmail)))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblSenderEmailId }));
            }

            //Validate recipientEmail

            if (!model.IsRecipientEmailReadOnly)
            {
                if (StringUtil.isBlank(emailRecipient))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblRecipientEmai }));
                }
            }

            //Validate TemplateId
            if (StringUtil.isBlank(templateId))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblTemplateId }));
            }
            //Validate TemplateName
            if (StringUtil.isBlank(templateName))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblTemplatName }));
            }
            //Validate CL_CLTR_EMAIL_TEMPLATE
            if (StringUtil.isBlank(template))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblTemplate }));
            }

            //Validate email address
            if (StringUtil.isNotBlank(emailRecipient))
            {
                // Format checks run only on non-blank addresses, so a blank address yields just
                // the required-field message and not a second format error.
                appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblRecipientEmai, emailRecipient));
            }

            if (StringUtil.isNotBlank(emailSender))
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblSenderEmailId, emailSender));
            }

            //Check for duplicate templateId
            List<LetterTemplateDto> templateDtos = getLetterTemplateDtos(templateId.Trim(), null, "E", "");
            // Unlike ValidateEmailTemplate, this duplicate check runs unconditionally, even when
            // earlier checks failed or templateId is blank; any email-type row returned for the
            // trimmed id counts as a duplicate.
            if (templateDtos.Count > 0)
            {
                appErrors.addAppError(utilSettings.ApplicationMessages("PERMITCORR11", new string[] { templateId.Trim() }));
            }
            try
            {
                // The template text is compiled as given, without the HtmlDecode and "&amp;"
                // replacement used in ValidateEmailTemplate, so it must already be plain XSLT
                // markup to pass.
                if (template != "")
                {
                    XslCompiledTransform xsltcompile = new XslCompiledTransform();
                    StringReader stringReader = new StringReader(template);
                    XmlReader xmlReader = XmlReader.Create(stringReader);
                    xsltcompile.Load(xmlReader);
                    xmlReader.Close();
                    stringReader.Close();
                }
            }
            catch (Exception)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2001", new string[] { AppResources.lblTemplate }));
            }
            return appErrors;
        }

        /**
         * This method will retrieve LetterTemplateDto.
         */
        public LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType,string applicationType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("templateVersion", templateVersion);
            data.Add("templateType", templateType);
            data.Add("applicationType", applicationType);

            LetterTemplateDto letterTemplateDto = null;

            try
            {
                // Four-key variant that also narrows by applicationType; this one logs all four
                // inputs on failure.
                letterTemplateDto = _LetterTemplateDao.getLetterTemplateDto(templateId, templateVersion, templateType, applicationType);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDto()");
            return letterTemplateDto;
        }

        /**
        * This method will retrieve maximum version id for a given template id.
        */
        public int getmaximumVersionId(string templateId, string templateType,string applicationType)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getmaximumVersionId()");

            int maxVersionId = 0;

            try
            {
                // Same as the two-argument getmaximumVersionId with applicationType added to the
                // DAO query; it throws rather than returning 0 on failure.
                maxVersionId = _LetterTemplateDao.getMaxLetterVersionId(templateId, templateType, applicationType);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getmaximumVersionId():" + e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getmaximumVersionId():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getmaximumVersionId()");
            return maxVersionId;
        }

        public DataSet getTemplateIDAutoComplete(string prefixText, int count)
        {
            DataSet ds = null;
            Applogger.debug("Entering CorrespondenceServiceImpl.getTemplateIDAutoComplete()");
            try
            {
                // prefixText and count go to the DAO unchanged; no input dictionary is built for
                // the failure log.
                ds = _LetterTemplateDao.getTemplateIDAutoComplete(prefixText, count);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getTemplateIDAutoComplete()" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getTemplateIDAutoComplete():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getTemplateIDAutoComplete()");
            return ds;
        }

        public DataSet getLetterTemplateDtos(string templateId,string catagory, string[] templateType, string applicationType, bool isLatestVersion,
           int CurrentIndex, int BlockSize,
            string sortExpression, SortDirection sortDirection, ref int totalCount)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDtos()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("applicationType", applicationType);

            DataSet ds = null;
            try
            {
                // isLatestVersion is forwarded together with the array of template types and the
                // paging and sort arguments; as in the other paged overloads, totalCount comes
                // back through the ref parameter.
                ds = _LetterTemplateDao.getLetterTemplateDtos(templateId, catagory, templateType, applicationType, isLatestVersion,
                  CurrentIndex, BlockSize,
                  sortExpression, sortDirection, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDtos()");
            return ds;
        }
        /**
       * This method will retrieve LetterCdFieldDto.
       */
        public LetterCdFieldDto getLetterCdFieldDtoByFieldName(string fieldLabel)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fieldLabel", fieldLabel);

            LetterCdFieldDto letterCdFieldDto = null;

            try
            {

                    // Reads one field by its label from storage; FieldIdByFieldLabel maps labels
                    // to ids from the in-memory cache instead.
                    letterCdFieldDto = _LetterCdFieldDao.getLetterCdFieldDtoByFieldName(fieldLabel);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterCdFieldDtoByFieldName()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterCdFieldDtoByFieldName():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterCdFieldDtoByFieldName()");
            return letterCdFieldDto;
        }

        /**
         * This method will retrieve TemplateFieldsDto's.
        */
        public DataSet getTemplateFieldsDtos(string templateId, int templateVersion, int CurrentIndex, int BlockSize,
        string sortExpression, SortDirection sortDirection, ref int totalCount)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getTemplateFieldsDtos()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("templateVersion", templateVersion);

            DataSet ds = null;
            try
            {
                // Paged listing of a template's fields; totalCount is filled through the ref
                // parameter by the DAO call.
                ds = _TemplateFieldsDao.getTemplateFieldsDtos(templateId, templateVersion, CurrentIndex, BlockSize,
                sortExpression, sortDirection, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getTemplateFieldsDtos()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getTemplateFieldsDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getTemplateFieldsDtos()");
            return ds;
        }

        public List<LetterFieldValueVODto> getTemplateFieldValueVODto(string templateId, int templateVersion, string isFreeEntry)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getTemplateFieldValueVODto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("templateId", templateId);
            data.Add("templateVersion", templateVersion);

            List<LetterFieldValueVODto> ds = null;
            try
            {
                // isFreeEntry is forwarded as given; generateFreeFormLetter calls the same DAO
                // method directly with "N".
                ds = _TemplateFieldsDao.getTemplateFieldValueVODto(templateId, templateVersion, isFreeEntry);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getTemplateFieldValueVODto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getTemplateFieldValueVODto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getTemplateFieldValueVODto()");
            return ds;
        }

        /// <summary>
        /// Takes a map keyed by field label, not field id, builds a CorrespondenceRequest of type
        /// "C" and hands it to generateLetter, merging its messages into the result. There is no
        /// try/catch here, so exceptions from the DAOs, from the label cache or rethrown by
        /// generateLetter reach the caller.
        /// </summary>
        public AppErrors generateFreeFormLetter(Dictionary<string, string> FieldDic, string templateId, int templateVersion, SessionContext SessionContext)
        {
            AppErrors appErrors = new AppErrors();
            List<LetterFieldValueVODto> letterFieldValueVODtos = _TemplateFieldsDao.getTemplateFieldValueVODto(templateId, templateVersion, "N");


            Dictionary<string, string> singleValueFields = new Dictionary<string, string>();
            List<string> tableNames = new List<string>();
            Dictionary<string, List<object>> templateTableList = new Dictionary<string, List<object>>();
            TemplateFieldsDto temp= new TemplateFieldsDto();
            temp.TemplateId = templateId;
            temp.TemplateVersion = templateVersion;
            // The template's field list drives the loop below; each field is placed by its
            // TableId, where 0 means a single value and n means table n.
            List<TemplateFieldsDto> tfs = _TemplateFieldsDao.getTemplateFieldsDto(temp);
            CorrespondenceRequest correspondenceVo = new CorrespondenceRequest();
            
            correspondenceVo.TemplateId = templateId;
            correspondenceVo.TemplateVersion = templateVersion;
            correspondenceVo.TemplateType = "C";
            

            foreach (TemplateFieldsDto tf in tfs)
            {
                // Pads the table list so that index TableId - 1 exists; e.g. a field with TableId
                // 3 while one table is present adds two empty tables. A padded table that receives
                // no values stays empty, and generateLetter accepts a table with no rows.
                while (tf.TableId > correspondenceVo.FieldValuesForTables.Count)
                {
                    correspondenceVo.FieldValuesForTables.Add(new CorrespondanceTable());
                }
                // Throws KeyNotFoundException when the template refers to a field id that is not
                // in the field list.
                string label = FieldLabelByFieldId[tf.FieldId];
                // Fields whose label is absent from FieldDic are left out here; if such a field is
                // single-value, generateLetter then rejects the request with its "is required"
                // message.
                if (FieldDic.ContainsKey(label)) 
                {
                    if (tf.TableId == 0)
                    {
                        correspondenceVo.FieldValues.Add(label, FieldDic[label]);
                    }
                    else
                    {
                        // The input holds one value per label, so each table gets at most one row,
                        // created on first use and shared by all of that table's fields.
                        CorrespondanceTable correspondanceTable = correspondenceVo.FieldValuesForTables[tf.TableId - 1];
                        if (correspondanceTable.Rows.Count == 0)
                        {
                            correspondanceTable.Rows.Add(new CorrespondanceTableRow());
                        }
                        correspondanceTable.Rows[0].FieldValues.Add(label, FieldDic[label]);
                    }
                }
                else if (templateTableList.ContainsKey(label))
                {
                    if (tf.TableId == 0)
                    {
                        correspondenceVo.FieldValues.Add(label, convertToString(templateTableList[label][0]));
                    }
                    else
                    {
                        CorrespondanceTable correspondanceTable = correspondenceVo.FieldValuesForTables[tf.TableId - 1];

                        for (int rowCount = 0; rowCount < templateTableList[label].Count; rowCount++)//taking only one table
                        {
                            while (!(rowCount < correspondanceTable.Rows.Count))
                            {
                                correspondanceTable.Rows.Add(new CorrespondanceTableRow());
                            }
                            correspondanceTable.Rows[rowCount].FieldValues.Add(label, convertToString(templateTableList[label][0]));
                        }
                    }
                }
            }
            // letterId receives the new letter's id but is not passed back; callers only see the
            // messages, including the PERMITCORR19 one that carries the id.
            int letterId = 0;
            appErrors.addAppErrors(generateLetter(correspondenceVo, ref letterId, SessionContext));
            return appErrors;
        }

        /// <summary>
        /// Validates first and writes second: each check returns at its first failure with a
        /// plain-text message before any insert, and the letter row and its field values are then
        /// inserted inside one TransactionScope. letterId is set through the ref parameter once the
        /// letter row exists. Exceptions are logged and rethrown wrapped instead of being added to
        /// AppErrors.
        /// </summary>
        public AppErrors generateLetter(Utility.Standard.Dto.Enterprise.CorrespondenceRequest correspondanceVo, 
            ref int letterId, SessionContext SessionContext)
        {

            Applogger.debug("Entering CorrespondenceServiceImpl.generateLetter()");

            AppErrors appErrors = new AppErrors();

            try
            {
                string templateId = correspondanceVo.TemplateId;
                int templateVersion = correspondanceVo.TemplateVersion;
                string templateType = correspondanceVo.TemplateType;

                if (StringUtil.isBlank(templateId))
                {
                    appErrors.addAppError("TemplateId is required.");
                    return appErrors;
                }

                LetterTemplateDto letterTemplateDto = null;
                // A version of 0 switches to the DAO's max-version lookup for this id and type;
                // any other value selects that exact version.
                if (templateVersion == 0)
                {
                    letterTemplateDto = _LetterTemplateDao.getLetterTemplateDtoWithMaxTemplateVersion(templateId,templateType);
                }
                else
                {
                    letterTemplateDto = _LetterTemplateDao.getLetterTemplateDto(templateId, templateVersion, templateType);
                }
                if (letterTemplateDto == null)
                {
                    appErrors.addAppError("Template not found.");
                    return appErrors;
                }

                //Check if all data supplied for generating letter.
                //1. All the single value fields are supplied.
                //2. Check all the Tables are supplied with the rows.
                List<TemplateFieldsDto> templateFieldsDtos = _TemplateFieldsDao.getTemplateFieldsDto(new TemplateFieldsDto()
                {
                    TemplateId = letterTemplateDto.TemplateId,
                    TemplateVersion = letterTemplateDto.TemplateVersion
                });

                // Fields are read with the id and version of the template actually found, so a
                // request with version 0 is checked against that template's fields. Only the first
                // missing single-value field is reported before returning.
                foreach (var templateFieldsDto in templateFieldsDtos)
                {
                    if (templateFieldsDto.TableId == 0)
                    {
                        if (!correspondanceVo.FieldValues.ContainsKey(FieldLabelByFieldId[templateFieldsDto.FieldId]))
                        {
                            appErrors.addAppError(string.Format("The value for the Field : {0} is required.",FieldLabelByFieldId[templateFieldsDto.FieldId]));
                            return appErrors;
                        }
                    }
                }
                // Extra single-value labels do not stop generation: each adds an AppError built
                // with false and processing continues. Such a label must still be in the field
                // list, because FieldIdByFieldLabel is indexed with it during the inserts and an
                // unknown label throws KeyNotFoundException there.
                foreach (var kvp in correspondanceVo.FieldValues)
                {
                    if (templateFieldsDtos.Where(a => FieldLabelByFieldId[a.FieldId] == kvp.Key && a.TableId == 0).Count() == 0)
                    {
                        appErrors.addAppError(new AppError(string.Format("The Field : {0} is not required.", kvp.Key), false));
                    }
                }

                var tableCount = from d in templateFieldsDtos
                                 group d by d.TableId
                                     into c
                                     select new
                                     {
                                         TableId = c.Key,
                                         templateFieldsDtos = templateFieldsDtos.Where(d => d.TableId == c.Key)
                                     };


                // Checks each table field rather than each table: FieldValuesForTables must reach
                // its TableId, and every row of that table must contain its label. E.g. a field
                // with TableId 2 needs at least two tables, and each row of the second must hold
                // it. A table with no rows passes, and extra labels in rows are not checked.
                foreach (var tableDto in templateFieldsDtos)
                {
                    if (tableDto.TableId > 0)
                    {
                        if (correspondanceVo.FieldValuesForTables.Count < tableDto.TableId)
                        {
                            appErrors.addAppError("All the table values not supplied.");
                            return appErrors;
                        }
                        foreach (var row in correspondanceVo.FieldValuesForTables[tableDto.TableId - 1].Rows)
                        {
                            if (!row.FieldValues.ContainsKey(FieldLabelByFieldId[tableDto.FieldId]))
                            {
                                appErrors.addAppError(string.Format("The field {0} not found in table {1}", FieldLabelByFieldId[tableDto.FieldId], "Correspondence"));
                                return appErrors;
                            }
                        }
                    }
                }

                // Read committed isolation with a timeout in minutes taken from
                // Constants.IrpSettings.TransactionTimeout; e.g. a setting of 5 gives new
                // TimeSpan(0, 5, 0), five minutes.
                TransactionOptions txOptions = new TransactionOptions();
                txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

                // TransactionScopeOption.Required joins an ambient transaction if the caller
                // already has one, and otherwise starts a new one.
                using (TransactionScope txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    LetterDto letterDto = new LetterDto();
                    letterDto.TemplateId = letterTemplateDto.TemplateId;
                    letterDto.TemplateVersion = letterTemplateDto.TemplateVersion;
                    // Every generated letter gets batch indicator "Y", status "A" and record id 0,
                    // whatever the request contains.
                    letterDto.BatchInd = "Y";
                    letterDto.CreateTs = DateTime.Now;
                    letterDto.LetterStat = "A";
                    letterDto.RecordId = 0;
                    letterDto.TemplateType = letterTemplateDto.TemplateType;
                    letterDto.OfficeId = SessionContext.OfficeId;
                    letterDto.LastUpdTs = DateTime.Now;
                    // The session user, upper-cased, is used whenever it is set; the request's
                    // UserId is used only when the session has none. The field value rows below
                    // follow the same rule.
                    if (SessionContext.UserId == null)
                        letterDto.LastUpdUserid = correspondanceVo.UserId;
                    else
                        letterDto.LastUpdUserid = SessionContext.UserId.ToUpper();

                    //Calculate Can Here From correspondanceVo using one of the Fields
                    if (correspondanceVo.FieldValues.Any(a => a.Key == "CU_CUSTOMER_NO"))
                    {
                        // Single-value fields are searched first, so a CU_CUSTOMER_NO there takes
                        // precedence over any value held in table rows.
                        var canKvp = correspondanceVo.FieldValues.Where(a => a.Key == "CU_CUSTOMER_NO").ToArray()[0];
                        string Can = canKvp.Value;
                        // A blank or non-numeric value, as judged by StringUtil.isNumeric, sets
                        // Can to 0.
                        if (!Can.Trim().Equals(string.Empty) && StringUtil.isNumeric(Can))
                        {
                            // Only the first nine characters are kept so Convert.ToInt32 stays
                            // inside int range; e.g. "1234567890123" becomes "123456789". Nine
                            // digits reach at most 999,999,999, below int.MaxValue of
                            // 2,147,483,647.
                            if (Can.Length > 9)
                            {
                                Can = Can.Substring(0, 9);
                            }
                            letterDto.Can = Convert.ToInt32(Can);
                        }
                        else
                        {
                            letterDto.Can = 0;
                        }
                    }
                    else
                    {
                        // Table rows are searched only when no single-value CU_CUSTOMER_NO exists;
                        // if neither place has one, Can is not assigned by this method.
                        if (correspondanceVo.FieldValuesForTables.Any(a => a.Rows.Any(b => b.FieldValues.Any(c => c.Key == "CU_CUSTOMER_NO"))))
                        {
                            // Builds tables, then rows, then matching pairs, dropping rows and
                            // then tables without a match, so canKvp[0][0][0] is the first
                            // CU_CUSTOMER_NO pair in the first table and row that have one. The
                            // Any check above guarantees that entry exists.
                            var canKvp = correspondanceVo.FieldValuesForTables.Select(d =>
                                d.Rows.Select(e => e.FieldValues.Where(f => f.Key == "CU_CUSTOMER_NO")
                                    .ToArray()).Where(g => g.Count() > 0).ToArray())
                                .Where(h => h.Count() > 0).ToArray();
                            if (canKvp.Count() > 0)
                            {
                                // Same rules as the single-value path: an empty or non-numeric
                                // value becomes "0", and longer values are cut to nine characters.
                                string Can = canKvp[0][0][0].Value == string.Empty || !StringUtil.isNumeric(canKvp[0][0][0].Value) ? "0" : canKvp[0][0][0].Value;
                                if (Can.Length > 9)
                                {
                                    Can = Can.Substring(0, 9);
                                }
                                letterDto.Can = Convert.ToInt32(Can);
                            }
                        }
                    }

                    // letterId is read back from letterDto.LetterId after the insert and becomes
                    // the key of every field value row written below.
                    _LetterDao.insertLetterDto(letterDto);
                    letterId = letterDto.LetterId;
                    // A success message carrying the new id goes into AppErrors alongside any "not
                    // required" notices added during validation.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR19", new string[] { letterId.ToString() }));

                    foreach (var kvp in correspondanceVo.FieldValues)
                    {
                        LetterFieldValueDto letterFieldValueDto = new LetterFieldValueDto();
                        letterFieldValueDto.LetterId = letterId;
                        // Single-value fields are stored with TableId 0 and RowId 0, and their id
                        // is looked up from the label.
                        letterFieldValueDto.FieldId = FieldIdByFieldLabel[kvp.Key];
                        letterFieldValueDto.TableId = 0;
                        letterFieldValueDto.RowId = 0;
                        letterFieldValueDto.Value = kvp.Value;
                        letterFieldValueDto.CreateTs = DateTime.Now;
                        letterFieldValueDto.LastUpdTs = DateTime.Now;
                        letterFieldValueDto.OfficeId = SessionContext.OfficeId;
                        if (SessionContext.UserId == null)
                            letterFieldValueDto.LastUpdUserid = correspondanceVo.UserId;
                        else
                            letterFieldValueDto.LastUpdUserid = SessionContext.UserId.ToUpper();
                        _LetterFieldValueDao.insertLetterFieldValueDto(letterFieldValueDto);
                    }
                    // Table and row positions are stored 1-based; e.g. the second row of the first
                    // table is saved with TableId 1 and RowId 2.
                    for (int tableCounter = 0; tableCounter < correspondanceVo.FieldValuesForTables.Count; tableCounter++)
                    {
                        var cft = correspondanceVo.FieldValuesForTables[tableCounter];
                        for (int rowCounter = 0; rowCounter < cft.Rows.Count; rowCounter++)
                        {
                            var cftr = cft.Rows[rowCounter];
                            foreach (var kvp in cftr.FieldValues)
                            {
                                LetterFieldValueDto letterFieldValueDto = new LetterFieldValueDto();
                                letterFieldValueDto.LetterId = letterId;
                                letterFieldValueDto.FieldId = FieldIdByFieldLabel[kvp.Key];
                                letterFieldValueDto.TableId = tableCounter + 1;
                                letterFieldValueDto.RowId = rowCounter + 1;
                                letterFieldValueDto.Value = kvp.Value;
                                letterFieldValueDto.CreateTs = DateTime.Now;
                                letterFieldValueDto.LastUpdTs = DateTime.Now;
                                letterFieldValueDto.OfficeId = SessionContext.OfficeId;
                                if (SessionContext.getUserId() == null)
                                    letterFieldValueDto.LastUpdUserid = correspondanceVo.UserId;
                                else
                                    letterFieldValueDto.LastUpdUserid = SessionContext.getUserId().ToUpper();
                                _LetterFieldValueDao.insertLetterFieldValueDto(letterFieldValueDto);
                            }
                        }
                    }
                    // Complete is the last step inside the scope; an exception from any insert
                    // above skips it, so none of this letter's rows are committed.
                    txScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The wrapped exception replaces any messages gathered so far; callers receive
                // either the AppErrors or an exception, never both.
                Applogger.fatal("Exception in CorrespondenceServiceImpl.generateLetter()", e);
                throw new Exception("Exception in CorrespondenceServiceImpl.generateLetter():" + e.Message, e);
            }
            Applogger.debug("Exiting CorrespondenceServiceImpl.generateLetter()");
            return appErrors;
        }

        /**
         * This method will retrieve LetterDto's.
        */
        public List<LetterDto> getLetterDto(int letterId, int recordId, string templateId, int can, DateTime createTS)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterDto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("letterId", letterId);
            data.Add("recordId", recordId);
            data.Add("templateId", templateId);
            data.Add("can", can);
            data.Add("createTS", createTS);

            List<LetterDto> letterDtos = null;

            try
            {

                // All five filters, createTS included, go to the DAO unchanged; how zero ids or
                // default dates are treated is left to the DAO.
                letterDtos = _LetterDao.getLetterDto(letterId, recordId, templateId, can, createTS);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterDto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterDto()");
            return letterDtos;
        }


        /**
         * This method will retrieve LetterFieldValueDto's.
        */
        public List<LetterFieldValueVODto> getLetterFieldValueVODto(int letterId)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterFieldValueVODto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("letterId", letterId);

            List<LetterFieldValueVODto> letterFieldValueDto = null;

            try
            {

                // Returns the field values stored for one letter, as listed by the DAO; failures
                // are logged with the letter id and rethrown wrapped.
                letterFieldValueDto = _LetterFieldValueDao.getLetterFieldValueVODto(letterId);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterFieldValueVODto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterFieldValueVODto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterFieldValueVODto()");
            return letterFieldValueDto;
        }

        /**
         * This method will retrieve LetterDto.
        */
        public LetterDto getLetterDto(int letterId)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterDto()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("letterId", letterId);

            LetterDto letterDto = null;

            try
            {

                // Single-letter lookup by id; the DAO result, found or not, is returned unchanged.
                letterDto = _LetterDao.getLetterDto(letterId);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterDto()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterDto():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterDto()");
            return letterDto;
        }

        /**
     * This method will retrieve list of LetterNotificationDto's.
     */
        public List<LetterNotificationDto> getLetterNotificationDtos(LetterNotificationDto searchValues, int can)
        {
            Applogger.debug("Entering CorrespondenceServiceImpl.getLetterNotificationDtos()");

            List<LetterNotificationDto> letterNotificationDtos = null;

            try
            {
                // Both the search DTO and the customer number can are handed to the DAO, which
                // decides how they combine.
                letterNotificationDtos = _LetterNotificationDao.getLetterNotificationDtos(searchValues, can);
            }

            catch (Exception e)
            {
                Applogger.fatal("Exception in CorrespondenceServiceImpl.getLetterNotificationDtos():" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterNotificationDtos():" + e.Message, e);
            }

            Applogger.debug("Exiting CorrespondenceServiceImpl.getLetterNotificationDtos()");
            return letterNotificationDtos;
        }
        #region LOCALVARIABLES
        /// <summary>
        /// Static, so it is initialised before any instance method logs even though it is declared
        /// last, and every instance of the service shares it.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CorrespondenceQueryService));
        #endregion
    }


}
