/*
 * View model for looking up and displaying a weight group: account, fleet and supplement
 * identifiers, customer names, fleet expiry, supplement details, and the group's type, number and
 * weights. Unlike WeightGroupVM it has no methods and no dropdown lists, and it keeps the maximum
 * gross weights as nullable integers instead of strings, so values moving between the two models
 * need conversion. Most labels come from AppResources keys, but the expiry year and the supplement
 * effective date use literal display names.
 */
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.WeightGroup
{
    public class WgtGroupViewVM : BaseViewModel
    {

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetNbr { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SupNbr { get; set; }

        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBA { get; set; }

        /// <summary>
        /// RangeAttribute converts the string to an int before comparing it, so "13" or non-numeric
        /// text fails validation; null and empty strings pass, so a blank month is accepted.
        /// </summary>
        [Range(1, 12)]
        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        public string FltExpMonth { get; set; }

        /// <summary>
        /// The Int16? type already rejects values above 32767 at binding; Range then narrows
        /// accepted years to 1 through 9999, and a null year passes.
        /// </summary>
        [Range(1, 9999)]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "Fleet Expiry Year")]
        public Int16? FltExpYear { get; set; }

        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        public string fleetType { get; set; }

        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue until a value is assigned.
        /// </summary>
        [Display(Name = "Supplement Effective Date")]
        [cDisplayFormat(Util.cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public DateTime suppEffectiveDate { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SuppDesc { get; set; }

        public bool isDisplayCustGrid { get; set; }

        /// <summary>
        /// WgtGroupType is free text up to 20 characters here, while WeightGroupVM takes the same
        /// value from a dropdown.
        /// </summary>
        [Display(Name = "lblWeightGroupType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string WgtGroupType { get; set; }


        [Display(Name = "lblWeightGroupNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? WgtGroupNo { get; set; }

        /// <summary>
        /// Unlike the string form in WeightGroupVM, these weights are nullable ints, so an empty
        /// box binds to null and non-numeric text fails binding.
        /// </summary>
        [Display(Name = "lblMaxGrossWeight", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? MaxGrossWeight { get; set; }

        [Display(Name = "lblCAMaxGrossWeight", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? MaxGrossWeightCA { get; set; }

        [Display(Name = "lblBaseJurWgt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? BaseJurWgt { get; set; }

        public bool VisibleAddWeightGroup { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        public SupplementVM supplementVM { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }


        /// <summary>
        /// Cvor is non-nullable, so it reads 0 when nothing sets it.
        /// </summary>
        public int Cvor { get; set; }
        public string NonBaseJurWithDiffWgt { get; set; }

    }
}
