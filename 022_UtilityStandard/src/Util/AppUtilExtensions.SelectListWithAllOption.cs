using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Forms of IAppUtil members that the Enterprise web app (004) calls: getSelectListItemsWithCode with an
    /// "ALL" entry first (ClientSelect's application types).
    /// </summary>
    public static partial class AppUtilExtensions
    {
        public static List<SelectListItemVo> getSelectListItemsWithCode(this IAppUtil appUtil, Dictionary<string, string> cdTableData, bool appendAllOption)
        {
            List<SelectListItemVo> items = appUtil.getSelectListItemsWithCode(cdTableData, false);
            if (appendAllOption)
                items.Insert(0, new SelectListItemVo { Value = "ALL", Text = "ALL" });
            return items;
        }
    }
}
