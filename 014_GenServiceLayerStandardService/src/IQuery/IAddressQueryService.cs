/*
 * Declares address lookups, either current by account number and type or historical as of a
 * service timestamp.
 */
using Utility.Standard.Dto.IRP;


namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IAddressQueryService
    {
        AddressDto getAddress(int accountNbr, string addrType, string appTypeInd, short flNbr, short fltExpYear);
        AddressDto getHistAddress(string accountNbr, string appTypeInd, string addrType, System.DateTime serviceTS, int flNbr, short fltExpYear);
    }
}
