/*
 * Registrant data in LcsRegDto, an AppErrors holder, and a self-typed list, so one request can
 * carry several.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class CreateIndividualUpdateRequest
    {
        public LcsRegDto registrantInfo { get; set; }
        public AppErrors appErrors { get; set; }

        public List<CreateIndividualUpdateRequest> createIndividualUpdateRequests { get; set; }
    }
}
