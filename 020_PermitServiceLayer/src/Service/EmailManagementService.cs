/*
 * Declares a single insert of an email template, which takes the template text and file name next
 * to the LetterTemplateDto and returns AppErrors.
 */
using System;
using GenUtil.Permit.Dto;
using GenUtil.Util;
using GenUtil.Dto.OO;
namespace PermitServiceLayer.Service
{
    public interface EmailManagementService
    {
        AppErrors insertEmailTemplate(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt, String TemplateFileNameTxt);
    }
}
