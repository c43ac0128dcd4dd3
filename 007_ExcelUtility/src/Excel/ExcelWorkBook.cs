/*
 * Renders a workbook model of worksheets, report headers, search parameters and data items into an
 * Excel file through ExcelFileUtility. SaveFile validates the target path and the data items, then
 * Generate builds a fresh ExcelFileUtility and fills each worksheet from the top down: report
 * header, search-parameter grid, then every data item with its column headers, rows and optional
 * footer. Every Print method takes and returns a running 0-based row index, nextRow, which is the
 * only state passed between the steps. Only visible columns take sheet columns, so a column's
 * sheet position is its index among the visible ones. Cells are written by selecting one with
 * getCell and then calling setCellValue and setCellStyle, which act on that selected cell, so that
 * order must hold.
 */
using ExcelUtility.IO.Interfaces;
using ExcelUtility.Excel;
using ExcelUtility.UI;
using ExcelUtility.Workbook;
using System;
using System.Collections.Generic;
using System.Linq;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.UI.Enums;
using ExcelUtility.Workbook.Interfaces;
using NPOI.SS.Util;
using System.IO;

namespace ExcelUtility.Excel
{
    /// <summary>
    /// This class provides the methods and data to manipulate Excel file.
    /// </summary>
    public class ExcelWorkBook : WorkBookUI, IWorkBookIO
    {
        /// <summary>
        /// Handed to every ExcelFileUtility that Generate creates; nothing else here reads it.
        /// </summary>
        private IDateFormatter dateFormater;
        /// <summary>
        /// workbookName goes to the WorkBookUI base; nothing is rendered until SaveFile runs.
        /// </summary>
        public ExcelWorkBook(IDateFormatter dateFormater, string workbookName)
            : base(workbookName)
        {
            this.dateFormater = dateFormater;
        }

        /// <summary>
        /// Each call starts a new ExcelFileUtility, so the workbook is always rebuilt from the
        /// current model, with sheets in WorkSheets order.
        /// </summary>
        private ExcelFileUtility Generate()
        {
            ExcelFileUtility excelFileUtility = new ExcelFileUtility(this.dateFormater, Subject);
            foreach (WorkSheetUI worksheet in WorkSheets)
            {
                excelFileUtility.InitializeSheet(worksheet.Name);
                // Row numbering restarts at 0 for every sheet.
                int nextRow = 0;
                nextRow = PrintReportHeader(excelFileUtility, worksheet, nextRow);
                // PrintReportHeader returns the last row it wrote, not the next free one, so
                // adding 2 leaves one blank row. For example, run date, main header and sub header
                // fill rows 0 to 2, and the search parameters start at row 4.
                nextRow += 2;
                nextRow = PrintReportSearchParameter(excelFileUtility, worksheet, nextRow);
                nextRow = PrintDataItems(excelFileUtility, worksheet, nextRow);
            }
            return excelFileUtility;
        }

