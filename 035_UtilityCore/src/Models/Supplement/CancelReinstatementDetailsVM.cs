/*
 * Holds the fields of one cancel-or-reinstatement record: account, customer and DBA names,
 * customer type, fleet number with its expiration year and month, supplement number, type and
 * status, and an effective date. Every value is a string, so numeric-looking input reaches the
 * model unparsed, and any conversion happens in the code that reads it. Each Display attribute
 * uses its Name as a resource key in AppResources to get the field's label. The c-prefixed
 * attributes come from the imported utility namespaces and attach their input rules to the field
 * they decorate.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.Supplement
{
    public class CancelReinstatementDetailsVM : BaseViewModel
    {
        /// <summary>
        /// AccountNo, FleetNbr, FleetExpYear and FleetExpMonth carry the same attribute sets as the
        /// matching properties of CancelReinstatementVM, so a rule changed here needs the same
        /// change there to keep the two screens alike.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// CustomerName and DBA use literal lengths of 75 and 55 instead of a MaxLengthType entry,
        /// so a change to that enum's mapping does not reach them.
        /// </summary>
        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(75)]
        public string CustomerName { get; set; }

        [Display(Name = "lblCustomerType", ResourceType = typeof(AppResources))]
        public string CustomerType { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNbr { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public string FleetExpYear { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string FleetExpMonth { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SupplementNo { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string SupplementType { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; }

        /// <summary>
        /// EffectiveDate stays a string even though it is masked as a date, and its literal length
        /// of 10 takes the place of the MaxLengthType.Date entry that SuspensionProcessVM.RunDate
        /// uses.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string EffectiveDate { get; set; }

        /// <summary>
        /// selectedString and CarrierType have no attributes, so they get no label and no input
        /// rules and hold whatever string is posted.
        /// </summary>
        public string selectedString { get; set; }
        public string CarrierType { get; set; }
    }
}
