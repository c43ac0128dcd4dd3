/*
 * Declares templates identified by a template id, an int version and a template type, with a List
 * search by category and two members named for the max version of an id and type pair.
 */
using GenUtil.Dto.OO;
using GenUtil.Permit.Dto;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface LetterTemplateDao
    {
        void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto);
        LetterTemplateDto getLetterTemplateDto(String templateId, int templateVersion, String templateType);
        void updateLetterTemplateDto(LetterTemplateDto letterTemplateDto);
        List<LetterTemplateDto> getLetterTemplateDtos(String templateId, String catagory, String templateType);
        /// <summary>
        /// Returns only the version as an int, while getLetterTemplateDtoWithMaxTemplateVersion
        /// returns the whole DTO for the same two strings.
        /// </summary>
        int getMaxLetterVersionId(String letterTemplateId, String letterTemplateType);
        LetterTemplateDto getLetterTemplateDtoWithMaxTemplateVersion(String templateId, String templateType);
    }
}
