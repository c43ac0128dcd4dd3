/*
 * Declares a single print call that takes a UICMasterDto and a PrintRequestDto and returns a
 * PrintResponseDto.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.Print;
using Utility.Standard.Util;
using Newtonsoft.Json;
using System.Net.Http;

namespace GenOutbound.Standard.ExternalServices.Print.Service.Impl.ProxyService
{
    public interface PrintClientService
    {
        PrintResponseDto Print(UICMasterDto uicMaster, PrintRequestDto tokenRequestDto);
    }
}
