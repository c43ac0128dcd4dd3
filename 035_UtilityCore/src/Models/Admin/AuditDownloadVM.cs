/*
 * Carries the account and fleet inputs for an audit download form plus a file path. Each numeric
 * field is nullable, so an empty box binds to null instead of failing, and each is bounded by a
 * digit length and a named range type.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Admin
{
    public class AuditDownloadVM : BaseViewModel
    {
        /// <summary>
        /// Nine digits always fit an int, since 999,999,999 is below int.MaxValue of 2,147,483,647.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNO { get; set; }

        /// <summary>
        /// A short holds these three-, four- and two-digit fields, because 999, 9999 and 99 are all
        /// under 32,767.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cRange(Util.cRangeAttribute.RangeType.FleetNo)]
        public short? FleetNo { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FleetExpiryYear { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpiryMonth { get; set; }

        public string filePath { get; set; }
    }
}
