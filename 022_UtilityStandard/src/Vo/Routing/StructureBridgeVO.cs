/*
 * Data-contract record tying one structure, typed by StructureVo's nested enum and identified by
 * its nested UniqueId, to a list of McsPermitBridgeDetailVo entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Routing
{
    [DataContract]
    public class StructureBridgeVO
    {
        [DataMember]
        public StructureVo.StructureTypeEnum StructureType { get; set; }

        [DataMember]
        public StructureVo.UniqueId UniqueId { get; set; }

        [DataMember]
        public List<McsPermitBridgeDetailVo> McsPermitBridgeDetailVos { get; set; }
    }
}
