/*
 * Bridge update page model, extending AccountSectionBase with only the navigation bar property.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core.Models.Routing
{
    public class UpdateBridgeVM : AccountSectionBase
    {
        public NavigationBarVM NavigationBar { get; set; }
    }
}
