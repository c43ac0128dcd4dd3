/*
 * Declares load chart lookups for a permit identified by base jurisdiction, permit code and permit
 * sequence number. The string-list methods form a cascade of categories, subcategories, load types
 * and equipment types, each call taking the values picked at the earlier levels along with
 * LanguagePreference. A full set of those values resolves to one McsPermitLoadChartDto. Value rows
 * are fetched by load chart uid, and a separate check works on a supplement within a workflow.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

#endregion

namespace PermitServiceLayer.Service
{
    public interface McsPermitLoadChartService
    {
        List<McsPermitLoadChartDtoVo> getMcsPermitLoadChartDtoVos(string baseJur, string permitCd, int permitSeqNbr);

        List<McsPermitLoadChartDto> getMcsPermitLoadChartDtos(string baseJur, string permitCd, int permitSeqNbr);

        List<string> getLoadCategoryByPermit(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference);

        List<string> getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference,
            string category);

        List<string> getLoadTypeBySubCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference,
            string categoryVal, string subCategoryVal);

        List<string> getEquipmentTypeByLoadType(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference,
            string categoryVal, string subCategoryVal, string loadtypeVal);

        /// <summary>
        /// Takes one value for every cascade level, from category down to equipment type, and
        /// returns a single DTO rather than a list.
        /// </summary>
        McsPermitLoadChartDto GetMcwPermiLoadChartDtoByCombination(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category, string subCategoryVal,
            string loadtype, string equipmenttype);

        List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference);

        List<McsPermitLoadChartDto> GetPermitLoadChartDtos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid);

        /// <summary>
        /// Returns void, so its outcome can only reach the caller through the objects it is handed,
        /// such as the mcsWorkQueueReasonsDtos list.
        /// </summary>
        void CheckLoadFordwordToIssuer(SessionContext context, ODSupplementDto odSupplementDto, WorkflowParamVo workflowParamVo, List<GenUtil.dto.McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos);

        /// <summary>
        /// Unlike GetPermitLoadChartValDtoVos it takes no load chart uid, so only the permit keys
        /// and language select the rows.
        /// </summary>
        List<PermitLoadChartValDtoVo> GetPermitLoadChartAutoSelected(string basejurisdiction, string permitcode, int permitseqnbr, string LanguagePreference);
    }
}
