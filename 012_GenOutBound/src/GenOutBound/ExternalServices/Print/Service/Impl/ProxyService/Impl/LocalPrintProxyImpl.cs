/*
 * Declares an abstract local print proxy that leaves Print to subclasses, which take a log record
 * and a print request and return a PrintResponseDto.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.Print;
using GenOutbound.Standard.ExternalServices.Print.Service.Impl.ProxyService;

namespace GenOutBound.ExternalServices.Print.Service.Impl.ProxyService.Impl
{
    abstract class LocalPrintProxyImpl : PrintClientService
    {
        public abstract PrintResponseDto Print(UICMasterDto uicMaster, PrintRequestDto tokenRequestDto);
    }
}
