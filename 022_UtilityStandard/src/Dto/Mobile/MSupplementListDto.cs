using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Utility.Standard.Dto;
namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MSupplementListDto
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MSupplementListDto
    {
        /// <summary>
        /// SupplementList
        /// </summary>
        [DataMember]
        public List<string> SupplementList { get; set; }

        /// <summary>
        /// ErrorDetails
        /// </summary>
        [DataMember]
        public MErrorDto ErrorDetails { get; set; }

        /// <summary>
        /// ProblemDto
        /// </summary>
        [DataMember]
        public MProblemDtos ProblemDto { get; set; }  
    }
}
