/*
 * Declares the correspondence contract. It covers looking up letter templates by id, version,
 * type, category and application type, and reading template fields and their values. It also
 * covers generating letters, reading letter notifications and sending email. Results come back
 * either as DTO lists or as DataSets with a ref totalCount for paged grids. Members that validate,
 * send or generate return AppErrors for the caller to inspect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICorrespondenceQueryService
    {    
        LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType);

        List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string templateType, string applicationType);

        List<LetterTemplateDto> getLetterTemplateDtosForAllTemplates(string templateId, string catagory, string applicationType);

        LetterCdFieldDto getLetterCdFieldDto(string fieldId);

        List<LetterCdFieldDto> getLetterCdFieldsDtos();

        void sendEmail(string emailId);

        /// <summary>
        /// The overload further down adds applicationType to the lookup key. getLetterTemplateDto
        /// is paired the same way.
        /// </summary>
        int getmaximumVersionId(string templateId, string templateType);

        McsReportNotificationDto getMcsReportNotificationDtobyAppTypandReporname(string appType, string reportname);

        /// <summary>
        /// This overload returns AppErrors, unlike sendEmail(string emailId), which returns
        /// nothing.
        /// </summary>
        AppErrors sendEmail(string moduleId, string application, string attechment, EmailVo emailVo, string emailAddress);

        List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string category, string[] templateType, string applicationType);

        AppErrors ValidateEmailTemplate(EmailTemplateVo emailTemplateVo, SessionContext context);

        /// <summary>
        /// Paged DataSet overload of getLetterTemplateDtos, where CurrentIndex and BlockSize select
        /// the page. totalCount is passed by ref, so the caller must initialise it before the call.
        /// </summary>
        DataSet getLetterTemplateDtos(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, string templateId,string catagory,string templateType,string applicationType, ref int totalCount);

        LetterNotificationDto getLetterNotificationDto(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, string emailTemplateId);

        List<LetterNotificationDto> getLetterNotificationDtos(string[] statusesNotIn);

        List<LetterTemplateDto> getAllMaxActiveLetterTemplates();

        AppErrors validateSenderRecipientProceedBtn(SenderRecipientVo model);

        LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType, string applicationType);

        int getmaximumVersionId(string templateId, string templateType,string applicationType);

        DataSet getTemplateIDAutoComplete(string prefixText, int count);

        /// <summary>
        /// Another paged overload, which takes templateType as an array and adds an isLatestVersion
        /// switch.
        /// </summary>
        DataSet getLetterTemplateDtos(string templateId,string catagory,string[] templateType,string applicationType,bool isLatestVersion,int CurrentIndex,int BlockSize,string sortExpression,SortDirection sortDirection,ref int totalCount);

        LetterCdFieldDto getLetterCdFieldDtoByFieldName(string fieldLabel);

        DataSet getTemplateFieldsDtos(string templateId,int templateVersion,int CurrentIndex,int BlockSize,string sortExpression,SortDirection sortDirection,ref int totalCount);

        List<LetterFieldValueVODto> getTemplateFieldValueVODto(string templateId, int templateVersion, string isFreeEntry);

        AppErrors generateFreeFormLetter(Dictionary<string, string> FieldDic, string templateId, int templateVersion, SessionContext SessionContext);

        /// <summary>
        /// letterId is passed by ref, so the caller supplies an initialised int and reads whatever
        /// value the implementation leaves in it after the call.
        /// </summary>
        AppErrors generateLetter(CorrespondenceRequest correspondanceVo, ref int letterId,SessionContext SessionContext);

        List<LetterDto> getLetterDto(int letterId, int recordId , string templateId , int can, DateTime createTS);

        List<LetterFieldValueVODto> getLetterFieldValueVODto(int letterId);

        LetterDto getLetterDto(int letterId);

        List<LetterNotificationDto> getLetterNotificationDtos(LetterNotificationDto searchValues, int can);
    }

}
