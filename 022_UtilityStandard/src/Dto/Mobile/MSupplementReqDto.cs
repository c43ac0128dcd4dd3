using Utility.Standard.Dto;
namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MSupplementReqDto
    /// </summary>
    public class MSupplementReqDto : BaseReqDto
    {
        /// <summary>
        /// Can
        /// </summary>
        public string can { get; set; }
        /// <summary>
        /// onlySupplementCount
        /// </summary>
        public string onlySupplementCount { get; set; }
        /// <summary>
        /// fleetNo
        /// </summary>
        public string fleetNo { get; set; }
        /// <summary>
        /// fleetExpCCYY
        /// </summary>
        public string fleetExpCCYY { get; set; }
        /// <summary>
        /// fleetExpMM
        /// </summary>
        public string fleetExpMM { get; set; }
        /// <summary>
        /// suppNo
        /// </summary>
        public string suppNo { get; set; }
        /// <summary>
        /// RequireMessage
        /// </summary>
        public string RequireMessage { get; set; }
        /// <summary>
        /// Statuses
        /// </summary>
        public string Statuses { get; set; }
        /// <summary>
        /// InvoiceNo
        /// </summary>
        public string InovoiceNo { get; set; }
    }
}
