/*
 * Holds a short RespNbr, the customer's id, type code, name parts and CustBsnsNm, then separate
 * physical and mailing addresses, a text ResponseTs and a list of error codes. Every member is a
 * plain auto-property with no checks, and the strings and ErrDetail stay null until set.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    public class GRCustUpdateDto {
        public short RespNbr { get; set; }
        public string CustId { get; set; }
        public string CustTypCd { get; set; }
        public string CustLastNm { get; set; }
        public string CustFirstNm { get; set; }
        public string CustMiddleNm { get; set; }
        public string CustSufxNm { get; set; }
        public string CustBsnsNm { get; set; }
        public string CustPhyAddr1 { get; set; }
        public string CustPhyAddr2 { get; set; }
        public string CustPhyCity { get; set; }
        public string CustPhyState { get; set; }
        public string CustPhyzip { get; set; }
        public string CustPhyCntyCd { get; set; }
        public string CustMailAddr1 { get; set; }
        public string CustMailAddr2 { get; set; }
        public string CustMailCity { get; set; }
        public string CustMailState { get; set; }
        public string CustMaiilZip { get; set; }
        public string ResponseTs { get; set; }
        public List<errorDetail> ErrDetail { get; set; }
        /// <summary>
        /// A nested type of its own, distinct from the errorDetail classes in the other classes
        /// here. Error lists must therefore be copied element by element rather than assigned
        /// across.
        /// </summary>
        public class errorDetail {
            public short ErrorCode { get; set; }
        }
    }
}
