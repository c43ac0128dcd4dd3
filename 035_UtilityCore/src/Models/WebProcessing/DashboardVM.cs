/*
 * Dashboard view model: four integer counters, plus a SelectListItem list for a service-location
 * dropdown whose chosen value binds to ServiceLocation, labelled from the lblServiceLocation entry
 * in AppResources.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Resources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.WebProcessing
{
    public class DashboardVM : BaseViewModel
    {
        public int Pending { get; set; }
        public int Approved { get; set; }
        public int Paid { get; set; }
        public int AvgProcessTime { get; set; }
        public List<SelectListItem> ServiceLocationList { get; set; }

        [Display(Name = "lblServiceLocation", ResourceType = typeof(AppResources))]
        public string ServiceLocation { get; set; }
    }
}
