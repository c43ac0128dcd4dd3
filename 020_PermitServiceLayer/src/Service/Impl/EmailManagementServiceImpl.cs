/*
 * Saves a new e-mail template as a versioned XSLT file and records it through the letter template
 * DAO. insertEmailTemplate takes the next version number for the template, writes the template
 * text to a file under the configured e-mail template folder, fills the DTO's version, file, audit
 * and status fields, inserts it and returns an AppErrors holding the configured success message.
 */
using System;
using GenUtil.Permit.Dto;
using System.Collections.Generic;
using GenDataLayer.Dao;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil;
using System.IO;
using PermitServiceLayer.Util;
using GenUtil.Dto.OO;
using System.Transactions;
using GenServiceLayer.service.Impl;


namespace PermitServiceLayer.Service.Impl
{
    public class EmailManagementServiceImpl : EmailManagementService
    {
        private static AppLogger logger = new AppLogger(typeof(EmailManagementServiceImpl));

        /// <summary> 
        ///	Default constructor 
        /// 
        ///  </summary>
        public EmailManagementServiceImpl()
            : base()
        {

        }

        public AppErrors insertEmailTemplate(SessionContext irpSessionContext, LetterTemplateDto letterTemplateDto, String EmailTemplateTxt, String TemplateFileNameTxt)
        {
            logger.debug("Entering EmailManagementServiceImpl.insertEmailTemplate()");
            Dictionary<String, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("EmailTemplateTxt", EmailTemplateTxt);
            paramValues.Add("TemplateFileNameTxt", TemplateFileNameTxt);
            String fileName;
            AppErrors appErrors = new AppErrors();
            try
            {
                // The next version is the highest stored version of type E for this template plus
                // one; with a highest version of 3 the file becomes TemplateId_4.xslt inside a
                // folder named after the TemplateId.
                int versionId = odowDaoFactory.getLetterTemplateDao().getMaxLetterVersionId(letterTemplateDto.TemplateId, "E") + 1;
                fileName = ODOWSettings.CurrentDirectory +
                    ODOWSettings.EmailTemplate + letterTemplateDto.TemplateId + "\\" + letterTemplateDto.TemplateId + "_" + versionId.ToString() + ".xslt";

                string path = fileName;
                // The per-template folder is created on first use so the StreamWriter does not
                // fail on a missing directory.
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }

                StreamWriter fileStreem = new StreamWriter(fileName);
                fileStreem.Write(EmailTemplateTxt);
                fileStreem.Close();
                // Only the file name without its folder is stored; Description takes the
                // TemplateFileNameTxt argument, and the user id is upper-cased for both creator
                // and last updater.
                letterTemplateDto.TemplateVersion = versionId;
                letterTemplateDto.FileName = Path.GetFileName(fileName);
                letterTemplateDto.CreateTs = DateTime.Now;
                letterTemplateDto.CreateUserid = irpSessionContext.getUserId().ToUpper();
                letterTemplateDto.Description = TemplateFileNameTxt;
                // New templates start with status P, take effect today, carry DateTime.MinValue as
                // expiry and get type E, the same type used for the version lookup.
                letterTemplateDto.TemplateStat = "P";
                letterTemplateDto.EffDt = DateTime.Today;
                letterTemplateDto.ExpDt = DateTime.MinValue;
                letterTemplateDto.TemplateType = "E";
                letterTemplateDto.LastUpdTs = DateTime.Now;
                letterTemplateDto.LastUpdUserid = irpSessionContext.getUserId().ToUpper();
                odowDaoFactory.getLetterTemplateDao().insertLetterTemplateDto(letterTemplateDto);
                // The PERMITCORR10 application message is added on success, so callers always
                // receive a message back.
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITCORR10"));
            }
            catch (Exception Ex)
            {
                logger.fatal("Exception in EmailManagementServiceImpl.insertEmailTemplate()-Data["
                                 + (irpSessionContext == null ? "" : irpSessionContext.getUserId()) + ","
                                 + StringUtil.InvokeMethods(letterTemplateDto) + ","
                                 + StringUtil.GiveStringOfParas(paramValues) + "]"
                                 + Ex.Message, Ex);
                // Failures here are wrapped in a plain Exception, not a BusinessException.
                throw new Exception("Exception in EmailManagementServiceImpl.insertEmailTemplate():" + Ex.Message, Ex);
            }
            logger.debug("Exiting EmailManagementServiceImpl.insertEmailTemplate()");
            return appErrors;
        }


    }
}
