using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.AddressValidation
{
    /// <summary>
    /// An address to validate with the address validation service.
    /// </summary>
    public class AddressValidationRequestDto
    {
        public string Address1 { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string JurCode { get; set; }
        public string County { get; set; }
    }
}
