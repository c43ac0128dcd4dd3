using System.Collections.Generic;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>
    /// getSelectListItemsWithCode in the one-argument form 019's reprint screens call: the code
    /// table's entries without an empty first entry.
    /// </summary>
    public static partial class AppUtilExtensions
    {
        public static List<SelectListItemVo> getSelectListItemsWithCode(this IAppUtil appUtil, Dictionary<string, string> cdTableData)
        {
            return appUtil.getSelectListItemsWithCode(cdTableData, false);
        }
    }
}