        /// <summary>
        /// Prints the report header.
        /// </summary>
        /// <param name="excelFileUtility">The excel file utility.</param>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="nextRow">The next row.</param>
        /// <returns>The next row.</returns>
        private static int PrintReportHeader(ExcelFileUtility excelFileUtility, IWorkSheetUI worksheet, int nextRow)
        {
            int firstCol = 0;
            // The visible columns of worksheet[0] set both the width of the merged header cells
            // and where the run date goes.
            int totalColumnCount = worksheet[0].Columns.Count(column => ((IDataItemColumnUI)column).IsVisible);

            // These fonts and formats are built once per call. lableFontStyle is a cell format
            // (right-aligned) used for the "Run Date:" label.
            BaseExcelFileUtility.CustomFont mainOrSubHeaderFontStyle = GetCustomFont(FontStyle.Bold, 11);
            BaseExcelFileUtility.CustomCellFormat mainOrSubHeaderStyle = GetCustomCellFormat(UI.Enums.HorizontalAlignment.Center, UI.Enums.VerticalAlignment.Center, Workbook.Enums.DataItemColumnDataType.Default, CellBorder.NoBorder, string.Empty, false);
            BaseExcelFileUtility.CustomCellFormat lableFontStyle = GetCustomCellFormat(UI.Enums.HorizontalAlignment.Right, UI.Enums.VerticalAlignment.Center, Workbook.Enums.DataItemColumnDataType.Default, CellBorder.NoBorder, string.Empty, false);
            BaseExcelFileUtility.CustomFont runDateFontStyle = GetCustomFont(FontStyle.Bold, 10);
            BaseExcelFileUtility.CustomFont valueFontStyle = GetCustomFont(FontStyle.None, 10);
            BaseExcelFileUtility.CustomCellFormat valueCellFormat = GetCustomCellFormat(UI.Enums.HorizontalAlignment.Left, UI.Enums.VerticalAlignment.Center, Workbook.Enums.DataItemColumnDataType.Default, CellBorder.NoBorder, string.Empty, false);

            // DateTime.MinValue means no run date, and row 0 is then left empty.
            if (worksheet.Header.Rundate != DateTime.MinValue)
            {
                BaseExcelFileUtility.CustomCellFormat runDateCellFormat = GetCustomCellFormat(UI.Enums.HorizontalAlignment.Left, UI.Enums.VerticalAlignment.Center, Workbook.Enums.DataItemColumnDataType.DateTime, CellBorder.NoBorder, string.Empty, false);
                // With more than 3 visible columns, the label and value take the last two columns,
                // so 6 columns put them in columns 4 and 5. Otherwise they go in columns 0 and 1.
                excelFileUtility.getCell(nextRow, totalColumnCount > 3 ? totalColumnCount - 2 : 0);
                excelFileUtility.setCellValue("Run Date:");
                excelFileUtility.setCellStyle(runDateFontStyle, lableFontStyle);
                excelFileUtility.getCell(nextRow, totalColumnCount > 3 ? totalColumnCount - 1 : 1);
                excelFileUtility.setCellValue(worksheet.Header.Rundate);
                excelFileUtility.setCellStyle(valueFontStyle, runDateCellFormat);
            }
            if (!string.IsNullOrWhiteSpace(worksheet.Header.ReportMainHeader))
            {
                // The row is advanced before writing, so row 0 stays reserved for the run date
                // even when there is none.
                nextRow++;
                excelFileUtility.getCell(nextRow, firstCol);
                excelFileUtility.setCellValue(worksheet.Header.ReportMainHeader);
                // The title cell is merged across all visible columns so the centred text sits
                // over the whole table.
                CellRangeAddress mergedCellRangeAddress = excelFileUtility.mergeCell(nextRow, firstCol, nextRow, totalColumnCount - 1);
                excelFileUtility.setCellStyleToMergedCell(mergedCellRangeAddress, mainOrSubHeaderFontStyle, mainOrSubHeaderStyle);
            }
            if (!string.IsNullOrWhiteSpace(worksheet.Header.ReportSubHeader))
            {
                nextRow++;
                excelFileUtility.getCell(nextRow, firstCol);
                excelFileUtility.setCellValue(worksheet.Header.ReportSubHeader);
                CellRangeAddress mergedCellRangeAddress = excelFileUtility.mergeCell(nextRow, firstCol, nextRow, totalColumnCount - 1);
                excelFileUtility.setCellStyleToMergedCell(mergedCellRangeAddress, mainOrSubHeaderFontStyle, mainOrSubHeaderStyle);
            }

            // This is 0 when no run date or header was written.
            return nextRow;
        }

        /// <summary>
        /// Picks the width used for wrapping the parameter grid. A positive
        /// SearchParametersCellCount overrides the count of visible columns.
        /// </summary>
        private static int PrintReportSearchParameter(ExcelFileUtility excelFileUtility, IWorkSheetUI worksheet, int nextRow)
        {
            int columnCount;
            if (worksheet.SearchParametersCellCount > 0)
            {
                columnCount = worksheet.SearchParametersCellCount;
            }
            else
            {
                columnCount = worksheet[0].Columns.Count(column => ((IDataItemColumnUI)column).IsVisible);
            }
            nextRow = PrintSearchParameters(excelFileUtility, worksheet.SearchParameters, nextRow, columnCount);
            return nextRow;
        }

