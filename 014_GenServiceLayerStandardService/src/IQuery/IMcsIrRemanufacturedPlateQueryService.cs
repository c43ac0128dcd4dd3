/*
 * Declares two reads of remanufactured plate lists keyed by account, fleet, expiry year,
 * supplement and vehicle id, with identical signatures distinguished only by name.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrRemanufacturedPlateQueryService
    {
        List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVeh(int accNo, short flNo, short flExpCcyy, short suppNo, int vehId);
        List<McsIrRemanufacturedPlateDto> getMcsIrRemanufactureDataBasedOnVehForInquiry(int accNo, short flNo, short flExpCcyy, short suppNo, int vehId);
    }
}
