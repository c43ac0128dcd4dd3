/*
 * Data holder using public fields rather than properties. Until set, the strings are null, the
 * ints are 0 and the two DateTime fields hold DateTime.MinValue.
 */
using System;

namespace Utility.Core.Models.Routing
{
    public class McsPrmtRouteEnvelopeDto
    {
        // Fields
        public DateTime CreateTs;
        public string CreateUserid;
        public string EnvelopeF;
        public int EnvelopeUid1;
        public int EnvSeqNbr;
        public DateTime LastUpdTs;
        public string LastUpdUserid;
        public string OfficeId;
        public int RouteSeqNbr;
        public int RouteUid;
        public string WorkstationId;
    }
}
