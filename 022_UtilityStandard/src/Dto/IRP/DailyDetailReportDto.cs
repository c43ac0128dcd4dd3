/*
 * Groups per-clerk and per-office report totals, kept as text, together with two lists of
 * DailyDetailReportSearchDto rows. Every string starts as an empty string and both lists are
 * created empty in the constructor, so a new instance has no nulls; only the setters can put null
 * back.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.IRP
{
    /**
  * DailyReport Dto
 
  */
    public class DailyDetailReportDto
    {
        private String clerkId = "";
        private String officeId = "";
        private String clerkTotalPayments = "";
        private String depAmtTotal = "";
        private String sectionType = "";
        /// <summary>
        /// Initialised to null here, but the constructor replaces it because field initialisers run
        /// before the constructor body.
        /// </summary>
        private List<DailyDetailReportSearchDto> dailyDetailRepDetailsTax = null;
        private List<DailyDetailReportSearchDto> dailyDetailForeignJurisRepDetailsTax = null;

        public DailyDetailReportDto()
        {
            dailyDetailRepDetailsTax = new List<DailyDetailReportSearchDto>();
            dailyDetailForeignJurisRepDetailsTax = new List<DailyDetailReportSearchDto>();
        }
        public String ClerkId
        {
            get { return clerkId; }
            set { clerkId = value; }
        }

        public String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public String ClerkTotalPayments
        {
            get { return clerkTotalPayments; }
            set { clerkTotalPayments = value; }
        }

        public String DepositAmountTotal
        {
            get { return depAmtTotal; }
            set { depAmtTotal = value; }
        }

        public String SectionType
        {
            get { return sectionType; }
            set { sectionType = value; }
        }

        /// <summary>
        /// The property name differs from its field. Replacing the list through the setter discards
        /// the one created in the constructor.
        /// </summary>
        public List<DailyDetailReportSearchDto> DailyDetailReportSearchDtos
        {
            get { return dailyDetailRepDetailsTax; }
            set { dailyDetailRepDetailsTax = value; }
        }

        public List<DailyDetailReportSearchDto> DailyDetailForeignJurisRepDetailsTax
        {
            get { return dailyDetailForeignJurisRepDetailsTax; }
            set { dailyDetailForeignJurisRepDetailsTax = value; }
        }
    }
}
