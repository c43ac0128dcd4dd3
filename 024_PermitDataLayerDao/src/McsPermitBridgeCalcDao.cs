/*
 * Declares insert, read, update and delete of McsPermitBridgeCalcDto, with read and delete keyed
 * by a single int axleUid.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitBridgeCalcDao
    {
        void insertBridgeCalcResultDto(McsPermitBridgeCalcDto bridgeCalcResultDto);
        McsPermitBridgeCalcDto getBridgeCalcResultDto(int axleUid);
        void updateBridgeCalcResultDto(McsPermitBridgeCalcDto bridgeCalcResultDto);
        void deleteBridgeCalcResultDto(int axleUid);
    }
}
