/*
 * Carries SrvcType, SystemNm, VendorId and RequestTs, then the customer's type, name parts,
 * BsnsNm, and physical and mailing addresses. Each address has its own Cd1Ovr value and no checks
 * are applied.
 */
namespace Utility.Standard.Dto.GRATIS {
    public class MnFrmCustomerUpdateDto {
        public string SrvcType { get; set; }
        public string SystemNm { get; set; }
        public string VendorId { get; set; }
        public string RequestTs { get; set; }
        public string CustTypCd { get; set; }
        public string CustLastNm { get; set; }
        public string CustFirstNm { get; set; }
        public string CustMiddleNm { get; set; }
        public string CustSufxNm { get; set; }
        /// <summary>
        /// Named BsnsNm here but CustBsnsNm in GRCustUpdateDto, and CustPhyZip here but CustPhyzip
        /// there, so copying between the two classes needs explicit per-field mapping.
        /// </summary>
        public string BsnsNm { get; set; }
        public string CustPhyCd1Ovr { get; set; }
        public string CustPhyAddr1 { get; set; }
        public string CustPhyAddr2 { get; set; }
        public string CustPhyCity { get; set; }
        public string CustPhyState { get; set; }
        public string CustPhyZip { get; set; }
        public string CustPhyCntyCd { get; set; }
        public string CustMailCd1Ovr { get; set; }
        public string CustMailAddr1 { get; set; }
        public string CustMailAddr2 { get; set; }
        public string CustMailCity { get; set; }
        public string CustMailState { get; set; }
        public string CustMailZip { get; set; }
    }
}
