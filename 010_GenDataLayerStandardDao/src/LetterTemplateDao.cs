/*
 * Declares the operations over LetterTemplateDto records: insert and update, lookups by template
 * id, version, type and optionally application type, and maximum-version queries. It also declares
 * id and file-name lookups, counts, and several list and paged DataSet searches. Many members come
 * in overload pairs, where one version adds applicationType or takes templateType as a string
 * array.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_LETTER_TEMPLATE' that has to be implemented.
    /// </summary>
    public interface LetterTemplateDao
    {
        void insertLetterTemplateDto(LetterTemplateDto letterTemplateDto);

        LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType);

        void updateLetterTemplateDto(LetterTemplateDto letterTemplateDto);

        /// <summary>
        /// Has an overload that takes templateType as a string array. Since string and string[] are
        /// unrelated types, a literal null for templateType is ambiguous between them and needs a
        /// cast.
        /// </summary>
        List<LetterTemplateDto> getLetterTemplateDtos(
            string templateId, string catagory, string templateType, string applicationType);

        int getMaxLetterVersionId(string letterTemplateId, string letterTemplateType);

        LetterTemplateDto getLetterTemplateDtoWithMaxTemplateVersion(string templateId, string templateType);
        string getLetterTemplateId(string description);
        string getLetterTemplateFileName(string TemplateId);
        List<LetterTemplateDto> getLetterTemplateDtos(string templateId, string catagory, string[] templateType, string applicationType);
        int getLetterTemplateDtosCount(string templateId, string catagory, string templateType, string applicationType);
        /// <summary>
        /// The paging arguments come first here but last in the other DataSet overload below.
        /// totalCount is ref, so the caller's variable must be assigned before the call.
        /// </summary>
        DataSet getLetterTemplateDtos(
            int CurrentIndex,
            int BlockSize,
            String SortExpression,
            SortDirection SortDirection,
            string templateId,
            string catagory,
            string templateType,
            string applicationType,
            ref int totalCount
            );
        List<LetterTemplateDto> getLetterTemplateDtosOfAllTemplates(
            string templateId, string catagory, string applicationType);
        List<LetterTemplateDto> getAllMaxActiveLetterTemplates();
        LetterTemplateDto getLetterTemplateDto(string templateId, int templateVersion, string templateType, string applicationType);
        int getMaxLetterVersionId(string letterTemplateId, string letterTemplateType, string applicationType);

        DataSet getTemplateIDAutoComplete(string prefixText, int count);

        DataSet getLetterTemplateDtos(
            string templateId, string catagory, string[] templateType, string applicationType, bool isLatestVersion,
            int CurrentIndex,
            int BlockSize,
            String sortExpression,
            SortDirection sortDirection,
            ref int totalCount
            );
    }
}
