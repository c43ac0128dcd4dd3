using System;
using ExcelUtility.UI;

namespace ExcelUtility.Excel
{
    /// <summary>
    /// Writing values into the current cell (selected with getCell), and the constructors that
    /// use the default report date formatter.
    /// </summary>
    public abstract partial class BaseExcelFileUtility
    {
        /// <summary>
        /// Without a workbook, like the constructor it forwards to.
        /// </summary>
        public BaseExcelFileUtility() : this(new DateFormatter(true))
        {
        }

        public BaseExcelFileUtility(string subject) : this(new DateFormatter(true), subject)
        {
        }

        /// <summary>
        /// A null string leaves the cell blank.
        /// </summary>
        public void setCellValue(string value)
        {
            cell.SetCellValue(value);
        }

        /// <summary>
        /// Stored as an Excel date; the cell style's data format decides how it shows.
        /// </summary>
        public void setCellValue(DateTime value)
        {
            cell.SetCellValue(value);
        }

        /// <summary>
        /// Numbers are stored as numbers (so footer formulas can add them), dates as dates,
        /// booleans as booleans; null and DBNull leave the cell blank; anything else is written
        /// as its text.
        /// </summary>
        public void setCellValue(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    cell.SetCellValue((string)null);
                    break;
                case string text:
                    setCellValue(text);
                    break;
                case DateTime date:
                    setCellValue(date);
                    break;
                case bool flag:
                    cell.SetCellValue(flag);
                    break;
                case byte _:
                case sbyte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                case float _:
                case double _:
                case decimal _:
                    cell.SetCellValue(Convert.ToDouble(value));
                    break;
                default:
                    cell.SetCellValue(value.ToString());
                    break;
            }
        }
    }
}
