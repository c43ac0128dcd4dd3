/*
 * Checks the ExcelUtility library at three levels: ExcelFileUtility's cell-by-cell writer, the
 * ExcelWorkBook report model written by SaveFile, and WorkBookUIUtility, which maps DataSet tables
 * onto worksheets. Each test writes an .xls into a temp folder and reopens it with NPOI's
 * HSSFWorkbook. It then checks values, styles, merged regions and formulas by zero-based row and
 * column. Formulas are also evaluated to confirm the rows they cover. xUnit creates one instance
 * per test, so each test gets its own folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ExcelUtility.DataSet;
using ExcelUtility.Excel;
using ExcelUtility.UI;
using ExcelUtility.UI.Utility;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using UIEnums = ExcelUtility.UI.Enums;

namespace Enterprise.Tests.ExcelUtilityTests
{
    public class ExcelUtilityTests : IDisposable
    {
        /// <summary>
        /// A fixed run date lets header and date cells be compared exactly.
        /// </summary>
        private static readonly DateTime RunDate = new DateTime(2021, 3, 15, 14, 30, 0);
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p007-" + Guid.NewGuid().ToString("N"));

        public ExcelUtilityTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// A GUID file name keeps the files of one test apart.
        /// </summary>
        private string NewPath() => Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xls");

        /// <summary>
        /// The HSSFWorkbook constructor reads the whole stream, so the file can be closed before
        /// the workbook is used.
        /// </summary>
        private static HSSFWorkbook Read(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return new HSSFWorkbook(stream);
            }
        }

        /// <summary>
        /// Returns null when the row or the cell was never created; tests use this to assert that
        /// nothing was written there.
        /// </summary>
        private static ICell Cell(ISheet sheet, int row, int col) => sheet.GetRow(row)?.GetCell(col);

        private static string Format(IWorkbook workbook, ICell cell) => cell.CellStyle.GetDataFormatString();

        // (a) low-level sheet writer
        [Fact]
        public void SheetWriterWritesCellsStylesMergesAndFormulas()
        {
            var excel = new ExcelFileUtility(new DateFormatter(true), "Fleet summary");
            excel.InitializeSheet("Fleet");
            var boldFont = new BaseExcelFileUtility.CustomFont { Bold = true, FontName = "Arial", FontSize = 12 };
            var plainFont = new BaseExcelFileUtility.CustomFont();
            var header = new BaseExcelFileUtility.CustomCellFormat { HAlignment = BaseExcelFileUtility.HAlign.Center, VAlignment = BaseExcelFileUtility.VAlign.Center, Border = BaseExcelFileUtility.CellBorder.All };
            var amount = new BaseExcelFileUtility.CustomCellFormat { HAlignment = BaseExcelFileUtility.HAlign.Right, DataFormat = BaseExcelFileUtility.CellDataFormat.Amount };
            var date = new BaseExcelFileUtility.CustomCellFormat { DataFormat = BaseExcelFileUtility.CellDataFormat.Date };

            // getCell selects the current cell, and the setCellValue, setCellFormula and
            // setCellStyle calls after it act on that cell, so each value must follow its own
            // getCell.
            excel.getCell(0, 0);
            excel.setCellValue("FLEET FEES");
            // mergeCell(0, 0, 0, 2) covers A1:C1, and the style is applied to every merged cell,
            // which is why C1 (row 0, column 2) carries the right border.
            excel.setCellStyleToMergedCell(excel.mergeCell(0, 0, 0, 2), boldFont, header);
            excel.getCell(1, 0);
            // A boxed decimal is written as a numeric cell, 125.5.
            excel.setCellValue((object)125.5m);
            excel.setCellStyle(plainFont, amount);
            excel.getCell(2, 0);
            excel.setCellValue((object)74);
            excel.setCellStyle(plainFont, amount);
            excel.getCell(3, 0);
            // The formula covers A2:A3, which evaluates to 125.5 + 74 = 199.5.
            excel.setCellFormula("SUM(A2:A3)");
            excel.getCell(1, 1);
            excel.setCellValue(new DateTime(2021, 3, 15));
            excel.setCellStyle(plainFont, date);
            excel.getCell(2, 1);
            // DBNull produces a blank cell, not an empty string.
            excel.setCellValue((object)DBNull.Value);
            // The width is given in characters; NPOI stores 1/256ths of a character, hence 20 *
            // 256 in the assert.
            excel.setColumnWidth(0, 20);
            string path = NewPath();
            excel.saveFile(path);

            var workbook = Read(path);
            var sheet = workbook.GetSheet("Fleet");
            // The second constructor argument becomes the workbook's summary Subject.
            Assert.Equal("Fleet summary", workbook.SummaryInformation.Subject);
            var title = Cell(sheet, 0, 0);
            Assert.Equal("FLEET FEES", title.StringCellValue);
            Assert.True(title.CellStyle.GetFont(workbook).IsBold);
            Assert.Equal(12, title.CellStyle.GetFont(workbook).FontHeightInPoints);
            Assert.Equal(HorizontalAlignment.Center, title.CellStyle.Alignment);
            Assert.Equal(BorderStyle.Thin, Cell(sheet, 0, 2).CellStyle.BorderRight);
            Assert.Equal("A1:C1", sheet.GetMergedRegion(0).FormatAsString());
            Assert.Equal(CellType.Numeric, Cell(sheet, 1, 0).CellType);
            Assert.Equal(125.5, Cell(sheet, 1, 0).NumericCellValue);
            Assert.Equal("$#,##0.00", Format(workbook, Cell(sheet, 1, 0)));
            Assert.Equal("SUM(A2:A3)", Cell(sheet, 3, 0).CellFormula);
            Assert.Equal(199.5, workbook.GetCreationHelper().CreateFormulaEvaluator().Evaluate(Cell(sheet, 3, 0)).NumberValue);
            Assert.Equal(new DateTime(2021, 3, 15), Cell(sheet, 1, 1).DateCellValue);
            Assert.Equal("dd/MM/yyyy", Format(workbook, Cell(sheet, 1, 1)));
            Assert.Equal(CellType.Blank, Cell(sheet, 2, 1).CellType);
            Assert.Equal(20 * 256, sheet.GetColumnWidth(0));
        }

        // (b) report model written by ExcelWorkBook.SaveFile
        [Fact]
        public void ReportWorkbookPrintsHeaderSearchParametersGroupsAndFooterFormulas()
        {
            var workbook = new ExcelWorkBook(new DateFormatter(true), "Permit report");
            var sheet = (WorkSheetUI)workbook.AddWorkSheet("PERMITS");
            // The header takes rows 0 to 2: the run date, then the main header, then the
            // subheader. The search parameters follow on row 4.
            sheet.Header = new WorkSheetHeader(RunDate, "MINISTRY", "PERMIT REPORT");
            sheet.SearchParameters.Add(new SearchParameter("Account", "123"));
            // Rows are grouped by OFFICE. That column is hidden, so Permits falls in column A and
            // Fee in column B.
            var item = new DataItemUI { GroupByColumnKey = "OFFICE" };
            item.Columns = new[]
            {
                new DataItemColumnUI("OFFICE", "Office") { IsVisible = false },
                new DataItemColumnUI("PERMITS", "Permits", "Total") { FooterFormula = DataItemFooterFormula.Sum },
                (DataItemColumnUI)new DataItemColumnUI("FEE", "Fee") { FooterFormula = DataItemFooterFormula.Sum }.InitPropertiesByType(typeof(decimal)),
            };
            // The North rows are the first and third, so grouping must gather them: permits 2 and
            // 3, fees 10.5 and 1.25.
            foreach (var values in new[] { new object[] { "North", 2, 10.5m }, new object[] { "South", 4, 7m }, new object[] { "North", 3, 1.25m } })
            {
                var row = new DataItemRow(3);
                for (int i = 0; i < 3; i++) row[i] = values[i];
                item.DataRows.Add(row);
            }
            sheet.DataItems.Add(item);
            string path = NewPath();
            workbook.SaveFile(path);

            var book = Read(path);
            var ws = book.GetSheet("PERMITS");
            Assert.Equal("Run Date:", Cell(ws, 0, 0).StringCellValue);
            Assert.Equal(RunDate, Cell(ws, 0, 1).DateCellValue);
            Assert.Equal("dd/MM/yyyy HH:mm:ss", Format(book, Cell(ws, 0, 1)));
            Assert.Equal("MINISTRY", Cell(ws, 1, 0).StringCellValue);
            Assert.Equal("PERMIT REPORT", Cell(ws, 2, 0).StringCellValue);
            // The main header is merged across the two visible columns, A2:B2.
            Assert.Contains(Enumerable.Range(0, ws.NumMergedRegions), i => ws.GetMergedRegion(i).FormatAsString() == "A2:B2");
            Assert.Equal("Account:", Cell(ws, 4, 0).StringCellValue);
            Assert.Equal("123", Cell(ws, 4, 1).StringCellValue);
            // Group "North": its key, header, two rows and a footer summing only those rows.
            Assert.Equal("Office:", Cell(ws, 7, 0).StringCellValue);
            Assert.Equal("North", Cell(ws, 7, 1).StringCellValue);
            Assert.Equal("Permits", Cell(ws, 9, 0).StringCellValue);
            Assert.True(Cell(ws, 9, 0).CellStyle.GetFont(book).IsBold);
            Assert.Equal(2, Cell(ws, 10, 0).NumericCellValue);
            Assert.Equal(1.25, Cell(ws, 11, 1).NumericCellValue);
            Assert.Equal("$#,##0.00", Format(book, Cell(ws, 11, 1)));
            Assert.Equal(HorizontalAlignment.Right, Cell(ws, 11, 1).CellStyle.Alignment);
            // The footer covers only 1-based rows 11 and 12, the North rows, so the fee sum is
            // 10.5 + 1.25 = 11.75.
            Assert.Equal("SUM(A11:A12)", Cell(ws, 12, 0).CellFormula);
            Assert.Equal("SUM(B11:B12)", Cell(ws, 12, 1).CellFormula);
            var evaluator = book.GetCreationHelper().CreateFormulaEvaluator();
            Assert.Equal(11.75, evaluator.Evaluate(Cell(ws, 12, 1)).NumberValue);
            // Group "South" follows with its own footer.
            Assert.Equal("South", Cell(ws, 15, 1).StringCellValue);
            // South has one data row, 1-based row 19, so its footer sums only that row: 4.
            Assert.Equal("SUM(A19:A19)", Cell(ws, 19, 0).CellFormula);
            Assert.Equal(4, evaluator.Evaluate(Cell(ws, 19, 0)).NumberValue);
        }

        [Fact]
        public void FooterFormulaPastColumnZUsesTwoLetterColumnNames()
        {
            var workbook = new ExcelWorkBook(new DateFormatter(true), "Wide report");
            var sheet = (WorkSheetUI)workbook.AddWorkSheet("WIDE");
            sheet.Header = new WorkSheetHeader(RunDate, "MINISTRY", "WIDE REPORT");
            var item = new DataItemUI();
            // 28 columns C0 to C27; only the last has a Sum footer. Index 26 is AA, so index 27 is
            // AB.
            item.Columns = Enumerable.Range(0, 28)
                .Select(i => new DataItemColumnUI("C" + i, "C" + i) { FooterFormula = i == 27 ? DataItemFooterFormula.Sum : DataItemFooterFormula.None })
                .ToArray();
            foreach (int value in new[] { 2, 5 })
            {
                var row = new DataItemRow(28);
                for (int i = 0; i < 28; i++) row[i] = value;
                item.DataRows.Add(row);
            }
            sheet.DataItems.Add(item);
            string path = NewPath();
            workbook.SaveFile(path);

            var book = Read(path);
            var ws = book.GetSheet("WIDE");
            // Finds the footer as the first formula cell in column index 27, so the test does not
            // depend on how many header rows come first.
            var footer = Enumerable.Range(0, ws.LastRowNum + 1).Select(r => Cell(ws, r, 27)).First(c => c != null && c.CellType == CellType.Formula);
            Assert.Matches(@"^SUM\(AB\d+:AB\d+\)$", footer.CellFormula);
            // The two rows hold 2 and 5, so the footer evaluates to 7.
            Assert.Equal(7, book.GetCreationHelper().CreateFormulaEvaluator().Evaluate(footer).NumberValue);
        }

        // (c) DataSet tables to worksheets
        [Fact]
        public void DataSetTablesAreWrittenToTheWorksheetWithFiltersAndSearchParameters()
        {
            var data = new DataSet();
            var table = data.Tables.Add("Payments");
            table.Columns.Add("CartID", typeof(int));
            table.Columns.Add("PaymentDate", typeof(DateTime));
            table.Columns.Add("CCAmount", typeof(decimal));
            table.Columns.Add("Internal", typeof(string));
            table.Rows.Add(501, RunDate, 80.25m, "x");
            // The DBNull amount becomes a blank cell, checked at row header + 2.
            table.Rows.Add(502, RunDate.AddDays(1), DBNull.Value, "y");
            var input = new InputDataSetToWorkSheet
            {
                WorksheetName = "CREDIT CARD PAYMENT REPORT",
                RunDate = RunDate,
                MainHeader = "AUTHORITY",
                Subheader = "CREDIT CARD PAYMENT REPORT",
                SearchParameteres = new List<SearchParameter> { new SearchParameter("Cart", "501"), new SearchParameter("From", new DateTime(2021, 1, 2)) },
                SearchParametersCellCount = 9,
                DataTableNames = new List<string> { "Payments" },
                DataTablesGroupByColumns = new List<string> { string.Empty },
                DataTableColumnFilters = new List<List<InputDataTableColumnFilter>>
                {
                    new List<InputDataTableColumnFilter>
                    {
                        // ColumnWidth 28 shows up as 28 * 256 on column A, and the data is
                        // centered.
                        new InputDataTableColumnFilter { ColumnKey = "CartID", HeaderText = "CART ID", ColumnWidth = 28, DataHAlignment = UIEnums.HorizontalAlignment.CENTER },
                        new InputDataTableColumnFilter { ColumnKey = "paymentdate", HeaderText = "PAYMENT DATE", Datatype = DataItemColumnDataType.DATE_PLUSTIME, DataVAlignment = UIEnums.VerticalAlignment.TOP },
                        new InputDataTableColumnFilter { ColumnKey = "CCAmount", HeaderText = "AMOUNT", FooterFormula = DataItemFooterFormula.Sum },
                    }
                },
            };

            // The factory lambda creates the workbook, and WorkBookUIUtility fills it from the
            // DataSet and the sheet inputs.
            ExcelWorkBook workbook = WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(new DateFormatter(true), workbookName: "CREDIT CARD PAYMENT REPORT"), data, new List<InputDataSetToWorkSheet> { input });
            string path = NewPath();
            workbook.SaveFile(path);

            var book = Read(path);
            var ws = book.GetSheet("CREDIT CARD PAYMENT REPORT");
            Assert.Equal("CREDIT CARD PAYMENT REPORT", book.SummaryInformation.Subject);
            Assert.Equal("AUTHORITY", Cell(ws, 1, 0).StringCellValue);
            Assert.Equal("Cart:", Cell(ws, 4, 0).StringCellValue);
            Assert.Equal("From:", Cell(ws, 4, 3).StringCellValue);
            Assert.Equal(new DateTime(2021, 1, 2), Cell(ws, 4, 4).DateCellValue);
            Assert.Equal("dd/MM/yyyy", Format(book, Cell(ws, 4, 4)));
            // The column header is 0-based row 6. Data rows 7 and 8 are 1-based rows 8 and 9, so
            // the footer on row 9 is SUM(C8:C9).
            int header = 6;
            Assert.Equal(new[] { "CART ID", "PAYMENT DATE", "AMOUNT" }, Enumerable.Range(0, 3).Select(c => Cell(ws, header, c).StringCellValue));
            // Internal is not in the filter list, so nothing is written past the three chosen
            // columns.
            Assert.Null(Cell(ws, header, 3));
            Assert.Equal(501, Cell(ws, header + 1, 0).NumericCellValue);
            Assert.Equal(HorizontalAlignment.Center, Cell(ws, header + 1, 0).CellStyle.Alignment);
            Assert.Equal(RunDate, Cell(ws, header + 1, 1).DateCellValue);
            Assert.Equal("dd/MM/yyyy HH:mm:ss", Format(book, Cell(ws, header + 1, 1)));
            Assert.Equal(VerticalAlignment.Top, Cell(ws, header + 1, 1).CellStyle.VerticalAlignment);
            Assert.Equal(CellType.Blank, Cell(ws, header + 2, 2).CellType);
            Assert.Equal("SUM(C8:C9)", Cell(ws, header + 3, 2).CellFormula);
            Assert.Equal("$#,##0.00", Format(book, Cell(ws, header + 3, 2)));
            Assert.Equal(28 * 256, ws.GetColumnWidth(0));
        }
    

        /// <summary>
        /// Two rows, one per office, with the same four columns as the table the filters and groups
        /// name.
        /// </summary>
        private static DataSet PermitData()
        {
            var data = new DataSet();
            var table = data.Tables.Add("Permits");
            table.Columns.Add("OFFICE", typeof(string));
            table.Columns.Add("OS_COUNT", typeof(int));
            table.Columns.Add("OS_FEE", typeof(decimal));
            table.Columns.Add("TOTAL", typeof(int));
            table.Rows.Add("North", 1, 25m, 1);
            table.Rows.Add("South", 2, 50m, 2);
            return data;
        }

        /// <summary>
        /// Sets only the sheet, the table and the group-by column; each test adds its own filters
        /// or column groups.
        /// </summary>
        private static InputDataSetToWorkSheet PermitSheet(string groupBy) => new InputDataSetToWorkSheet
        {
            WorksheetName = "PERMITS",
            DataTableNames = new List<string> { "Permits" },
            DataTablesGroupByColumns = new List<string> { groupBy },
        };

        /// <summary>
        /// The header text equals the key, so asserts can compare header cells with column keys.
        /// </summary>
        private static InputDataTableColumnFilter Column(string key) => new InputDataTableColumnFilter { ColumnKey = key, HeaderText = key };

        [Fact]
        public void GroupCaptionsSpanTheirColumnsAndLoneColumnsSpanAllHeaderRows()
        {
            var input = PermitSheet(string.Empty);
            // Groups nest two levels deep, so the header takes three rows: two caption rows and
            // the column row. The OFFICE group has no caption and spans A7:A9; PERMITS spans B to
            // D; Oversize spans B and C.
            input.DataTableColumnGroups = new List<List<InputDataTableColumnGroup>>
            {
                new List<InputDataTableColumnGroup>
                {
                    new InputDataTableColumnGroup { Columns = new List<InputDataTableColumnFilter> { Column("OFFICE") } },
                    new InputDataTableColumnGroup
                    {
                        HeaderText = "PERMITS",
                        ColumnGroups = new List<InputDataTableColumnGroup>
                        {
                            new InputDataTableColumnGroup { HeaderText = "Oversize", Columns = new List<InputDataTableColumnFilter> { Column("OS_COUNT"), Column("OS_FEE") } },
                            new InputDataTableColumnGroup { HeaderText = "ignored", Columns = new List<InputDataTableColumnFilter> { Column("TOTAL") } },
                        }
                    },
                }
            };
            string path = NewPath();
            WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(new DateFormatter(true), "Permits"), PermitData(), new List<InputDataSetToWorkSheet> { input }).SaveFile(path);

            var ws = Read(path).GetSheet("PERMITS");
            var merged = Enumerable.Range(0, ws.NumMergedRegions).Select(i => ws.GetMergedRegion(i).FormatAsString()).ToList();
            // The header takes rows 7-9 (1-based): a caption row per group level, then the columns.
            Assert.Equal("PERMITS", Cell(ws, 6, 1).StringCellValue);
            Assert.Contains("B7:D7", merged);
            Assert.Equal("Oversize", Cell(ws, 7, 1).StringCellValue);
            Assert.Contains("B8:C8", merged);
            Assert.Equal(new[] { "OS_COUNT", "OS_FEE" }, new[] { Cell(ws, 8, 1).StringCellValue, Cell(ws, 8, 2).StringCellValue });
            Assert.Equal("OFFICE", Cell(ws, 6, 0).StringCellValue);
            Assert.Contains("A7:A9", merged);
            Assert.Equal("TOTAL", Cell(ws, 7, 3).StringCellValue);
            Assert.Contains("D8:D9", merged);
            // A subgroup with a single column shows that column's header in place of its caption,
            // spanning D8:D9, so "ignored" never appears.
            Assert.DoesNotContain(Enumerable.Range(6, 3).SelectMany(r => ws.GetRow(r).Cells), c => c.CellType == CellType.String && c.StringCellValue == "ignored");
            Assert.Equal("North", Cell(ws, 9, 0).StringCellValue);
            // Data begins right after the three header rows; OS_FEE of North is in column 2, 25.
            Assert.Equal(25, Cell(ws, 9, 2).NumericCellValue);
        }

        [Fact]
        public void GroupByColumnIsLeftOutOfTheTableAndHeadsEachGroup()
        {
            // The lowercase "office" still matches OFFICE. The group-by column is dropped from the
            // table, so TOTAL alone fills column A and column B stays empty.
            var input = PermitSheet("office");
            input.DataTableColumnFilters = new List<List<InputDataTableColumnFilter>> { new List<InputDataTableColumnFilter> { Column("OFFICE"), Column("TOTAL") } };
            string path = NewPath();
            WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(new DateFormatter(true), "Permits"), PermitData(), new List<InputDataSetToWorkSheet> { input }).SaveFile(path);

            var ws = Read(path).GetSheet("PERMITS");
            // Each group starts with the group-by header text plus a colon and the group's value.
            Assert.Equal("OFFICE:", Cell(ws, 6, 0).StringCellValue);
            Assert.Equal("North", Cell(ws, 6, 1).StringCellValue);
            Assert.Equal("TOTAL", Cell(ws, 8, 0).StringCellValue);
            Assert.Null(Cell(ws, 8, 1));
            Assert.Equal(1, Cell(ws, 9, 0).NumericCellValue);
            // The North block (label, gap, header, one row, footer and spacing) takes rows 6 to
            // 12, so South's label lands on row 13.
            Assert.Equal("South", Cell(ws, 13, 1).StringCellValue);
            Assert.Equal(2, Cell(ws, 16, 0).NumericCellValue);
        }

        [Fact]
        public void ColumnKeysMissingFromTheTableAreRejectedByName()
        {
            var input = PermitSheet(string.Empty);
            // Two keys missing from the table; the error lists them comma-joined in the order
            // given.
            input.DataTableColumnFilters = new List<List<InputDataTableColumnFilter>> { new List<InputDataTableColumnFilter> { Column("OFFICE"), Column("REGION"), Column("ZONE") } };

            var error = Assert.Throws<ArgumentException>(() => WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(new DateFormatter(true), "Permits"), PermitData(), new List<InputDataSetToWorkSheet> { input }));
            Assert.Contains("REGION,ZONE", error.Message);
        }

        [Fact]
        public void SaveFileDoesNotOverwriteAnExistingFile()
        {
            var input = PermitSheet(string.Empty);
            input.DataTableColumnFilters = new List<List<InputDataTableColumnFilter>> { new List<InputDataTableColumnFilter> { Column("OFFICE") } };
            var workbook = WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(new DateFormatter(true), "Permits"), PermitData(), new List<InputDataSetToWorkSheet> { input });
            string path = NewPath();
            File.WriteAllText(path, "earlier report");

            // SaveFile refuses a path that already exists, and the old content is left unchanged.
            Assert.Throws<IOException>(() => workbook.SaveFile(path));
            Assert.Equal("earlier report", File.ReadAllText(path));
        }

        [Fact]
        public void LastRowFooterCannotBeCombinedWithAFooterFormula()
        {
            var input = PermitSheet(string.Empty);
            input.DataTableColumnFilters = new List<List<InputDataTableColumnFilter>> { new List<InputDataTableColumnFilter> { Column("OFFICE"), new InputDataTableColumnFilter { ColumnKey = "TOTAL", FooterFormula = DataItemFooterFormula.Sum } } };
            var workbook = WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(new DateFormatter(true), "Permits"), PermitData(), new List<InputDataSetToWorkSheet> { input });
            // workbook[0][0] is the first sheet's first data item. IsLastRowFooter together with a
            // Sum footer is rejected at save time, before any file is created.
            workbook[0][0].IsLastRowFooter = true;
            string path = NewPath();

            Assert.Throws<ArgumentException>(() => workbook.SaveFile(path));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void CellsWithTheSameFontAndFormatShareOneStyle()
        {
            var excel = new ExcelFileUtility(new DateFormatter(true), "Styles");
            excel.InitializeSheet("S");
            // Cells with the same font and format must reuse one style index; changing only Bold
            // must create a new style.
            var format = new BaseExcelFileUtility.CustomCellFormat { DataFormat = BaseExcelFileUtility.CellDataFormat.TEXT, Border = BaseExcelFileUtility.CellBorder.Allfour };
            excel.getCell(0, 0);
            excel.setCellStyle(new BaseExcelFileUtility.CustomFont { Bold = true }, format);
            excel.getCell(0, 1);
            excel.setCellStyle(new BaseExcelFileUtility.CustomFont { Bold = true }, format);
            excel.getCell(0, 2);
            excel.setCellStyle(new BaseExcelFileUtility.CustomFont { Bold = false }, format);
            string path = NewPath();
            excel.saveFile(path);

            var ws = Read(path).GetSheet("S");
            Assert.Equal(Cell(ws, 0, 0).CellStyle.Index, Cell(ws, 0, 1).CellStyle.Index);
            Assert.NotEqual(Cell(ws, 0, 0).CellStyle.Index, Cell(ws, 0, 2).CellStyle.Index);
            Assert.Equal(BorderStyle.Thin, Cell(ws, 0, 1).CellStyle.BorderLeft);
        }
    }
}
