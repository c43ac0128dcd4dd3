using Microsoft.AspNetCore.Mvc.Rendering;
using Resource = Utility.Core.Resource.Resource;
using Error = Utility.Core.Resource.Error;
using Resources = Utility.Standard.Resources;


namespace Utility.Core.Models.Routing
{
    /// <summary>
    /// Shared base for routing view models; it adds nothing to BaseViewModel.
    /// </summary>
    public class RoutingBaseViewModel : BaseViewModel
    {
    }
}
