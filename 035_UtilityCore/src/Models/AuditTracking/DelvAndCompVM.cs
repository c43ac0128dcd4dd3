/*
 * Adds only an active-tab name to BaseViewModel.
 */
namespace Utility.Core.Models.AuditTracking
{
    public class DelvAndCompVM : BaseViewModel
    { 
        public string ActiveTab { get; set; }
    }
}