        /// <summary>
        /// Lays parameters out as label/value pairs in slots three columns wide: label at c, value
        /// at c+1, and c+2 left blank. A new row starts once the next pair's value column would
        /// pass Columncount - 1.
        /// </summary>
        private static int PrintSearchParameters(ExcelFileUtility excelFileUtility, List<ISearchParameter> SearchParameters, int nextRow, int Columncount)
        {
            // A null or empty list writes nothing and returns nextRow unchanged.
            if (SearchParameters?.Count > 0)
            {
                BaseExcelFileUtility.CustomFont searchKeyFontStyle = GetCustomFont(FontStyle.Bold, 10);
                BaseExcelFileUtility.CustomFont valueFontStyle = GetCustomFont(FontStyle.None, 10);
                BaseExcelFileUtility.CustomCellFormat searchKeyCellFormat = GetCustomCellFormat(UI.Enums.HorizontalAlignment.Right, UI.Enums.VerticalAlignment.Center, Workbook.Enums.DataItemColumnDataType.Default, CellBorder.NoBorder);
                int column = 0;
                foreach (var i in Enumerable.Range(0, SearchParameters.Count()))
                {
                    ISearchParameter searchParameter = SearchParameters[i];
                    // An empty key skips only the label cell; the slot and its value cell are
                    // still used.
                    if (!string.IsNullOrEmpty(searchParameter.Searchkey))
                    {
                        excelFileUtility.getCell(nextRow, column);
                        excelFileUtility.setCellValue(searchParameter.Searchkey + ":");
                        excelFileUtility.setCellStyle(searchKeyFontStyle, searchKeyCellFormat);
                    }
                    column++;
                    // With no explicit Datatype, the format comes from the value's runtime type
                    // through DataItemColumn.GetDataTye, which gets null when the value is null.
                    Workbook.Enums.DataItemColumnDataType datatype = searchParameter.Datatype == default ? Workbook.DataItemColumn.GetDataTye(searchParameter.SearchValue?.GetType()) : searchParameter.Datatype;
                    BaseExcelFileUtility.CustomCellFormat valueCellFormat = GetCustomCellFormat(UI.Enums.HorizontalAlignment.Left, UI.Enums.VerticalAlignment.Center, datatype, CellBorder.NoBorder);
                    excelFileUtility.getCell(nextRow, column);
                    excelFileUtility.setCellValue(searchParameter.SearchValue);
                    excelFileUtility.setCellStyle(valueFontStyle, valueCellFormat);
                    // The next slot starts three columns after this one's label, so one empty
                    // column separates pairs.
                    column += 2;
                    // For example, with Columncount 6: the first pair uses columns 0 and 1, column
                    // becomes 3, and 4 > 5 is false. The second pair uses 3 and 4, column becomes
                    // 6, and 7 > 5 moves to the next row.
                    if (i < SearchParameters.Count() && column + 1 > Columncount - 1)
                    {
                        nextRow++;
                        column = 0;
                    }
                }
            }
            // If the last pair triggered a wrap, the row returned is past the last row written;
            // otherwise it is that last row.
            return nextRow;
        }
        /// <summary>
        /// Stacks the sheet's data items one below another. Each starts TopMargin rows after the
        /// row it is handed.
        /// </summary>
        private int PrintDataItems(ExcelFileUtility excelFileUtility, WorkSheetUI worksheet, int nextRow)
        {
            foreach (DataItemUI dataitem in worksheet.DataItems)
            {
                if (dataitem.ColumnGroups?.Length > 0)
                {
                    // Replaces Columns with the columns taken from the groups. The row, footer and
                    // width steps below then index that same array the grouped header was drawn
                    // from.
                    dataitem.Columns = dataitem.GetIDataItemGroupColumn().ToArray();
                }
                // FindIndex gives -1 when no column key matches. GroupBy is deferred, so
                // row[GroupColumnIndex] is evaluated only when groupList is enumerated, which
                // happens only in the grouped branch.
                int GroupColumnIndex = dataitem.Columns.ToList().FindIndex(column => string.Equals(column.ColumnKey, dataitem.GroupByColumnKey, StringComparison.OrdinalIgnoreCase));
                var groupList = dataitem.DataRows.GroupBy(row => row[GroupColumnIndex]);
                // Used both as the wrap width for the group label line and nowhere else in this
                // method.
                int totalColumnCount = dataitem.Columns.Count(column => ((IDataItemColumnUI)column).IsVisible);
                if (!string.IsNullOrEmpty(dataitem.GroupByColumnKey))
                {
                    // SaveFile's Validate throws before Generate when a non-empty GroupByColumnKey
                    // matches no column, so First finds a column on that path.
                    var groupColumn = dataitem.Columns.First(column => string.Equals(column.ColumnKey, dataitem.GroupByColumnKey, StringComparison.OrdinalIgnoreCase));
                    // Groups come out in the order their key first appears in DataRows, and rows
                    // within a group keep their original order.
                    foreach (var group in groupList)
                    {
                        nextRow += dataitem.TopMargin;
                        // Each group is introduced by a one-pair label line: the group column's
                        // header text and the group key as a string.
                        List<ISearchParameter> searchParameters = new List<ISearchParameter>
                    {
                            new SearchParameter(groupColumn.HeaderText, Convert.ToString(group.Key))
                    };
                        nextRow = PrintSearchParameters(excelFileUtility, searchParameters, nextRow, totalColumnCount);
                        // Moves past the label row. With 4 or fewer visible columns the single
                        // pair already wrapped (4 > 3 for 4 columns), so a blank row is left
                        // before the header.
                        nextRow++;
                        nextRow = PrintDataItemHeader(excelFileUtility, nextRow, dataitem);
                        nextRow = PrintDataItemRows(excelFileUtility, nextRow, dataitem, group.ToList());
                        // Passing the group's row count keeps any footer formula limited to that
                        // group's rows.
                        nextRow = PrintDataItemFooter(excelFileUtility, ref nextRow, dataitem, group.Count());
                    }
                }
                else
                {
                    // Without grouping, the data item prints once: margin, header, all rows,
                    // footer.
                    nextRow += dataitem.TopMargin;
                    nextRow = PrintDataItemHeader(excelFileUtility, nextRow, dataitem);
                    nextRow = PrintDataItemRows(excelFileUtility, nextRow, dataitem, dataitem.DataRows);
                    nextRow = PrintDataItemFooter(excelFileUtility, ref nextRow, dataitem, dataitem.DataRows.Count);
                }
                // Widths are set per data item on the same sheet columns, so a later data item on
                // the sheet overrides widths set by an earlier one.
                SetColumnSize(excelFileUtility, dataitem, MaxColumnWidth);
            }
            return nextRow;
        }

