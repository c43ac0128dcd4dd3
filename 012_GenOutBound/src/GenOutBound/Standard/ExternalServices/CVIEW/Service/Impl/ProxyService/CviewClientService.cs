using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.CVIEW;

namespace GenOutbound.Standard.ExternalServices.CVIEW.Service.Impl.ProxyService
{
    /// <summary>
    /// The CVIEW/PRISM back end behind CviewInterface: the Celtic proxy, the Iteris REST service or
    /// the local census table.
    /// </summary>
    public interface CviewClientService
    {
        PRISMTargetedVehicleSearch GetPrismTargetedVehicleSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context);

        CVIEWSingleUSDOTSearch GetSingleUSDOTSearchData(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context);

        UCRCarrierSearch GetUCRCarrierSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context);

        CVIEWVehicleSearch GetLetsVinSearch(UICMasterDto uicMasterDto, CviewRequestObj objCview, SessionContext context);

        CviewPermitUploadResponseDto ImportPermitInformation(UICMasterDto uicMasterDto, CviewPermitUploadRequestDto objCview, SessionContext context);
    }
}
