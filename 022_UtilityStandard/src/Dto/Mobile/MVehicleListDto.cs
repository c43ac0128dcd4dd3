using System.Runtime.Serialization;
using Utility.Standard.Dto;
using System.Collections.Generic;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MVehicleListDto
    /// </summary>
    public class MVehicleListDto
    {
        /// <summary>
        /// VehicleList
        /// </summary>
        [DataMember]
        public List<string> VehicleList { get; set; }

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
