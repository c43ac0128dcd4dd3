/*
 * Serves letter templates: it reads template rows through the letter template DAO and stores a new
 * template as the next version of its id and type. Each method logs and rewraps any failure. The
 * insert must read the highest existing version before it writes, because the new version number,
 * file name and description are all derived from that value.
 */
#region Using Directives
using System;
using System.Collections.Generic;

using System.Data.SqlClient;


using GenDataLayer.Dao.Sql;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Permit.Dto;
#endregion Using Directives


namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// Implementation class for Correspondence information.
    /// </summary>
    public class CorrespondenceServiceImpl : CorrespondenceService
    {
        /// <summary>
        /// log initialization.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CorrespondenceServiceImpl));

        /// <summary>
        /// Method to retrieve the letter template content data from db
        /// </summary>
        /// <param name="templateId">letter template id</param>
        /// <param name="catagory">letter category</param>
        /// <param name="templateType">template type</param>
        /// <param name="applicationType">application type</param>
        /// <returns>db content data.</returns>
        public List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string templateType, string applicationType)
        {
            logger.debug("Entering CorrespondenceServiceImpl.getLetterTemplateDtos()");

            // Only templateId and catagory are logged on failure; templateType and applicationType
            // still reach the DAO.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("templateId", templateId);
            dict.Add("catagory", catagory);
            List<LetterTemplateDto> letterTemplateDto = null;
            try
            {
                // The DAO's list is returned as is.
                letterTemplateDto = GenDaoFactory.getLetterTemplateDao().getLetterTemplateDtos(templateId, catagory, templateType, applicationType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos()-Data[" + StringUtil.GiveStringOfParas(dict) + "]" + e.Message, e);
                throw new Exception("Exception in CorrespondenceServiceImpl.getLetterTemplateDtos():" + e.Message, e);
            }
            logger.debug("Exiting CorrespondenceServiceImpl.getLetterTemplateDtos()");
            return letterTemplateDto;
        }

        /// <summary>
        /// Method to insert the new letter template into table with new version
        /// </summary>
        /// <param name="context">user session context</param>
        /// <param name="letterTemplateDto">letter template object</param>
        /// <returns>none.</returns>
        public void insertLetterTemplateForConfiguration(SessionContext context, LetterTemplateDto letterTemplateDto)
        {
            logger.debug("Entering CorrespondenceServiceImpl.insertLetterTemplateForConfiguration()");

            try
            {
                // This returns the highest stored version for this template id and type.
                int templateVersion = GenDaoFactory.getLetterTemplateDao().getMaxLetterVersionId(letterTemplateDto.TemplateId, letterTemplateDto.TemplateType);
                // Example: with a highest version of 3 and id T1, the new row gets version 4 and
                // the file name and description T1_4.xml.
                letterTemplateDto.TemplateVersion = templateVersion + 1;
                letterTemplateDto.FileName = letterTemplateDto.TemplateId + "_" + (templateVersion + 1).ToString() + ".xml";
                // Each DateTime.Now call is separate, so the creation, effective and update times
                // can differ by a fraction of a second.
                letterTemplateDto.CreateTs = System.DateTime.Now;
                letterTemplateDto.CreateUserid = context.UserId;
                letterTemplateDto.Description = letterTemplateDto.TemplateId + "_" + (templateVersion + 1).ToString() + ".xml";
                letterTemplateDto.EffDt = System.DateTime.Now;
                // DateTime.MinValue is used as the expiry date of the new version.
                letterTemplateDto.ExpDt = DateTime.MinValue;
                letterTemplateDto.LastUpdTs = System.DateTime.Now;
                letterTemplateDto.LastUpdUserid = context.UserId;
                letterTemplateDto.OfficeId = context.OfficeId;
                // The caller's object is changed in place, so after the call it holds the assigned
                // version, file name and stamps.
                GenDaoFactory.getLetterTemplateDao().insertLetterTemplateDto(letterTemplateDto);
            }
            catch (Exception e)
            {
                // Failures are logged with the template's field values and are then passed to the
                // caller.
                logger.fatal("Exception in CorrespondenceServiceImpl.insertLetterTemplateForConfiguration()-Data[" + StringUtil.InvokeMethods(letterTemplateDto) + "]" + e.Message, e);
                // The original exception stays attached as InnerException.
                throw new Exception("Exception in CorrespondenceServiceImpl.insertLetterTemplateForConfiguration():" + e.Message, e);
            }
            logger.debug("Exiting CorrespondenceServiceImpl.insertLetterTemplateForConfiguration()");
        }
    }
}
