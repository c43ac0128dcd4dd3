/*
 * Holds only parentRin and an AppErrors holder, plus a self-typed list so one instance can carry
 * several requests.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class GetDenialInfoRequest
    {
        public int parentRin { get; set; }
        public AppErrors appErrors { get; set; }

        public List<GetDenialInfoRequest> getDenialInfoRequests { get; set; }
    }
}