        /// <summary>
        /// Prints the data item header.
        /// </summary>
        /// <param name="excelFileUtility">The excel file utility.</param>
        /// <param name="nextRow">The next row.</param>
        /// <param name="dataitem">The dataitem.</param>
        /// <returns>The next row.</returns>
        private static int PrintDataItemHeader(ExcelFileUtility excelFileUtility, int nextRow, DataItemUI dataitem)
        {
            int nextCol = 0;
            // Grouped headers are drawn by recursive calls that never move nextRow, so the caller
            // skips TotalDepth rows afterwards. Recursion starts at level 1.
            if (dataitem.ColumnGroups?.Length > 0)
            {
                PrintDataItemHeader(excelFileUtility, dataitem.ColumnGroups, dataitem.TotalDepth, 1, nextRow, nextCol);
                nextRow += dataitem.TotalDepth;

            }
            else {
                // Flat headers take a single row: remainingDepth 0 means no vertical merge.
                nextRow = PrintDataItemHeader(excelFileUtility, dataitem.Columns, 0, nextRow, nextCol);
                nextRow++;
            }
            return nextRow;
        }
        /// <summary>
        /// Writes one header cell per visible column, starting at nextCol. When remainingDepth is
        /// positive, each cell is merged downward so leaf columns line up with deeper group rows.
        /// Returns nextRow unchanged.
        /// </summary>
        private static int PrintDataItemHeader(ExcelFileUtility excelFileUtility, IDataItemColumn[] Columns, int remainingDepth, int nextRow, int nextCol)
        {
            foreach (DataItemColumnUI dataitemcolumn in Columns)
            {
                if (dataitemcolumn.IsVisible)
                {
                    BaseExcelFileUtility.CustomFont headerColumnFontStyle = GetCustomFont(dataitemcolumn.HeaderFontStyle, dataitemcolumn.HeaderFontSize);
                    excelFileUtility.getCell(nextRow, nextCol);
                    excelFileUtility.setCellValue(dataitemcolumn.HeaderText);

                    if (remainingDepth > 0)
                    {
                        // The merge covers remainingDepth + 1 rows. For example, at row 5 with
                        // remainingDepth 1, it covers rows 5 and 6.
                        var secondLastRow = nextRow + remainingDepth;
                        CellRangeAddress mergedCellRangeAddresColumnHeader = excelFileUtility.mergeCell(nextRow, nextCol, secondLastRow, nextCol);
                        BaseExcelFileUtility.CustomCellFormat headerColumnCellFormat = GetHeaderCustomCellFormat(dataitemcolumn);
                        excelFileUtility.setCellStyleToMergedCell(mergedCellRangeAddresColumnHeader, headerColumnFontStyle, headerColumnCellFormat);
                    }
                    else
                    {
                        BaseExcelFileUtility.CustomCellFormat headerColumnCellFormat = GetHeaderCustomCellFormat(dataitemcolumn);
                        excelFileUtility.setCellStyle(headerColumnFontStyle, headerColumnCellFormat);
                    }

                    nextCol++;
                }
            }
            return nextRow;
        }

