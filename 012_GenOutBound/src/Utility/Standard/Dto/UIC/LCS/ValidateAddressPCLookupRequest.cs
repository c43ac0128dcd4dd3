using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Addresses to check with the postal-code look-up, and the errors found for each.
    /// </summary>
    public class ValidateAddressPCLookupRequest
    {
        public List<AppErrors> pcLookupErrors { get; set; }
        public List<AddressDto> addressDtos { get; set; }
    }
}
