/*
 * Extends BaseViewModel with one override-reason string whose label comes from the
 * lblOverrideReason resource key.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;

namespace Utility.Core.Models.OO
{
    public class OOBaseViewModel : BaseViewModel
    {
        [Display(Name = "lblOverrideReason", ResourceType = typeof(AppResources))]
        public string selectedOverrideReason { get; set; }
    }
}
