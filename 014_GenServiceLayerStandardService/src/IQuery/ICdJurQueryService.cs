using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdJurQueryService
    {
        List<CdJurDto> getAllJurisdiction();
        CdJurDto[] getAllJurisMaxWeight();
        CdJurDto[] getAllUsJurisdiction();
        CdJurDto[] getAllCanadianJurisdiction();
        CdJurDto[] getIRPJurisdiction();
        List<string> getJurisForNonIRP();
        string getIrpJurName(string jurCode);
        CdJurDto[] getNonIRPJurisdiction();
        List<string> getJurisByCountryCode(string countryCode);
        string[] getJurListForTransmittalReport();
        CdJurDto getJurisDtoByJurisCode(string jurisCode);
        string getCountryCodeOfJuris(string juris);
        CdJurAddrDto fetchCdAddrJurDtoforJurandType(string jur, string type, string AppType);
        CdJurDto getIftaJurisDtoByJurisCode(string jurisCode);
        CdJurDto getPermitJurisDtoByJurisCode(string jurisCode);
        CdJurDto[] getIftaJurisdiction();
        CdJurDto[] getPermitJurisdiction();
        CdJurDto[] getIftaNonClearingHouseJurisdiction();
        /// <summary>
        /// Returns the jurisdiction record, including its weights, as in effect on weightEffDate.
        /// </summary>
        CdJurDto getJurisDtoByJurisCodeAndEffDate(string jurisCode, DateTime weightEffDate);
        CdJurDto[] getJurisdictionList(string Jur, string appType);
        /// <summary>
        /// Paged tree search: CurrentIndex and Count set the page, and TotalCount returns the
        /// number of matches.
        /// </summary>
        System.Data.DataSet searchJurHistoryForTree(string Jur, string SortText, SortDirection SortDirection,int CurrentIndex, int Count, ref int TotalCount, string appType);
        /// <summary>
        /// jurSrvcTs picks the version of the record in effect at that time.
        /// </summary>
        CdJurDto getCdJurDto(string jur, DateTime jurSrvcTs);
        CdJurDto[] getAllJurisMaxWeightBasedOnEffDate(DateTime WeightEffectiveDate);
        /// <summary>
        /// This method returns the list of irp jurisdictions.
        /// </summary>
        /// <returns>CdJurDto array of IRP Jursidictions</returns>
        CdJurDto[] getIRPJurisdictions();
        /// <summary>
        /// This method returns the string of CountryCodes associated with Juris
        /// separated by comma.
        /// </summary>
        /// <returns>string</returns>
        string getJurisdictionsCountryList();

        /// <summary>
        /// This method creates the SelectListItem of items from the query where the value is jurCode and
        /// text is the jurCode and jurName combined. This results in jurCode showing up twice in the dropdown, but
        /// the value sent by the dropdown is the same jurCode. This isn't what we want and is only used for html field validations.
        /// </summary>
        /// <returns></returns>
        List<SelectListItemVo> getPhyJur();

        /// <summary>
        /// This method creates the SelectListItem of items from the query where the value is jurCode and
        /// text is the jurCode and jurName combined. This results in jurCode showing up twice in the dropdown, but
        /// the value sent by the dropdown is the same jurCode. This isn't what we want and is only used for html field validations.
        /// </summary>
        /// <returns></returns>
        List<SelectListItemVo> getJur();

        /// <summary>
        /// This method creates the SelectListItem of items from the query where the value is jurCode and
        /// text is the jurCode and jurName combined. This results in jurCode showing up twice in the dropdown, but
        /// the value sent by the dropdown is the same jurCode. This isn't what we want and is only used for html field validations.
        /// </summary>
        /// <param name="allowBlank"></param>
        /// <returns></returns>
        List<SelectListItemVo> getJur(bool allowBlank);

        /// <summary>
        /// This method creates the SelectListItem of items from the query where the value is jurCode and
        /// text is the jurCode and jurName combined. This results in jurCode showing up twice in the dropdown, but
        /// the value sent by the dropdown is the same jurCode. This isn't what we want and is only used for html field validations.
        /// </summary>
        /// <returns></returns>
        List<SelectListItemVo> getBaseJur();

        /// <summary>
        /// This method returns the CdJurDto of Base juris which doesn't have an expiration date or
        /// expiration date > sysdate for Permit web method Program Area
        /// </summary>
        /// <param name="jur"></param>
        /// <returns></returns>
        CdJurDto getCdJurDtoForPermit(string jur, System.DateTime jurSrvcTs);

        /// <summary>
        /// This method returns the CdJurDto of Base juris which doesn't have an expiration date or
        /// expiration date > sysdate
        /// </summary>
        /// <param name="jur"></param>
        /// <returns></returns>
        CdJurDto getCdJurDtoForIfta(string jur, System.DateTime jurSrvcTs);
    }
}
