/*
 * Request and response shapes for two report jobs. The first merges a list of files into one named
 * file in a folder, optionally showing page numbers. The second renders a report template from a
 * DataSet and an optional sub DataSet to a file path, optionally as Excel.
 */
using System.Collections.Generic;
using System.Data;

namespace Utility.Standard.Vo.Report
{
    public class MergeReportRequest
    {
        public List<string> Files { get; set; }
        public string MergeFolderPath { get; set; }
        public string MergeFileName { get; set; }
        public bool IsDisplayPageNbr { get; set; }
    }
    public class MergeReportResponse
    {
        public string MergedFilepath { get; set; }
    }
    public class ReportRequest
    {
        public DataSet DataSet { get; set; }
        public string CrystalReportTemplatePath { get; set; }
        public string ReportFilePath { get; set; }
        public DataSet SubDataSet { get; set; }
        public bool IsExcel { get; set; }
    }

    public class ReportResponse
    {
        public string ReportFilePath { get; set; }
    }
}
