using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MTranscationReqDto
    /// </summary>
    public class MTranscationReqDto : BaseReqDto
    {
        /// <summary>
        /// TRANSACTION
        /// </summary>
        public string TRANSACTION { get; set; }

        /// <summary>
        /// TRANS_STEP
        /// </summary>
        public string TRANS_STEP { get; set; }

        /// <summary>
        /// CAN
        /// </summary>
        public string CAN { get; set; }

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
        /// SUPP_NBR
        /// </summary>
        public string SUPP_NBR { get; set; }

        /// <summary>
        /// INVOICE_NBR
        /// </summary>
        public string INVOICE_NBR { get; set; }

        /// <summary>
        /// TIN
        /// </summary>
        public string TIN { get; set; }

        /// <summary>
        /// VIN
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// REASON_CODE
        /// </summary>
        public string REASON_CODE { get; set; }

        /// <summary>
        /// MileageDto
        /// </summary>
        public MMileageDto MileageDto { get; set; }
    }
}
