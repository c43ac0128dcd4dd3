/*
 * Declares an empty subclass of AddressVM with no members of its own.
 */
using Utility.Core.Models.Address;

namespace Utility.Core.Models.OO
{
    public class OOAddressVM : AddressVM
    {
    }
}
