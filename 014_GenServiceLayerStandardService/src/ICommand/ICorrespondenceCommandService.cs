/*
 * Declares the correspondence command operations: writes for letter templates, template fields,
 * letter notifications and letters, inserts and updates of email templates, email notification
 * records, and sending email for an application or after a failed batch process. Several members
 * return an AppErrors instead of void, and most take a SessionContext alongside the data objects.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICorrespondenceCommandService
    {
        void updateLetterTemplateDto(LetterTemplateDto letterTemplateDto, SessionContext context);

        /// <summary>
        /// Takes the account, fleet number, fleet expiry year and month, and supplement number as
        /// separate values. It also takes a template id, parameter and attachment arrays, and a
        /// flag for whether the email was already sent.
        /// </summary>
        void insertForEmailNotification(SessionContext context, int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, String emailId, string emailTemplateId, string[] notifyParameters, String[] attachments, Boolean emailsent);

        AppErrors executeNotificationBatchProcess(BatchResponse batchresponse);

        AppErrors insertEmailTemplate(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt, String TemplateFileNameTxt);

        AppErrors updateEmailTemplate(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt, String TemplateFileNameTxt);

        /// <summary>
        /// Takes the same template inputs as the email template insert and update, plus a
        /// McsReportNotificationDto and a template type string.
        /// </summary>
        AppErrors insertSendRecipient(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt, String TemplateFileNameTxt, McsReportNotificationDto mcsReportNotificationDto, string TemplateType);
        void updateLetterNotificationDto(SessionContext context, LetterNotificationDto letterNotificationDto);

        void insertLetterTemplateForConfiguration(SessionContext context, LetterTemplateDto letterTemplateDto);
        

        /// <summary>
        /// emailType defaults to "Email" and linkedresources to null, so callers may leave out
        /// both.
        /// </summary>
        AppErrors sendEmailForAllApp(SessionContext context, string application, List<string> attachment, EmailVo emailVo, string emailAddress, string templateId, string emailType="Email", List<string> linkedresources=null);
        void mailSendForBatchProcessFail(SessionContext context, string fileName, EmailVo emailVo, string application, String[] array, string templateId, List<string> parameters, List<string> attachment);
        void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto);
        void insertTemplateFieldsDto(TemplateFieldsDto templateFieldsDto);
        void updateTemplateFieldsDto(TemplateFieldsDto templateFieldsDto);
        void insertNotificationLetter(LetterNotificationDto letterNotificationDto);
        void updateLetterDto(LetterDto letterDto);
    }
}
