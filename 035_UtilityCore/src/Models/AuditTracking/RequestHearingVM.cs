using Utility.Standard.Util;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for a hearing request, containing relevant details and tasks.
    /// </summary>
    public class RequestHearingVM
    {
        /// <summary>
        /// Gets or sets the type of hearing request (e.g., original notice vs amended notice).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblHearingRquestType", ResourceType = typeof(R))]
        public string RquestType { get; set; }
    }
}
