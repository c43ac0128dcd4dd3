/*
 * Declares read-only jurisdiction and county lookups, returning arrays of ODJurisdictionDto for
 * full lists and strings for names or country codes.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ODJurisdictionDao
    {
        ODJurisdictionDto[] getAllJurisdiction();
        string getOdowJurName(string jurCode);
        ODJurisdictionDto[] getAllCounty();
        /// <summary>
        /// Takes a county string and returns one DTO.
        /// </summary>
        ODJurisdictionDto getCountyRelatedRecord(string county);
        string getJurisRelatedCountryCode(string jurCode);
    }

}
