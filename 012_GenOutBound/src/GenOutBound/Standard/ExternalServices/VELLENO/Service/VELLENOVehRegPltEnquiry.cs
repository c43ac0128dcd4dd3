/*
 * Both methods share one name and differ only by parameters: the one that takes plate, systemVin,
 * vin and searchCriteria returns a string, and the other returns an LcsVehicleDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOVehRegPltEnquiry
    {
        LcsVehicleDto convertXmlToVEHREGPLTREGENQUIRY(string xml, AppErrors appErrors);
        string convertXmlToVEHREGPLTREGENQUIRY(string plate, int systemVin, string vin, string searchCriteria);
    }
}
