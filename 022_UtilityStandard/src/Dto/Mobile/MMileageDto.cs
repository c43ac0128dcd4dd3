using System.Collections.Generic;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MMileageDto
    /// </summary>
    public class MMileageDto
    {
        /// <summary>
        /// ACCOUNT_NBR
        /// </summary>
        public string ACCOUNT_NBR { get; set; }
        /// <summary>
        /// FLEET_NBR
        /// </summary>
        public string FLEET_NBR { get; set; }
        /// <summary>
        /// FL_EXP_CCYY
        /// </summary>
        public string FL_EXP_CCYY { get; set; }
        /// <summary>
        /// FL_EXP_MM
        /// </summary>
        public string FL_EXP_MM { get; set; }
        /// <summary>
        /// SUP_NBR
        /// </summary>
        public string SUP_NBR { get; set; }
        /// <summary>
        /// TRANSACTION
        /// </summary>
        public string TRANSACTION { get; set; }
        /// <summary>
        /// TRANS_STEP
        /// </summary>
        public string TRANS_STEP { get; set; }
        /// <summary>
        /// TOTAL_PERCENTAGE
        /// </summary>
        public string TOTAL_PERCENTAGE { get; set; }
        /// <summary>
        /// TOTAL_MILEAGE
        /// </summary>
        public string TOTAL_MILEAGE { get; set; }
        /// <summary>
        /// MILEAGE_TYPE
        /// </summary>
        public string MILEAGE_TYPE { get; set; }
        /// <summary>
        /// JurMileage
        /// </summary>
        public List<JurMileage> JurMileage { get; set; }
        /// <summary>
        /// ProblemDto
        /// </summary>
        public MProblemDtos ProblemDto { get; set; }
    }

    /// <summary>
    /// Jur Mileage Class
    /// </summary>
    public class JurMileage
    {
        /// <summary>
        /// JUR
        /// </summary>
        public string JUR { get; set; }
        /// <summary>
        /// JUR_NAME
        /// </summary>
        public string JUR_NAME { get; set; }
        /// <summary>
        /// MILEAGE
        /// </summary>
        public string MILEAGE { get; set; }
        /// <summary>
        /// PERCENTAGE
        /// </summary>
        public string PERCENTAGE { get; set; }
        /// <summary>
        /// MILEAGE_TYPE
        /// </summary>
        public string MILEAGE_TYPE { get; set; }
        /// <summary>
        /// Unlike the other members, this is a bool, so it defaults to false when a sender leaves
        /// it out. JurMileage carries its own MILEAGE_TYPE next to the one on MMileageDto, and
        /// MILEAGE and PERCENTAGE are strings, so any sum checked against TOTAL_MILEAGE or
        /// TOTAL_PERCENTAGE has to parse them first. For example, entries "600" and "400" give 1000
        /// only after conversion, and a blank or non-numeric entry fails that parse.
        /// </summary>
        public bool IS_ENABLE { get; set; }
    }
}
