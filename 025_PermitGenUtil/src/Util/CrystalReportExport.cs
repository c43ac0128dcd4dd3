/*
 * Loads a Crystal Reports definition from a file through a CrystalReportSource, adds each
 * dictionary entry as a named parameter whose default value is the entry's value, and keeps the
 * resulting ReportDocument. generateReport has to run first, because both export paths work on the
 * source or document it creates. ExportToStream renders that document to PDF in memory. For a disk
 * export, ExportSetup creates the target directory and points the document's export options at the
 * stored path, and ExportCompletion then exports, with any exception caught.
 */
using System;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using System.IO;


namespace PermitGenUtil.Util
{

    public class CrystalReportExport
    {
        #region Public variables

        /// <summary>
        /// Output file path stored by generateReport and read by ExportSetup as the disk file name.
        /// </summary>
        public string exportPath;
        #endregion

        #region Private variables
        private DiskFileDestinationOptions diskFileDestinationOptions;

        private ExportOptions exportOptions;

        /// <summary>
        /// When true, ExportCompletion skips the export and takes the format-not-supported branch.
        /// </summary>
        private bool selectedNoFormat;

        #endregion


        /// <summary>
        /// The same document as reportSource.ReportDocument, captured at the end of generateReport.
        /// </summary>
        public ReportDocument hierarchicalGroupingReport;
        CrystalReportSource reportSource;
        /// <summary>
        /// Each call builds a new source, replacing the previous one. Parameters are added in
        /// dictionary enumeration order, and an empty dictionary adds none.
        /// </summary>
        public void generateReport(string crystalReportFileName, Dictionary<string, string> inputParameter, string outPutFile)
        {
            this.exportPath = outPutFile;

            reportSource = new CrystalReportSource();
            reportSource.Report.FileName = crystalReportFileName;

            foreach (KeyValuePair<string, string> pair in inputParameter)
            {
                Parameter param = new Parameter();
                param.Name = pair.Key;
                param.DefaultValue = pair.Value;
                reportSource.Report.Parameters.Add(param);
            }

            hierarchicalGroupingReport = reportSource.ReportDocument;

        }
        public MemoryStream ExportToStream()
        {
            // reportSource is null until generateReport runs. The cast succeeds only if the engine
            // returns a MemoryStream.
            return (MemoryStream)reportSource.ReportDocument.ExportToStream(ExportFormatType.PortableDocFormat);
        }
        private void ExportSetup()
        {
            // The output path is the disk file name; its containing directory is created when absent.
            string exportDirectory = System.IO.Path.GetDirectoryName(exportPath);
            // For a bare name such as "out.pdf" the directory is empty, so no directory is
            // created.
            if (!string.IsNullOrEmpty(exportDirectory) && !(System.IO.Directory.Exists(exportDirectory)))
            {
                System.IO.Directory.CreateDirectory(exportDirectory);
            }
            diskFileDestinationOptions = new DiskFileDestinationOptions();
            diskFileDestinationOptions.DiskFileName = exportPath;
            // These are the report's own options, so the disk settings below apply to that
            // document's Export call.
            exportOptions = hierarchicalGroupingReport.ExportOptions;
            {
                exportOptions.ExportDestinationOptions = diskFileDestinationOptions;
                exportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
            }
        }

        private void ExportSelection()
        {

        }

        private void ExportCompletion()
        {

            try
            {
                if (selectedNoFormat)
                {
                    string msg = MessageConstants.FORMAT_NOT_SUPPORTED;

                }
                else
                {
                    hierarchicalGroupingReport.Export();
                    string msg = MessageConstants.SUCCESS;
                }
            }
            catch (System.Exception e)
            {
                // The failure text is the FAILURE prefix directly followed by the exception
                // message.
                string msg = MessageConstants.FAILURE + e.Message;
            }
        }
    }
}
