/*
 * Extends the workbook contract with a settable maximum column width.
 */
using ExcelUtility.Workbook.Interfaces;

namespace ExcelUtility.UI.Interfaces
{
    public interface IWorkBookUI : IWorkBook
    {
        int MaxColumnWidth { get; set; }
    }

}
