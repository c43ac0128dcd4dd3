using ExcelUtility.UI.Enums;
using ExcelUtility.Workbook.Enums;

namespace ExcelUtility.DataSet
{
    /// <summary>
    /// Datatable column header , footer and dataformat values.
    /// </summary>
    public class InputDataTableColumnFilter
    {
        /// <summary>
        /// column name in data table
        /// </summary>
        public string ColumnKey { get; set; }
        /// <summary>
        /// Header text to be shown in first row
        /// </summary>
        public string HeaderText { get; set; }
        /// <summary>
        /// footer text to be shown in last row
        /// </summary>
        public string FooterText { get; set; }
        /// <summary>
        /// custom data format string
        /// </summary>
        public string CustomDataFormat { get; set; }
        /// <summary>
        /// Foter formula to calculate final value.
        /// If chose sum in footer , Datatype will be overwritten and set with datatype of the column
        /// either decimal , int , long
        /// </summary>
        public DataItemFooterFormula FooterFormula { get; set; } = DataItemFooterFormula.None;
        /// <summary>
        /// If this provided then datatype detected using data set will be overwritten
        /// </summary>
        public DataItemColumnDataType Datatype { get; set; } = DataItemColumnDataType.None;

        /// <summary>
        /// set Column width
        /// </summary>
        public int ColumnWidth { get; set; } = -1;
        #region Data Format Properties

        /// <summary>
        /// horizontal alignment of datatable column values
        /// </summary>
        public HorizontalAlignment DataHAlignment { get; set; } = HorizontalAlignment.General;

        /// <summary>
        /// vertical alignment of datatable column values
        /// </summary>
        public VerticalAlignment DataVAlignment { get; set; } = VerticalAlignment.Top;

        /// <summary>
        /// wrap text for datatable column values
        /// </summary>
        public bool DataWrapText { get; set; } = false;

        #endregion
    }
}
