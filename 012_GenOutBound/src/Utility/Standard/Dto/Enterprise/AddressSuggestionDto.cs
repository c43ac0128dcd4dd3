/*
 * A plain holder of settable strings for one suggested address, with no logic, defaults or
 * validation.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// One address the postal-code look-up suggests.
    /// </summary>
    public class AddressSuggestionDto
    {
        /// <summary>
        /// Numbers are kept as strings, so leading zeros and letters survive unchanged.
        /// </summary>
        public string SuiteFromNumber { get; set; }
        public string SuiteToNumber { get; set; }
        public string StreetFromNumber { get; set; }
        public string StreetToNumber { get; set; }
        public string StreetName { get; set; }
        public string StreetType { get; set; }
        public string StreetDirection { get; set; }
        public string PostalCode { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string TypeField { get; set; }
        public string Description { get; set; }
    }
}
