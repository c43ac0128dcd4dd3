/*
 * Returns a list of EntClientDto entries under a data contract. Only members marked DataMember
 * take part in data contract serialization: here that is EntClientDtos, plus any that ResponseDto
 * declares.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;

namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class getCMCSCustomersResponseDto : ResponseDto
    {
        public getCMCSCustomersResponseDto(IAppUtil appUtil)
        {

        }

        /// <summary>For the XML serializer the service logs and audits the response with (GratisUtil.getSerializedXml).</summary>
        public getCMCSCustomersResponseDto()
        {
        }

        /// <summary>
        /// Null until set, so a missing result and an empty one differ only as null versus an empty
        /// list.
        /// </summary>
        private List<EntClientDto> entClientDtos;

        [DataMember]
        public List<EntClientDto> EntClientDtos
        {
            get
            {
                return entClientDtos;
            }
            set
            {
                entClientDtos = value;
            }
        }
    }
}
