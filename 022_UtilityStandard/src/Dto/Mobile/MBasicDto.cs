/*
 * Combined basic response for an account. Account, Fleet, Supplements and Vehicles are all typed
 * MProblemDtos, so each section has the same shape as the ProblemDto member, and a section left
 * unset is null.
 */
using System;

namespace Utility.Standard.Dto.Mobile
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MBasicDto
    {
        [System.Runtime.Serialization.DataMember]
        public MProblemDtos Account { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos Fleet { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos Supplements { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos Vehicles { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
