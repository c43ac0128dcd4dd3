/*
 * Routing header model that adds nothing to IRPHeaderVM; its parameterless constructor has an
 * empty body.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Resources = Utility.Standard.Resources;
using GenDataLayer.Standard;
using Utility.Core.Util;

namespace Utility.Core.Models.Routing
{
    public class RoutingHeaderVM : IRPHeaderVM
    {
        public RoutingHeaderVM()
        {
        }
    }
}