        /// <summary>
        /// Draws one level of nested column-group headers at nextRow and recurses one row down for
        /// child groups. Groups with no visible column are skipped and take no sheet columns.
        /// </summary>
        private static int PrintDataItemHeader(ExcelFileUtility excelFileUtility, IDataItemColumnGroup[] ColumnGroups, int totalDepth, int level, int nextRow, int nextCol)
        {
            // Tracks the next free sheet column as sibling groups are placed left to right.
            int firstColInRow = nextCol;
            if (ColumnGroups?.Length > 0)
            {
                foreach (IDataItemColumnGroupUI columnGroup in ColumnGroups)
                {
                    if (columnGroup.HasVisibleColumn)
                    {
                        // A group with child groups gets a title merged across all its visible
                        // columns, and its children are drawn on the row below at level + 1.
                        if (columnGroup.ColumnGroups?.Count > 0)
                        {
                            excelFileUtility.getCell(nextRow, firstColInRow);
                            excelFileUtility.setCellValue(columnGroup.HeaderText);
                            // The span is inclusive. A group starting at column 2 with 3 visible
                            // columns spans columns 2 to 4.
                            var lastColumn = firstColInRow + columnGroup.TotalVisibleColumns - 1;
                            CellRangeAddress mergedCellRangeAddressFirstRow = excelFileUtility.mergeCell(nextRow, firstColInRow, nextRow, lastColumn);
                            var headerColumnGroupFontStyle = GetCustomFont(columnGroup.HeaderFontStyle, columnGroup.HeaderFontSize);
                            var headerColumnGroupCustomFormat = GetHeaderCustomCellFormat(columnGroup);
                            excelFileUtility.setCellStyleToMergedCell(mergedCellRangeAddressFirstRow, headerColumnGroupFontStyle, headerColumnGroupCustomFormat);
                            var nextFirstRow = nextRow + 1;
                            PrintDataItemHeader(excelFileUtility, columnGroup.ColumnGroups?.ToArray(), totalDepth, level + 1, nextFirstRow, firstColInRow);
                            // The next sibling starts right after this group's visible columns.
                            firstColInRow += columnGroup.TotalVisibleColumns;
                        }
                        else if (columnGroup.Columns?.Count > 1)
                        {
                            // A leaf group with several columns gets a merged title, and its
                            // columns go on the next row.
                            excelFileUtility.getCell(nextRow, firstColInRow);
                            excelFileUtility.setCellValue(columnGroup.HeaderText);
                            var lastColumn = firstColInRow + columnGroup.TotalVisibleColumns - 1;
                            CellRangeAddress mergedCellRangeAddressFirstRow = excelFileUtility.mergeCell(nextRow, firstColInRow, nextRow, lastColumn);
                            var headerColumnGroupFontStyle = GetCustomFont(columnGroup.HeaderFontStyle, columnGroup.HeaderFontSize);
                            var headerColumnGroupCustomFormat = GetHeaderCustomCellFormat(columnGroup);
                            excelFileUtility.setCellStyleToMergedCell(mergedCellRangeAddressFirstRow, headerColumnGroupFontStyle, headerColumnGroupCustomFormat);
                            var nextFirstRow = nextRow + 1;
                            // Rows left below the columns after this level and the group's own
                            // depth. Columns are merged down by this amount to reach the bottom
                            // header row.
                            var remainingDepth = totalDepth - level - columnGroup.TotalDepth;
                            PrintDataItemHeader(excelFileUtility, columnGroup.Columns?.ToArray(), remainingDepth, nextFirstRow, firstColInRow);
                            firstColInRow += columnGroup.TotalVisibleColumns;
                        }
                        else
                        {
                            // A group with at most one column prints no title. Its column sits on
                            // this row and is merged down through the remaining levels; for
                            // example, totalDepth 2 at level 1 merges rows nextRow and nextRow +
                            // 1.
                            var remainingDepth = totalDepth - level;
                            PrintDataItemHeader(excelFileUtility, columnGroup.Columns?.ToArray(), remainingDepth, nextRow, firstColInRow);
                            // Such a group takes exactly one sheet column.
                            firstColInRow++;
                        }
                    }
                }
            }
            // The row is never advanced here; callers rely on TotalDepth instead.
            return nextRow;
        }

        /// <summary>
        /// Prints the data item rows.
        /// </summary>
        /// <param name="excelFileUtility">The excel file utility.</param>
        /// <param name="nextRow">The next row.</param>
        /// <param name="dataitem">The dataitem.</param>
        /// <param name="dataRows">The dataRows.</param>
        /// <returns>The next row.</returns>
        private static int PrintDataItemRows(ExcelFileUtility excelFileUtility, int nextRow, DataItemUI dataitem, List<IDataItemRow> dataRows)
        {
            // Styles are built once per column index, hidden columns included, so they can be
            // indexed by the same j as the row cells.
            BaseExcelFileUtility.CustomFont[] dataColumnFontStyles = dataitem.Columns.Select(column => GetDataCustomFont((IDataItemColumnUI)column)).ToArray();
            BaseExcelFileUtility.CustomCellFormat[] dataColumnCellFormats = dataitem.Columns.Select(column => GetDataCustomCellFormat((IDataItemColumnUI)column)).ToArray();

            bool[] isColumnVisible = dataitem.Columns.Select(column => ((IDataItemColumnUI)column).IsVisible).ToArray();
            // Each data row fills one sheet row, and nextRow advances once per row.
            foreach (int i in Enumerable.Range(0, dataRows.Count()))
            {
                // Rows must be the concrete DataItemRow type; the cast throws otherwise.
                DataItemRow row = (DataItemRow)dataRows[i];
                int nextCol = 0;
                // Cell j pairs with column j, while nextCol counts only visible columns and gives
                // the sheet position.
                for (int j = 0; j < row.Count(); j++)
                {
                    if (isColumnVisible[j])
                    {
                        excelFileUtility.getCell(nextRow, nextCol);
                        excelFileUtility.setCellValue(row[j]);

                        // With IsLastRowFooter, the final row of this batch (the whole data item
                        // or the current group) takes footer styling instead of data styling.
                        if (dataitem.IsLastRowFooter && i == dataRows.Count() - 1)
                        {
                            DataItemColumnUI column = (DataItemColumnUI)dataitem.Columns[j];
                            excelFileUtility.setCellStyle(GetFooterCustomFont(column), GetFooterCustomCellFormat(column));
                        }
                        else
                        {
                            excelFileUtility.setCellStyle(dataColumnFontStyles[j], dataColumnCellFormats[j]);
                        }
                        nextCol++;
                    }
                }
                nextRow++;
            }
            return nextRow;
        }



