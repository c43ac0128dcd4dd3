using System.Collections.Generic;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MWeightGrpListDto
    /// </summary>
    public class MWeightGrpListDto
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
        /// WeightGroups
        /// </summary>
        public List<WeightGroups> WeightGroups { get; set; }
        /// <summary>
        /// ProblemDto
        /// </summary>
        public MProblemDtos ProblemDto { get; set; }
    }
    /// <summary>
    /// Weight Group Class
    /// </summary>
    public class WeightGroups
    {
         /// <summary>
         /// NUMBER
         /// </summary>
        public string NUMBER { get; set; }
        /// <summary>
        /// TYPE
        /// </summary>
        public string TYPE { get; set; }
        /// <summary>
        /// BASE_WEIGHT
        /// </summary>
        public string BASE_WEIGHT { get; set; }
        /// <summary>
        /// MAX_GROSS_WEIGHT_Q
        /// </summary>
        public string MAX_GROSS_WEIGHT_Q { get; set; }
        /// <summary>
        /// MAX_GROSS_WEIGHT_KG
        /// </summary>
        public string MAX_GROSS_WEIGHT_KG { get; set; }
    }
}
