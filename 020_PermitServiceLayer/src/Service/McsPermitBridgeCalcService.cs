/*
 * Declares a single read of a McsPermitBridgeCalcDto by axleUid.
 */
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service
{
    public interface McsPermitBridgeCalcService
    {
        McsPermitBridgeCalcDto getBridgeCalcResultDto(int axleUid);

    }
}
