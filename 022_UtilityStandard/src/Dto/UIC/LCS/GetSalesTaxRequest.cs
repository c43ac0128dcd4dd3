/*
 * Wraps LcsSalesTaxDto input with an AppErrors holder; the self-typed list lets one instance carry
 * several requests.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class GetSalesTaxRequest
    {
        public LcsSalesTaxDto salesTaxInfo { get; set; }
        public AppErrors appErrors { get; set; }

        public List<GetSalesTaxRequest> getSalesTaxRequests { get; set; }
    }
}
