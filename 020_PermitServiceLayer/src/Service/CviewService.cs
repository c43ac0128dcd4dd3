/*
 * Declares a single read that builds a CViewDto from the given SessionContext.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface CviewService
    {
        CViewDto getCarrierDetailsFromCVIEW(SessionContext context);
    }
}
