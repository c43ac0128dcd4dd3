using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao {

    /// <summary>
    /// Jurisdiction code table contract. A row is keyed by the jurisdiction code together with a
    /// service timestamp, so one code can have several dated rows.
    /// </summary>
    public interface CdJurDao {

        /// <summary>
        ///Creates a new CdJurDto
        /// </summary>
        /// <param name="cdJurDto"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void insertCdJurDto(CdJurDto cdJurDto);

        /// <summary>
        ///Retrieves the CdJurDto
        /// </summary>
        /// <param name="jur"></param>
        /// <param name="jurSrvcTs"></param>
        /// <returns>CdJurDto</returns>
        /// <exception cref="DaoException">DaoException</exception>
        CdJurDto getCdJurDto(string jur, DateTime jurSrvcTs);

        /// <summary>
        ///Updates the given CdJurDto
        /// </summary>
        /// <param name="cdJurDto"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void updateCdJurDto(CdJurDto cdJurDto);

        /// <summary>
        ///Removes the CdJurDto
        /// </summary>
        /// <param name="jur"></param>
        /// <param name="jurSrvcTs"></param>
        /// <exception cref="DaoException">DaoException</exception>
        void deleteCdJurDto(string jur, DateTime jurSrvcTs);


        /// <summary>
        /// Get all unique jurisdiction
        /// </summary>
        /// <returns>CdJurDto []</returns>
        /// <exception cref="DaoException">DaoException</exception>
        List<CdJurDto> getAllJurisdictions();

        /// <summary>
        /// Get country code of a name e.g. US
        /// </summary>
        /// <param name="juris"></param>
        /// <returns>count code</returns>
        string getCountryCodeOfJuris(string juris);

        /// <summary>
        /// Get all jurisdiction with Max_Weight>0
        /// </summary>
        /// <returns>CdJurDto Array</returns>
        /// <exception cref="DaoException">DaoException</exception>
        CdJurDto[] getAllJurisMaxWeight();

        /// <summary>
        /// Get all us jurisdiction -Jur_MASTr_IND = M ,Jur_Cntry_Cd=US
        /// </summary>
        /// <returns>CdJurDto Array</returns>
        /// <exception cref="DaoException">DaoException</exception>
        CdJurDto[] getAllUsJurisdiction();

        /// <summary>
        /// Get all Canadian jurisdiction -Jur_MASTr_IND = M , Jur_Cntry_Cd &lt;&gt; US
        /// </summary>
        /// <returns>CdJurDto Array</returns>
        /// <exception cref="DaoException">DaoException</exception>
        CdJurDto[] getAllCanadianJurisdiction();
        /// <summary>
        /// Get IRP jurisdiction- IRP_Jur_ind =Y
        /// </summary>
        /// <returns>CdJurDto Array</returns>
        CdJurDto[] getIRPJurisdiction();
        /// <summary>
        /// Returns only the name for a code, not the whole row.
        /// </summary>
        string getIrpJurName(string jurCode);
        /// <summary>
        /// Counterpart of getIRPJurisdiction. Callers that need both sets call the two methods
        /// separately.
        /// </summary>
        CdJurDto[] getNonIRPJurisdiction();
        /// <summary>
        /// Gets Juris By jurisdiction code
        /// </summary>
        /// <param name="jurisCode"></param>
        /// <returns></returns>
        CdJurDto getJurisDtoByJurisCode(string jurisCode);
        /// <summary>
        /// Same lookup as getJurisDtoByJurisCode, but the caller also supplies a weight effective
        /// date.
        /// </summary>
        CdJurDto getJurisDtoByJurisCodeAndEffDate(string jurisCode, DateTime WeightEffectiveDate);
        /// <summary>
        /// Gets jurisdiction codes list for a particular country code
        /// Passing country code as null would return jurisdictions for all country codes
        /// </summary>
        /// <param name="countryCode"></param>
        /// <returns></returns>
        List<string> getJurisByCountryCode(string countryCode);
        /// <summary>
        /// Returns bare codes rather than rows, for callers that need only the jurisdiction list.
        /// </summary>
        string[] getJurListForTransmittalReport();
        /// <summary>
        /// Gets the CdAddrJurDtotDto for given Jur and Type
        /// </summary>
        /// <param name="jur"></param>
        /// <returns></returns>
        CdJurDto fetchCdAddrJurDtoforJurandType(string jur, string type);
        /// <summary>
        /// Returns an array even though it is given one code, so callers must handle zero or
        /// several rows.
        /// </summary>
        CdJurDto[] GetIfJurInfoByCode(string jurcode);
        /// <summary>
        /// For IfProcessing.cs - Verifying all jurisdictions for non IRP
        /// </summary>
        /// <returns></returns>
        List<string> getJurisForNonIRP();
        /// <summary>
        /// Takes the same composite key as getCdJurDto, but as a separate method for the IFTA side.
        /// </summary>
        CdJurDto getCdJurDtoForIfta(string jur, DateTime jurSrvcTs);
        /// <summary>
        /// Looks up by code alone, with no timestamp. Compare getCdJurDtoForIfta, which takes the
        /// full key.
        /// </summary>
        CdJurDto getIftaJurisDtoByJurisCode(string jurisCode);
        /// <summary>
        /// Looks up by code alone, with no timestamp, for the permit side.
        /// </summary>
        CdJurDto getPermitJurisDtoByJurisCode(string jurisCode);
        /// <summary>
        /// Separate insert from insertCdJurDto for the IFTA side. The same dto type carries both.
        /// </summary>
        void insertCdiftaJurDto(CdJurDto cdJurDto);
        /// <summary>
        /// Separate insert for the permit side.
        /// </summary>
        void insertCdPermitJurDto(CdJurDto cdJurDto);
        CdJurDto[] getIftaJurisdiction();
        CdJurDto[] getPermitJurisdiction();
        CdJurDto[] getIftaNonClearingHouseJurisdiction();
        /// <summary>
        /// Filters by both a jurisdiction and an application type.
        /// </summary>
        CdJurDto[] getJurisdictionList(string Jur, string appType);
        /// <summary>
        /// Paged search. CurrentIndex and Count select the page, and TotalCount is passed by ref so
        /// the caller can size its pager.
        /// </summary>
        System.Data.DataSet searchJurHistoryForTree(string can, string SortText, Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int CurrentIndex, int Count, ref int TotalCount, string appType);
        /// <summary>
        /// Date-driven form of getAllJurisMaxWeight, for callers that need the weights as of a
        /// given date.
        /// </summary>
        CdJurDto[] getAllJurisMaxWeightBasedOnEffDate(DateTime WeightEffectiveDate);
        /// <summary>
        /// Its name differs from getIRPJurisdiction only by the trailing "s". Check which one a
        /// caller binds to before changing either.
        /// </summary>
        CdJurDto[] getIRPJurisdictions();
        /// <summary>
        /// Same key shape as getCdJurDto, for the permit side.
        /// </summary>
        CdJurDto getCdJurDtoForPermit(string jur, DateTime jurSrvcTs);
    }
}
