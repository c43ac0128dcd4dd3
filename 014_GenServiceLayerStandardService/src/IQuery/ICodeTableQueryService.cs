using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This interface is designed to set up a contract to interact with database for codetable processing.
    /// </summary>
    public interface ICodeTableQueryService
    {
        /// <summary>
        /// Descriptions come in the user's language preference.
        /// </summary>
        string getCodeTableDesc(string tableName, string tableCd, string userLanguagePreference);
        string getCodeWithDescription(string tableName, string UserLanguagePreference, string codeId);
        /// <summary>
        /// Maps each code to its description.
        /// </summary>
        Dictionary<string, string> getAllCodeTable(string tableName, string UserLanguagePreference);

        /// <summary>
        /// Method to get Hashtable of different codetables based on list of tablenames
        /// </summary>
        /// <param name="tableNames">List of codetable name</param>
        /// <returns>Hashtable of different codetables</returns>
        Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames, SessionContext context);

        /// <summary>
        /// Method to get Hashtable of different codetables based on list of tablenames
        /// </summary>
        /// <param name="tableNames">List of codetable name</param>
        /// <returns>Hashtable of different codetables</returns>
        Dictionary<string, Dictionary<string, string>> getCodeTableDtosByListOfTableName(List<string> tableNames, string UserLanguagePreference);

        /// <summary>
        /// Like getCodeTableDesc, but the text has a hyphen in it.
        /// </summary>
        string getCodeTableDescWithHyphen(string tableName, string tableCd, string userLanguagePreference);
        List<CdSrvcFeeTypeDto> getCdSrvcFeeTypeDtoList();
        CdSrvcFeeTypeDto FetchRecordByAdminFeeType(string feetype);
        List<CdSrvcFeeTypeDto> getAllCdSrvcFeeTypeDtoList();
        List<CdTVRCodeDto> getAllCdTvrCodeDtoList();
        CdTVRCodeDto getCdTvrCodeDtoDetails(int tvrYear, string tvrMonth, string tvrCode);
        /// <summary>
        /// Reports only whether the year, month and code combination exists.
        /// </summary>
        bool getCdTvrCodeDto(int tvrYear, string tvrMonth, string tvrCode);
        string[] getCityRelated(string city, string jur);
        string[] getZipRelated(string zipCd, string jur);
        string[] getCountyRelated(string county);
        /// <summary>
        /// Typeahead helper: prefixText is what the user has typed and count caps the number of
        /// suggestions.
        /// </summary>
        string[] GetContextCountyList(string prefixText, int count, string contextKey, int jurCd);
        string[] GetContextCityList(string prefixText, int count, string contextKey, string jur);
        string[] GetContextZipList(string prefixText, int count, string contextKey, string jur);
        /// <summary>
        /// True only when zip, city and county agree with one another inside the jurisdiction.
        /// </summary>
        bool checkZipCountyAndCityValidity(string zip, string city, string county, string jurisdiction);
        bool checkZipAndCityValidity(string zip, string city, string jurisdiction);
        CelticMap getFunctionsForAssumeRole(int[] selectedAssumeRole);
        List<CdPayTypeDto> getPayTypeDtos(SessionContext context);
        List<CdPayTypeDto> getPayTypeDtosWithoutOrderBy(SessionContext context);
        /// <summary>
        /// Returns the pay type that is in effect on effDate.
        /// </summary>
        CdPayTypeDto getCdPayTypeDto(string payType, System.DateTime effDate);
        CdPayTypeDto getCdPayTypeDto(string payType);
        CdSrvcFeeTypeDto getCdSrvcTransDto(string feeType);
        string getJurisDescription(string juris);

        /// <summary>
        /// These return database names so that queries can address tables across several databases.
        /// </summary>
        string GetDatabase();

        string GetCodeTableDatabase();

        string GetTranscationDatabase();
        //for CView Databse
        string GetCViewDatabase1();
        //for CView Backup Databse
        string GetCViewDatabase2();
        /// <summary>
        /// Returns the sections configured for the given screen code.
        /// </summary>
        List<CodeTableDto> GetCDCodeSFScreenSection(string ScreenCode);
        //Get the list of Load types for single trip
        List<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCode, int propId, int PermitSeqNbr, string tableName);
        List<CodeTableDto> getAllFromCodeTable(string tableName);
        /// <summary>
        /// Finds the row by its E column value, not by its code.
        /// </summary>
        CodeTableDto getCodeTableCd(string tableName, string tableE);
        CodeTableDto getCodeTableDtoByCode(string tableName, string tablecd);
        CodeTableDto getCodeTableByTableF(string tableName, string tableF);
        List<CdBanksDto> getCdBanksList();

        /// <summary>
        /// Method To Fetch CdGLCodeDto By Fee Code
        /// </summary>
        /// <param name="feeType">Fee Type</param>
        /// <returns>return the CdGLCode Object</returns>
        CdGlCodeDto getCdGlCodeByFeeType(string feeType);
        /// <summary>
        /// This method returns effective CdGlCodeDtos from the database
        /// </summary>
        /// <param name="currentDate">currentDate</param>
        /// <returns>List of CdGlCodeDtos</returns>
        List<CdGlCodeDto> getAllEffectiveCdGlCodeDtos(System.DateTime currentDate);

        /// <summary>
        /// The application type narrows the inventory lookup; the overload without it searches
        /// across all types.
        /// </summary>
        CdInventoryDto getCdInventoryDto(string appType, string inventoryType);

        /// <summary>
        /// Method To Fetch CdInventoryDto List
        /// </summary>
        /// <returns>return the List of CdInventoryDto Objects</returns>
        List<CdInventoryDto> getCdInventoryDtoList();

        CdInventoryDto getCdInventoryDto(string inventoryType);

        List<McsIrStagFeeCalcDto> getStagRateFeeCalcDtos();

        /// <summary>
        /// Both the fee change id and the effective date select the rate set.
        /// </summary>
        List<McsIrStagRateDto> getStagRateDtosForFeeChangeId(string feeChangeId, System.DateTime feeEffDate);

        /// <summary>
        /// Builds dropdown items for the named table, using the session for the language.
        /// </summary>
        List<SelectListItemVo> getCodeTableSelectListItems(string tableName, SessionContext sessionContext);

        /// <summary>
        /// Method To Fetch LicInsuranceCompanyDto order by a fee type
        /// </summary>
        /// <returns>return the List of CdLicInsuranceCompanyDto Objects</returns>
        List<CdLicInsuranceCompanyDto> getInsuranceComapnyNameDto();
    }
}
