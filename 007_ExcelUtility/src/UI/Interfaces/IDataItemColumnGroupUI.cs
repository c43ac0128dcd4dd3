using ExcelUtility.UI.Enums;
using WorkbookInterfaces = ExcelUtility.Workbook.Interfaces;

namespace ExcelUtility.UI.Interfaces
{
    /// <summary>
    /// contain column groups and column filters
    /// </summary>
    public interface IDataItemColumnGroupUI : WorkbookInterfaces.IDataItemColumnGroup
    {
        #region Header Format Properties

        /// <summary>
        /// width of the column
        /// </summary>
        int ColumnWidth { get; set; }

        /// <summary>
        /// font style of header text
        /// </summary>
        FontStyle HeaderFontStyle { get; set; }

        /// <summary>
        /// font size of header text
        /// </summary>
        short HeaderFontSize { get; set; }

        /// <summary>
        /// horizontal alignment of header text
        /// </summary>
        HorizontalAlignment HeaderHAlignment { get; set; }

        /// <summary>
        /// vertical alignment of header text
        /// </summary>
        VerticalAlignment HeaderVAlignment { get; set; }

        /// <summary>
        /// wrap text for header text
        /// </summary>
        bool HeaderWrapText { get; set; }

        #endregion

        #region Border Format Properties

        /// <summary>
        /// Border on surrounding cells (header)
        /// </summary>
        CellBorder Border { get; set; }

        #endregion

        /// <summary>
        /// check all columns under the group to have atleast one is visible
        /// </summary>
        bool HasVisibleColumn { get; }

        /// <summary>
        /// get total visible columns under the groups and sub groups
        /// </summary>
        public int TotalVisibleColumns { get; }
    }
}
