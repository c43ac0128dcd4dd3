/*
 * Builds a legacy .xls workbook with NPOI's HSSF classes. The constructor that takes a subject
 * creates the workbook and its summary properties. An Initialize method or SetSheet then picks the
 * current sheet, getCell picks the current cell, and the style, formula and value methods act on
 * that cell. Sheet, cell, style and font live in shared fields, so calls must run in that order
 * and each one works on whatever earlier calls left there. The two main setCellStyle overloads
 * keep lists of fonts and styles they built and reuse a match rather than add a new workbook
 * entry, while most other style helpers create a new style on each call. saveFile writes the
 * finished workbook to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelUtility.UI.Interfaces;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ExcelUtility.Excel
{
    public abstract partial class BaseExcelFileUtility
    {
        /**
         * For Excel document
         **/
        private HSSFWorkbook hssfworkbook;

        /**
         * For Store Cell refence in Excel
         **/
        private HSSFCell cell = null;

        /**
         * For spreadSheet
         **/
        private HSSFSheet sheet;
        /// <summary>
        /// Drawing layer that addChart places pictures on; it stays null until createPatriarch runs
        /// for the current sheet.
        /// </summary>
        private HSSFPatriarch drawing;

        /**
         * For Cell Format
         **/
        private HSSFDataFormat format;
        /// <summary>
        /// Font chosen by the last cached setCellStyle call or by setCellStyle(bool). A following
        /// style lookup compares against its Index, so it must point at a font of this workbook.
        /// </summary>
        private HSSFFont font1;
        /// <summary>
        /// Style chosen or built by the last setCellStyle call; calls made with isCreated or
        /// isCreateRequired false put this same object on the current cell.
        /// </summary>
        private HSSFCellStyle style;

        /// <summary>
        /// Number formats the style methods can apply. The aliases share values with the eight base
        /// members, so code cannot tell them apart: Currency, Money and Amount all give
        /// "$#,##0.00".
        /// </summary>
        public enum CellDataFormat
        {
            /// <summary>
            /// Sets no format string, so the style keeps data format 0 and Excel shows the value as
            /// entered.
            /// </summary>
            Default,
            /// <summary>
            /// "$#,##0.00" in every path that handles formats, e.g. 1234.5 shows as $1,234.50.
            /// </summary>
            Amount,
            /// <summary>
            /// setCellStyle(font, format) uses "0", so 12345 shows as 12345. The medium-border,
            /// color and bulk paths use "#,###,##0", so the same value shows as 12,345 there.
            /// </summary>
            Number,
            /// <summary>
            /// Handled only by setCellStyle(font, format), as "#,###,##0", e.g. 1234567 shows as
            /// 1,234,567. The other paths leave data format 0.
            /// </summary>
            NumberWithSeparater,
            /// <summary>
            /// setCellStyle(font, format) uses "0.00", so 3.14159 shows as 3.14. The medium-border,
            /// color and bulk paths use "#,###,##0.0000", so it shows as 3.1416.
            /// </summary>
            Rate,
            /// <summary>
            /// Handled only by setCellStyle(font, format), as "#,###,##0.0000"; the other paths
            /// leave data format 0.
            /// </summary>
            RateWithSeparater,
            /// <summary>
            /// Uses the format string from the injected date formatter's DateFormat in every path
            /// that handles formats.
            /// </summary>
            Date,
            /// <summary>
            /// Handled only by setCellStyle(font, format), which takes the date formatter's
            /// FullDateFormat.
            /// </summary>
            DateTime,
            // The same formats under the names their callers use.
            None = Default, NONE = Default, DEFAULT = Default, General = Default, GENERAL = Default, GeneralNoTab = Default,
            Normal = Default, Standard = Default, Automatic = Default,
            String = Default, STRING = Default, Text = Default, TEXT = Default, PlainText = Default, StringText = Default, SimpleText = Default,
            Currency = Amount, CURRENCY = Amount, Dollar = Amount, Money = Amount,
            NUMBER = Number, Numeric = Number, NumberInt = Number, Integer = Number, IntegerNoDecimal = Number, LONG = Number,
            NumberFormat = NumberWithSeparater, No_decimals_separate_Number = NumberWithSeparater,
            /// <summary>
            /// Every name on this line and the next equals Rate, so each one gets "0.00" or
            /// "#,###,##0.0000", depending on which style method reads it.
            /// </summary>
            Decimal = Rate, DECIMAL = Rate, Decimal_2 = Rate, DEC_PTS = Rate, Number2 = Rate, NumberFormatF2 = Rate, TwoDecimalNumber = Rate,
            TWO_DECIMAL = Rate, TWO_DECIMALS = Rate, FLOAT_TWO_DECIMAL = Rate, TWO_DECIMAL_ROUND_UP = Rate, AmountWithNoDollarSignTwoDecimal = Rate,
            DATE = Date, DATEFORMAT = Date, MMDDYY_DateFormat = Date,
            DATE_PLUSTIME = DateTime,
        }

        /// <summary>
        /// Tells the style methods which sides of a cell get a border. Each method checks the value
        /// against one list per side, so RightLeftTop gives top, left and right. The aliases None,
        /// Allfour, Outline and bottomRight resolve to NoBorder, All, All and BottomRight.
        /// </summary>
        public enum CellBorder
        {
            /// <summary>
            /// No side list contains this value, so every side keeps the style's default of no
            /// border.
            /// </summary>
            NoBorder,
            Top, 
            Bottom, 
            Left, 
            Right,
            /// <summary>
            /// Every side list contains this value, so all four sides get a border.
            /// </summary>
            All,
            TopBottom,
            TopRight,
            TopLeft,
            BottomRight,
            BottomLeft,
            RightLeft,
            /// <summary>
            /// Three-side values are recognized by every per-side check except those in
            /// createBulkCell. There they match no list, and the cell gets no border.
            /// </summary>
            TopBottomRight,
            TopBottomLeft,
            RightLeftTop,
            RightLeftBottom,
            // The same borders under the names their callers use.
            None = NoBorder, Allfour = All, Outline = All, bottomRight = BottomRight
        }

        /// <summary>
        /// Static aliases for NPOI's horizontal alignment values, for filling
        /// CustomCellFormat.HAlignment.
        /// </summary>
        public static class HAlign
        {
            public static readonly HorizontalAlignment Center = HorizontalAlignment.Center;
            public static readonly HorizontalAlignment Justify = HorizontalAlignment.Justify;
            public static readonly HorizontalAlignment Left = HorizontalAlignment.Left;
            public static readonly HorizontalAlignment Right = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Static aliases for NPOI's vertical alignment values, for filling
        /// CustomCellFormat.VAlignment.
        /// </summary>
        public static class VAlign
        {
            public static readonly VerticalAlignment Center = VerticalAlignment.Center;
            public static readonly VerticalAlignment Justify = VerticalAlignment.Justify;
            public static readonly VerticalAlignment Top = VerticalAlignment.Top;
            public static readonly VerticalAlignment Bottom = VerticalAlignment.Bottom;
        }

        /// <summary>
        /// Styles built by the cached setCellStyle overloads, searched by alignment, borders, font
        /// index, data format and (in one overload) wrap. A new style is added only when no entry
        /// matches, so Single never finds two.
        /// </summary>
        private List<HSSFCellStyle> styleList;
        /// <summary>
        /// Fonts built by the cached setCellStyle overloads, searched by bold, color, size, name
        /// and underline before a new workbook font is created.
        /// </summary>
        private List<HSSFFont> fontList;
        private List<HSSFDataFormat> dataFormatList;
        private CustomCellFormat customCellFormat = null;
        /// <summary>
        /// Supplies the DateFormat and FullDateFormat strings used for the Date and DateTime
        /// formats.
        /// </summary>
        private IDateFormatter dateFormater;

        /// <summary>
        /// Cell layout requested from the style methods: alignment, which sides get a border, a
        /// number format, and (for setCellStyle(font, format)) a custom format string and text
        /// wrapping. Every method that receives it copies HAlignment and VAlignment onto the style.
        /// </summary>
        public class CustomCellFormat
        {
            private HorizontalAlignment hAlign;
            public HorizontalAlignment HAlignment
            {
                get { return hAlign; }
                set { hAlign = value; }
            }

            private VerticalAlignment vAlign;
            public VerticalAlignment VAlignment
            {
                get { return vAlign; }
                set { vAlign = value; }
            }

            /// <summary>
            /// Border defaults to NoBorder, the first enum member, so a new instance draws no
            /// borders.
            /// </summary>
            private CellBorder border;
            public CellBorder Border
            {
                get { return border; }
                set { border = value; }
            }

            /// <summary>
            /// Read only by setCellStyle(font, format). Any non-empty value there wins over
            /// DataFormat; for example, "0.0%" is used even if DataFormat is Amount. The empty
            /// default means no custom format.
            /// </summary>
            public string CustomDataFormat { get; set; } = string.Empty;

            private CellDataFormat dataFormat;
            public CellDataFormat DataFormat
            {
                get { return dataFormat; }
                set { dataFormat = value; }
            }

            /// <summary>
            /// Read only by setCellStyle(font, format), where it is part of the style match. A
            /// wrapped and an unwrapped request with otherwise equal settings get two separate
            /// styles.
            /// </summary>
            public bool WrapText { get; set; } = false;
        }


        #region "CustomFont"
        /// <summary>
        /// Font request read by the style methods. The cached setCellStyle overloads turn unset
        /// values into defaults, while the medium-border and bulk methods leave unset values at the
        /// new font's own defaults.
        /// </summary>
        public class CustomFont
        {
            private bool bold = false;
            public bool Bold
            {
                get { return bold; }
                set { bold = value; }
            }

            private bool underline = false;
            public bool Underline
            {
                get { return underline; }
                set { underline = value; }
            }

            /// <summary>
            /// Only null triggers the cached overloads' "Arial" fallback. The default empty string
            /// is passed through as the font name.
            /// </summary>
            private string fontName = "";
            public string FontName
            {
                get { return fontName; }
                set { fontName = value; }
            }

            /// <summary>
            /// Zero means unset; the cached overloads then use 10 points.
            /// </summary>
            private short fontSize = 0;
            public short FontSize
            {
                get { return fontSize; }
                set { fontSize = value; }
            }

            /// <summary>
            /// None means unset; the cached overloads then use 32767 as the color. Any other value
            /// is cast to short and stored as the font's color index.
            /// </summary>
            private FontColor fontColor = FontColor.None;
            public FontColor FontColor
            {
                get { return fontColor; }
                set { fontColor = value; }
            }
        }
        #endregion

        #region "CellArray"
        /// <summary>
        /// One cell for createBulkCell: position and value. Row, Col and CellValue all start at -1,
        /// so set the position before passing an instance.
        /// </summary>
        public class CellArray
        {
            private int row = -1;
            private int col = -1;
            private object cellValue = -1;

            public int Row
            {
                get { return row; }
                set { row = value; }
            }

            public int Col
            {
                get { return col; }
                set { col = value; }
            }

            public object CellValue
            {
                get { return cellValue; }
                set { cellValue = value; }
            }

            public CellArray() { }

            public CellArray(int Row, int Col, object CellValue)
            {
                this.row = Row;
                this.col = Col;
                this.cellValue = CellValue;
            }
        }

        #endregion

        /// <summary>
        /// Sets up the caches and stores the date formatter; this constructor does not create a
        /// workbook.
        /// </summary>
        public BaseExcelFileUtility(IDateFormatter dateFormater)
        {
            this.customCellFormat = new BaseExcelFileUtility.CustomCellFormat();
            styleList = new List<HSSFCellStyle>();
            fontList = new List<HSSFFont>();
            dataFormatList = new List<HSSFDataFormat>();
            this.dateFormater = dateFormater;
        }

        /// <summary>
        /// Creates an empty workbook and gives it document summary properties and a summary whose
        /// Subject is the given subject, so Excel shows it under the file's properties. A sheet
        /// still has to be created before any cell call.
        /// </summary>
        public BaseExcelFileUtility(IDateFormatter dateFormater, string subject)
        {
            this.dateFormater = dateFormater;
            fontList = new List<HSSFFont>();
            dataFormatList = new List<HSSFDataFormat>();
            this.customCellFormat = new BaseExcelFileUtility.CustomCellFormat();
            hssfworkbook = new HSSFWorkbook();
            styleList = new List<HSSFCellStyle>();

            //create Document Summary
            DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
            dsi.Company = "Sample Company";
            hssfworkbook.DocumentSummaryInformation = dsi;

            //create SummaryinFormation
            SummaryInformation si = PropertySetFactory.CreateSummaryInformation();
            si.Subject = subject;
            hssfworkbook.SummaryInformation = si;

        }

        /// <summary>
        /// Adds a sheet and makes it the current one, so all later cell, row and column calls go to
        /// it. Landscape printing is the default.
        /// </summary>
        public void InitializeSheet(string sheetName, bool isPrintSetupLandScape = true)
        {
            sheet = (HSSFSheet)hssfworkbook.CreateSheet(sheetName);
            sheet.PrintSetup.Landscape = isPrintSetupLandScape;
        }

        /// <summary>
        /// Adds a landscape sheet set up to print as a single page. FitToPage with FitHeight and
        /// FitWidth of 1 asks Excel to shrink the content onto one page tall and one wide. All
        /// margins, header and footer included, are set to zero, and the page is centered
        /// horizontally.
        /// </summary>
        public void InitializeSheetForLegalPaper(string sheetName)
        {
            sheet = (HSSFSheet)hssfworkbook.CreateSheet(sheetName);
            sheet.PrintSetup.Landscape = true;

            #region "Page Setup for Legal Paper Size"
            // Default width is in characters and default height in points; columns or rows sized
            // later keep their own values.
            sheet.DefaultColumnWidth = 12;
            sheet.DefaultRowHeightInPoints = 15.75f;
            sheet.FitToPage = true;
            sheet.HorizontallyCenter = true;
            sheet.PrintSetup.PaperSize = 5;
            sheet.PrintSetup.FooterMargin = 0.00;
            sheet.PrintSetup.HeaderMargin = 0.00;
            sheet.PrintSetup.FitHeight = 1;
            sheet.PrintSetup.FitWidth = 1;
            sheet.PrintSetup.Scale = 77;
            sheet.SetMargin(MarginType.BottomMargin, 0.00);
            sheet.SetMargin(MarginType.TopMargin, 0.00);
            sheet.SetMargin(MarginType.LeftMargin, 0.00);
            sheet.SetMargin(MarginType.RightMargin, 0.00);
            #endregion
        }

        /// <summary>
        /// Same layout as the legal-paper setup, but without the paper size, margins, scale and fit
        /// counts, so the workbook defaults still apply for those.
        /// </summary>
        public void InitializeIRPSheet(string sheetName)
        {
            sheet = (HSSFSheet)hssfworkbook.CreateSheet(sheetName);
            sheet.PrintSetup.Landscape = true;

            #region "Page Setup for Legal Paper Size"
            sheet.DefaultColumnWidth = 12;
            sheet.DefaultRowHeightInPoints = 15.75f;
            sheet.FitToPage = true;
            sheet.HorizontallyCenter = true;
            #endregion
        }


        /// <summary>
        /// Points the shared cell field at (row, col), both zero-based, so getCell(0, 0) targets
        /// A1. An existing row or cell is reused, so its value and style survive; only missing ones
        /// are created. Every style, formula and value call that follows acts on this cell.
        /// </summary>
        public void getCell(int row, int col)
        {
            //create row if not exist
            HSSFRow hssfRow = null;
            hssfRow = (sheet.GetRow(row) ?? sheet.CreateRow(row)) as HSSFRow;

            //create cell if not exist
            cell = (hssfRow.GetCell(col) ?? hssfRow.CreateCell(col)) as HSSFCell;
        }

        /// <summary>
        /// Returns the row at the zero-based index, creating it only when the sheet has none there.
        /// </summary>
        public IRow getRow(int row)
        {
            //create row if not exist
            IRow xlsRow = null;
            xlsRow = sheet.GetRow(row) ?? sheet.CreateRow(row);

            return xlsRow;
        }


        /// <summary>
        /// Width is in characters, unlike setColumnWidth's stored unit.
        /// </summary>
        public void setDefaultColumnWidth(int value)
        {
            sheet.DefaultColumnWidth = value;
        }

        /// <summary>
        /// NPOI stores widths in 1/256 of a character, so the width in characters is multiplied by
        /// 256: setColumnWidth(2, 20) stores 5120.
        /// </summary>
        public void setColumnWidth(int col, int width)
        {
            sheet.SetColumnWidth(col,width *256);
        }

        /// <summary>
        /// Measures the cells already in the column, so call it after the values are written.
        /// </summary>
        public void setAutoSizeColumn(int col)
        {
            sheet.AutoSizeColumn(col);
        }

        /// <summary>
        /// Returns the stored width in 1/256 of a character, so after setColumnWidth(2, 20) it
        /// returns 5120, not 20.
        /// </summary>
        public int getColumnWidth(int col)
        {
            return (int)sheet.GetColumnWidth(col);
        }

        /// <summary>
        /// The value must be a string, or the cast throws InvalidCastException. It is passed to
        /// NPOI as formula text, e.g. "SUM(B2:B5)".
        /// </summary>
        public void setCellFormula(Object value)
        {
            cell.SetCellFormula((string)value);
        }

        /// <summary>
        /// Builds a new style, font and format table on every call, with no caching, and sets
        /// medium borders. Font properties are set only when requested; for example, FontColor is
        /// ignored here. The style reaches the current cell only when cellFormat is non-null. With
        /// a null cellFormat, the font and style are still added to the workbook but go unused.
        /// </summary>
        public void setCellStyleWithMediumBorder(CustomFont customFont, CustomCellFormat cellFormat)
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            HSSFDataFormat format = (HSSFDataFormat)hssfworkbook.CreateDataFormat();

            if (customFont != null)
            {
                if (customFont.Bold)
                {
                    font.IsBold = true;
                }
                if (customFont.Underline)
                {
                    font.Underline = FontUnderlineType.Single;
                }
                if (customFont.FontName != null)
                {
                    font.FontName = customFont.FontName;
                }
                if (customFont.FontSize != 0)
                {
                    font.FontHeightInPoints = customFont.FontSize;
                }

                cellStyle.SetFont(font);
            }

            if (cellFormat != null)
            {
                cellStyle.Alignment = cellFormat.HAlignment;
                cellStyle.VerticalAlignment = cellFormat.VAlignment;

                // Each side has its own list of CellBorder values. For example, TopBottomLeft
                // matches the top, bottom and left checks but not the right one, giving three
                // medium borders.
                if (cellFormat.Border == CellBorder.Top
                    || cellFormat.Border == CellBorder.TopBottom
                    || cellFormat.Border == CellBorder.TopLeft
                    || cellFormat.Border == CellBorder.TopRight
                    || cellFormat.Border == CellBorder.TopBottomLeft
                    || cellFormat.Border == CellBorder.TopBottomRight
                    || cellFormat.Border == CellBorder.RightLeftTop
                    || cellFormat.Border == CellBorder.All
                    )
                    cellStyle.BorderTop = BorderStyle.Medium;


                if (cellFormat.Border == CellBorder.Bottom
                    || cellFormat.Border == CellBorder.TopBottom
                    || cellFormat.Border == CellBorder.BottomLeft
                    || cellFormat.Border == CellBorder.BottomRight
                    || cellFormat.Border == CellBorder.TopBottomLeft
                    || cellFormat.Border == CellBorder.TopBottomRight
                    || cellFormat.Border == CellBorder.RightLeftBottom
                    || cellFormat.Border == CellBorder.All
                )
                    cellStyle.BorderBottom = BorderStyle.Medium;


                if (cellFormat.Border == CellBorder.Left
                    || cellFormat.Border == CellBorder.TopLeft
                    || cellFormat.Border == CellBorder.BottomLeft
                    || cellFormat.Border == CellBorder.RightLeft
                    || cellFormat.Border == CellBorder.TopBottomLeft
                    || cellFormat.Border == CellBorder.RightLeftTop
                    || cellFormat.Border == CellBorder.RightLeftBottom
                    || cellFormat.Border == CellBorder.All
                )
                    cellStyle.BorderLeft = BorderStyle.Medium;


                if (cellFormat.Border == CellBorder.Right
                    || cellFormat.Border == CellBorder.TopRight
                    || cellFormat.Border == CellBorder.BottomRight
                    || cellFormat.Border == CellBorder.RightLeft
                    || cellFormat.Border == CellBorder.TopBottomRight
                    || cellFormat.Border == CellBorder.RightLeftTop
                    || cellFormat.Border == CellBorder.RightLeftBottom
                    || cellFormat.Border == CellBorder.All
                )
                    cellStyle.BorderRight = BorderStyle.Medium;

                // Only Amount, Number ("#,###,##0"), Rate ("#,###,##0.0000") and Date are handled
                // here; every other value leaves data format 0.
                if (cellFormat.DataFormat == CellDataFormat.Amount)
                {
                    cellStyle.DataFormat = format.GetFormat("$#,##0.00");
                }
                if (cellFormat.DataFormat == CellDataFormat.Number)
                {
                    cellStyle.DataFormat = format.GetFormat("#,###,##0");
                }
                if (cellFormat.DataFormat == CellDataFormat.Rate)
                {
                    cellStyle.DataFormat = format.GetFormat("#,###,##0.0000");
                }
                if (cellFormat.DataFormat == CellDataFormat.Date)
                {
                    cellStyle.DataFormat = format.GetFormat(dateFormater.DateFormat);
                }

                cell.CellStyle = cellStyle;
            }


        }

        /// <summary>
        /// Main styling path for the current cell. It first turns customFont and cellFormat into
        /// concrete values (Arial, 10 points, color 32767 when unset). It then reuses an equal font
        /// from fontList or creates one, and does the same with styleList for a style. Reuse keeps
        /// the workbook's style and font count down when many cells look alike. With isCreated
        /// false, all of that is skipped and the style left by the last call is put on the cell.
        /// </summary>
        public void setCellStyle(CustomFont customFont, CustomCellFormat cellFormat, bool isCreated=true
        )
        {
            if (isCreated)
            {
                HorizontalAlignment Alignment = HorizontalAlignment.General;
                BorderStyle BorderBottom = BorderStyle.None;
                BorderStyle BorderLeft = BorderStyle.None;
                BorderStyle BorderRight = BorderStyle.None;
                BorderStyle BorderTop = BorderStyle.None;
                // A null cellFormat (the callers' setCellStyle(null, null)) keeps the defaults, as below.
                Boolean wrapText = cellFormat != null && cellFormat.WrapText;
                short DataFormat = 0;
                VerticalAlignment verticalAlignment = VerticalAlignment.Justify;

                // The returned format table is used only for GetFormat. The same format string
                // returns the same short index each time, which keeps DataFormat stable as a match
                // key.
                format = (HSSFDataFormat)hssfworkbook.CreateDataFormat();

                //create font
                bool isBold = false;
                // With a null customFont, font1 keeps the font from an earlier call, and the style
                // match and new style below use that font.
                if (customFont != null)
                {
                    if (customFont.Bold)
                        isBold = true;
                    else
                        isBold = false;

                    //Font style
                    FontUnderlineType Underline;
                    if (customFont.Underline)
                        Underline = FontUnderlineType.Single;
                    else
                        Underline = FontUnderlineType.None;

                    //Font name
                    string FontName;
                    if (customFont.FontName != null)
                        FontName = customFont.FontName;
                    else
                        FontName = "Arial";

                    //Font size
                    short FontHeightInPoints;
                    if (customFont.FontSize != 0)
                        FontHeightInPoints = customFont.FontSize;
                    else
                        FontHeightInPoints = 10;

                    //Font color
                    short Color;
                    if (customFont.FontColor != FontColor.None)
                        Color = (short)customFont.FontColor;
                    else
                        Color = 32767;

                    //check whether font is created
                    if (
                    fontList.Any(a => a.IsBold == isBold &&
                        a.Color == Color &&
                        a.FontHeightInPoints == FontHeightInPoints &&
                        a.FontName == FontName &&
                        a.Underline == Underline)
                    )
                    {
                        // A font is added only after Any finds no match, so this list holds one
                        // entry per key and Single cannot see two.
                        font1 = fontList.Single(a => a.IsBold == isBold &&
                            a.Color == Color &&
                            a.FontHeightInPoints == FontHeightInPoints &&
                            a.FontName == FontName &&
                            a.Underline == Underline);
                    }
                    else
                    {

                        font1 = (HSSFFont)hssfworkbook.CreateFont();
                        font1.Color = Color;
                        font1.IsBold = isBold;
                        font1.Underline = Underline;
                        font1.FontName = FontName;
                        font1.FontHeightInPoints = FontHeightInPoints;

                        fontList.Add(font1);
                    }
                }

                // With a null cellFormat, no style is matched or built, and the cell gets the
                // style left in the shared field by an earlier call.
                if (cellFormat != null)
                {
                    //border alignment
                    Alignment = cellFormat.HAlignment;
                    verticalAlignment = cellFormat.VAlignment;

                    // Same per-side lists as the medium-border method, but each matching side gets
                    // a thin border.
                    if (cellFormat.Border == CellBorder.Top
                        || cellFormat.Border == CellBorder.TopBottom
                        || cellFormat.Border == CellBorder.TopLeft
                        || cellFormat.Border == CellBorder.TopRight
                        || cellFormat.Border == CellBorder.TopBottomLeft
                        || cellFormat.Border == CellBorder.TopBottomRight
                        || cellFormat.Border == CellBorder.RightLeftTop
                        || cellFormat.Border == CellBorder.All
                        )
                        BorderTop = BorderStyle.Thin;


                    if (cellFormat.Border == CellBorder.Bottom
                        || cellFormat.Border == CellBorder.TopBottom
                        || cellFormat.Border == CellBorder.BottomLeft
                        || cellFormat.Border == CellBorder.BottomRight
                        || cellFormat.Border == CellBorder.TopBottomLeft
                        || cellFormat.Border == CellBorder.TopBottomRight
                        || cellFormat.Border == CellBorder.RightLeftBottom
                        || cellFormat.Border == CellBorder.All
                    )
                        BorderBottom = BorderStyle.Thin;


                    if (cellFormat.Border == CellBorder.Left
                        || cellFormat.Border == CellBorder.TopLeft
                        || cellFormat.Border == CellBorder.BottomLeft
                        || cellFormat.Border == CellBorder.RightLeft
                        || cellFormat.Border == CellBorder.TopBottomLeft
                        || cellFormat.Border == CellBorder.RightLeftTop
                        || cellFormat.Border == CellBorder.RightLeftBottom
                        || cellFormat.Border == CellBorder.All
                    )
                        BorderLeft = BorderStyle.Thin;


                    if (cellFormat.Border == CellBorder.Right
                        || cellFormat.Border == CellBorder.TopRight
                        || cellFormat.Border == CellBorder.BottomRight
                        || cellFormat.Border == CellBorder.RightLeft
                        || cellFormat.Border == CellBorder.TopBottomRight
                        || cellFormat.Border == CellBorder.RightLeftTop
                        || cellFormat.Border == CellBorder.RightLeftBottom
                        || cellFormat.Border == CellBorder.All
                    )
                        BorderRight = BorderStyle.Thin;

                    
                    // Checked in order: a non-empty CustomDataFormat, then each enum value.
                    // Default and any other unlisted value leave DataFormat at 0.
                    if (!string.IsNullOrEmpty(cellFormat.CustomDataFormat)) //Custom Has Higher Priority
                    {
                        DataFormat = format.GetFormat(cellFormat.CustomDataFormat);
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.Amount)
                    {
                        DataFormat = format.GetFormat("$#,##0.00");
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.Number)
                    {
                        DataFormat = format.GetFormat("0");
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.NumberWithSeparater)
                    {
                        DataFormat = format.GetFormat("#,###,##0");
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.Rate)
                    {
                        DataFormat = format.GetFormat("0.00");
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.RateWithSeparater)
                    {
                        DataFormat = format.GetFormat("#,###,##0.0000");
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.Date)
                    {
                        DataFormat = format.GetFormat(dateFormater.DateFormat);
                    }
                    else if (cellFormat.DataFormat == CellDataFormat.DateTime)
                    {
                        DataFormat = format.GetFormat(dateFormater.FullDateFormat);
                    }

                    //select style which already created
                    if (
                    styleList.Any(a => a.Alignment == Alignment &&
                        a.VerticalAlignment == verticalAlignment &&
                        a.BorderTop == BorderTop &&
                        a.BorderBottom == BorderBottom &&
                        a.BorderLeft == BorderLeft &&
                        a.BorderRight == BorderRight &&
                        a.FontIndex == font1.Index &&
                        a.DataFormat == DataFormat &&
                        a.WrapText == wrapText)
                    )
                    {
                        style = styleList.Single(a => a.Alignment == Alignment &&
                            a.VerticalAlignment == verticalAlignment &&
                            a.BorderTop == BorderTop &&
                            a.BorderBottom == BorderBottom &&
                            a.BorderLeft == BorderLeft &&
                            a.BorderRight == BorderRight &&
                            a.FontIndex == font1.Index &&
                            a.DataFormat == DataFormat &&
                            a.WrapText == wrapText);
                    }
                    else
                    {
                        style = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                        style.SetFont(font1);
                        style.Alignment = Alignment;
                        style.VerticalAlignment = verticalAlignment;
                        style.BorderTop = BorderTop;
                        style.BorderBottom = BorderBottom;
                        style.BorderLeft = BorderLeft;
                        style.BorderRight = BorderRight;

                        style.DataFormat = DataFormat;
                        style.WrapText = wrapText;

                        styleList.Add(style);
                    }
                }
            }

            // Runs on every path. After isCreated false or a null cellFormat, this assigns
            // whatever style the field already holds; for example, style A1 once with isCreated
            // true, then B1 to F1 with false to copy it.
            cell.CellStyle = style;


        }

        /// <summary>
        /// FileMode.Create replaces any existing file at the path. The whole workbook, every sheet
        /// included, is written in one pass.
        /// </summary>
        public void saveFile(string fileNameWithPath)
        {
            using (FileStream FileSt = new FileStream(fileNameWithPath, FileMode.Create))
            {
                hssfworkbook.Write(FileSt, false);
                FileSt.Close();
            }
        }

        /// <summary>
        /// Parameters come as row, column, row, column, but CellRangeAddress takes firstRow,
        /// lastRow, firstCol, lastCol, so they are reordered here. mergeCell(0, 0, 0, 3) merges
        /// A1:D1, four cells. The region is returned even when not merged, so callers can still
        /// style its cells.
        /// </summary>
        public CellRangeAddress mergeCell(int rowFrom, int colFrom, int rowTo, int colTo)
        {
            CellRangeAddress region = new CellRangeAddress(rowFrom, rowTo, colFrom, colTo);
            // NPOI 2.7 rejects a merge of one cell (e.g. a header over one visible column); that
            // cell is simply left unmerged.
            if (region.NumberOfCells > 1)
                sheet.AddMergedRegion(region);

            return region;
        }

        /// <summary>
        /// Border for a single cell; the range overload runs once.
        /// </summary>
        public void applyBorder(int row, int col, CellBorder type, BorderStyle borderType)
        {
            applyBorder(row, col, row, col, type, borderType);
        }

        /// <summary>
        /// Visits every cell of the inclusive range and gives each a new style that holds only the
        /// requested borders. Any font, alignment or number format the cell had before is replaced.
        /// Rows 1 to 2 and columns 0 to 2 create six new workbook styles.
        /// </summary>
        public void applyBorder(int rowFrom, int colFrom, int rowTo, int colTo, CellBorder type, BorderStyle borderType)
        {
            for (int crow = rowFrom; crow <= rowTo; crow++)
            {
                for (int ccol = colFrom; ccol <= colTo; ccol++)
                {
                    HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                    getCell(crow, ccol);

                    if (type == CellBorder.Top
                    || type == CellBorder.TopBottom
                    || type == CellBorder.TopLeft
                    || type == CellBorder.TopRight
                    || type == CellBorder.TopBottomLeft
                    || type == CellBorder.TopBottomRight
                    || type == CellBorder.RightLeftTop
                    || type == CellBorder.All
                    )
                        cellStyle.BorderTop = borderType;


                    if (type == CellBorder.Bottom
                    || type == CellBorder.TopBottom
                    || type == CellBorder.BottomLeft
                    || type == CellBorder.BottomRight
                    || type == CellBorder.TopBottomLeft
                    || type == CellBorder.TopBottomRight
                    || type == CellBorder.RightLeftBottom
                    || type == CellBorder.All
                )
                        cellStyle.BorderBottom = borderType;


                    if (type == CellBorder.Left
                        || type == CellBorder.TopLeft
                        || type == CellBorder.BottomLeft
                        || type == CellBorder.RightLeft
                        || type == CellBorder.TopBottomLeft
                        || type == CellBorder.RightLeftTop
                        || type == CellBorder.RightLeftBottom
                        || type == CellBorder.All
                    )
                        cellStyle.BorderLeft = borderType;


                    if (type == CellBorder.Right
                        || type == CellBorder.TopRight
                        || type == CellBorder.BottomRight
                        || type == CellBorder.RightLeft
                        || type == CellBorder.TopBottomRight
                        || type == CellBorder.RightLeftTop
                        || type == CellBorder.RightLeftBottom
                        || type == CellBorder.All
                    )
                        cellStyle.BorderRight = borderType;

                    cell.CellStyle = cellStyle;
                }
            }
        }

        /// <summary>
        /// Styles every cell of the region, not only the first. Excel draws a merged area's borders
        /// from the individual cells it covers, so styling only the top-left cell would leave the
        /// other edges bare. Through the cache, the first cell builds or matches the style and the
        /// rest reuse it.
        /// </summary>
        public void setCellStyleToMergedCell(CellRangeAddress region, CustomFont customFont, CustomCellFormat cellFormat, bool isCreated = true)
        {
            for (int crow = region.FirstRow; crow <= region.LastRow; crow++)
            {
                IRow row = getRow(crow);
                for (int ccol = region.FirstColumn; ccol <= region.LastColumn; ccol++)
                {
                    getCell(crow, ccol);
                    setCellStyle(customFont, cellFormat, isCreated);
                }
            }
        }

        /// <summary>
        /// Styles a rectangle without merging it. The parameters are already in CellRangeAddress
        /// order: first row, last row, first column, last column.
        /// </summary>
        private void SetCellRangeStyle(int firstRow, int lastRow, int firstCol, int lastCol, CustomFont customFont, CustomCellFormat cellFormat, bool isCreated = true)
        {
            CellRangeAddress cellRangeAddress = new CellRangeAddress(firstRow, lastRow, firstCol, lastCol);

            this.setCellStyleToMergedCell(cellRangeAddress, customFont, cellFormat, isCreated);
        }

        /// <summary>
        /// Variant of the cached path that adds a background color, uses medium borders and
        /// supports italic. Bold goes through Boldweight. Number formats follow the medium-border
        /// set: Amount, Number ("#,###,##0"), Rate ("#,###,##0.0000") and Date. The fill is set up
        /// only when a new style is built; a matched style keeps the fill it was built with.
        /// </summary>
        public void setCellStyle(CustomFont customFont, CustomCellFormat cellFormat, bool isForeColor, short colorIndex, byte R, byte G, byte B, bool isCreated = true, bool IsItalic = false)
        {
            if (isCreated)
            {
                HorizontalAlignment Alignment = HorizontalAlignment.General;
                BorderStyle BorderBottom = BorderStyle.None;
                BorderStyle BorderLeft = BorderStyle.None;
                BorderStyle BorderRight = BorderStyle.None;
                BorderStyle BorderTop = BorderStyle.None;
                short DataFormat = 0;
                VerticalAlignment verticalAlignment = VerticalAlignment.Justify;

                format = (HSSFDataFormat)hssfworkbook.CreateDataFormat();

                //font
                styleList = new List<HSSFCellStyle>();
                fontList = new List<HSSFFont>();

                // Stays 0 with a null customFont; the font block below is then skipped and font1
                // keeps its earlier value.
                short Boldweight = 0;
                if (customFont != null)
                {
                    if (customFont.Bold)
                        Boldweight = (short)FontBoldWeight.Bold;
                    else
                        Boldweight = (short)FontBoldWeight.Normal;

                    //Font style
                    FontUnderlineType Underline;
                    if (customFont.Underline)
                        Underline = FontUnderlineType.Single;
                    else
                        Underline = FontUnderlineType.None;

                    //Font name
                    string FontName;
                    if (customFont.FontName != null)
                        FontName = customFont.FontName;
                    else
                        FontName = "Arial";

                    //Font size
                    short FontHeightInPoints;
                    if (customFont.FontSize != 0)
                        FontHeightInPoints = customFont.FontSize;
                    else
                        FontHeightInPoints = 10;

                    //Font color
                    short Color;
                    if (customFont.FontColor != FontColor.None)
                        Color = (short)customFont.FontColor;
                    else
                        Color = 32767;

                    //check whether font is created
                    if (
                    fontList.Any(a => a.Boldweight == Boldweight &&
                        a.Color == Color &&
                        a.FontHeightInPoints == FontHeightInPoints &&
                        a.FontName == FontName &&
                        a.Underline == Underline)
                    )
                    {
                        font1 = fontList.Single(a => a.Boldweight == Boldweight &&
                            a.Color == Color &&
                            a.FontHeightInPoints == FontHeightInPoints &&
                            a.FontName == FontName &&
                            a.Underline == Underline);
                    }
                    else
                    {

                        font1 = (HSSFFont)hssfworkbook.CreateFont();
                        font1.Color = Color;
                        font1.Boldweight = Boldweight;
                        font1.Underline = Underline;
                        font1.FontName = FontName;
                        font1.FontHeightInPoints = FontHeightInPoints;
                        // Italic is applied only to a new font. The lookup above does not compare
                        // it, so an existing font with the other italic setting can be reused.
                        font1.IsItalic = IsItalic;

                        fontList.Add(font1);
                    }
                }

                if (cellFormat != null)
                {
                    //border alignment
                    Alignment = cellFormat.HAlignment;
                    verticalAlignment = cellFormat.VAlignment;

                    if (cellFormat.Border == CellBorder.Top
                        || cellFormat.Border == CellBorder.TopBottom
                        || cellFormat.Border == CellBorder.TopLeft
                        || cellFormat.Border == CellBorder.TopRight
                        || cellFormat.Border == CellBorder.TopBottomLeft
                        || cellFormat.Border == CellBorder.TopBottomRight
                        || cellFormat.Border == CellBorder.RightLeftTop
                        || cellFormat.Border == CellBorder.All
                        )
                        BorderTop = BorderStyle.Medium;


                    if (cellFormat.Border == CellBorder.Bottom
                        || cellFormat.Border == CellBorder.TopBottom
                        || cellFormat.Border == CellBorder.BottomLeft
                        || cellFormat.Border == CellBorder.BottomRight
                        || cellFormat.Border == CellBorder.TopBottomLeft
                        || cellFormat.Border == CellBorder.TopBottomRight
                        || cellFormat.Border == CellBorder.RightLeftBottom
                        || cellFormat.Border == CellBorder.All
                    )
                        BorderBottom = BorderStyle.Medium;


                    if (cellFormat.Border == CellBorder.Left
                        || cellFormat.Border == CellBorder.TopLeft
                        || cellFormat.Border == CellBorder.BottomLeft
                        || cellFormat.Border == CellBorder.RightLeft
                        || cellFormat.Border == CellBorder.TopBottomLeft
                        || cellFormat.Border == CellBorder.RightLeftTop
                        || cellFormat.Border == CellBorder.RightLeftBottom
                        || cellFormat.Border == CellBorder.All
                    )
                        BorderLeft = BorderStyle.Medium;


                    if (cellFormat.Border == CellBorder.Right
                        || cellFormat.Border == CellBorder.TopRight
                        || cellFormat.Border == CellBorder.BottomRight
                        || cellFormat.Border == CellBorder.RightLeft
                        || cellFormat.Border == CellBorder.TopBottomRight
                        || cellFormat.Border == CellBorder.RightLeftTop
                        || cellFormat.Border == CellBorder.RightLeftBottom
                        || cellFormat.Border == CellBorder.All
                    )
                        BorderRight = BorderStyle.Medium;

                    if (cellFormat.DataFormat == CellDataFormat.Amount)
                    {
                        DataFormat = format.GetFormat("$#,##0.00");
                    }
                    if (cellFormat.DataFormat == CellDataFormat.Number)
                    {
                        DataFormat = format.GetFormat("#,###,##0");
                    }
                    if (cellFormat.DataFormat == CellDataFormat.Rate)
                    {
                        DataFormat = format.GetFormat("#,###,##0.0000");
                    }
                    if (cellFormat.DataFormat == CellDataFormat.Date)
                    {
                        DataFormat = format.GetFormat(dateFormater.DateFormat);
                    }

                    //select style which already created
                    if (
                    styleList.Any(a => a.Alignment == Alignment &&
                        a.VerticalAlignment == verticalAlignment &&
                        a.BorderTop == BorderTop &&
                        a.BorderBottom == BorderBottom &&
                        a.BorderLeft == BorderLeft &&
                        a.BorderRight == BorderRight &&
                        a.FontIndex == font1.Index &&
                        a.DataFormat == DataFormat)
                    )
                    {
                        style = styleList.Single(a => a.Alignment == Alignment &&
                            a.VerticalAlignment == verticalAlignment &&
                            a.BorderTop == BorderTop &&
                            a.BorderBottom == BorderBottom &&
                            a.BorderLeft == BorderLeft &&
                            a.BorderRight == BorderRight &&
                            a.FontIndex == font1.Index &&
                            a.DataFormat == DataFormat);
                    }
                    else
                    {
                        style = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                        style.SetFont(font1);
                        style.Alignment = Alignment;
                        style.VerticalAlignment = verticalAlignment;
                        style.BorderTop = BorderTop;
                        style.BorderBottom = BorderBottom;
                        style.BorderLeft = BorderLeft;
                        style.BorderRight = BorderRight;

                        style.DataFormat = DataFormat;



                        //for background color
                        HSSFPalette palette = hssfworkbook.GetCustomPalette();

                        palette.SetColorAtIndex(colorIndex, (byte)R, (byte)G, (byte)B);

                        //Cell background colour
                        if (isForeColor)
                        {
                            // Indexed returns the slot just redefined, so the fill uses the R, G,
                            // B given to this call.
                            style.FillForegroundColor = palette.GetColor(colorIndex).Indexed;
                            style.FillPattern = FillPattern.SolidForeground; //must be to show background color
                        }
                        else
                            style.FillPattern = FillPattern.NoFill;


                        styleList.Add(style);
                    }
                }
            }

            cell.CellStyle = style;


        }

        /// <summary>
        /// Color variant of the region styler. It visits every cell of the inclusive region and
        /// passes all color and italic arguments through for each one.
        /// </summary>
        public void setCellStyleToMergedCell(CellRangeAddress region, CustomFont customFont, CustomCellFormat cellFormat, bool isForeColor, short colorIndex, byte R, byte G, byte B, bool isCreated = true, bool IsItalic = false)
        {
            int firstRow = region.FirstRow;
            int firstColumn = region.FirstColumn;

            int lastRow = region.LastRow;
            int lastColumn = region.LastColumn;

            for (int crow = firstRow; crow <= lastRow; crow++)
            {
                for (int ccol = firstColumn; ccol <= lastColumn; ccol++)
                {
                    getCell(crow, ccol);
                    setCellStyle(customFont, cellFormat, isForeColor, colorIndex, R, G, B, isCreated, IsItalic);
                }
            }
        }

        /// <summary>
        /// Writes many values that share one look. A single new style, font and format table are
        /// built once and put on every listed cell, which keeps the workbook's style count at one
        /// for the whole batch. Neither customFont nor cellFormat is checked for null, so both must
        /// be given.
        /// </summary>
        public void createBulkCell(List<CellArray> cellList, CustomFont customFont, CustomCellFormat cellFormat)
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            HSSFDataFormat format = (HSSFDataFormat)hssfworkbook.CreateDataFormat();

            if (customFont.Bold)
            {
                font.IsBold = true;
            }
            if (customFont.Underline)
            {
                font.Underline = FontUnderlineType.Single;
            }
            if (customFont.FontName != null)
            {
                font.FontName = customFont.FontName;
            }
            if (customFont.FontSize != 0)
            {
                font.FontHeightInPoints = customFont.FontSize;
            }

            cellStyle.SetFont(font);

            cellStyle.Alignment = cellFormat.HAlignment;
            cellStyle.VerticalAlignment = cellFormat.VAlignment;

            // This method checks shorter side lists. A three-side value such as TopBottomLeft or
            // RightLeftTop matches none of them, so those cells get no border here.
            if (cellFormat.Border == CellBorder.Top
                || cellFormat.Border == CellBorder.TopBottom
                || cellFormat.Border == CellBorder.TopLeft
                || cellFormat.Border == CellBorder.TopRight
                || cellFormat.Border == CellBorder.All
                )
                cellStyle.BorderTop = BorderStyle.Thin;


            if (cellFormat.Border == CellBorder.Bottom
                || cellFormat.Border == CellBorder.TopBottom
                || cellFormat.Border == CellBorder.BottomLeft
                || cellFormat.Border == CellBorder.BottomRight
                || cellFormat.Border == CellBorder.All
            )
                cellStyle.BorderBottom = BorderStyle.Thin;


            if (cellFormat.Border == CellBorder.Left
                || cellFormat.Border == CellBorder.TopLeft
                || cellFormat.Border == CellBorder.BottomLeft
                || cellFormat.Border == CellBorder.RightLeft
                || cellFormat.Border == CellBorder.All
            )
                cellStyle.BorderLeft = BorderStyle.Thin;


            if (cellFormat.Border == CellBorder.Right
                || cellFormat.Border == CellBorder.TopRight
                || cellFormat.Border == CellBorder.BottomRight
                || cellFormat.Border == CellBorder.RightLeft
                || cellFormat.Border == CellBorder.All
            )
                cellStyle.BorderRight = BorderStyle.Thin;

            // Only Amount, Number ("#,###,##0"), Rate ("#,###,##0.0000") and Date set a format;
            // other values leave data format 0.
            if (cellFormat.DataFormat == CellDataFormat.Amount)
            {
                cellStyle.DataFormat = format.GetFormat("$#,##0.00");
            }
            if (cellFormat.DataFormat == CellDataFormat.Number)
            {
                cellStyle.DataFormat = format.GetFormat("#,###,##0");
            }
            if (cellFormat.DataFormat == CellDataFormat.Rate)
            {
                cellStyle.DataFormat = format.GetFormat("#,###,##0.0000");
            }
            if (cellFormat.DataFormat == CellDataFormat.Date)
            {
                cellStyle.DataFormat = format.GetFormat(dateFormater.DateFormat);
            }

            // The order per item matters: getCell moves the shared cell first, the value is
            // written to it, and then the common style is attached. An empty list writes nothing,
            // though the style and font have already been added to the workbook.
            for (int cnt = 0; cnt < cellList.Count; cnt++)
            {
                CellArray cellStruct = (CellArray)cellList[cnt];

                getCell(cellStruct.Row, cellStruct.Col);

                setCellValue(cellStruct.CellValue);

                cell.CellStyle = cellStyle;
            }

        }

        /// <summary>
        /// With isCreateRequired true, builds a new bold, single-underlined, 16-point style using
        /// the font name "TimesNewRoman". It stores the style in the shared style and font1 fields,
        /// so a later call with false, or a cached call with isCreated false, reapplies it.
        /// </summary>
        public void setCellStyle(bool isCreateRequired = true)
        {
            if (isCreateRequired)
            {
                style = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
                font1 = (HSSFFont)hssfworkbook.CreateFont();
                font1.IsBold = true;
                font1.Underline = FontUnderlineType.Single;
                font1.FontName = "TimesNewRoman";
                font1.FontHeightInPoints = 16;

                style.SetFont(font1);
            }
            cell.CellStyle = style;
        }

        /// <summary>
        /// Shortcut that targets (row, col) and runs the cached path with isCreated true.
        /// </summary>
        public void setCellStyle(int row, int col, CustomFont cellfont, CustomCellFormat cellFormat
        )
        {
            getCell(row, col);
            setCellStyle(cellfont, cellFormat);
        }

        /// <summary>
        /// New bold Arial 12-point centered style on every call, with no cache.
        /// </summary>
        public void setHeaderStyle()
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            font.IsBold = true;
            font.FontName = "Arial";
            font.FontHeightInPoints = 12;
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.SetFont(font);
            cell.CellStyle = cellStyle;
        }

        /// <summary>
        /// New bold Arial 10-point left-aligned style on every call, with no cache.
        /// </summary>
        public void setLableStyle()
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            font.IsBold = true;
            font.FontName = "Arial";
            font.FontHeightInPoints = 10;
            cellStyle.Alignment = HorizontalAlignment.Left;
            cellStyle.SetFont(font);
            cell.CellStyle = cellStyle;
        }

        /// <summary>
        /// Same as setLableStyle, plus thin borders on all four sides.
        /// </summary>
        public void setLableStyleWithBorder()
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            font.IsBold = true;
            font.FontName = "Arial";
            font.FontHeightInPoints = 10;
            cellStyle.Alignment = HorizontalAlignment.Left;

            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;

            cellStyle.SetFont(font);
            cell.CellStyle = cellStyle;
        }

        /// <summary>
        /// Same font and alignment as setLableStyle: bold Arial 10 points, left-aligned, a new
        /// style on every call.
        /// </summary>
        public void setValueStyle()
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            font.IsBold = true;
            font.FontName = "Arial";
            font.FontHeightInPoints = 10;

            cellStyle.Alignment = HorizontalAlignment.Left;
            cellStyle.SetFont(font);
            cell.CellStyle = cellStyle;
        }

        /// <summary>
        /// Adds a double underline when asked; otherwise the same as setValueStyle().
        /// </summary>
        public void setValueStyle(bool isUnderline)
        {
            HSSFCellStyle cellStyle = (HSSFCellStyle)hssfworkbook.CreateCellStyle();
            HSSFFont font = (HSSFFont)hssfworkbook.CreateFont();
            font.IsBold = true;
            font.FontName = "Arial";
            font.FontHeightInPoints = 10;

            if (isUnderline)
            {
                font.Underline = FontUnderlineType.Double;
            }

            cellStyle.Alignment = HorizontalAlignment.Left;
            cellStyle.SetFont(font);
            cell.CellStyle = cellStyle;
        }



        #region "For Normal Way"
        //CELLS STYLE HAS ALREADY DEFINE BECAUSE DEFINING FONTS, STYLES CAUSE EXTRA EXCEL SIZE BECAUSE AT NORMAL WAY PER CELL DEFINES NEW FONTS, STYLES
        public void setRowHight(int row, short hight)
        {
            // The height is given in points and stored in twentieths of a point, so 15 becomes
            // 300. The row must already exist (through getRow or getCell). Values above 1638
            // exceed short's range after multiplying by 20.
            sheet.GetRow(row).Height = (short)(hight * 20);
        }

        public void setRowBorderTop(int row)
        {
            // Changes the row's RowStyle in place, so the row must exist and already carry a row
            // style. Cells with their own style keep drawing their own borders.
            sheet.GetRow(row).RowStyle.BorderTop = BorderStyle.Medium;
        }

        public void setRowBorderBottom(int row)
        {
            // Same rule as setRowBorderTop, applied to the bottom edge.
            sheet.GetRow(row).RowStyle.BorderBottom = BorderStyle.Medium;
        }
        #endregion

        #region "For Chart"
        /// <summary>
        /// Must run after the current sheet is set and before addChart, which draws on the
        /// patriarch created here.
        /// </summary>
        public void createPatriarch()
        {
            drawing = (HSSFPatriarch)sheet.CreateDrawingPatriarch();
        }

        /// <summary>
        /// Reads the whole image file into memory and adds it to the workbook as a JPEG picture. It
        /// then anchors the picture with its top-left corner at (col1, row1) on the current sheet's
        /// patriarch. Resize sets the picture to its own natural size from that corner.
        /// </summary>
        public void addChart(string chartFiles, int col1, int col2, int row1, int row2)
        {
            try
            {
                FileStream stream = new FileStream(chartFiles, FileMode.Open);
                BinaryReader reader = new BinaryReader(stream);
                // ReadBytes takes the length as an int, so the file size must fit in int.
                byte[] bytes = reader.ReadBytes((int)stream.Length);

                int pictureIdx = hssfworkbook.AddPicture(bytes, NPOI.SS.UserModel.PictureType.JPEG);
                stream.Close();

                //create anchor
                HSSFClientAnchor anchor = new HSSFClientAnchor();
                anchor.Col1 = (short)col1;
                anchor.Col2 = (short)col2;
                anchor.Row1 = row1;
                HSSFPicture pict = (HSSFPicture)drawing.CreatePicture(anchor, pictureIdx);
                pict.Resize();
            }
            catch (FileNotFoundException E)
            {
                throw new Exception("Exception in ExcelFileUtility.addChart():" + E.Message, E);
            }
            catch (IOException E)
            {
                throw new Exception("Exception in ExcelFileUtility.addChart():" + E.Message, E);
            }
        }
        #endregion

        #region "For Multiple Worksheet"
        /// <summary>
        /// Switches the current sheet to an existing sheet found by name, so later cell and row
        /// calls go there. The sheet must have been created by one of the Initialize methods.
        /// </summary>
        public void SetSheet(String sheetName)
        {
            sheet = (HSSFSheet)hssfworkbook.GetSheet(sheetName);
        }
        #endregion
    }
}
