using ExcelUtility.UI.Enums;
using WorkbookInterfaces = ExcelUtility.Workbook.Interfaces;

namespace ExcelUtility.UI.Interfaces
{
    /// <summary>
    /// Column layout plus header, data, footer and border styling for one datatable column.
    /// </summary>
    public interface IDataItemColumnUI : WorkbookInterfaces.IDataItemColumn
    {
        #region Properties

        /// <summary>
        /// width of the column
        /// </summary>
        int ColumnWidth { get; set; }

        /// <summary>
        /// show/hide column in the worksheet 
        /// </summary>
        bool IsVisible { get; set; }
        #endregion

        #region Header Format Properties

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

        #region Data Format Properties

        /// <summary>
        /// font style of datatable column values
        /// </summary>
        FontStyle DataFontStyle { get; set; }

        /// <summary>
        /// font size of datatable column values
        /// </summary>
        short DataFontSize { get; set; }

        /// <summary>
        /// horizontal alignment of datatable column values
        /// </summary>
        HorizontalAlignment DataHAlignment { get; set; }

        /// <summary>
        /// vertical alignment of datatable column values
        /// </summary>
        VerticalAlignment DataVAlignment { get; set; }

        /// <summary>
        /// wrap text for datatable column values
        /// </summary>
        bool DataWrapText { get; set; }

        /// <summary>
        /// custom format spcified the data represent
        /// for datatable values
        /// eg:
        /// for numbers 000.#.###
        /// for date dd-MM-yyyy
        /// </summary>
        string DataFormat { get; set; }

        #endregion

        #region Footer Format Properties

        /// <summary>
        /// font style of footer text
        /// </summary>
        FontStyle FooterFontStyle { get; set; }

        /// <summary>
        /// font size of footer text
        /// </summary>
        short FooterFontSize { get; set; }

        /// <summary>
        /// horizontal alignment of footer text
        /// </summary>
        HorizontalAlignment FooterHAlignment { get; set; }

        /// <summary>
        /// vertical alignment of footer text
        /// </summary>
        VerticalAlignment FooterVAlignment { get; set; }

        /// <summary>
        /// wrap text for footer text
        /// </summary>
        bool FooterWrapText { get; set; }
        #endregion

        #region Border Format Properties

        /// <summary>
        /// Border on surrounding cells (header, datatable, footer)
        /// </summary>
        CellBorder Border { get; set; }

        /// <summary>
        /// Border style on border top
        /// </summary>
        BorderStyle BorderStyleTop { get; set; }

        /// <summary>
        /// Border style on border bottom 
        /// </summary>
        BorderStyle BorderStyleBottom { get; set; }

        /// <summary>
        /// Border style on border left 
        /// </summary>
        BorderStyle BorderStyleLeft { get; set; }

        /// <summary>
        /// Border style on border right 
        /// </summary>
        BorderStyle BorderStyleRight { get; set; }

        #endregion
    }
}