        /// <summary>
        /// Prints the data item footer.
        /// </summary>
        /// <param name="excelFileUtility">The excel file utility.</param>
        /// <param name="nextRow">The next row.</param>
        /// <param name="dataitem">The dataitem.</param>
        /// <param name="rowsCount">Number of rows</param>
        /// <returns>The next row.</returns>
        private static int PrintDataItemFooter(ExcelFileUtility excelFileUtility, ref int nextRow, DataItemUI dataitem, int rowsCount)
        {
            // The visible-column index is both the sheet column and the letter used in the formula
            // range.
            int column = 0;
            // A footer row is written only when some visible column has footer text or a footer
            // formula.
            bool isFooter = dataitem.Columns.Any(itemColumn => ((DataItemColumnUI)itemColumn).IsVisible && (!string.IsNullOrEmpty(itemColumn.FooterText) || itemColumn.FooterFormula != Workbook.Enums.DataItemFooterFormula.None));
            if (isFooter)
            {
                foreach (DataItemColumnUI column1 in dataitem.Columns)
                {
                    if (column1.IsVisible)
                    {
                        excelFileUtility.getCell(nextRow, column);
                        if (column1.FooterFormula == Workbook.Enums.DataItemFooterFormula.None)
                        {
                            // Columns without a formula get their FooterText, which may be empty,
                            // so every visible column gets a styled footer cell.
                            excelFileUtility.setCellValue(column1.FooterText);
                        }
                        else
                        {
                            // Footer formula covers the rowsCount rows just above this footer, in
                            // 1-based row numbers; e.g. rowsCount 5 with nextRow 10 (0-based)
                            // gives SUM(A6:A10) in column A when the formula is Sum. The column
                            // letters are taken from the visible-column index.
                            excelFileUtility.setCellFormula($"{column1.FooterFormula}({CellReference.ConvertNumToColString(column)}{nextRow + 1 - rowsCount}:{CellReference.ConvertNumToColString(column)}{nextRow})");
                        }

                        // Footer styling comes from the column's footer font and alignment
                        // settings.
                        excelFileUtility.setCellStyle(GetFooterCustomFont(column1), GetFooterCustomCellFormat(column1));
                        column++;
                    }
                }
            }
            // One row is always consumed, even with no footer, so a blank row follows the data.
            // nextRow is also a ref, so the caller's variable changes too.
            nextRow = nextRow + 1;

            return nextRow;
        }

        /// <summary>
        /// Sets the size of the columns.
        /// </summary>
        /// <param name="excelFileUtility">The excel file utility.</param>
        /// <param name="dataitem">The dataitem.</param>
        /// <param name="maxColumnWidth">Maximum width of the column.</param>
        private static void SetColumnSize(ExcelFileUtility excelFileUtility, DataItemUI dataitem, int maxColumnWidth)
        {
            // Counts visible columns only, matching the sheet positions used when printing.
            int sheetCol = 0;
            foreach (var col in Enumerable.Range(0, dataitem.Columns.Length))
            {
                IDataItemColumnUI column = (IDataItemColumnUI)dataitem.Columns[col];
                if (!column.IsVisible)
                {
                    continue;
                }
                // -1 means no fixed width. Any other value is passed straight to setColumnWidth.
                if (column.ColumnWidth != -1)
                {
                    excelFileUtility.setColumnWidth(sheetCol, column.ColumnWidth);
                }
                else
                {
                    // Without a fixed width and without AutoSizeColumn, the column keeps its
                    // default width.
                    if (dataitem.AutoSizeColumn)
                    {
                        excelFileUtility.setAutoSizeColumn(sheetCol);
                        // NPOI widths are in 1/256ths of a character, so the cap is compared as
                        // maxColumnWidth * 256; for example, 50 becomes 12800. The cap is then set
                        // in the same unit as ColumnWidth.
                        if (excelFileUtility.getColumnWidth(sheetCol) > maxColumnWidth * 256)
                        {
                            excelFileUtility.setColumnWidth(sheetCol, maxColumnWidth);
                        }
                    }
                }
                sheetCol++;
            }
        }

