using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// Interface for JurisdictionDao.
    /// </summary>
    public interface JurisdictionDao
    {
        /// <summary>
        /// Returns all Jurisdiction for which there is an AgencyScreen.
        /// </summary>	
        JurisdictionDto[] getAllJurisdiction();
        /// <summary>
        /// This method gets the Jurisdiction name by the jur code given
        /// </summary>
        /// <param name="jurCode">Jur Code</param>
        /// <returns>string</returns>
        string getJurName(string jurCode);

        /// <summary>
        /// Returns Jurisdiction based on jurisdiction code
        /// </summary>
        /// <param name="jurisCode">JurisCode</param>
        /// <returns>Jurisdictiondto</returns>
        JurisdictionDto getJurisDtoByJurisCode(string jurisCode);
    }
}
