/*
 * Gathers into one flat object the data that sits beside a VinId: vehicle facts (year, make,
 * weights, cylinders, axles, fuel, colour), title fields, owner and customer names, tag fields,
 * reply values and an error list. Every member is an auto-property with no logic, so numeric
 * fields read 0 and the strings and the list read null until set. Owner names and customer names
 * are held in two parallel sets of parts, and nothing here keeps them in step.
 */
using System.Collections.Generic;
namespace Utility.Standard.Dto.GRATIS {
    public class GRVINInqDto {
        public string VinId {
            get;
            set;
        }
        public int VehId {
            get;
            set;
        }
        public string VehYear {
            get;
            set;
        }
        public string VehMake {
            get;
            set;
        }
        public string VehBs {
            get;
            set;
        }
        public string VehModelDesc {
            get;
            set;
        }
        /// <summary>
        /// Both weights are ints with no unit or range check, and nothing compares VehEmptyWt
        /// against VehGrossWt.
        /// </summary>
        public int VehEmptyWt {
            get;
            set;
        }
        public int VehGrossWt {
            get;
            set;
        }
        /// <summary>
        /// Cylinders and axles are shorts, so a value above 32767 cannot be stored.
        /// </summary>
        public short VehCylinders {
            get;
            set;
        }
        public string VehFuelCode {
            get;
            set;
        }
        public string VehBodyColor {
            get;
            set;
        }
        public string TTlNbr {
            get;
            set;
        }
        /// <summary>
        /// Held as text, so no date format is parsed or checked here.
        /// </summary>
        public string TtlPurDate {
            get;
            set;
        }
        public string TtlJurisdiction {
            get;
            set;
        }
        public string VehNewUseCode {
            get;
            set;
        }
        public string TtlSttsCode {
            get;
            set;
        }
        public short VehAxles {
            get;
            set;
        }
        public string SuspStopInd {
            get;
            set;
        }
        public string OwnrType {
            get;
            set;
        }
        public string OwnrId {
            get;
            set;
        }
        public string OwnrName {
            get;
            set;
        }
        public string OwnrFirstNm {
            get;
            set;
        }
        public string OwnrMidNm {
            get;
            set;
        }
        public string OwnrLastNm {
            get;
            set;
        }
        public string OwnrSufxNm {
            get;
            set;
        }
        public string CustType {
            get;
            set;
        }
        public string CustId {
            get;
            set;
        }
        public string CustName {
            get;
            set;
        }
        public string CustFirstName {
            get;
            set;
        }
        public string CustMidName {
            get;
            set;
        }
        public string CustLastName {
            get;
            set;
        }
        public string CustSufixNm {
            get;
            set;
        }
        public string TagNbr {
            get;
            set;
        }
        public string TagCat {
            get;
            set;
        }
        public string TagUseCode {
            get;
            set;
        }
        public string TagExpDt {
            get;
            set;
        }
        public string TagSttsCode {
            get;
            set;
        }
        /// <summary>
        /// A text amount stored apart from the decimal CreditAmt below. Neither property reads or
        /// updates the other, so filling one leaves the other at null or 0.
        /// </summary>
        public string creditAmount {
            get;
            set;
        }
        public short RespNbr {
            get;
            set;
        }
        public string RespTs {
            get;
            set;
        }
        public string AnnualAdvalDueInd {
            get;
            set;
        }
        /// <summary>
        /// Defaults to 0m when unset, which cannot be told apart from a real zero credit.
        /// </summary>
        public decimal CreditAmt {
            get;
            set;
        }
        public List<errorDetail> ErrDetail {
            get;
            set;
        }
        /// <summary>
        /// Nested in this class, so it is a different type from the errorDetail in GRCustUpdateDto,
        /// even though both hold one short ErrorCode.
        /// </summary>
        public class errorDetail {
            public short ErrorCode {
                get;
                set;
            }
        }
    }
}
