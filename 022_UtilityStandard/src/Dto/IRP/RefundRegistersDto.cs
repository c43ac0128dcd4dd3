/*
 * Holds one refund register record as seventeen private fields and has no behavior beyond storing
 * and returning values. Each field can be reached two ways, through a C# property or through a
 * pair of get/set methods, and both forms read and write the same backing field. So a value
 * assigned through CustomerNo is returned by getCustomerNo, and the reverse also holds. Nothing
 * validates, trims or copies input, so callers must do any checks themselves.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// A new instance starts with default values until something assigns them: numeric fields are
    /// zero, strings are null and the date is default(DateTime).
    /// </summary>
    public class RefundRegistersDto
    {
        /// <summary>
        /// The fields are private and have no initializers, so all access goes through the members
        /// below.
        /// </summary>
        int customerNo;
        int taxId;
        /// <summary>
        /// A DateTime cannot be null, so an unset claim date reads as DateTime.MinValue rather than
        /// signalling that no date was given.
        /// </summary>
        DateTime claimDate;
        string regName;
        string lessorName;
        /// <summary>
        /// Amounts use decimal, so sums such as refund totals keep exact base-ten cents without
        /// binary rounding.
        /// </summary>
        decimal refundAmt;
        string vendorNo;
        string stub;
        decimal totRefAmt;
        /// <summary>
        /// These three fields are 16-bit and hold only -32768 to 32767, so assigning an int needs
        /// an explicit cast, which truncates when unchecked.
        /// </summary>
        short flYear;
        short flNbr;
        short supNbr;
        string vin;
        string plateNbr;
        string approvedBy;
        string delReason;
        int totRefPaid;

        /// <summary>
        /// The property and method forms are interchangeable, and each setter only assigns the
        /// field, so the last write through either form wins.
        /// </summary>
        public int CustomerNo { get => customerNo; set => customerNo = value; }
        public int getCustomerNo() { return customerNo; }
        public void setCustomerNo(int customerNo) { this.customerNo = customerNo; }
        public int TaxId { get => taxId; set => taxId = value; }
        public int getTaxId() { return taxId; }
        public void setTaxId(int taxId) { this.taxId = taxId; }
        public DateTime ClaimDate { get => claimDate; set => claimDate = value; }
        public DateTime getClaimDate() { return claimDate; }
        public void setClaimDate(DateTime claimDate) { this.claimDate = claimDate; }
        public string RegName { get => regName; set => regName = value; }
        public string getRegName() { return regName; }
        public void setRegName(string regName) { this.regName = regName; }
        public string LessorName { get => lessorName; set => lessorName = value; }
        public string getLessorName() { return lessorName; }
        public void setLessorName(string lessorName) { this.lessorName = lessorName; }
        /// <summary>
        /// Any amount, including zero or a negative value, is stored as given.
        /// </summary>
        public decimal RefundAmt { get => refundAmt; set => refundAmt = value; }
        public decimal getRefundAmt() { return refundAmt; }
        public void setRefundAmt(decimal refundAmt) { this.refundAmt = refundAmt; }
        public string VendorNo { get => vendorNo; set => vendorNo = value; }
        public string getVendorNo() { return vendorNo; }
        public void setVendorNo(string vendorNo) { this.vendorNo = vendorNo; }
        public string Stub { get => stub; set => stub = value; }
        public string getStub() { return stub; }
        public void setStub(string stub) { this.stub = stub; }
        public decimal TotRefAmt { get => totRefAmt; set => totRefAmt = value; }
        public decimal getTotRefAmt() { return totRefAmt; }
        public void setTotRefAmt(decimal totRefAmt) { this.totRefAmt = totRefAmt; }
        public short FlYear { get => flYear; set => flYear = value; }
        public short getFlYear() { return flYear; }
        public void setFlYear(short flYear) { this.flYear = flYear; }
        public short FlNbr { get => flNbr; set => flNbr = value; }
        public short getFlNbr() { return flNbr; }
        public void setFlNbr(short flNbr) { this.flNbr = flNbr; }
        public short SupNbr { get => supNbr; set => supNbr = value; }
        public short getSupNbr() { return supNbr; }
        public void setSupNbr(short supNbr) { this.supNbr = supNbr; }
        public string Vin { get => vin; set => vin = value; }
        public string getVin() { return vin; }
        public void setVin(string vin) { this.vin = vin; }
        public string PlateNbr { get => plateNbr; set => plateNbr = value; }
        public string getPlateNbr() { return plateNbr; }
        public void setPlateNbr(string plateNbr) { this.plateNbr = plateNbr; }
        public string ApprovedBy { get => approvedBy; set => approvedBy = value; }
        public string getApprovedBy() { return approvedBy; }
        public void setApprovedBy(string approvedBy) { this.approvedBy = approvedBy; }
        public string DelReason { get => delReason; set => delReason = value; }
        public string getDelReason() { return delReason; }
        public void setDelReason(string delReason) { this.delReason = delReason; }
        /// <summary>
        /// Unlike the decimal amounts above, this total is an int, so assigning a decimal needs an
        /// explicit conversion that truncates any fraction toward zero.
        /// </summary>
        public int TotRefPaid { get => totRefPaid; set => totRefPaid = value; }
        public int getTotRefPaid() { return totRefPaid; }
        public void setTotRefPaid(int totRefPaid) { this.totRefPaid = totRefPaid; }
    }
}
