/*
 * Declares the contract for template field records. getTemplateFieldsDto uses a dto as its query
 * and returns a list. Reads by template id and version return either letter field values filtered
 * by a free-entry string, or a sorted DataSet page with its total in totalCount.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;


namespace GenDataLayer.Standard.Dao
{
    public interface TemplateFieldsDao
    {
        void insertTemplateFieldsDto(TemplateFieldsDto templateFieldsDto);

        List<TemplateFieldsDto> getTemplateFieldsDto(TemplateFieldsDto templateFieldsDto);

        void updateTemplateFieldsDto(TemplateFieldsDto templateFieldsDto);

        List<Utility.Standard.Vo.Enterprise.LetterFieldValueVODto> getTemplateFieldValueVODto(string templateId, int templateVersion, string isFreeEntry);

        DataSet getTemplateFieldsDtos(string templateId, int templateVersion, int CurrentIndex, int BlockSize,
           string sortExpression, SortDirection sortDirection, ref int totalCount);
    }
}
