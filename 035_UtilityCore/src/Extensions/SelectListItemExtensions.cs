/*
 * Converts select-list entries between MVC's SelectListItem and the SelectListItemVo value object,
 * copying Text, Value and Selected one for one in list order.
 */
namespace Utility.Core.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using Utility.Standard.Vo;
    using Microsoft.AspNetCore.Mvc.Rendering;

    /// <summary>
    /// SelectListItemExtensions
    /// </summary>
    public static class SelectListItemExtensions
    {
        /// <summary>
        /// ToSelectListItems
        /// </summary>
        /// <param name="selectListItemVos"></param>
        /// <returns></returns>
        public static List<SelectListItem> ToSelectListItems(this List<SelectListItemVo> selectListItemVos)
        {
            // Because of the null-conditional operator, a null list returns null rather than an
            // empty list. Each call builds a new list.
            return selectListItemVos?.Select(item => new SelectListItem(item.Text, item.Value, item.Selected)).ToList();
        }

        /// <summary>
        /// ToSelectListItemVos
        /// </summary>
        /// <param name="selectListItems"></param>
        /// <returns></returns>
        public static List<SelectListItemVo> ToSelectListItemVos(this List<SelectListItem> selectListItems)
        {
            return selectListItems?.Select(item => new SelectListItemVo { Text = item.Text, Value = item.Value, Selected = item.Selected }).ToList();
        }
    }
}
