/*
 * Adds header, body, footer and border styling on top of the base column's key, texts and data
 * types, plus a width and a visibility flag. The defaults are bold, centered, wrapped headers,
 * plain top-aligned body cells, bold footers and thin borders on all four sides.
 * InitPropertiesByType first lets the base class set Datatype from the .NET type, then picks the
 * body alignment from that Datatype. Callers that want their own body alignment must set it after
 * that call, or it is overwritten.
 */
using ExcelUtility.UI.Enums;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;
using ExcelUtility.Workbook.Interfaces;
using System;

namespace ExcelUtility.UI
{
    /// <summary>
    /// Column with the header, data, footer and border styling the report writer applies.
    /// </summary>
    public class DataItemColumnUI : DataItemColumn, IDataItemColumnUI
    {
        public DataItemColumnUI(string columnKey, string headerText, string footerText = null)
            : base(columnKey, headerText, footerText)
        {
        }

        public int ColumnWidth { get; set; } = -1;
        /// <summary>
        /// DataItemColumnGroupUI.TotalVisibleColumns counts columns by this flag, while
        /// TotalColumns counts hidden ones too.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        public FontStyle HeaderFontStyle { get; set; } = FontStyle.Bold;
        public short HeaderFontSize { get; set; } = 10;
        public HorizontalAlignment HeaderHAlignment { get; set; } = HorizontalAlignment.Center;
        public VerticalAlignment HeaderVAlignment { get; set; } = VerticalAlignment.Center;
        public bool HeaderWrapText { get; set; } = true;

        public FontStyle DataFontStyle { get; set; } = FontStyle.None;
        public short DataFontSize { get; set; } = 10;
        public HorizontalAlignment DataHAlignment { get; set; } = HorizontalAlignment.General;
        public VerticalAlignment DataVAlignment { get; set; } = VerticalAlignment.Top;
        public bool DataWrapText { get; set; }
        /// <summary>
        /// Empty rather than null, so readers of this setting get a string even when no format was
        /// given.
        /// </summary>
        public string DataFormat { get; set; } = string.Empty;

        public FontStyle FooterFontStyle { get; set; } = FontStyle.Bold;
        public short FooterFontSize { get; set; } = 10;
        public HorizontalAlignment FooterHAlignment { get; set; } = HorizontalAlignment.General;
        public VerticalAlignment FooterVAlignment { get; set; } = VerticalAlignment.Center;
        public bool FooterWrapText { get; set; }

        public CellBorder Border { get; set; } = CellBorder.All;
        public BorderStyle BorderStyleTop { get; set; } = BorderStyle.Thin;
        public BorderStyle BorderStyleBottom { get; set; } = BorderStyle.Thin;
        public BorderStyle BorderStyleLeft { get; set; } = BorderStyle.Thin;
        public BorderStyle BorderStyleRight { get; set; } = BorderStyle.Thin;

        /// <summary>
        /// Besides the data type, numbers and amounts are right aligned and other values left
        /// aligned.
        /// </summary>
        public override IDataItemColumn InitPropertiesByType(Type dateType)
        {
            // This must run before the switch, which reads the Datatype the base has just set. In
            // the other order, alignment would follow the previous Datatype.
            base.InitPropertiesByType(dateType);
            switch (Datatype)
            {
                case DataItemColumnDataType.Amount:
                case DataItemColumnDataType.Number:
                case DataItemColumnDataType.NumberWithSeparater:
                case DataItemColumnDataType.Rate:
                case DataItemColumnDataType.RateWithSeparater:
                    // Example: a decimal or a nullable decimal becomes Amount and lands here, so
                    // it is right aligned. DateTime becomes Date and goes to the default branch,
                    // so it is left aligned, as is a null type.
                    DataHAlignment = HorizontalAlignment.Right;
                    break;
                default:
                    DataHAlignment = HorizontalAlignment.Left;
                    break;
            }
            // Returns the same instance so the call can be chained after construction.
            return this;
        }
    }
}
