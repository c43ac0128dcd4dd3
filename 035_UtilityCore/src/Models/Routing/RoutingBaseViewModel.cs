/*
 * Empty shared base type for routing view models, extending BaseViewModel unchanged.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Resources = Utility.Standard.Resources;


namespace Utility.Core.Models.Routing
{
    public class RoutingBaseViewModel : BaseViewModel
    {
    }
}
