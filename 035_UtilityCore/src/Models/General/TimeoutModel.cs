/*
 * Holds a login flag and an IsPopUp value kept as a string.
 */
namespace Utility.Core.Models.General
{
    public class TimeoutModel : BaseViewModel
    {
        public bool isInternalLogin { get; set; }

        public string IsPopUp { get; set; }
    }
}
