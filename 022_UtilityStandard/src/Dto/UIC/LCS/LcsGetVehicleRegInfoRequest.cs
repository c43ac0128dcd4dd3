/*
 * Has the same lookup fields as the vehicle history request plus a SessionContext and an AppErrors
 * holder. Its self-typed nested list is named RegistrationDetails rather than after the type.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsGetVehicleRegInfoRequest
    {
        public SessionContext Context { get; set; }

        public string plate { get; set; }
        public int systemVin { get; set; }
        public string vin { get; set; }
        public string searchCriteria { get; set; }
        public AppErrors appErrors { get; set; }
        public List<LcsGetVehicleRegInfoRequest> RegistrationDetails { get; set; }
    }
}
