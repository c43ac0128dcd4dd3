using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.CVIEW.Iteris
{
    /// <summary>
    /// Request to the Iteris CVIEW service for a PRISM targeted vehicle search.
    /// </summary>
    public class GetPrismVehicle
    {
        public string Vin { get; set; }
    }
}
