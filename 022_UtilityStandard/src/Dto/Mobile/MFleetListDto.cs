/*
 * List of fleet records with error and problem details. FleetsList is null until assigned, so
 * callers should check it before iterating.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.Mobile
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class MFleetListDto
    {
        [System.Runtime.Serialization.DataMember]
        public List<MFleetDto> FleetsList { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }

        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
