using GenUtil.Dto;


namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services related to MCS_JURISDICTION database
    /// table.
    /// @version 4.1 
    /// @since MC20.1 
    /// </summary>
    public interface JurisdictionService
    {

        /// <summary>
        /// This returns every jurisdiction as an array.
        /// </summary>
        JurisdictionDto[] getAllJurisdiction();


        /// <summary>
        /// This maps a jurisdiction code to its name.
        /// </summary>
        string getJurName(string jurCode);

        JurisdictionDto getJurisDtoByJurisCode(string jurisCode);
    }
}
