/*
 * Declares a single operation returning AppErrors for a vehicle and weight-group number.
 */
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IVehicleSupplementQueryService
    {
        AppErrors editMatrix(SessionContext Context, int vehicleId, int weightGroupNo);
    }
}
