/*
 * Carries one recap tax return record as a plain mutable object: each private field backs one
 * public property whose getter returns it and whose setter stores the value unchanged. Nothing
 * validates, trims or converts, so callers fill and read the fields directly and in any order.
 * Unlike the report DTOs beside it, the class neither derives from IftaBaseDto nor offers
 * getString, setObject or equals. It therefore has no encrypted '##' string form and compares by
 * reference only.
 */
using System;
using Utility.Standard.Dto;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Because object.Equals and == are not overridden, two instances with identical field values
    /// are still unequal; compare the properties explicitly when matching records.
    /// </summary>
    public class IfRecapTaxReturnDto
    {

        /// <summary>
        /// The int fields start at 0 until set, so a zero can mean either an unset value or a real
        /// zero; the properties also accept negative numbers without complaint.
        /// </summary>
        private int can;
        private int fltNbr;
        private int returnYear;
        private int returnQtr;
        /// <summary>
        /// String fields start as null, and the setters keep null and surrounding spaces as given,
        /// unlike getString in the sibling DTOs, which trims and writes null as an empty string.
        /// </summary>
        private string fuelType;
        private int amendmentNbr;
        /// <summary>
        /// No rule ties TransFromDate to TransToDate; a range whose start falls after its end is
        /// stored as is.
        /// </summary>
        private DateTime transFromDate;
        private DateTime transToDate;
        /// <summary>
        /// Every DateTime field defaults to DateTime.MinValue, the same value the sibling setObject
        /// methods assign for an empty date part, so MinValue is the usual test for a date that was
        /// never set.
        /// </summary>
        private DateTime runDate;
        private string returnType;
        private string returnStatus;
        /// <summary>
        /// FiledDate, RemittedDate and AuditDate are independent; setting one changes neither
        /// ReturnStatus nor any other field.
        /// </summary>
        private DateTime filedDate;
        private DateTime remittedDate;
        private DateTime auditDate;
        /// <summary>
        /// AuditUid is a plain int with no link to AuditDate, so either can be set without the
        /// other.
        /// </summary>
        private int auditUid;
        private DateTime lastUpdTs;
        private string workstationId;
        private string officeId;

        /// <summary>
        /// Return Can
        /// </summary>
        /// <returns>Can</returns>
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }
        /// <summary>
        /// Return FltNbr
        /// </summary>
        /// <returns>FltNbr</returns>
        public int FltNbr
        {
            get { return fltNbr; }
            set { this.fltNbr = value; }
        }
        /// <summary>
        /// Return ReturnYear
        /// </summary>
        /// <returns>ReturnYear</returns>
        public int ReturnYear
        {
            get { return returnYear; }
            set { this.returnYear = value; }
        }
        /// <summary>
        /// Return ReturnQtr
        /// </summary>
        /// <returns>ReturnQtr</returns>
        public int ReturnQtr
        {
            get { return returnQtr; }
            set { this.returnQtr = value; }
        }
        /// <summary>
        /// Return FuelType
        /// </summary>
        /// <returns>FuelType</returns>
        public string FuelType
        {
            get { return fuelType; }
            set { this.fuelType = value; }
        }
        /// <summary>
        /// Return AmendmentNbr
        /// </summary>
        /// <returns>AmendmentNbr</returns>
        public int AmendmentNbr
        {
            get { return amendmentNbr; }
            set { this.amendmentNbr = value; }
        }
        /// <summary>
        /// Return TransFromDate
        /// </summary>
        /// <returns>TransFromDate</returns>
        public DateTime TransFromDate
        {
            get { return transFromDate; }
            set { this.transFromDate = value; }
        }
        /// <summary>
        /// Return TransToDate
        /// </summary>
        /// <returns>TransToDate</returns>
        public DateTime TransToDate
        {
            get { return transToDate; }
            set { this.transToDate = value; }
        }
        /// <summary>
        /// Return RunDate
        /// </summary>
        /// <returns>RunDate</returns>
        public DateTime RunDate
        {
            get { return runDate; }
            set { this.runDate = value; }
        }
        /// <summary>
        /// Return ReturnType
        /// </summary>
        /// <returns>ReturnType</returns>
        public string ReturnType
        {
            get { return returnType; }
            set { this.returnType = value; }
        }
        /// <summary>
        /// Return ReturnStatus
        /// </summary>
        /// <returns>ReturnStatus</returns>
        public string ReturnStatus
        {
            get { return returnStatus; }
            set { this.returnStatus = value; }
        }
        /// <summary>
        /// Return FiledDate
        /// </summary>
        /// <returns>FiledDate</returns>
        public DateTime FiledDate
        {
            get { return filedDate; }
            set { this.filedDate = value; }
        }
        /// <summary>
        /// Return RemittedDate
        /// </summary>
        /// <returns>RemittedDate</returns>
        public DateTime RemittedDate
        {
            get { return remittedDate; }
            set { this.remittedDate = value; }
        }
        /// <summary>
        /// Return AuditDate
        /// </summary>
        /// <returns>AuditDate</returns>
        public DateTime AuditDate
        {
            get { return auditDate; }
            set { this.auditDate = value; }
        }
        /// <summary>
        /// Return AuditUid
        /// </summary>
        /// <returns>AuditUid</returns>
        public int AuditUid
        {
            get { return auditUid; }
            set { this.auditUid = value; }
        }
        /// <summary>
        /// Return LastUpdTs
        /// </summary>
        /// <returns>LastUpdTs</returns>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        /// <summary>
        /// Return WorkstationId
        /// </summary>
        /// <returns>WorkstationId</returns>
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }
        /// <summary>
        /// Return OfficeId
        /// </summary>
        /// <returns>OfficeId</returns>
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }
    }
}
