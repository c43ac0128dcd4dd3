/*
 * Carries one IRP physical address together with custId, custAddrTypeCode, requestTs, srvcType,
 * systemName and vendorId, all as text.
 */
namespace Utility.Standard.Dto.GRATIS {
    public class MnFrmAddressInqDto {
        public string custAddrTypeCode { get; set; }
        public string custId { get; set; }
        /// <summary>
        /// Named custIRPPhyAdd1 and custIRPPhyCode1Over here but custIRPPhyAddr1 and
        /// custIRPPhyCode1Ovr in GRAddressInqDto, so mapping between the two classes must go field
        /// by field.
        /// </summary>
        public string custIRPPhyAdd1 { get; set; }
        public string custIRPPhyAdd2 { get; set; }
        public string custIRPPhyCode1Over { get; set; }
        public string custIRPPhyCity { get; set; }
        public string custIRPPhyState { get; set; }
        public string custIRPPhyZip { get; set; }
        public string requestTs { get; set; }
        public string srvcType { get; set; }
        public string systemName { get; set; }
        public string vendorId { get; set; }
        public string custIRPPhyCntyCd { get; set; }
    }
}
