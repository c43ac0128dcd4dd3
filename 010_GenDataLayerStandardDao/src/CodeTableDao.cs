/*
 * Declares lookups over code tables whose name the caller passes in, accessors that return
 * database names as strings, and queries for inventory, staged rates, fee calculations and
 * insurance companies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;

namespace GenDataLayer.Standard.Dao {
    public interface CodeTableDao {

        /// <summary>
        /// The result is a non-generic ArrayList, so callers must cast each element they read.
        /// </summary>
        ArrayList getOptionsFor(string Field);

        /// <summary>
        /// The three single-row lookups differ only in which value they match within the named
        /// table: tableCd here, then tableE, then tableF.
        /// </summary>
        CodeTableDto getCodeTableDtoByCode(string tableName, string tableCd);
        CodeTableDto getCodeTableCd(string tableName,string tableE);
        CodeTableDto getCodeTableByTableF(string tableName, string tableF);
        /// <summary>
        /// Unlike the void insert and update methods elsewhere, this update returns an int to the
        /// caller.
        /// </summary>
        int updatePayment(CodeTableDto codeTableDto);


        List<CodeTableDto> getAllFromCodeTable(String tableName);
        List<CodeTableDto> getLoadType(String tableName);

        /// <summary>
        /// The result maps a string key to a pair of strings for the one named table.
        /// </summary>
        Dictionary<String, Tuple<String, String>> getCodeTableDictionary(String tableName);

        string GetDatabase();
        string GetCodeTableDatabase();
        string GetTranscationDatabase();
        string GetCViewDatabase2();
        string GetCViewDatabase1();
        List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode);

        List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr, string tableName);

        /// <summary>
        /// getCdInventoryDto is overloaded: this form also takes appType, while the one below takes
        /// only inventoryType.
        /// </summary>
        CdInventoryDto getCdInventoryDto(string appType, string inventoryType);

        List<CdInventoryDto> getCdInventoryDtoList();

        CdInventoryDto getCdInventoryDto(string inventoryType);

        int getVehicleYearIntervalFromCdInventory(string inventoryType);

        List<McsIrStagRateDto> getStagRateDtosForFeeChangeId(string feeChangeId, DateTime feeEffDate);

        List<McsIrStagFeeCalcDto> getStagRateFeeCalcDtos();

        List<CdLicInsuranceCompanyDto> getInsuranceComapnyNameDto();

        /// <summary>
        /// Takes a text prefix and a count, the same argument shape as GetContextZipList.
        /// </summary>
        string[] GetInsurerName(string prefixText, int count);
    }
}
