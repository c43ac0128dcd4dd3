/*
 * Holds customer records together with reply values: a type code, a count, a list of custDetail
 * records, a list of errDetail codes, a short ResponseNbr and a text ResponseTimeSt. Each property
 * is a plain get/set over a private field. None of them validates or converts anything, so readers
 * see exactly what the filler assigned. The two nested classes are the element types of the two
 * lists. They carry the serializable mark as well, so the whole object graph, lists included, can
 * go through runtime serialization together.
 */
using System;
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    /// <summary>
    /// The attribute covers only this class. Runtime serialization also needs every type reachable
    /// from its fields to be marked, which is why custDetail and errDetail carry the attribute too.
    /// </summary>
    [Serializable()]
    public class CustomerInqDto {
        /// <summary>
        /// Leaves every field at its default: the strings and both lists are null and the short
        /// fields are 0. Readers must check the lists for null before iterating.
        /// </summary>
        public CustomerInqDto() {
        }
        private string custTypeCode;
        public string CustTypeCode {
            get {
                return this.custTypeCode;
            }
            set {
                this.custTypeCode = value;
            }
        }
        /// <summary>
        /// Stored separately from CustomerDetailList, and nothing here keeps the two in step. Code
        /// that adds or removes detail records must update this count itself. As a short it cannot
        /// exceed 32767.
        /// </summary>
        private short custDetailCount;
        public short CustDetailCount {
            get {
                return this.custDetailCount;
            }
            set {
                this.custDetailCount = value;
            }
        }
        /// <summary>
        /// Null until assigned. The element type is nested, so code outside this class names it as
        /// CustomerInqDto.custDetail.
        /// </summary>
        private List<custDetail> customerDetailList;
        public List<custDetail> CustomerDetailList {
            get {
                return this.customerDetailList;
            }
            set {
                this.customerDetailList = value;
            }
        }
        /// <summary>
        /// Null until assigned, like the detail list. This class adds no error entries of its own,
        /// so the list holds only what the filler put in.
        /// </summary>
        private List<errDetail> errorCodeDetailList;
        public List<errDetail> ErrorCodeDetailList {
            get {
                return this.errorCodeDetailList;
            }
            set {
                this.errorCodeDetailList = value;
            }
        }
        /// <summary>
        /// A short with no range check: any value from -32768 to 32767 is accepted as set.
        /// </summary>
        private short responseNbr;
        public short ResponseNbr {
            get {
                return this.responseNbr;
            }
            set {
                this.responseNbr = value;
            }
        }
        /// <summary>
        /// Kept as text rather than a DateTime, so no format is parsed or enforced here.
        /// </summary>
        private string responseTimeSt;
        public string ResponseTimeSt {
            get {
                return this.responseTimeSt;
            }
            set {
                this.responseTimeSt = value;
            }
        }
        /// <summary>
        /// One record of CustomerDetailList. It holds an id, CustNM and separate name parts, three
        /// address groups (IrpPhy, GratisPhy and GratisMail) and an ActRegInd value, all as
        /// strings.
        /// </summary>
        [Serializable()]
        public class custDetail {
            public custDetail() {
            }
            private string custId;
            public string CustId {
                get {
                    return this.custId;
                }
                set {
                    this.custId = value;
                }
            }
            private string custNM;
            public string CustNM {
                get {
                    return this.custNM;
                }
                set {
                    this.custNM = value;
                }
            }
            private string custFirstNm;
            public string CustFirstNm {
                get {
                    return this.custFirstNm;
                }
                set {
                    this.custFirstNm = value;
                }
            }
            private string custMidNm;
            public string CustMidNm {
                get {
                    return this.custMidNm;
                }
                set {
                    this.custMidNm = value;
                }
            }
            private string custLastNm;
            public string CustLastNm {
                get {
                    return this.custLastNm;
                }
                set {
                    this.custLastNm = value;
                }
            }
            private string custSufixNm;
            public string CustSufixNm {
                get {
                    return this.custSufixNm;
                }
                set {
                    this.custSufixNm = value;
                }
            }
            /// <summary>
            /// The IrpPhy fields and the GratisPhy fields are two separate physical addresses of
            /// the same shape, and nothing copies one into the other.
            /// </summary>
            private string irpPhyAddr1;
            public string IrpPhyAddr1 {
                get {
                    return this.irpPhyAddr1;
                }
                set {
                    this.irpPhyAddr1 = value;
                }
            }
            private string irpPhyAddr2;
            public string IrpPhyAddr2 {
                get {
                    return this.irpPhyAddr2;
                }
                set {
                    this.irpPhyAddr2 = value;
                }
            }
            private string irpPhyCity;
            public string IrpPhyCity {
                get {
                    return this.irpPhyCity;
                }
                set {
                    this.irpPhyCity = value;
                }
            }
            private string irpPhySt;
            public string IrpPhySt {
                get {
                    return this.irpPhySt;
                }
                set {
                    this.irpPhySt = value;
                }
            }
            private string irpPhyzip;
            public string IrpPhyzip {
                get {
                    return this.irpPhyzip;
                }
                set {
                    this.irpPhyzip = value;
                }
            }
            /// <summary>
            /// An auto-property rather than an explicit backing field. It behaves like its
            /// neighbours: a plain string with no checks.
            /// </summary>
            public string IrpPhyCntyCd { get; set; }
            private string gratisPhyAddr1;
            public string GratisPhyAddr1 {
                get {
                    return this.gratisPhyAddr1;
                }
                set {
                    this.gratisPhyAddr1 = value;
                }
            }
            private string gratisPhyAddr2;
            public string GratisPhyAddr2 {
                get {
                    return this.gratisPhyAddr2;
                }
                set {
                    this.gratisPhyAddr2 = value;
                }
            }
            private string gratisPhyCity;
            public string GratisPhyCity {
                get {
                    return this.gratisPhyCity;
                }
                set {
                    this.gratisPhyCity = value;
                }
            }
            private string gratisPhySt;
            public string GratisPhySt {
                get {
                    return this.gratisPhySt;
                }
                set {
                    this.gratisPhySt = value;
                }
            }
            private string gratisPhyZip;
            public string GratisPhyZip {
                get {
                    return this.gratisPhyZip;
                }
                set {
                    this.gratisPhyZip = value;
                }
            }
            public string GratisPhyCntyCd { get; set; }
            /// <summary>
            /// Unlike both physical groups, the GratisMail group has no county code field, so a
            /// mail county cannot be carried in this record.
            /// </summary>
            private string gratisMailAddr1;
            public string GratisMailAddr1 {
                get {
                    return this.gratisMailAddr1;
                }
                set {
                    this.gratisMailAddr1 = value;
                }
            }
            private string gratisMailAddr2;
            public string GratisMailAddr2 {
                get {
                    return this.gratisMailAddr2;
                }
                set {
                    this.gratisMailAddr2 = value;
                }
            }
            private string gratisMailCity;
            public string GratisMailCity {
                get {
                    return this.gratisMailCity;
                }
                set {
                    this.gratisMailCity = value;
                }
            }
            private string gratisMailSt;
            public string GratisMailSt {
                get {
                    return this.gratisMailSt;
                }
                set {
                    this.gratisMailSt = value;
                }
            }
            private string gratisMailZip;
            public string GratisMailZip {
                get {
                    return this.gratisMailZip;
                }
                set {
                    this.gratisMailZip = value;
                }
            }
            /// <summary>
            /// Free text; this class enforces no set of allowed values.
            /// </summary>
            private string actRegInd;
            public string ActRegInd {
                get {
                    return this.actRegInd;
                }
                set {
                    this.actRegInd = value;
                }
            }
        }
        /// <summary>
        /// Element type of ErrorCodeDetailList; each instance carries one short ErrCode.
        /// </summary>
        [Serializable()]
        public class errDetail {
            public errDetail() {
            }
            private short errCode;
            public short ErrCode {
                get {
                    return this.errCode;
                }
                set {
                    this.errCode = value;
                }
            }
        }
    }
}
