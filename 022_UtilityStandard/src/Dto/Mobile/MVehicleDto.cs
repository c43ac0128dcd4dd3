using System;
using System.Runtime.Serialization;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MVehicleDto
    /// </summary>
    [Serializable()]
    [DataContract]
    public class MVehicleDto
    {
        /// <summary>
        /// FL_NBR
        /// </summary>
        [DataMember]
        public string FL_NBR { get; set; }
        /// <summary>
        /// FL_EXP_MM
        /// </summary>
        [DataMember]
        public string FL_EXP_MM { get; set; }
        /// <summary>
        /// SUPP_NBR
        /// </summary>
        [DataMember]
        public string SUPP_NBR { get; set; }
        /// <summary>
        /// OWNER_NAME1
        /// </summary>
        [DataMember]
        public string OWNER_NAME1 { get; set; }
        /// <summary>
        /// TITLE_JUR
        /// </summary>
        [DataMember]
        public string TITLE_JUR { get; set; }
        /// <summary>
        /// GROSS_WGT_LBS
        /// </summary>
        [DataMember]
        public string GROSS_WGT_LBS { get; set; }
        /// <summary>
        /// PLATE_TYP
        /// </summary>
        [DataMember]
        public string PLATE_TYP { get; set; }
        /// <summary>
        /// PURCH_DT
        /// </summary>
        [DataMember]
        public string PURCH_DT { get; set; }
        /// <summary>
        /// FL_EXP_CCYY
        /// </summary>
        [DataMember]
        public string FL_EXP_CCYY { get; set; }
        /// <summary>
        /// VEH_ID
        /// </summary>
        [DataMember]
        public string VEH_ID { get; set; }
        /// <summary>
        /// VIN_ID
        /// </summary>
        [DataMember]
        public string VIN_ID { get; set; }
        /// <summary>
        /// COLOR
        /// </summary>
        [DataMember]
        public string COLOR { get; set; }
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
        /// BODY_STYLE_IND
        /// </summary>
        [DataMember]
        public string BODY_STYLE_IND { get; set; }
        /// <summary>
        /// AXLES
        /// </summary>
        [DataMember]
        public string AXLES { get; set; }
        /// <summary>
        /// SEATS
        /// </summary>
        [DataMember]
        public string SEATS { get; set; }
        /// <summary>
        /// UNLADEN_WGT
        /// </summary>
        [DataMember]
        public string UNLADEN_WGT { get; set; }
        /// <summary>
        /// COMBINED_AXLES
        /// </summary>
        [DataMember]
        public string COMBINED_AXLES { get; set; }
        /// <summary>
        /// FUEL_TYPE_IND
        /// </summary>
        [DataMember]
        public string FUEL_TYPE_IND { get; set; }
        /// <summary>
        /// MODEL_CCYY
        /// </summary>
        [DataMember]
        public string MODEL_CCYY { get; set; }
        /// <summary>
        /// REG_ID
        /// </summary>
        [DataMember]
        public string REG_ID { get; set; }
        /// <summary>
        /// VEH_STATUS_IND
        /// </summary>
        [DataMember]
        public string VEH_STATUS_IND { get; set; }
        /// <summary>
        /// REG_STATUS_CD
        /// </summary>
        [DataMember]
        public string REG_STATUS_CD { get; set; }
        /// <summary>
        /// REG_EFF_DT
        /// </summary>
        [DataMember]
        public string REG_EFF_DT { get; set; }
        /// <summary>
        /// REG_ISSUE_DT
        /// </summary>
        [DataMember]
        public string REG_ISSUE_DT { get; set; }
        /// <summary>
        /// CAB_CARD_ISSUE_DT
        /// </summary>
        [DataMember]
        public string CAB_CARD_ISSUE_DT { get; set; }
        /// <summary>
        /// CAB_CARD_NBR
        /// </summary>
        [DataMember]
        public string CAB_CARD_NBR { get; set; }
        /// <summary>
        /// TMP_AUTH_NBR
        /// </summary>
        [DataMember]
        public string TMP_AUTH_NBR { get; set; }
        /// <summary>
        /// TMP_AUTH_ISSUE_DT
        /// </summary>
        [DataMember]
        public string TMP_AUTH_ISSUE_DT { get; set; }
        /// <summary>
        /// TMP_AUTH_EXP_DT
        /// </summary>
        [DataMember]
        public string TMP_AUTH_EXP_DT { get; set; }
        /// <summary>
        /// PLATE_NBR
        /// </summary>
        [DataMember]
        public string PLATE_NBR { get; set; }
        /// <summary>
        /// PLATE_CCYY
        /// </summary>
        [DataMember]
        public string PLATE_CCYY { get; set; }
        /// <summary>
        /// STKR_NBR
        /// </summary>
        [DataMember]
        public string STKR_NBR { get; set; }
        /// <summary>
        /// STKR_CCYY
        /// </summary>
        [DataMember]
        public string STKR_CCYY { get; set; }
        /// <summary>
        /// UNIT_NBR
        /// </summary>
        [DataMember]
        public string UNIT_NBR { get; set; }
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
