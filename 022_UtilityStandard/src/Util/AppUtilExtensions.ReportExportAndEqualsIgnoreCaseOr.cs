using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Call forms 016 uses that the interfaces lack: reportLoadAndExportToDisk with its parameters
    /// named as the report helpers name them (the export data set is the sub-report data), and
    /// equalsIgnoreCaseOr against a list.
    /// </summary>
    public static partial class AppUtilExtensions
    {
        public static bool reportLoadAndExportToDisk(this IAppUtil appUtil, bool IsHeader, bool isFooter, string sReportName, DataSet ds,
            string FooterText, string HeaderText, string filePath, bool IsportraitView = false,
            ExportFormatType exportFormatType = ExportFormatType.NoFormat, DataSet exportDataSet = null, string printerName = null)
        {
            return appUtil.reportLoadAndExportToDisk(IsHeader, isFooter, sReportName, ds, FooterText, HeaderText, filePath,
                IsportraitView, exportFormatType, exportDataSet, printerName);
        }

        public static bool equalsIgnoreCaseOr(this string str, IEnumerable<string> values)
        {
            return StringUtil.equalsIgnoreCaseOr(str, values);
        }
    }
}
