/*
 * Sends the stored letter notifications and writes each one's new status back. The records are
 * fetched with the status names SENT, ERROR and FAIL. Each record's '~'-separated NotifyParameters
 * are copied into an EmailVo by position, with a layout picked by EmailTemplateId. The template
 * file is then found, a MailSender sends it with an optional attachment, and the record is saved
 * as SENT or FAIL. After the loop, records whose attachment was missing are saved again as ERROR,
 * and records with no usable template are listed in the response. The second method adds
 * insurance-expiry and VIN-correction sections to the response text through
 * generateNotificationTextFileWithDetails.
 */
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using NPOI.SS.Formula.Functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// Returns a BatchResponse whose Info holds one line per sent, failed or errored record,
        /// plus the counts. The batch row gets start, detail and end entries.
        /// </summary>
        public BatchResponse executeNotificationBatchProcess(SessionContext context)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeNotificationBatchProcess()");
            BatchResponse batchResponse = new BatchResponse();
            DateTime runDate = DateTime.Today;
            // It stays false unless the try reaches the assignment from flag near its end.
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara(
                "Run Date", StringUtil.DateToString(DateTime.Today));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeNotificationBatchProcess()");

            // The sender is replaced for each record that has a template, so nothing from one
            // record's mail carries over to the next.
            BaseMailSender baseMailSender = null;

            BatchLogger logHandle = new BatchLogger("Notification");
            logHandle.CommonProcess("Entering executeNotificationBatchProcess().");

            // This overload takes the process code first and the context last.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(Constants.EntBatchProcessCode.NOTIFICATION, "", "", context);
            insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeNotificationBatchProcess()");

            // Only a failed send or an exception for a record clears this. Nothing sets it back to
            // true.
            bool flag = true;
            try
            {
                // Every record returned here is processed in one pass. Any exception for a single
                // record, such as a short parameter list, is caught inside the loop and the
                // remaining records are still processed.
                List<LetterNotificationDto> letterNotificationDtos = _CorrespondenceQueryService.getLetterNotificationDtos(new string[] { "SENT", "ERROR", "FAIL" });
                // TotalRecords is fixed at the fetched count before any record is processed.
                batchResponse.TotalRecords = letterNotificationDtos.Count;
                // These are records whose attachment path is set but has no file. After the loop
                // they are saved again as ERROR.
                List<LetterNotificationDto> letterNotificationDtosWithError = new List<LetterNotificationDto>();
                // These are records with a blank template id or no template rows. They are only
                // listed in Info.
                List<LetterNotificationDto> letterNotificationDtosWithEmptyEmailTempId = new List<LetterNotificationDto>();
                foreach (LetterNotificationDto dto in letterNotificationDtos)
                {
                    try
                    {
                    // NotifyParameters is a '~'-separated list, so no field value can contain '~'.
                    // Field 0 is always the MT URL, and the meaning of each later position depends
                    // on the template. A null value throws here.
                    string[] notifyParameters = dto.NotifyParameters.Split('~');
                    EmailVo vo = new EmailVo();
                    // Templates that match no branch below get only MtUrl; their other fields stay
                    // at defaults.
                    vo.MtUrl = notifyParameters[0];
                    // Each branch reads fixed positions, so the stored string must have at least
                    // one more field than the highest index read. For example, the workflow
                    // internal-user branch needs 46 fields (indexes 0 to 45). Too few fields
                    // throws IndexOutOfRangeException, and extra trailing fields are ignored.
                    if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.RenewalTemplate))
                    {
                        // The renewal layout needs 3 fields: the URL, the subject and the fleet
                        // expiry year.
                        vo.Subject = notifyParameters[1];
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[2]);
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.Template))
                    {
                        vo.Subject = notifyParameters[1];
                        // The content flag is "Y" only when the subject equals the fee-notice
                        // label, ignoring case. Any other subject gives "N".
                        if (StringUtil.equalsIgnoreCase(vo.Subject, AppResources.lblFeeNotice))
                        {
                            vo.isInvRepForContent = "Y";
                        }
                        else
                        {
                            vo.isInvRepForContent = "N";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.PermitAttachment))
                    {
                        // PermitAttachment sets the content flag by the same fee-notice test as
                        // the Template branch.
                        vo.Subject = notifyParameters[1];
                        if (StringUtil.equalsIgnoreCase(vo.Subject, AppResources.lblFeeNotice))
                        {
                            vo.isInvRepForContent = "Y";
                        }
                        else
                        {
                            vo.isInvRepForContent = "N";
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.HOLD_QUEUE_BATCH))
                    {
                        // The hold-queue layout needs 8 fields. Its fields 1 to 7 are the same as
                        // in both workflow layouts below.
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[1]);
                        vo.ApplicationNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.LegalName = notifyParameters[3];
                        vo.PermitType = notifyParameters[4];
                        vo.ApplUrl = notifyParameters[5];
                        vo.JALROTORContactNo = notifyParameters[6];
                        vo.JALROTORContactNo_Fr = notifyParameters[7];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WorkflowIntUsrNewInQ) || StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WorkflowIntUsrStatusChng) || StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WorkflowIntUsrAssgndU) || StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.PRMTQUEUEAPPSUMMARY))
                    {
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[1]);
                        vo.ApplicationNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.LegalName = notifyParameters[3];
                        vo.PermitType = notifyParameters[4];
                        vo.ApplUrl = notifyParameters[5];
                        vo.JALROTORContactNo = notifyParameters[6];
                        vo.JALROTORContactNo_Fr = notifyParameters[7];
                        vo.CompanyName = notifyParameters[8];
                        vo.ExtIntUserName = notifyParameters[9];
                        vo.WorkGroup = notifyParameters[10];
                        vo.SubmittedBy = notifyParameters[11];
                        vo.ContactName = notifyParameters[12];
                        vo.ContactEmail = notifyParameters[13];
                        vo.RouteDetails = notifyParameters[14];
                        vo.DatePeriod = notifyParameters[15];
                        vo.LoadDesc = notifyParameters[16];
                        vo.OverallWidth = notifyParameters[17];
                        vo.OverallLength = notifyParameters[18];
                        vo.OverallWeight = notifyParameters[19];
                        vo.OverallHeight = notifyParameters[20];

                        // Fields 22 to 26 and 27 to 30 form two axle groups, each with a
                        // description and three gvwr values. Field 23 falls between the first
                        // description and its values.
                        vo.VWAList = notifyParameters[21];
                        vo.AxleDesc1 = notifyParameters[22];
                        vo.IsDisplayBFDetails = notifyParameters[23];
                        vo.NAgvwr1 = notifyParameters[24];
                        vo.RAgvwr1 = notifyParameters[25];
                        vo.EAgvwr1 = notifyParameters[26];

                        vo.AxleDesc2 = notifyParameters[27];
                        vo.NAgvwr2 = notifyParameters[28];
                        vo.RAgvwr2 = notifyParameters[29];
                        vo.EAgvwr2 = notifyParameters[30];

                        // Field 31 holds conditions; the field order must match exactly what the
                        // producer wrote.
                        vo.Conditions = notifyParameters[31]; ;
                        vo.GeneralPageCom = notifyParameters[32];
                        vo.LoadNDimPageCom = notifyParameters[33];
                        vo.AssRoutingPageCom = notifyParameters[34];
                        vo.PermitCd = notifyParameters[35];
                        vo.PrimaryAssignUserName = notifyParameters[36];
                        vo.PrimaryAssignUserEmail = notifyParameters[37];
                        vo.PermitCategory = notifyParameters[38];

                        vo.BillingPageCom = notifyParameters[39];
                        vo.ApplicationAppPageCom = notifyParameters[40];
                        vo.Assignment = notifyParameters[41];
                        vo.AssignedWorkGroup = notifyParameters[42];
                        vo.AssignedUser = notifyParameters[43];
                        vo.ChangedStatus = notifyParameters[44];
                        vo.Message = notifyParameters[45];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WorkflowExtUsrApproved) || StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WorkflowExtUsrDenied) || StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WorkflowExtUsrFeedback))
                    {
                        // The external-user workflow layout needs 10 fields and ends with the
                        // feedback comment at field 9.
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[1]);
                        vo.ApplicationNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.LegalName = notifyParameters[3];
                        vo.PermitType = notifyParameters[4];
                        vo.ApplUrl = notifyParameters[5];
                        vo.JALROTORContactNo = notifyParameters[6];
                        vo.JALROTORContactNo_Fr = notifyParameters[7];
                        vo.CompanyName = notifyParameters[8];
                        vo.FeedbackComment = notifyParameters[9];

                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.WRPERMITINFO))
                    {
                        // Only the permit number is read, so no subject comes from the parameters
                        // for this template.
                        vo.PermitNumber = notifyParameters[1];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, OO.EmailTemplateTxt.PERMIT_VCE_TEMPLATE))
                    {
                        // Field 1 is the permit number, not a subject. The VCE layout needs 6
                        // fields and sets no Subject.
                        vo.PermitNumber = notifyParameters[1];
                        vo.ApplicationNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.LegalName = notifyParameters[3];
                        vo.JALROTORContactNo = notifyParameters[4];
                        vo.JALROTORContactNo_Fr = notifyParameters[5];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.Customer))
                    {
                        // The user id and password are copied from fields 2 and 3 into the mail
                        // values.
                        vo.Subject = notifyParameters[1];
                        vo.UserId = notifyParameters[2];
                        vo.Password = notifyParameters[3];
                        // Feedback is cleared so the customer template never renders a leftover
                        // value.
                        vo.FeedbackComment = string.Empty;
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.TemplateVersion))
                    {
                        vo.Subject = notifyParameters[1];
                        
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.CUSTMRG))
                    {
                        // Field 3 is the old account number and field 4 the new one, both parsed
                        // as integers.
                        vo.Subject = notifyParameters[1];
                        vo.LegalName = notifyParameters[2];
                        vo.OldAccountNbr = StringUtil.ConvertToInt(notifyParameters[3]);
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[4]);
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.OPEN_BUSINESS_PERIOD))
                    {
                        // The business-period layout keeps everything as strings, including the
                        // business date, and needs 7 fields.
                        vo.Subject = notifyParameters[1];
                        vo.CashDrId = notifyParameters[2];
                        vo.BusinessDate = notifyParameters[3];
                        vo.ContactEmail = notifyParameters[4];
                        vo.CashDrUserId = notifyParameters[5];
                        vo.LocationId = notifyParameters[6];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.TGTFILEVINOVERRIDE))
                    {
                        // The VIN-override layout carries the new USDOT at field 3 and the old one
                        // at field 6.
                        vo.Subject = notifyParameters[1];
                        vo.VIN = notifyParameters[2];
                        vo.NewUSDOT = notifyParameters[3];
                        vo.Jur = notifyParameters[4];
                        vo.PlateNbr = notifyParameters[5];
                        vo.OldUSDOT = notifyParameters[6];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.SUSPENSION_NOTIFICATION))
                    {
                        vo.Subject = notifyParameters[1];
                        vo.LegalName = notifyParameters[2];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[3]);
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.SUSPENSION_NOTIFICATION_WARNING))
                    {
                        // The warning layout starts like the plain suspension layout (subject,
                        // legal name, account) and adds five fleet fields, so it needs 9.
                        vo.Subject = notifyParameters[1];
                        vo.LegalName = notifyParameters[2];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[3]);
                        vo.FleetNo = notifyParameters[4];
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[5]);
                        vo.FleetExpMonth = notifyParameters[6];
                        vo.SuppNo = notifyParameters[7];
                        vo.PermitType = notifyParameters[8];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.WEB_PROC_ACR) ||
                        StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.WEB_PROC_APR)
                        )
                    {
                        // Both WEB_PROC codes share an 8-field layout with the fleet number at
                        // field 3 and feedback at field 7.
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.FleetNo = notifyParameters[3];
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[4]);
                        vo.FleetExpMonth = notifyParameters[5];
                        vo.SuppNo = notifyParameters[6];
                        vo.FeedbackComment = notifyParameters[7];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.IRPAUDITAPPRVAL))
                    {
                        // This is the WEB_PROC layout without the feedback field, so it needs 7
                        // fields.
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.FleetNo = notifyParameters[3];
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[4]);
                        vo.FleetExpMonth = notifyParameters[5];
                        vo.SuppNo = notifyParameters[6];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.WEB_PAYMENT_FAILED))
                    {
                        // The payment-failed layout needs 7 fields, with the work group last.
                        vo.Subject = notifyParameters[1];
                        vo.LegalName = notifyParameters[2];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[3]);
                        vo.FleetNo = notifyParameters[4];
                        vo.PermitType = notifyParameters[5];
                        vo.WorkGroup = notifyParameters[6];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.BATCH_NOTIFICATION))
                    {
                        vo.Subject = notifyParameters[1];
                        vo.AssignedUser = notifyParameters[2];
                        vo.Assignment = notifyParameters[3];
                        vo.PermitCategory = notifyParameters[4];
                        vo.PermitType = notifyParameters[5];
                        vo.AssignedWorkGroup = notifyParameters[6];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.IFTAAUDITAPPROVAL))
                    {
                        // Both IFTA audit and late-return layouts read the same four fields, with
                        // the dates kept as strings.
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.EffDt = notifyParameters[3];
                        vo.ExpDt = notifyParameters[4];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.IFTALATETAXRETURN))
                    {
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.EffDt = notifyParameters[3];
                        vo.ExpDt = notifyParameters[4];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.IFTARENEWALNOTICE) || StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.IFTAREVOKEDRENEWAL))
                    {
                        // In the renewal and revoked-renewal layouts the run date comes before the
                        // subject, so the subject is at index 2, not 1.
                        vo.rundate = notifyParameters[1];
                        vo.Subject = notifyParameters[2];
                        vo.LegalName = notifyParameters[3];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[4]);
                        vo.FleetNo = notifyParameters[5];
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[6]);
                        vo.FleetExpMonth = notifyParameters[7];
                        vo.AddressLine = notifyParameters[8];
                        vo.Juris = notifyParameters[9];
                        vo.City = notifyParameters[10];
                        vo.ZipCode = notifyParameters[11];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.IFTAWEBPROCACR) ||
                        StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.IFTAWEBPROCAPR))
                    {
                        // Unlike the WEB_PROC layouts, the fleet number here is at field 7, after
                        // the fuel type, so the two layouts are not interchangeable.
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[3]);
                        vo.FleetExpMonth = notifyParameters[4];
                        vo.SuppNo = notifyParameters[5];
                        vo.FuelType = notifyParameters[6];
                        vo.FleetNo = notifyParameters[7];
                        vo.FeedbackComment = notifyParameters[8];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.FUELLICENSE))
                    {
                        vo.Subject = notifyParameters[1];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.QUATERLYTAXRETURNNOTICEFTAX))
                    {
                        // This uses the same 12-field layout as the renewal notices, with the run
                        // date at index 1.
                        vo.rundate = notifyParameters[1];
                        vo.Subject = notifyParameters[2];
                        vo.LegalName = notifyParameters[3];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[4]);
                        vo.FleetNo = notifyParameters[5];
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[6]);
                        vo.FleetExpMonth = notifyParameters[7];
                        vo.AddressLine = notifyParameters[8];
                        vo.Juris = notifyParameters[9];
                        vo.City = notifyParameters[10];
                        vo.ZipCode = notifyParameters[11];
                    }
                    else if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.FTAXWEBPROCACR) ||
                        StringUtil.equalsIgnoreCase(dto.EmailTemplateId, NotificationType.FTAXWEBPROCAPR))
                    {
                        // The FTAX web layouts use the same field positions as the IFTA web
                        // layouts.
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.FleetExpyr = StringUtil.ConvertToShort(notifyParameters[3]);
                        vo.FleetExpMonth = notifyParameters[4];
                        vo.SuppNo = notifyParameters[5];
                        vo.FuelType = notifyParameters[6];
                        vo.FleetNo = notifyParameters[7];
                        vo.FeedbackComment = notifyParameters[8];
                    }
                    else if (dto.EmailTemplateId == OO.EmailTemplateTxt.NOTIFICATION_FOR_ANNUAL_PERMIT)
                    {
                        // This branch and the next compare with ==, so the template id must match
                        // exactly, including case, unlike the other branches.
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.LegalName = notifyParameters[3];
                        vo.ApplicationNbr = StringUtil.ConvertToInt(notifyParameters[4]);
                        vo.PermitNumber = notifyParameters[5];
                        vo.EffDt = notifyParameters[6];
                        vo.ExpDt = notifyParameters[7];
                        vo.ContactEmail = notifyParameters[8];
                        vo.JALROTORContactNo = notifyParameters[9];
                    }
                    else if (dto.EmailTemplateId == Routing.EmailTemplateTxt.MANUAL_RESTRICTION_NOTIFICATION)
                    {
                        vo.Subject = notifyParameters[1];
                        vo.AccountNbr = StringUtil.ConvertToInt(notifyParameters[2]);
                        vo.LegalName = notifyParameters[3];
                        vo.PermitType = notifyParameters[4];
                        vo.PermitNumber = notifyParameters[5];
                        vo.ApplicationNbr = StringUtil.ConvertToInt(notifyParameters[6]);
                        vo.RestrictionSource = notifyParameters[7];
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(dto.EmailTemplateId, new string[] { EmailTemplateTxt.SELF_REG_APPROVE, EmailTemplateTxt.SELF_REG_REJECTED, EmailTemplateTxt.SELF_REG_ACCOUNT, EmailTemplateTxt.SELF_REG_SP_ACCESS }))
                    {
                        // Any of the four self-registration ids takes this 4-field layout.
                        vo.Subject = notifyParameters[1];
                        vo.TIN = notifyParameters[2];
                        vo.PublicComments = notifyParameters[3];
                    }
                    
                    // Both branches pass "E" as the letter type, so every template is looked up
                    // with the same type.
                    string emailtypes = string.Empty;
                    List<LetterTemplateDto> letterTemplateDtos = new List<LetterTemplateDto>();
                    if (StringUtil.equalsIgnoreCase(dto.EmailTemplateId, EmailTemplateTxt.RenewalTemplate))
                    {
                        emailtypes = "E";
                    }
                    else
                    {
                        emailtypes = "E";
                    }
                    // The template id, null, the letter type and an empty string select the
                    // template rows. The list declared above is replaced by this result.
                    letterTemplateDtos = _CorrespondenceQueryService.getLetterTemplateDtos(dto.EmailTemplateId, null, emailtypes, "");
                    // The result of this call is not assigned, so the list keeps the order the
                    // query returned.
                    letterTemplateDtos.OrderByDescending((a) => { return a.TemplateVersion; });
                    // The template id is passed to MailSender as its database argument.
                    String database = dto.EmailTemplateId;
                    // The file name comes from the last entry in the list. If the query returns no
                    // templates, the file name is empty and the record is not sent.
                    String fileName = letterTemplateDtos.Count > 0 ? letterTemplateDtos[letterTemplateDtos.Count - 1].FileName : string.Empty;
                    // The template path is the configured root plus the template id folder plus
                    // the file name, joined with a backslash.
                    String path = StringUtil.resolvePath(Constants.UtilSettings.EmailTemplate + dto.EmailTemplateId + "\\" + fileName);

                    // This check comes after the template lookup above has already used the id.
                    // Records with a blank id or no template rows are only reported later and are not sent.
                    if (StringUtil.isNotBlank(dto.EmailTemplateId) && letterTemplateDtos.Count > 0)
                    {
                        // The notification target is the recipient, and the resolved template path
                        // and the filled EmailVo supply the body.
                        baseMailSender = new MailSender(string.Empty, dto.NotificationTarget, "", database, path, true, 
                            vo,
                            "");
                        // A missing attachment file does not stop the send. The record is queued
                        // so that after the loop its status is overwritten to ERROR.
                        if (StringUtil.isNotBlank(dto.AttachPath))
                        {
                            // The file is checked when the batch runs, not when the notification
                            // was stored.
                            if (System.IO.File.Exists(dto.AttachPath))
                            {
                                baseMailSender.attachFile(dto.AttachPath);
                            }
                            else
                            {
                                letterNotificationDtosWithError.Add(dto);
                            }
                        }
                        // The send result alone sets the status. An exception from send is caught
                        // below, and the record is then not saved.
                        bool status = baseMailSender.send();
                        string statusstr = string.Empty;
                        if (status)
                        {
                            batchResponse.Info.AppendLine(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1414), dto.NotificationTarget));
                            // The notify date is set only on success and holds the date without a
                            // time.
                            dto.NotifyStatus = "SENT";
                            dto.NotifyDt = System.DateTime.Today;
                            statusstr = AppResources.lblsuccess;
                            batchResponse.SuccessRecords++;
                        }
                        else
                        {
                            batchResponse.Info.AppendLine(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1415), dto.NotificationTarget));
                            // On failure only the status changes; the notify date keeps its stored
                            // value.
                            dto.NotifyStatus = "FAIL";
                            statusstr = AppResources.lblfail;
                            // One failed send marks the whole batch unsuccessful, but the
                            // remaining records are still attempted.
                            flag = false;
                        }
                    }
                    else
                    {
                        // A record that is not sent here still reaches the save call below, so its
                        // stored fields are rewritten unchanged.
                        letterNotificationDtosWithEmptyEmailTempId.Add(dto);
                    }
                    // Every record is saved, including blank-id ones, which keep whatever status
                    // they had when read.
                    _CorrespondenceCommandService.updateLetterNotificationDto(context, dto);
                    }
                    catch (Exception ex)
                    {
                        // The record is not saved, so its stored status stays as it was. If it was
                        // added to the attachment-error list before the exception, it is still
                        // saved as ERROR after the loop.
                        flag = false;
                        batchResponse.Info.AppendLine(string.Format("Notification ID: {0}   Error: {1}", dto.NotificationId, ex.Message));
                        logHandle.CommonProcess("Exception for Notification ID " + dto.NotificationId + ": " + ex.Message);
                    }
                }
                // This runs after the main loop, so ERROR replaces the SENT or FAIL saved above.
                // Each such record is therefore written twice.
                foreach (LetterNotificationDto errorDto in letterNotificationDtosWithError)
                {
                    // This status replaces the one set in the loop, because these are the same
                    // objects.
                    errorDto.NotifyStatus = "ERROR";
                    _CorrespondenceCommandService.updateLetterNotificationDto(context, errorDto);
                }
                if (letterNotificationDtosWithEmptyEmailTempId.Count > 0)
                {
                    // The list goes only into the response text; the batch row gets no entry for
                    // these records.
                    batchResponse.Info.AppendLine("Following Data not consider for Notification Process because EMAIL TEMPLATE ID not available");
                    foreach (LetterNotificationDto dto in letterNotificationDtosWithEmptyEmailTempId)
                    {
                        // Each skipped record is shown by its notification id and account number.
                        batchResponse.Info.AppendLine(string.Format("Notification ID: {0}   Acc. No.: {1}", dto.NotificationId, dto.AccountNbr));
                    }
                }
                // A missing attachment or a blank template id does not clear the flag. Only a
                // failed send or an exception does.
                batchResponse.SuccessFlag = flag;
                // This is written only when the loop and the post-loop steps finish. After an
                // exception the batch row gets the error detail instead.
                insertBatchProcessDetail(onlineBatchProcessDto, "Batch Process Completed.");
            }
            catch (Exception e)
            {
                // The message is capped at 190 characters, so the stored detail is at most 197
                // including the "Error :" prefix.
                if (e.Message.Length > 190)
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);


                batchResponse.SuccessFlag = false;
                logHandle.CommonProcess("Exception in executeNotificationBatchProcess()");
                logHandle.CommonProcess("Exception Message:" + e.Message);
                logHandle.CommonProcess("Exception StackTrace:" + e.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeNotificationBatchProcess()" + e.Message);
                // The exception is also stored on the response, and the caller receives the
                // response rather than the exception.
                batchResponse.InsertException(e);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeNotificationBatchProcess():" + e);
            }
            finally
            {
                // These run whether the batch succeeded or threw. After an exception, TotalRecords
                // still holds the full fetched count.
                insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords);
                insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords);
                // Failures are computed as total minus sent. Attachment errors, blank template ids
                // and records never reached because of an exception all count as failures. For
                // example, 10 fetched and 7 sent gives 3.
                insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));

                insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeNotificationBatchProcess()");
                logHandle.CommonProcess("Exiting executeNotificationBatchProcess().");
                // The summary built from the response goes into the log before the log is
                // displayed.
                logHandle.CommonProcess(batchResponse.toString());
                if (logHandle != null) logHandle.DisplayLog();
                // The end task always runs and receives the final success flag, so the batch
                // record is closed even after an exception.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.NOTIFICATION, onlineBatchProcessDto.BatchId);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeNotificationBatchProcess()");
            return batchResponse;
        }

        /// <summary>
        /// This builds up to two report sections: records whose sixth item is INS_EXP, and records
        /// whose sixth item is VIN_CORR_REQ. Matching ignores case, and a section is written only
        /// if it has rows.
        /// </summary>
        private void generateNotificationTextFileWithDetails(
           List<Tuple<string, string, string, string, string, string, string>> records,
           BatchResponse batchResponse
           )
        {
            // The builder is used only to make the separator line.
            StringBuilder sb = new StringBuilder();
            // The separator width is 105, which matches the width used to center the headings
            // below.
            int strLength = 50 + 48 + 7;
            // Appending 105 '-' characters and taking the string gives the dashed rule used above
            // and below each heading.
            String stringCount = sb.Append('-', strLength).ToString();
            // Each list keeps the records whose sixth item equals the code, ignoring case. A
            // record matching neither code appears in no section.
            List<Tuple<string, string, string, string, string, string, string>> updatelist = records
               .Where(x => StringUtil.equalsIgnoreCaseOr("INS_EXP", new string[] { x.Item6 }))
               .Select(y => y).ToList<Tuple<string, string, string, string, string, string, string>>();

            List<Tuple<string, string, string, string, string, string, string>> updatelist2 = records
              .Where(x => StringUtil.equalsIgnoreCaseOr("VIN_CORR_REQ", new string[] { x.Item6 }))
              .Select(y => y).ToList<Tuple<string, string, string, string, string, string, string>>();
            // The insurance section always comes before the VIN section, and a section with no
            // rows leaves no heading in the text.
            if (updatelist.Count > 0)
            {
                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine(stringCount);
                batchResponse.Info.AppendLine(StringUtil.center("Insurance Expire", 105));
                batchResponse.Info.AppendLine(stringCount);
                // The last argument picks the table layout: true for insurance expiry, false for
                // VIN correction.
                generateTableInNotificationFile(batchResponse, updatelist, true);
            }
            if (updatelist2.Count > 0)
            {
                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine(stringCount);
                batchResponse.Info.AppendLine(StringUtil.center("VIN Correction Require", 105));
                batchResponse.Info.AppendLine(stringCount);
                // false selects the VIN-correction table layout for these rows.
                generateTableInNotificationFile(batchResponse, updatelist2, false);
            }
        }
    } 
}
