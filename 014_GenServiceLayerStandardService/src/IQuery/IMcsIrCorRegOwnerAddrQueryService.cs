/*
 * Declares one read returning the McsIrCorRegOwnerAddrDto for an address type and regId.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrCorRegOwnerAddrQueryService
    {
        McsIrCorRegOwnerAddrDto getMcsIrCorRegOwnerAddrDto(string addrType, int regId);
    }
}
