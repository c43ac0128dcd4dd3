using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MValidateVehicleReqDto
    /// </summary>
    public class MValidateVehicleReqDto : BaseReqDto
    {
        /// <summary>
        /// TRANSACTION
        /// </summary>
        public string TRANSACTION { get; set; }

        /// <summary>
        /// TIN
        /// </summary>
        public string TIN { get; set; }

        /// <summary>
        /// VIN
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// REASON_CD
        /// </summary>
        public string REASON_CD { get; set; }
    }
}
