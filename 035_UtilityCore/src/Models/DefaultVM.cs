/*
 * Adds to BaseViewModel a thought-of-the-day string, a GenMenus card menu and the current menu
 * name.
 */
#region USING

using Utility.Standard.Vo.Enterprise;

#endregion

namespace Utility.Core.Models
{
    public class DefaultVM : BaseViewModel
    {
        #region Properties

        public string TodaysThought { get; set; }
        public GenMenus CardMenu { get; set; }
        public string CurrentMenu { get; set; } 

        #endregion
    }
}
