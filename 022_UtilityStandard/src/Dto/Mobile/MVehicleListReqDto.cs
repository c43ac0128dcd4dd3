using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
    /// <summary>
    /// MVehicleListReqDto
    /// </summary>
    public class MVehicleListReqDto : BaseReqDto
    {
        /// <summary>
        /// Can
        /// </summary>
        public string can { get; set; }
        /// <summary>
        /// fleetNbr
        /// </summary>
        public string fleetNbr { get; set; }
        /// <summary>
        /// flExpYear
        /// </summary>
        public string flExpYear { get; set; }
        /// <summary>
        /// flExpMonth
        /// </summary>
        public string flExpMonth { get; set; }
        /// <summary>
        /// suppNbr
        /// </summary>
        public string suppNbr { get; set; }
        /// <summary>
        /// onlyVehicleCount
        /// </summary>
        public string onlyVehicleCount { get; set; }
        /// <summary>
        /// RegId
        /// </summary>
        public string RegId { get; set; }
        /// <summary>
        /// VehId
        /// </summary>
        public string VehId { get; set; }
        /// <summary>
        /// Statuses
        /// </summary>
        public string Statuses { get; set; }
        /// <summary>
        /// RequireMessage
        /// </summary>
        public string RequireMessage { get; set; }
        /// <summary>
        /// IS_RWC
        /// </summary>
        public string IS_RWC { get; set; }
    }
}
