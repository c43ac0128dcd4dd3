// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared), which no package registry
// serves. Written from the legacy parts' calls only; it is not the Crystal runtime itself.
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        NoFormat,
        PortableDocFormat,
        Excel
    }

    public enum ExportDestinationType
    {
        NoDestination,
        DiskFile
    }

    /// <summary>Where <c>ReportDocument.Export()</c> writes.</summary>
    public class ExportOptions
    {
        public object ExportDestinationOptions { get; set; }

        public ExportDestinationType ExportDestinationType { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    /// <summary>The request a cached report is made for.</summary>
    public class RequestContext
    {
    }
}
