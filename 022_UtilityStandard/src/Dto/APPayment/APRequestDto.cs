/*
 * Serializable holder of an address ID, a tax ID and a vendor ID, with no behavior.
 */
using System;

namespace Utility.Standard.Dto.APPayment
{
    [Serializable]
    public class APRequestDto
    {
        public int addressIDField { get; set; }

        public string taxIDField { get; set; }

        public int vendorIDField { get; set; }
    }
}
