namespace Utility.Standard.Util
{
    /// <summary>
    /// 007's workbook helper (ExcelUtility.Excel.BaseExcelFileUtility) under the name 022's callers
    /// use. Dates are written with 007's default DateFormatter. Its nested types (CustomCellFormat,
    /// CustomFont, HAlign, VAlign, CellDataFormat, CellBorder) are reached through this name as well,
    /// e.g. Utility.Standard.Util.BaseExcelFileUtility.CustomFont.
    /// </summary>
    public abstract class BaseExcelFileUtility : ExcelUtility.Excel.BaseExcelFileUtility
    {
        protected BaseExcelFileUtility() : base()
        {
        }

        protected BaseExcelFileUtility(string subject) : base(subject)
        {
        }
    }
}
