/*
 * Declares jurisdiction and county lookups: all of each as arrays, a jurisdiction's name or
 * country code by its code, and one county's record.
 */
#region

using GenUtil.Dto.OO;

#endregion

namespace PermitServiceLayer.Service
{
    public interface ODJurisdictionService
    {
        ODJurisdictionDto[] getAllJurisdiction();

        string getOdowJurName(string jurCode);

        ODJurisdictionDto[] getAllCounty();

        ODJurisdictionDto getCountyRelatedRecord(string county);

        string getJurisRelatedCountryCode(string jurCode);
    }
}
