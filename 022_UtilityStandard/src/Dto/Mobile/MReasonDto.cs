using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// Reason Dto
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MReasonDto
    {
        /// <summary>
        /// RegistrationCodes
        /// </summary>
        [DataMember]
        public List<string> RegistrationCodes { get; set; }
        /// <summary>
        /// ProblemDto
        /// </summary>
        [DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
