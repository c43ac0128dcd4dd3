using ExcelUtility.Workbook.Interfaces;

namespace ExcelUtility.UI.Interfaces
{
    /// <summary>
    /// Worksheet as the report writer reads it.
    /// </summary>
    public interface IWorkSheetUI : IWorkSheet
    {
    }
}
