/*
 * Declares one method that returns a list of int pairs for the vehicle supplements given. It also
 * writes errors, regDtos and isFoundSafeUsdot back to the caller by ref; onlyCview defaults to
 * false.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IIRPCViewCommandService
    {
        List<KeyValuePair<int, int>> getDistinctUsdotandTinListandcheckCviewDate(List<VehicleSupplementDto> vehiclesToValidate, DisplayPage displayPage, ref AppErrors errors,
                                                            ref List<RegistrantDto> regDtos, ref bool isFoundSafeUsdot, SessionContext context, bool onlyCview=false);
    }
}
