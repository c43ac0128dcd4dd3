/*
 * Result of an alert-status update. isUpdated defaults to false, so the result reads as not
 * updated unless it is set, and error and problem details come with it.
 */
using System;

namespace Utility.Standard.Dto.Mobile
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MAlertStatusRespDto
    {
        [System.Runtime.Serialization.DataMember]
        public bool isUpdated { get; set; }
        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }
        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
