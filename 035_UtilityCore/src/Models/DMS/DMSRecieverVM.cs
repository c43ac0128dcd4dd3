/*
 * Carries one message string to a view, with its label drawn from AppResources under lblMessage.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.DMS
{
    public class DMSRecieverVM : BaseViewModel
    {
        [Display(Name = "lblMessage", ResourceType = typeof(AppResources))]
        public string Message { get; set; }
    }
}
