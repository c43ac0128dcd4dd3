/*
 * Extends ResponseDto, so Result, Errors, Data, AppErrors and setErrors come with the activity
 * fields. RETURN_STATUS is a separate integer that setErrors never touches.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class UserActivityResponseDto : ResponseDto
    {
        [DataMember]
        public int RETURN_STATUS { set; get; }

        [DataMember]
        public string USER_ID { set; get; }

        [DataMember]
        public string BADGE_NBR { set; get; }

        [DataMember]
        public string LOCATION { set; get; }

        /// <summary>
        /// Null until set; each ACTIVITY holds one type and one count.
        /// </summary>
        [DataMember]
        public List<ACTIVITY> ACTIVITIES { set; get; }
    }

    [DataContract]
    public class ACTIVITY
    {
        [DataMember]
        public string TYPE { set; get; }

        [DataMember]
        public int COUNT { set; get; }
    }
}