        /// <summary>
        /// The method that saves the data to a new Excel file.
        /// </summary>
        /// <param name="fileNameWithPath">The file name with path.</param>
        /// <exception cref="System.IO.IOException">
        /// The file path '" + System.IO.Path.GetDirectoryName(fileNameWithPath) + "' does not exist.
        /// or
        /// The file '" + fileNameWithPath + "' already exist.
        /// </exception>
        public void SaveFile(string fileNameWithPath)
        {
            // Validation runs first, so no workbook is built when the path or the model is
            // rejected.
            Validate( fileNameWithPath);
            var excelFileUtility = this.Generate();
            // The whole workbook is built in memory before anything is written to disk.
            excelFileUtility.saveFile(fileNameWithPath);
        }

        /// <summary>
        /// The path checks come before the model checks. The first failure throws: IOException for
        /// the path, ArgumentException for a data item.
        /// </summary>
        private void Validate(string fileNameWithPath)
        {
            // A relative path is resolved against the current directory before its folder is
            // checked. The message shows the folder as given.
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(fileNameWithPath))))
            {
                throw new IOException("The file path '" + Path.GetDirectoryName(fileNameWithPath) + "' does not exist.");
            }
            else if (File.Exists(fileNameWithPath))
            {
                // An existing file is never overwritten.
                throw new IOException("The file '" + fileNameWithPath + "' already exist.");
            }
            else
            {
                foreach (WorkSheetUI worksheet in WorkSheets)
                {
                    foreach (DataItemUI dataitem in worksheet.DataItems)
                    {
                        // Footer formulas and IsLastRowFooter cannot be combined on one data item.
                        if (dataitem.IsLastRowFooter && dataitem.Columns.FirstOrDefault(column => column.FooterFormula != Workbook.Enums.DataItemFooterFormula.None) != null)
                        {
                            throw new ArgumentException("IsLastRowFooter is not supported if the column FooterFormula is specified.");
                        }
                        // An empty or whitespace GroupByColumnKey passes, since only a non-blank
                        // key that matches no column is rejected.
                        var groupColumn = dataitem.Columns.FirstOrDefault(column => string.Equals(column.ColumnKey, dataitem.GroupByColumnKey, StringComparison.OrdinalIgnoreCase));
                        if (groupColumn == null && !string.IsNullOrWhiteSpace(dataitem.GroupByColumnKey))
                        {
                            throw new ArgumentException("The columns of the data item in Worksheet '" + worksheet.Name + "' do not contain the group column '" + dataitem.GroupByColumnKey + "'.");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Styles every cell in the inclusive rectangle firstRow..lastRow by firstCol..lastCol, one
        /// cell at a time, by position.
        /// </summary>
        private void SetCellRangeStyle(ExcelFileUtility excelFileUtility, int firstRow, int lastRow, int firstCol, int lastCol, BaseExcelFileUtility.CustomFont fontStyle, BaseExcelFileUtility.CustomCellFormat cellFormat)
        {
            var cellRangeAddress = new CellRangeAddress(firstRow, lastRow, firstCol, lastCol);
            for (int rowNum = cellRangeAddress.FirstRow; rowNum <= cellRangeAddress.LastRow; rowNum++)
            {
                var row = excelFileUtility.getRow(rowNum);
                for (int colNum = cellRangeAddress.FirstColumn; colNum <= cellRangeAddress.LastColumn; colNum++)
                {
                    excelFileUtility.setCellStyle(rowNum, colNum, fontStyle, cellFormat);
                }
            }
        }
        /// <summary>
        /// Always uses Arial. Only the Bold and Underline flags of fontStyle are read, so
        /// FontStyle.None gives plain text.
        /// </summary>
        private static BaseExcelFileUtility.CustomFont GetCustomFont(FontStyle fontStyle, short fontSize)
        {
            BaseExcelFileUtility.CustomFont fontstyle = new BaseExcelFileUtility.CustomFont
            {
                Bold = fontStyle.HasFlag(FontStyle.Bold),
                Underline = fontStyle.HasFlag(FontStyle.Underline),
                FontName = "Arial",
                FontSize = fontSize
            };
            return fontstyle;
        }
        /// <summary>
        /// Shared by every style built in this class. dataFormat becomes CustomDataFormat next to
        /// the enum-based DataFormat, and only GetDataCustomCellFormat passes a format string other
        /// than empty.
        /// </summary>
        private static BaseExcelFileUtility.CustomCellFormat GetCustomCellFormat(UI.Enums.HorizontalAlignment dataHAlignment, UI.Enums.VerticalAlignment dataVAlignment, Workbook.Enums.DataItemColumnDataType datatype, UI.Enums.CellBorder border, string dataFormat = "", bool wrapText = false)
        {
            // Each UI enum is mapped to the NPOI or utility enum by name, so both enums need
            // members with matching names (case aside for the alignments) or Enum.Parse throws.
            BaseExcelFileUtility.CustomCellFormat cellFormat = new BaseExcelFileUtility.CustomCellFormat
            {
                HAlignment = (NPOI.SS.UserModel.HorizontalAlignment)Enum.Parse(typeof(NPOI.SS.UserModel.HorizontalAlignment), dataHAlignment.ToString(), true),
                VAlignment = (NPOI.SS.UserModel.VerticalAlignment)Enum.Parse(typeof(NPOI.SS.UserModel.VerticalAlignment), dataVAlignment.ToString(), true),
                DataFormat = (BaseExcelFileUtility.CellDataFormat)Enum.Parse(typeof(BaseExcelFileUtility.CellDataFormat), datatype.ToString()),
                Border = (BaseExcelFileUtility.CellBorder)Enum.Parse(typeof(BaseExcelFileUtility.CellBorder), border.ToString()),
                CustomDataFormat = dataFormat,
                WrapText = wrapText
            };
            return cellFormat;
        }
        /// <summary>
        /// Column headers use the column's header alignment, header data type, border and wrap
        /// setting, with no custom format string.
        /// </summary>
        private static BaseExcelFileUtility.CustomCellFormat GetHeaderCustomCellFormat(DataItemColumnUI dataitemcolumn)
        {
            BaseExcelFileUtility.CustomCellFormat cellFormat = GetCustomCellFormat(dataitemcolumn.HeaderHAlignment, dataitemcolumn.HeaderVAlignment, dataitemcolumn.HeaderDatatype, dataitemcolumn.Border, wrapText: dataitemcolumn.HeaderWrapText);
            return cellFormat;
        }
        /// <summary>
        /// Group titles always use the Default data type and share the group's border and alignment
        /// settings.
        /// </summary>
        private static BaseExcelFileUtility.CustomCellFormat GetHeaderCustomCellFormat(IDataItemColumnGroupUI columnGroup)
        {
            BaseExcelFileUtility.CustomCellFormat cellFormat = GetCustomCellFormat(columnGroup.HeaderHAlignment, columnGroup.HeaderVAlignment, Workbook.Enums.DataItemColumnDataType.Default, columnGroup.Border, wrapText: columnGroup.HeaderWrapText);
            return cellFormat;
        }
        /// <summary>
        /// Data cells are the only ones given the column's DataFormat string as a custom format.
        /// </summary>
        private static BaseExcelFileUtility.CustomCellFormat GetDataCustomCellFormat(IDataItemColumnUI dataitemcolumn)
        {
            BaseExcelFileUtility.CustomCellFormat cellFormat = GetCustomCellFormat(dataitemcolumn.DataHAlignment, dataitemcolumn.DataVAlignment, dataitemcolumn.Datatype, dataitemcolumn.Border, dataitemcolumn.DataFormat, wrapText: dataitemcolumn.DataWrapText);
            return cellFormat;
        }
        /// <summary>
        /// Footer cells use the column's footer settings but share its Border with header and data
        /// cells.
        /// </summary>
        private static BaseExcelFileUtility.CustomCellFormat GetFooterCustomCellFormat(IDataItemColumnUI dataitemcolumn)
        {
            BaseExcelFileUtility.CustomCellFormat cellFormat = GetCustomCellFormat(dataitemcolumn.FooterHAlignment, dataitemcolumn.FooterVAlignment, dataitemcolumn.FooterDatatype, dataitemcolumn.Border, wrapText: dataitemcolumn.FooterWrapText);
            return cellFormat;
        }
        /// <summary>
        /// The data font comes from the column's data font style and size.
        /// </summary>
        private static BaseExcelFileUtility.CustomFont GetDataCustomFont(IDataItemColumnUI dataitemcolumn)
        {
            BaseExcelFileUtility.CustomFont fontstyle = GetCustomFont(dataitemcolumn.DataFontStyle, dataitemcolumn.DataFontSize);
            return fontstyle;
        }
        /// <summary>
        /// The footer font comes from the column's footer font style and size.
        /// </summary>
        private static BaseExcelFileUtility.CustomFont GetFooterCustomFont(IDataItemColumnUI dataitemcolumn)
        {
            BaseExcelFileUtility.CustomFont fontstyle = GetCustomFont(dataitemcolumn.FooterFontStyle, dataitemcolumn.FooterFontSize);
            return fontstyle;
        }
    }
}
