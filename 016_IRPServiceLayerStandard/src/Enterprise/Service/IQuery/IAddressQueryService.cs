/*
 * Declares lookups for current and historical addresses. The historical lookup takes the account
 * number as a string and a service timestamp.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    public interface IAddressQueryService
    {
        AddressDto getAddress(int accountNbr, string addrType, string appTypeInd, short flNbr, short fltExpYear);
        AddressDto getHistAddress(string accountNbr, string appTypeInd, string addrType, DateTime serviceTS, int flNbr, short fltExpYear);
    }
}
