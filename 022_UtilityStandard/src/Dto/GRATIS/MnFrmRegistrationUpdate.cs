/*
 * Carries carrier and owner customer ids, weights, axle count, plate and decal values,
 * registration status and dates as text, vehicle ids, and service and user identity fields.
 */
namespace Utility.Standard.Dto.GRATIS {
    public class MnFrmRegistrationUpdate {
        public string CarrierCustId { get; set; }
        /// <summary>
        /// The int fields here, including EquipNbr, RegVehicleId and XFRFromVehicleId, default to 0
        /// when not set, so an unset value reads the same as 0.
        /// </summary>
        public int EmptyLbsWt { get; set; }
        public int EquipNbr { get; set; }
        public int LicWt { get; set; }
        public short NbrOfAxles { get; set; }
        public string newDecalInd { get; set; }
        public string NewpltInd { get; set; }
        public string OwnrCustId { get; set; }
        public string PhysiclPltInd { get; set; }
        public string PlateNbr { get; set; }
        public string PlateCtgryCode { get; set; }
        public string PlateYear { get; set; }
        public string RegExprtnDate { get; set; }
        public string RegStatusCode { get; set; }
        public int RegVehicleId { get; set; }
        public string RequestTs { get; set; }
        public string SrvcType { get; set; }
        public string SystemName { get; set; }
        public string TAGSrvc { get; set; }
        public string VndrId { get; set; }
        public int XFRFromVehicleId { get; set; }
        public string UserId { get; set; }
        public string RegSttsEffctDate { get; set; }
    }
}
