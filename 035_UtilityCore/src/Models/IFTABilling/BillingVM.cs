/*
 * Holds the data a billing screen binds for one account's supplement. That covers account and
 * fleet identifiers, supplement and invoice dates, delivery and printer choices, a list of fee
 * rows, escrow balances, and nested comment, document and supplement models. The constructor is
 * the only behaviour in the class: it presets FleetNo when the Constants flag is "Y", so a new
 * instance carries that value before model binding or the caller fills anything else. Field labels
 * are looked up in AppResources under the key named in each Display attribute. The custom
 * attributes from Utility.Core.Util are attached as metadata for other code to read.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.IFTADocument;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using System.ComponentModel.DataAnnotations;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;

namespace Utility.Core.Models.IFTABilling
{
    public class BillingVM : BaseViewModel
    {
        /// <summary>
        /// One line of the fee list. The amounts are plain settable values, and nothing here
        /// derives TotalDue or FeeAmount from OriginalFeeAmount or WaiveF, so whatever fills a row
        /// must keep them consistent. A new row starts with every amount at 0, WaiveF false and
        /// every string null.
        /// </summary>
        public class FeeDetailRow
        {
            public FeeDetailRow()
            {
            }
            public decimal FeeAmount { get; set; }
            public string FeeCode { get; set; }
            public string FeeDescription { get; set; }
            public string GlCode { get; set; }
            public decimal OriginalFeeAmount { get; set; }
            public decimal TotalDue { get; set; }
            public bool WaiveF { get; set; }
        }
        /// <summary>
        /// The flag comparison is ordinal and case-sensitive, so only the exact string "Y" presets
        /// the fleet; "y" or " Y" leaves FleetNo null. A FleetNo value posted by the form is set by
        /// model binding after construction and overwrites this preset.
        /// </summary>
        public BillingVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        /// <summary>
        /// Nullable, so an empty account box binds to null rather than to a value-type default of
        /// 0.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Has no Display attribute, so MVC labels it with the property name itself rather than a
        /// resource string.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }
        /// <summary>
        /// Kept as a string even though its filter is numeric. This is what lets the constructor
        /// preset it to "1", and it keeps the text exactly as typed.
        /// </summary>
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        /// <summary>
        /// A short is enough for a four-digit year; null means no year was entered.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? LicenseYear { get; set; }
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SuppDesc { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; }
        /// <summary>
        /// Both dates are DateTime?, so text that cannot be parsed as a date leaves the property
        /// null and adds a model-state error. Only EffectiveDate carries the cDisplayFormat
        /// attribute.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        public DateTime? EffectiveDate { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lblInvoiceDate", ResourceType = typeof(AppResources))]
        public DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// A count kept as text; its length cap is the literal 4 instead of a MaxLengthType entry.
        /// </summary>
        [Display(Name = "lblNoofIFTADecal", ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public string NoOfIFTADecal { get; set; }
        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        /// <summary>
        /// Option lists for the two drop-downs. Nothing in this class fills them, so they stay null
        /// until the caller assigns them. The chosen value binds to the string property declared
        /// just above each list.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }

        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string Fax { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string Printer { get; set; }
        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Null on a new instance, so code that loops over the fee rows has to assign or check it
        /// first.
        /// </summary>
        public List<FeeDetailRow> FeeDetailRows { get; set; }

        /// <summary>
        /// Length cap is the literal 512, and there is no Display attribute, so the label is the
        /// property name.
        /// </summary>
        [cTextBoxMaxlength(512)]
        public string Comment { get; set; }

        public CommentsVM commentsVM1 { get; set; }

        /// <summary>
        /// Both escrow balances are strings rather than decimals, so any arithmetic on them needs a
        /// parse first.
        /// </summary>
        [Display(Name = "lblEnterpriseEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string EnterpriseEscrowBalance { get; set; }

        [Display(Name = "lblIftaEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string IFTAEscrowBalance { get; set; }


        /// <summary>
        /// These nested models and strings are all null until assigned. JavascriptCode is a plain
        /// string with no attributes.
        /// </summary>
        public DocumentCollectionVM DocumentCollectionVM { get; set; }
        public string SuppStatusInd { get; set; }
        public string JavascriptCode { get; set; }
        public IFTASupplementVM iftasupplementVM { get; set; }
    }
}
