/*
 * Declares an internal contract with one call that takes a UICMasterDto, a DecodeVINRequestDto, a
 * SessionContext and AppErrors, and returns a DecodeVINResponseDto.
 */
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Util;
using Newtonsoft.Json;

namespace GenOutbound.Standard.ExternalServices.VINDecoder.Service.Impl.ProxyService
{
    interface VINDecoderClientService
    {
        DecodeVINResponseDto DecodeVIN(UICMasterDto uicMasterDto, DecodeVINRequestDto decodeVinRequestDto, SessionContext context, AppErrors appErrors);
    }
}
