/*
 * Report model adding routing script, mode and hdffilePath text to RoutingBaseViewModel.
 */
namespace Utility.Core.Models.Routing
{
    public class TempRestrictionReportVM : RoutingBaseViewModel
    {
        public string RoutingScript { get; set; }
        public string RoutingMode { get; set; }
        public string hdffilePath { get; set; }
    }
}
