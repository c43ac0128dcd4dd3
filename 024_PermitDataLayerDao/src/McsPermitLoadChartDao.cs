/*
 * Declares load chart rows for a base jurisdiction, permit code and sequence, plus a chain of
 * string lists: categories, then subcategories for a category, then load types, then equipment
 * types. Each step takes the earlier selections and a language preference.
 * GetMcwPermiLoadChartDtoByCombination takes all four selections and returns one row.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitLoadChartDao
    {
        void insertMcsPermitLoadChartDto(McsPermitLoadChartDto mcsPermitLoadChartDto);
        McsPermitLoadChartDto getMcsPermitLoadChartDto(string baseJur, int loadId, string permitCd, int permitSeqNbr);
        /// <summary>
        /// Returns VO objects, while getMcsPermitLoadChartDtos returns plain DTOs for the same
        /// three arguments.
        /// </summary>
        List<McsPermitLoadChartDtoVo> getMcsPermitLoadChartDtoVos(string baseJur, string permitCd, int permitSeqNbr);
        void updateMcsPermitLoadChartDto(McsPermitLoadChartDto mcsPermitLoadChartDto);
        void deleteMcsPermitLoadChartDto(string baseJur, int loadId, string permitCd, int permitSeqNbr);
        /// <summary>
        /// Returns an int for the jurisdiction, code and sequence triple; get and delete add loadId
        /// to that triple.
        /// </summary>
        int getMaxLoadID(String baseJuris, string permitCode, int permitSeqNbr);
        List<McsPermitLoadChartDto> getMcsPermitLoadChartDtos(string baseJur, string permitCd, int permitSeqNbr);
        List<String> getLoadCategoryByPermit(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference);
        List<String> getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category);
        List<String> getLoadTypeBySubCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string categoryVal, string subCategoryVal);
        List<String> getEquipmentTypeByLoadType(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string categoryVal, string subCategoryVal, string loadtypeVal);
        /// <summary>
        /// Parameter names change along the chain, such as category and categoryVal or loadtypeVal
        /// and loadtype, though the positions line up.
        /// </summary>
        McsPermitLoadChartDto GetMcwPermiLoadChartDtoByCombination(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category, string subCategoryVal, string loadtype, string equipmenttype);
        /// <summary>
        /// Adds loadchartuid to the triple; McsPermitLoadChartValDao has a member with the same
        /// name and arguments that returns McsPermitLoadChartValDto instead.
        /// </summary>
        List<McsPermitLoadChartDto> GetPermitLoadChartDtos(String basejurisdiction, String permitcode, int permitseqnbr, int loadchartuid);
        
        
    }
}
