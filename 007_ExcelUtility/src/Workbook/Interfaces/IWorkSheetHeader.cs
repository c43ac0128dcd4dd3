/*
 * Report header data: a run date plus main and sub header text.
 */
using System;

namespace ExcelUtility.Workbook.Interfaces
{
    public interface IWorkSheetHeader
    {
        DateTime Rundate { get; set; }
        string ReportMainHeader { get; set; }
        string ReportSubHeader { get; set; }
    }

}
