/*
 * Routing view model that adds two strings, RoutingScript and RoutingMode, to what
 * RoutingBaseViewModel provides, with no logic.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.Routing
{
    public class EnvelopeDeleteVM : RoutingBaseViewModel
    {
        public String RoutingScript { get; set; }

        public String RoutingMode { get; set; }
    }
}
