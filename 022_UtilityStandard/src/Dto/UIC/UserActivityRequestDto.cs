/*
 * Holds a data contract query made of app type, user id, badge number, location, an activity date
 * and a from and to date. Any DateTime member left unset is DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class UserActivityRequestDto
    {
        [DataMember]
        public string APP_TYPE { set; get; }

        [DataMember]
        public string USER_ID { set; get; }

        [DataMember]
        public string BADGE_NBR { set; get; }

        [DataMember]
        public string LOCATION { set; get; }

        [DataMember]
        public DateTime ACTIVITY_DATE { set; get; }

        [DataMember]
        public DateTime FROM_DATE { set; get; }

        [DataMember]
        public DateTime TO_DATE { set; get; }
    }
}
