/*
 * Carries one customer's IRP physical address as custIRP fields: lines, city, state, zip, county
 * code and a custIRPPhyCode1Ovr value. With it come custId, custAddressTypeCode, a short
 * responseNbr, a text responseTs and a list of error codes. All members are bare auto-properties,
 * so the strings and ErrDetail start null.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    public class GRAddressInqDto {
        public short responseNbr { get; set; }
        public string custId { get; set; }
        public string custAddressTypeCode { get; set; }
        public string custIRPPhyCode1Ovr { get; set; }
        public string custIRPPhyAddr1 { get; set; }
        public string custIRPPhyAddr2 { get; set; }
        public string custIRPPhyCity { get; set; }
        public string custIRPPhyState { get; set; }
        public string custIRPPhyZip { get; set; }
        public string custIRPPhyCntyCode { get; set; }
        public string responseTs { get; set; }
        public List<errorDetail> ErrDetail { get; set; }
        public class errorDetail {
            public short ErrorCode { get; set; }
        }
    }
}
