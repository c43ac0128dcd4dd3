/*
 * Declares one read returning the McsIrRegOwnerAddrDto for an address type and regId.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrRegOwnerAddrQueryService
    {
        McsIrRegOwnerAddrDto getMcsIrRegAddrDto(string addrType, int regId); 
    }
}
