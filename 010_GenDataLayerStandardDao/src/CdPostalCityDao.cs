/*
 * Declares insert, get, update and delete for CdPostalCityDto rows keyed by effective date, city
 * code uid and postal code, plus zip lookups that return DataSets and boolean validity checks.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface CdPostalCityDao
    {

        void insertCdPostalCityDto(CdPostalCityDto cdPostalCityDto);

        CdPostalCityDto getCdPostalCityDto(DateTime cdEffDt, int cityCdUid, String postalCd);

        void updateCdPostalCityDto(CdPostalCityDto cdPostalCityDto);

        void deleteCdPostalCityDto(DateTime cdEffDt, int cityCdUid, String postalCd);


        DataSet getZipRelated(string ZipCd, string jur);

        DataSet GetContextZipList(string prefixText, int count, string contextKey, string jur);
        /// <summary>
        /// Both validity checks return a bool for a zip and a jurisdiction; this one also takes a
        /// county, and the next one leaves it out.
        /// </summary>
        bool checkZipCountyAndCityValidity(string zip, string city, string county, string jurisdiction);
        bool checkZipAndCityValidity(string zip, string city, string jurisdiction);
    }
}
