/*
 * Data-contract record naming a structure kind (bridge, segment or envelope) and a list of uid and
 * sequence-number pairs; StructureBridgeVO reuses the nested enum and UniqueId class.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Routing
{
    [DataContract]
    public class StructureVo
    {
        [DataMember]
        public StructureTypeEnum StructureType { get; set; }

        [DataMember]
        public List<UniqueId> UniqueIds { get; set; }

        [DataContract]
        public enum StructureTypeEnum
        {
            /// <summary>
            /// An unset StructureType defaults to Bridge, the first member, with value 0.
            /// </summary>
            [EnumMember]
            Bridge,

            [EnumMember]
            Segment,

            [EnumMember]
            Envelope
        }

        [DataContract]
        public class UniqueId
        {
            [DataMember]
            public int Uid { get; set; }

            [DataMember]
            public int SeqNbr { get; set; }
        }
    }
}
