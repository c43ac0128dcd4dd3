/*
 * Plain settable properties for one back-out request; backOutRequests nests a list of the same
 * type, so a single instance can carry several requests.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class BackOutRequest
    {
        public AppErrors appErrors { get; set; }
        public long tranlogUid { get; set; }
        public int tranid { get; set; }
        public string mainFrameUserId { get; set; }
        public string suppType { get; set; }
        public List<BackOutRequest> backOutRequests { get; set; }
    }
}
