using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Extension forms of IAppUtil and StringUtil members that the IRP web app's vehicle screens (019)
    /// call on a code table, a list or a string.
    /// </summary>
    public static partial class AppUtilExtensions
    {
        /// <summary>The code table as "code - description" items, without an empty first entry.</summary>
        public static List<SelectListItemVo> getSelectListItemsWithCode(this Dictionary<string, string> cdTableData)
        {
            return Constants.AppUtil.getSelectListItemsWithCode(cdTableData, false);
        }

        public static List<SelectListItemVo> getSelectListItemsWithOutCode(this Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            return Constants.AppUtil.getSelectListItemsWithOutCode(cdTableData, addEmptyEntry, selectedValue);
        }

        public static List<SelectListItemVo> getSelectListItemsWithDescriptionCode(this Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            return Constants.AppUtil.getSelectListItemsWithDescriptionCode(cdTableData, addEmptyEntry, selectedValue);
        }

        /// <summary>The colour code of the given slot (Constants.Colours) out of a vehicle's stored colours.</summary>
        public static string getColor(this string color, string vehicleColorNo)
        {
            return Constants.AppUtil.getColor(color, vehicleColorNo);
        }

        public static string getCommaSeparatedStringFromList<T>(this IEnumerable<T> values)
        {
            return StringUtil.getCommaSeparatedStringFromList(values);
        }

        public static bool IsNotBlank(this string str)
        {
            return StringUtil.isNotBlank(str);
        }
    }
}
