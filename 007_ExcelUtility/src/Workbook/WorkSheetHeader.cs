/*
 * Carries a worksheet's run date and its main and sub header texts, given through the constructor
 * or set later through the properties.
 */
using System;

namespace ExcelUtility.Workbook
{
    public class WorkSheetHeader : Interfaces.IWorkSheetHeader
    {
        /// <summary>
        /// Leaves Rundate at DateTime.MinValue and both headers null until they are set.
        /// </summary>
        public WorkSheetHeader()
        {
        }

        public WorkSheetHeader(DateTime rundate, string reportMainHeader, string reportSubHeader)
        {
            Rundate = rundate;
            ReportMainHeader = reportMainHeader;
            ReportSubHeader = reportSubHeader;
        }

        public DateTime Rundate { get; set; }
        public string ReportMainHeader { get; set; }
        public string ReportSubHeader { get; set; }
    }
}
