using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;
using GenUtil.Permit.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service correspondence database table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface CorrespondenceService
    {
        /// <summary>
        /// This method returns LetterTemplateDto records
        /// @param templateId
        /// @param catagory
        /// @param templateType
        /// @throws ServiceLayerException
        /// </summary>
        List<LetterTemplateDto> getLetterTemplateDtos(String templateId, String catagory,
                String templateType,String applicationType);

        /// <summary>
        /// This stores a letter template for configuration, with the session context passed so the
        /// user is known.
        /// </summary>
        void insertLetterTemplateForConfiguration(SessionContext context,
                LetterTemplateDto letterTemplateDto);
    }
}
