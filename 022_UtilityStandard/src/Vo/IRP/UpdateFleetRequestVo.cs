/*
 * Bundles one fleet update request into a single serializable object. It holds the fleet, the
 * power-of-attorney entries, and the physical, mailing and shipping addresses. It also holds
 * comments, two document lists, an address change and an override event. remoteAddr and the
 * session context travel with the data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    /// Under the data contract only [DataMember] members are serialized, and all twelve properties
    /// here carry that attribute.
    /// </summary>
    [DataContract]
    [Serializable]
    public class UpdateFleetRequestVo
    {
        [DataMember]
        public FleetDto fleetDto { get; set; }

        [DataMember]
        public List<PwrOfAttorneyDto> pwrOfAttorneyDtos { get; set; }

        [DataMember]
        public AddressDto physicalAddr { get; set; }

        [DataMember]
        public AddressDto mailingAddr { get; set; }

        [DataMember]
        public AddressDto shippingAddr { get; set; }

        [DataMember]
        public List<CommentDtoVO> commentDtoVOs { get; set; }

        [DataMember]
        public List<McsDocumentDto> mcsDocumentDtoList { get; set; }

        [DataMember]
        public List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList { get; set; }

        [DataMember]
        public UsdotAddrChangeDto changeAddrDto { get; set; }

        [DataMember]
        public McsEventLogDto overrideEventDto { get; set; }

        [DataMember]
        public string remoteAddr { get; set; }

        [DataMember]
        public SessionContext webContext { get; set; }
    }
}
