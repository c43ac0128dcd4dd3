/*
 * Carries an account number and a VIN for a permit request; only these two DataMember properties
 * are serialized.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class CRSEntPermitRequestDto
    {
        [DataMember]
        public int ACCOUNT_NBR { get; set; }
        [DataMember]
        public string VIN { get; set; }
    }
}
