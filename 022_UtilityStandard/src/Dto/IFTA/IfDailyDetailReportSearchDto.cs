/*
 * Groups one clerk's section of a daily detail report: clerk and office identifiers, payment and
 * deposit totals held as text, a section type, and two lists of tax detail rows, the second for
 * foreign jurisdictions.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.IFTA
{
    public class IfDailyDetailReportSearchDto
    {
        /// <summary>
        /// String fields start as "" rather than null, so they can be concatenated or compared
        /// without a null check until a caller sets one to null.
        /// </summary>
        private string clerkId = "";
        private string officeId = "";
        private string clerkTotalPayments = "";
        private string depAmtTotal = "";
        private string sectionType = "";

        private List<IfDailyDetailReportTaxSearchDto> dailyDetailRepDetailsTax = null;
        private List<IfDailyDetailReportTaxSearchDto> dailyDetailForeignJurisRepDetailsTax = null;

        /// <summary>
        /// Creates both lists up front so rows can be added at once; the setters can still replace
        /// either list, null included.
        /// </summary>
        public IfDailyDetailReportSearchDto()
        {
            this.dailyDetailRepDetailsTax = new List<IfDailyDetailReportTaxSearchDto>();
            this.dailyDetailForeignJurisRepDetailsTax = new List<IfDailyDetailReportTaxSearchDto>();
        }
        public string ClerkId { get { return this.clerkId; } set { this.clerkId = value; } }

        public string OfficeId { get { return this.officeId; } set { this.officeId = value; } }

        /* returns the value for Daily Detail Report Total Payments for each Clerk */
        public string ClerkTotalPayments { get { return this.clerkTotalPayments; } set { this.clerkTotalPayments = value; } }

        public string
        DepositAmountTotal { get { return this.depAmtTotal; } set { this.depAmtTotal = value; } }

        public List<IfDailyDetailReportTaxSearchDto> DailyDetailRepDetailsTax { get { return this.dailyDetailRepDetailsTax; } set { this.dailyDetailRepDetailsTax = value; } }

        public List<IfDailyDetailReportTaxSearchDto> DailyDetailForeignJurisRepDetailsTax { get { return this.dailyDetailForeignJurisRepDetailsTax; } set { this.dailyDetailForeignJurisRepDetailsTax = value; } }

        public string SectionType { get { return this.sectionType; } set { this.sectionType = value; } }
    }
}
