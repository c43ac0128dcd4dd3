/*
 * Holds rin, dl and a Constants.MessageType value with an AppErrors holder; the self-typed list
 * lets one instance carry several such requests.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class GetCvorInfoRequest
    {
        public int rin { get; set; }
        public string dl { get; set; }
        public Constants.MessageType messageType { get; set; }
        public AppErrors appErrors { get; set; }

        public List<GetCvorInfoRequest> getCvorInfoRequests { get; set; }
    }
}
