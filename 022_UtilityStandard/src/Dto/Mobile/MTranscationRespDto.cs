using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MTranscationRespDto
    /// </summary>
    public class MTranscationRespDto
    {
        /// <summary>
        /// SUPP_NBR
        /// </summary>
        public string SUPP_NBR { get; set; }

        /// <summary>
        /// InvoiceNbr
        /// </summary>
        public int InvoiceNbr { get; set; }

        /// <summary>
        /// InvoiceAmount
        /// </summary>
        public decimal InvoiceAmount { get; set; }
        /// <summary>
        /// FleetDto
        /// </summary>
        public MFleetDto FleetDto { get; set; }

        /// <summary>
        /// MileageDto
        /// </summary>
        public MMileageDto MileageDto { get; set; }

        /// <summary>
        /// ProblemDto
        /// </summary>
        public MProblemDtos ProblemDto { get; set; }
        /// <summary>
        /// WeightGrpListDto
        /// </summary>
        public MWeightGrpListDto WeightGrpListDto { get; set; }
    }
}
