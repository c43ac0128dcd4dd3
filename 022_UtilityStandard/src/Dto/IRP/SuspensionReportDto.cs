/*
 * Holds the values of one suspension report entry: the account and fleet keys, a tear number,
 * invoice, due and suspension dates, license years, the amount due and a ReportCode. Each property
 * only reads or writes its private field, with no checks or conversion.
 */
using System;
using static Utility.Standard.Dto.IRP.SuspensionReportDto;

namespace Utility.Standard.Dto.IRP
{
    public class SuspensionReportDto
    {
        private int accountNbr;
        private short fltNbr;
        private short fltExpYear;
        private short fltExpMonth;
        /// <summary>
        /// Reads ForTear, the member whose value is 0, until it is set.
        /// </summary>
        private ReportCode suspensionReportCode;
        private String tearNbr;
        /// <summary>
        /// This DateTime field, like the other three, reads DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime invoiceDate;
        private System.DateTime dueDate;
        private System.DateTime suspEffDate;
        private short licenseEffYear;
        private short licenseExpYear;
        private decimal totalAmtDue;
        private System.DateTime suspDate1;

        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        public short FltNbr
        {
            get { return fltNbr; }
            set { this.fltNbr = value; }
        }

        public short FltExpYear
        {
            get { return fltExpYear; }
            set { this.fltExpYear = value; }
        }

        public short FltExpMonth
        {
            get { return fltExpMonth; }
            set { this.fltExpMonth = value; }
        }

        public ReportCode SuspensionReportCode
        {
            get { return suspensionReportCode; }
            set { this.suspensionReportCode = value; }
        }

        public String TearNbr
        {
            get { return tearNbr; }
            set { this.tearNbr = value; }
        }

        public System.DateTime InvoiceDate
        {
            get { return invoiceDate; }
            set { this.invoiceDate = value; }
        }

        public System.DateTime DueDate
        {
            get { return dueDate; }
            set { this.dueDate = value; }
        }

        public System.DateTime SuspEffDate
        {
            get { return suspEffDate; }
            set { this.suspEffDate = value; }
        }

        public short LicenseEffYear
        {
            get { return licenseEffYear; }
            set { this.licenseEffYear = value; }
        }

        public short LicenseExpYear
        {
            get { return licenseExpYear; }
            set { this.licenseExpYear = value; }
        }

        public decimal TotalAmtDue
        {
            get { return totalAmtDue; }
            set { this.totalAmtDue = value; }
        }

        public System.DateTime SuspDate1
        {
            get { return suspDate1; }
            set { this.suspDate1 = value; }
        }

        /// <summary>
        /// ForTear, ForSHP and ForAudit have the explicit values 0, 1 and 2. The later members
        /// continue the count, so CBJ is 3, CBPATR is 4 and CBPATR9 is 5. Inserting a member before
        /// CBJ would change the numbers of every member after it.
        /// </summary>
        public enum ReportCode
        {
            ForTear = 0,
            ForSHP = 1,
            ForAudit = 2,
            CBJ,
            CBPATR,
            CBPATR9
        }

    }
}
