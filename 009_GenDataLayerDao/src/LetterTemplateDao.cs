using System;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Permit.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// LetterTemplateDaoSql interface.
    /// </summary>	
    public interface LetterTemplateDao
    {
        //inserts LetterTemplateDto
        void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto);

        // gets list of LetterTemplateDto
        List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string templateType, string applicationType);

        //gets max LetterTemplateVersionId
        Int32 getMaxLetterVersionId(string letterTemplateId, string letterTemplateType);

        //gets the LetterTemplate Id for a give description(Value  in the session)
        string getLetterTemplateId(string description);

        /// <summary>
        /// This method get the file name corersponding to thte ateterID
        /// </summary>
        /// <param name="TemplateId">Template ID</param>
        /// <returns>String</returns>
        string getLetterTemplateFileName(string TemplateId);
    }
}
