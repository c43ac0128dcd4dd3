using System;
using System.Runtime.Serialization;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MValidateVehicleRespDto
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MValidateVehicleRespDto
    {
        /// <summary>
        /// CAN
        /// </summary>
        [DataMember]
        public string CAN { get; set; }

        /// <summary>
        /// VIN_ID
        /// </summary>
        [DataMember]
        public string VIN_ID { get; set; }

        /// <summary>
        /// PLATE_NBR
        /// </summary>
        [DataMember]
        public string PLATE_NBR { get; set; }

        /// <summary>
        /// MODEL_MAKE_IND
        /// </summary>
        [DataMember]
        public string MODEL_MAKE_IND { get; set; }

        /// <summary>
        /// MODEL_MODEL_IND
        /// </summary>
        [DataMember]
        public string MODEL_MODEL_IND { get; set; }

        /// <summary>
        /// MODEL_CCYY
        /// </summary>
        [DataMember]
        public string MODEL_CCYY { get; set; }

        /// <summary>
        /// PURCH_DT
        /// </summary>
        [DataMember]
        public string PURCH_DT { get; set; }

        /// <summary>
        /// REGISTRANT
        /// </summary>
        [DataMember]
        public string REGISTRANT { get; set; }

        /// <summary>
        /// ProblemDto
        /// </summary>
        [DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
