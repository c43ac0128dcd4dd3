/*
 * Chart page model that adds a chart type, its dropdown options and the navigation bar to
 * RoutingBaseViewModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;

namespace Utility.Core.Models.Routing.RoutingChart
{
    public class RoutingChartVM : RoutingBaseViewModel
    {
        public string ChartType { get; set; }
        public List<SelectListItem> ChartTypeList { get; set; }
        public NavigationBarVM NavigationBar { get; set; }
    }
}
