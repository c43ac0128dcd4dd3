/*
 * Vehicle history lookup fields: plate, vin and searchCriteria strings, an AppErrors holder and a
 * self-typed list. systemVin is an int, so it reads 0 when unset rather than null.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class GetVehicleHistoryEnquiryRequest
    {
        public string plate { get; set; }
        public int systemVin { get; set; }
        public string vin { get; set; }
        public string searchCriteria { get; set; }
        public AppErrors appErrors { get; set; }

        public List<GetVehicleHistoryEnquiryRequest> getVehicleHistoryEnquiryRequests { get; set; }
    }
}
