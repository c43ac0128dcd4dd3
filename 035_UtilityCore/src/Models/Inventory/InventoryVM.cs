/*
 * Backs inventory screens with dropdown option lists, each paired with a string that receives the
 * chosen value, plus number and date range inputs, account, fleet and year filters, and flags
 * choosing which inquiry grid to show. Only the selected value is posted back, not the
 * SelectListItem list, so a list must be filled again before the view is redisplayed. Inputs carry
 * only declarative attributes, and the class has no logic.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextBoxMaskAttribute;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;

namespace Utility.Core.Models.Inventory
{
    //Inventory
    public class InventoryVM : BaseViewModel
    {
        //ApplicationTypes
        public List<SelectListItem> ApplicationTypes { get; set; }
        public string SelectedApplicationType { get; set; }

        //InventoryTypes
        public List<SelectListItem> InventoryTypes { get; set; }
        public string SelectedInventoryType { get; set; }

        //InventorySubType
        public List<SelectListItem> InventorySubTypes { get; set; }
        public string SelectedInventorySubType { get; set; }

        //InventoryStatus
        public List<SelectListItem> InventoryStatuses { get; set; }
        public string SelectedInventoryStatus { get; set; }

        //Inventory Prefix
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(FilterType.CustomValidCharacters, "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string PreFix { get; set; }

        /// <summary>
        /// UserId takes its limit from MaxLengthType.UserId and has no character filter, unlike the
        /// numeric fields that follow.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        /// <summary>
        /// FromNbr and ToNbr are strings limited to eight digits, so a value such as 00012345 keeps
        /// its leading zeros. The class itself imposes no ordering between the two.
        /// </summary>
        [cTextBoxMaxlength(8)]
        [cTextboxFilter(FilterType.Numbers)]
        public string FromNbr { get; set; }

        [cTextBoxMaxlength(8)]
        [cTextboxFilter(FilterType.Numbers)]
        public string ToNbr { get; set; }

        public List<SelectListItem> IssueLocations { get; set; }
        public string SelectedIssueLocation { get; set; }

        /// <summary>
        /// StatusEffDate, FromDate and ToDate share the same five date attributes: mask,
        /// date-length limit, range, mask-length check and format check. No attribute ties FromDate
        /// to ToDate.
        /// </summary>
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblStatusEffDate))]

        public string StatusEffDate { get; set; }

        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFromDate))]

        public string FromDate { get; set; }

        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblToDate))]

        public string ToDate { get; set; }

        /// <summary>
        /// ElectronicDeliveryType supplies the options, and ElecDevType holds the chosen value.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryType { get; set; }

        public string ElecDevType { get; set; }

        //IrpFunction
        public string IrpFunction { get; set; }

        //RightSideHeaderName 
        public string RightSideHeaderName { get; set; }
        public string slfIssueAccountTypeUserId { get; set; }

        /// <summary>
        /// UserIdList pairs with SelectedUserId and is separate from the free-text UserId field, so
        /// the two can hold different values.
        /// </summary>
        public List<SelectListItem> UserIdList { get; set; }

        public string SelectedUserId { get; set; }

        /// <summary>
        /// These four grid flags and IsDisplayInquiryTripPermit are independent bools, so more than
        /// one can be true at once. All start false, and none is set here.
        /// </summary>
        public bool IsDisplayInquiryGrid { get; set; }
        public bool IsDisplayInquiryGridIFTA { get; set; }
        public bool IsDisplayInquiryGridPRMT { get; set; }
        //SAN-3342 Display Inquery grid for tripPermit
        public bool IsDisplayInquiryTripPermit { get; set; }

        public bool IsDisplayInquiryGridOPA { get; set; }

        //Account Number 
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblAccountNo))]
        public string AccountNbr { get; set; }


        //Fleet Nbr
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.FleetNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFleetNo))]
        public string FleetNbr { get; set; }


        //Fleet ExpYear
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFleetExpirationYear))]
        public string FleetExpYear { get; set; }

        //LicenseYear
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblLicenseYear))]
        public string LicenseYear { get; set; }

        //InventoryYear
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblInventoryYear))]
        public string ProdExpYYYY { get; set; }

        //Supp Nbr
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(RangeType.SupplementNo)]
        public string SupNbr { get; set; }

        //Vin
        [cTextBoxMaxlength(17)]
        public string Vin { get; set; }

        /// <summary>
        /// Like Vin above with its 17-character limit, ProdCntrlNbr has only a length limit, with
        /// no character filter or range. Above, FleetExpYear, LicenseYear and ProdExpYYYY all reuse
        /// RangeType.FleetExpirationYear with a literal four-character limit.
        /// </summary>
        [cTextBoxMaxlength(9)]
        public string ProdCntrlNbr { get; set; }

        /// <summary>
        /// Of the date inputs in this class, only InventoryDate below adds
        /// cIsCurrentOrPastDateValidator on top of the shared date attributes. InventoryYear takes
        /// its length from MaxLengthType.FleetExpirationYear rather than the literal 4.
        /// </summary>
        public string Printer { get; set; }


        //InventoryDate
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblInventoryDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string InventoryDate { get; set; }

        //InventoryYear
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblInventoryYear), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(RangeType.FleetExpirationYear)]
        public string InventoryYear { get; set; }

        //EmailId
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblEmail), ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }

        /// <summary>
        /// FleetExpMonth below is a nullable short, so an empty box binds to null.
        /// </summary>
        public bool IsSetDefaultValue { get; set; }

        //Fleet Exp Month
        [Display(Name = nameof(Utility.Standard.Resources.AppResources.lblFleetExpirationMonth), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        //Inventory Suffix
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(FilterType.CustomValidCharacters, "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string suffFix { get; set; }
        /// <summary>
        /// suffFix above allows up to four characters from uppercase letters, digits and the
        /// hyphen, one more than PreFix; lowercase letters are not in the allowed set. IssuffFix is
        /// a separate flag and is not derived from whether suffFix has a value.
        /// </summary>
        public bool IssuffFix { get; set; }
        public bool IsCustomerInventory { get; set; }

        /// <summary>
        /// GROUP_ID carries the same filter, length, range and label as AccountNbr, so both show
        /// the account-number label and accept the same input.
        /// </summary>
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblAccountNo))]
        public string GROUP_ID { get; set; }
    }
}
