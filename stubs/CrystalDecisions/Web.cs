// Stand-in for the Crystal Reports runtime (CrystalDecisions.Web), which no package registry
// serves. Written from the legacy parts' calls only; it is not the Crystal runtime itself.
using System.Collections.Generic;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Web
{
    /// <summary>A report parameter: its name and the value given.</summary>
    public class Parameter
    {
        public string Name { get; set; }

        public string DefaultValue { get; set; }
    }

    /// <summary>The template file and parameters of a <see cref="CrystalReportSource"/>.</summary>
    public class Report
    {
        private readonly List<Parameter> parameters = new List<Parameter>();

        public string FileName { get; set; }

        public IList<Parameter> Parameters
        {
            get { return parameters; }
        }
    }

    /// <summary>A page's report: its <see cref="ReportDocument"/> is the template loaded with the parameters given.</summary>
    public class CrystalReportSource : Control
    {
        private readonly Report report = new Report();
        private ReportDocument reportDocument;

        public Report Report
        {
            get { return report; }
        }

        public ReportDocument ReportDocument
        {
            get
            {
                if (reportDocument == null)
                {
                    ReportDocument document = new ReportDocument();
                    document.Load(report.FileName);
                    foreach (Parameter parameter in report.Parameters)
                        document.ParameterValues[parameter.Name] = parameter.DefaultValue;
                    reportDocument = document;
                }
                return reportDocument;
            }
        }
    }
}
