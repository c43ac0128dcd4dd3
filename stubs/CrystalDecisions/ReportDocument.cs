// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine), which no
// package registry serves. Written from the legacy parts' calls only; it is not the Crystal
// runtime itself. The .rpt layout is not read: an export lists the report's data, table by table.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using CrystalDecisions.Shared;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// A report: the template path given to <see cref="Load"/>, the data set given to
    /// <see cref="SetDataSource"/> (read when exporting, so rows added later are included) and
    /// the parameters set through <c>CrystalReportSource</c>.
    /// </summary>
    public class ReportDocument : Component
    {
        private readonly List<ReportDocument> subreports = new List<ReportDocument>();
        private readonly ExportOptions exportOptions = new ExportOptions();
        private DataSet dataSource;

        /// <summary>Parameter names and values, printed above the data.</summary>
        internal readonly Dictionary<string, object> ParameterValues = new Dictionary<string, object>();

        public string FileName { get; private set; }

        public bool IsLoaded { get; private set; }

        /// <summary>The subreports of the template. The stand-in reads no template, so it has none.</summary>
        public IList<ReportDocument> Subreports
        {
            get { return subreports.AsReadOnly(); }
        }

        public ExportOptions ExportOptions
        {
            get { return exportOptions; }
        }

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        /// <summary>
        /// Load only records the path and marks the report loaded; it never opens the file, unlike
        /// Crystal, which reads the .rpt template there and fails on a missing or bad file.
        /// </summary>
        public void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentException("No report file name given.", "filename");
            FileName = filename;
            IsLoaded = true;
        }

        public void SetDataSource(DataSet dataSet)
        {
            dataSource = dataSet;
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Write(formatType, file);
            }
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            MemoryStream stream = new MemoryStream();
            Write(formatType, stream);
            return new MemoryStream(stream.ToArray());
        }

        /// <summary>Writes a PDF to the disk file named in <see cref="ExportOptions"/>.</summary>
        public void Export()
        {
            DiskFileDestinationOptions disk = exportOptions.ExportDestinationOptions as DiskFileDestinationOptions;
            if (exportOptions.ExportDestinationType != ExportDestinationType.DiskFile || disk == null)
                throw new InvalidOperationException("No export destination is set.");
            // The format is always PDF here, because this stub's ExportOptions has no format
            // setting; Crystal's Export() uses the format set in ExportOptions.
            ExportToDisk(ExportFormatType.PortableDocFormat, disk.DiskFileName);
        }

        /// <summary>Lets go of the template and the data.</summary>
        public void Close()
        {
            dataSource = null;
            IsLoaded = false;
        }

        private string Title
        {
            get { return FileName == null ? "Report" : Path.GetFileNameWithoutExtension(FileName); }
        }

        private void Write(ExportFormatType formatType, Stream output)
        {
            if (!IsLoaded)
                throw new InvalidOperationException("Load report failed: no report is loaded.");
            // Only Excel and PDF are written. Any other format throws ArgumentException, while
            // Crystal also exports formats such as Word.
            if (formatType == ExportFormatType.Excel)
                WriteExcel(output);
            else if (formatType == ExportFormatType.PortableDocFormat)
                WritePdf(output);
            else
                throw new ArgumentException("Export format not supported: " + formatType, "formatType");
        }

        private IEnumerable<DataTable> Tables
        {
            get
            {
                if (dataSource != null)
                    foreach (DataTable table in dataSource.Tables)
                        yield return table;
            }
        }

        private void WritePdf(Stream output)
        {
            Document document = new Document(PageSize.A4.Rotate(), 30, 30, 30, 30);
            PdfWriter writer = PdfWriter.GetInstance(document, output);
            writer.CloseStream = false;
            document.Open();
            Font titleFont = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 14);
            Font headFont = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
            Font cellFont = FontFactory.GetFont(FontFactory.HELVETICA, 8);
            document.Add(new Paragraph(Title, titleFont));
            foreach (KeyValuePair<string, object> parameter in ParameterValues)
                document.Add(new Paragraph(parameter.Key + ": " + parameter.Value, cellFont));
            bool anyTable = false;
            foreach (DataTable table in Tables)
            {
                if (table.Columns.Count == 0)
                    continue;
                anyTable = true;
                document.Add(new Paragraph(table.TableName, headFont) { SpacingBefore = 10, SpacingAfter = 4 });
                PdfPTable grid = new PdfPTable(table.Columns.Count) { WidthPercentage = 100, HeaderRows = 1 };
                foreach (DataColumn column in table.Columns)
                    grid.AddCell(new Phrase(column.ColumnName, headFont));
                foreach (DataRow row in table.Rows)
                    foreach (DataColumn column in table.Columns)
                        grid.AddCell(new Phrase(Convert.ToString(row[column]), cellFont));
                document.Add(grid);
            }
            if (!anyTable)
                document.Add(new Paragraph("No data.", cellFont));
            document.Close();
        }

        private void WriteExcel(Stream output)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            int sheetNo = 0;
            foreach (DataTable table in Tables)
            {
                sheetNo++;
                string name = string.IsNullOrEmpty(table.TableName) ? "Sheet" + sheetNo : table.TableName;
                ISheet sheet = workbook.CreateSheet(name.Length > 31 ? name.Substring(0, 31) : name);
                IRow head = sheet.CreateRow(0);
                for (int c = 0; c < table.Columns.Count; c++)
                    head.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
                for (int r = 0; r < table.Rows.Count; r++)
                {
                    IRow line = sheet.CreateRow(r + 1);
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        object value = table.Rows[r][c];
                        ICell cell = line.CreateCell(c);
                        if (value is int || value is long || value is short || value is decimal || value is double || value is float)
                            cell.SetCellValue(Convert.ToDouble(value));
                        else
                            cell.SetCellValue(Convert.ToString(value));
                    }
                }
            }
            if (sheetNo == 0)
                workbook.CreateSheet(Title.Length > 31 ? Title.Substring(0, 31) : Title);
            workbook.Write(output, true);
        }
    }

    /// <summary>
    /// A report compiled into its assembly: the base of designer classes, which name their
    /// embedded template.
    /// </summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    /// <summary>The layout of a report: its sections, in template order.</summary>
    public class ReportDefinition
    {
        /// <summary>
        /// The list stays empty because no template is read; in Crystal it holds the template's
        /// sections.
        /// </summary>
        public IList<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
    }
}
