using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service CD_LOCATION database table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface CdLocationService
    {
        /// <summary>
        /// This method returns CD_LOCATION records
        /// @throws ServiceLayerException
        /// </summary>
        List<CdLocationDto> getCdLocationDtoList();


        /// <summary>
        /// This looks up one location by its string id.
        /// </summary>
        CdLocationDto getCdLocationDto(string locId);
        string getCdLocationDescNewWithhif(string ServiceLocationId);
        /// <summary>
        /// This maps a location name to its numeric id, so callers get an int rather than a DTO.
        /// </summary>
        int getLocId(string ServiceLocationName);
    }
}
