namespace GenDataLayer.Dao
{
    using System.Collections.Generic;
    using System.Linq;

    using GenUtil.Dto.Enterprise;

    /// <summary>
    /// CdLocationDaoSql interface.
    /// </summary>
    public interface CdLocationDao
    {
        /// <summary>
        /// This method gets all data from Cd_Location
        /// </summary>
        /// <returns>List of CdLocationDto</returns>
        List<CdLocationDto> getCdLocationDtoList();

        /// <summary>
        /// This method gets the CdLocationDto from Cd_Location based on the locId
        /// </summary>
        /// <param name="locId">LocId</param>
        /// <returns>CdLocationDto</returns>
        CdLocationDto getCdLocationDto(string locId);

        /// <summary>
        /// This method gets the LocId from the CdLocationDto from Cd_Location based on serviceLocationName
        /// </summary>
        /// <param name="ServiceLocationName">ServiceLocationName</param>
        /// <returns>LocId</returns>
        int getLocId(string ServiceLocationName);
    }
}
