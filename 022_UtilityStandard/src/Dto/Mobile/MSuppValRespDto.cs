using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MSuppValRespDto
    /// </summary>
    public class MSuppValRespDto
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
        /// FL_EXP_DATE
        /// </summary>
        public string FL_EXP_DATE { get; set; }
        /// <summary>
        /// FL_EFF_DATE
        /// </summary>
        public string FL_EFF_DATE { get; set; }
        /// <summary>
        /// SUP_NBR
        /// </summary>
        public string SUP_NBR { get; set; }
        /// <summary>
        /// FleetDto
        /// </summary>
        public MFleetDto FleetDto { get; set; }
        /// <summary>
        /// ProblemDto
        /// </summary>
        public MProblemDtos ProblemDto { get; set; }
    }
}
