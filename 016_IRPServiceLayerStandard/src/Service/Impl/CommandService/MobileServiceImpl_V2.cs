using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Unity;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// IRP mobile services for app version "1.0.1"; same contract as MobileServiceImpl_V1 (UnityConfig registers it under that key;
    /// UICConnectorImpl_V1/V2 pick it by the request's CORE_APP_VRSN).
    /// </summary>
    public class MobileServiceImpl_V2 : MobileServiceImpl_V1
    {
        public MobileServiceImpl_V2(IAccountQueryService accountQueryService, IFleetQueryService fleetQueryService,
                            ISupplementQueryService supplementQueryService, IVehicleQueryService vehicleQueryService,
                            IMcsIrCredAssignQueryService credAssignQueryService, ICodeTableQueryService codeTableQueryService,
                            IFleetCommandService fleetCommandService, MobileServiceUtil mobileServiceUtil, IUnityContainer container)
            : base(accountQueryService, fleetQueryService, supplementQueryService, vehicleQueryService, credAssignQueryService,
                   codeTableQueryService, fleetCommandService, mobileServiceUtil, container)
        {
        }
    }
}
