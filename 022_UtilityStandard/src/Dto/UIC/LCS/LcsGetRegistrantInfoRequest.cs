/*
 * Carries a SessionContext with rin, dl and a Constants.MessageType; unlike most sibling requests,
 * it has no AppErrors holder.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsGetRegistrantInfoRequest
    {
        public SessionContext Context { get; set; }
        public int rin { get; set; }
        public string dl { get; set; }
        public Constants.MessageType messageType { get; set; }
    }
}
