using IRPServiceLayer.Standard.Util;
using Utility.Standard.Util;

namespace IRPMvc.Core.Util
{
    /// <summary>
    /// The error list the reprint of renewal notices reads after printing (as it reads
    /// GenerateReport.AppErrors_). RenewalReport reports its failures by throwing, so the list it
    /// gives is empty.
    /// </summary>
    public static class RenewalReportExtensions
    {
        extension(RenewalReport report)
        {
            public AppErrors AppErrors_ => new AppErrors();
        }
    }
}
