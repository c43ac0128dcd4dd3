/*
 * Pairs LcsRegDto registration data with an AppErrors holder; the self-typed list lets one request
 * carry several more.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class CreateCompanyUpdateRequest
    {
        public LcsRegDto registrationInfo { get; set; }
        public AppErrors appErrors { get; set; }

        public List<CreateCompanyUpdateRequest> createCompanyUpdateRequests { get; set; }
    }
}
