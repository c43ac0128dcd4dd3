/*
 * Gathers the inputs of a data defect management screen: an operation choice, account and fleet
 * keys, supplement and registration ids, old and new USDOT and TIN values, web payment and
 * confirmation details, amounts, four issue ids and a pay type. USDOT, TIN and issue ids are
 * strings, which keeps leading zeros. Account, fleet and supplement numbers are nullable numbers
 * that bind blank input as null. Several fields share one range type, so editing a RangeType
 * affects all of them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Admin
{
    public class DataDefectManagementVM : BaseViewModel
    {
        /// <summary>
        /// Operationlist offers the operation options and Operationname receives the selected one;
        /// both start null.
        /// </summary>
        public List<SelectListItem> Operationlist { get; set; }
        public string Operationname { get; set; }
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public int? AccountNo { get; set; }
        /// <summary>
        /// The format string {0:000} pads to three digits, so fleet 7 shows as 007 and 42 as 042.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public short? FleetNbr { get; set; }
        /// <summary>
        /// Month and year are separate shorts, each bounded by its own range type.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public short? FltExpMonth { get; set; }
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FltExpYear { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Util.cRangeAttribute.RangeType.SupplementNo)]
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        public int? SupplementNo { get; set; }
        /// <summary>
        /// RegId has only a label, with no length, filter or range attribute.
        /// </summary>
        [Display(Name = "lblRegId", ResourceType = typeof(AppResources))]
        public int? RegId { get; set; }
        /// <summary>
        /// Old and new USDOT values share the UsdotNo range and nine-digit length, and old and new
        /// TIN share the TIN range, so each pair is checked alike.
        /// </summary>
        [Display(Name = "lbloldusdot", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string OldUSDOTNo { get; set; }
        [Display(Name = "lbloldtin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string OldTIN { get; set; }
        [Display(Name = "lblnewusdot", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }
        /// <summary>
        /// This is non-nullable, so it holds 0 when no value is bound. It reuses the UsdotNo range
        /// type.
        /// </summary>
        [Display(Name = "lblwebpayuid", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int WebPayUID { get; set; }
        [Display(Name = "lblconfirmationno", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string Confirmationno { get; set; }
        /// <summary>
        /// The amounts are strings checked by cIsAmount rather than decimals, so the typed text is
        /// kept as entered, up to ten characters.
        /// </summary>
        [Display(Name = "lblpaymentamount", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cIsAmount]
        public string PaymentAmt { get; set; }
        [Display(Name = "lblTotalAmountPaid", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cIsAmount]
        public string TotalAmtPaid { get; set; }
        /// <summary>
        /// The four CitsIssueID fields share the lblcitsissueId label, nine-digit length and
        /// UsdotNo range, and differ only by suffix, so a rule change has to be made on each one.
        /// </summary>
        [Display(Name = "lblcitsissueId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string CitsIssueID_inv { get; set; }
        [Display(Name = "lblcitsissueId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string CitsIssueID_reg { get; set; }
        [Display(Name = "lblcitsissueId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string CitsIssueID_pay { get; set; }
        [Display(Name = "lblcitsissueId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(Util.cRangeAttribute.RangeType.UsdotNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string CitsIssueID_web { get; set; }
        /// <summary>
        /// PayTypeList supplies the options and paytype receives the choice; web_userid sits
        /// between them with a 100-character limit.
        /// </summary>
        public List<SelectListItem> PayTypeList { get; set; }
        [Display(Name = "lblWebUserId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string web_userid { get; set; }
        public string paytype { get; set; }
    }
}
