/*
 * Carries a zip code and an error holder; unlike its sibling requests, the property here is named
 * errors rather than appErrors.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class GetAddressSuggestionsRequest
    {
        public string zipCode { get; set; }
        public AppErrors errors { get; set; }

        public List<GetAddressSuggestionsRequest> getAddressSuggestionsRequests { get; set; }
    }
}
