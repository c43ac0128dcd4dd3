/*
 * Data-contract request that carries only the integer ACCOUNT_NBR; if it is never set, it
 * serializes as 0.
 */
using System.Runtime.Serialization;



namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class CRSAccountStatusRequestDto
    {

        [DataMember]
        public int ACCOUNT_NBR { get; set; }

    }
}
