/*
 * Its only member, sdf, holds a month-day-year pattern; it has no [DataMember], so
 * DataContractSerializer skips it.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC.Phoenix
{
    [DataContract]
    [System.Serializable]
    public class IftaBaseDto
    {
        public string sdf = "MM-dd-yyyy";
    }
}
