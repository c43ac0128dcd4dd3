using System.Collections.Generic;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Forms of IAppUtil members that the IRP web app (019) calls: getSelectListItemsWithCode on a code table,
    /// getReportFileName without a user id (the name then carries no user suffix).
    /// </summary>
    public static partial class AppUtilExtensions
    {
        public static List<SelectListItemVo> getSelectListItemsWithCode(this Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            return Constants.AppUtil.getSelectListItemsWithCode(cdTableData, addEmptyEntry, selectedValue);
        }

        public static string getReportFileName(this IAppUtil appUtil, string filename, string suffix)
        {
            return appUtil.getReportFileName(filename, suffix, null);
        }
    }
}
