/*
 * Holds the values of one form: account and registrant identifiers, registration and license
 * years, supplement details, delivery settings, a table of fee rows, comment blocks and escrow
 * balances. The class has only auto-properties and one nested row type, so its behaviour comes
 * from the attributes on those properties and from whatever code fills and reads an instance. Each
 * Display attribute names a key on AppResources, so the label text is looked up from that resource
 * type rather than written here. Lists and nested view models start null until a caller assigns
 * them.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Core.Models.Comments;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OPA
{
    public class BillingVM: BaseViewModel
    {
        /// <summary>
        /// Leaves every property at its default: nullable numbers and dates, strings, lists and
        /// nested view models are null, booleans are false and the two decal counts are zero.
        /// </summary>
        public BillingVM() { 
        }

        /// <summary>
        /// Nullable, so an empty box binds to null instead of producing a conversion error; the
        /// filter, length and range attributes all use their AccountNo members.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLicenseNo", ResourceType = typeof(AppResources))]
        public string LicenseNo { get; set; }

        /// <summary>
        /// Kept as a string even though it is filtered to numbers and range-checked, so leading
        /// zeros typed by the user are held exactly as entered.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        /// <summary>
        /// RegistrationYear and LicenseYear carry the same four attributes, and both use the
        /// FleetExpirationYear members, so changing those settings affects both fields at once.
        /// </summary>
        [Display(Name = "lblRegistrationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? RegistrationYear { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? LicenseYear { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SuppDesc { get; set; }
        
        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; }

        /// <summary>
        /// Nullable, so a blank date stays null. InvoiceDate has the same mask, length, range and
        /// validator attributes, and this property also adds a cDisplayFormat with the DateFormat
        /// type.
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

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public string selectTADeliveryType { get; set; }

        /// <summary>
        /// SelectListItem is the item type that the ASP.NET Core select helpers render. These lists
        /// start null, so a caller must assign them before a view enumerates them.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }

        public List<SelectListItem> TAElectronicDeliveryTypeList { get; set; }

        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }

        /// <summary>
        /// TAFax repeats this attribute set of length, Fax mask and mask-length validator, and
        /// TAEmail repeats the Email length used by Email.
        /// </summary>
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string Fax { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string Printer { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string TAPrinter { get; set; }

        [Display(Name = "lblTEAREmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string TAEmail { get; set; }

        [Display(Name = "lblTAFax", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string TAFax { get; set; }


        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Declared without an initializer, so it is null until assigned, and any loop over the
        /// rows must assign it or check it first.
        /// </summary>
        public List<FeeDetailRow> FeeDetailRows
        {
            get;
            set;
        }

        /// <summary>
        /// Passes a literal length of 512 instead of a MaxLengthType member.
        /// </summary>
        [cTextBoxMaxlength(512)]
        public string Comment { get; set; }

        /// <summary>
        /// commentsVM1, commentsVM2 and commentsVM3 are three separate CommentsVM properties, and
        /// each is null until assigned.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        public CommentsVM commentsVM2 { get; set; }

        /// <summary>
        /// The balance is kept as text and uses the parameterless form of cIsAmount, while
        /// manualAdjBaseJur and the fee row amounts pass false to it.
        /// </summary>
        [Display(Name = "lblEnterpriseEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string EnterpriseEscrowBalance { get; set; }

        public string SuppStatusInd { get; set; }
        public string JavascriptCode { get; set; }
        public bool isConfirmCancel { get; set; }
        public bool isCancelPayment { get; set; }
        public bool isTransferAuthority { get; set; }
        public bool isTemporaryAuthority { get; set; }
        public string LicType { get; set; }
        /// <summary>
        /// Plain int counts default to zero rather than null, so an unset count cannot be told
        /// apart from an explicit zero.
        /// </summary>
        public int NumOfWindowDecals { get; set; }
        public int NumOfDoorDecals { get; set; }

        /// <summary>
        /// Accepts signed decimal input of up to 11 characters, so a negative adjustment can be
        /// typed. prevmanualAdjBaseJur, declared next, carries no input attributes.
        /// </summary>
        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cIsAmount(false)]
        [Display(Name = "lblManualAdjBaseJur", ResourceType = typeof(AppResources))]
        public string manualAdjBaseJur { get; set; }

        public string prevmanualAdjBaseJur { get; set; }

        public CommentsVM commentsVM3 { get; set; }

        [Display(Name = "lblOPAEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string OPAEscrowBalance { get; set; }

        public string InvoiceReportPopupScript { get; set; }

        /// <summary>
        /// One row of the fee table. The three decimal amounts default to 0, but only FeeAmount
        /// gets a length limit of 8 and the signed decimal filter; TotalDue and OriginalFeeAmount
        /// are only marked with cIsAmount(false). SrvfeeAmt is a string rather than a decimal, and
        /// both booleans start false.
        /// </summary>
        public class FeeDetailRow
        {
            public string Jur { get; set; }
            public string FeeDescription { get; set; }
            public string FeeCode { get; set; }

            [cIsAmount(false)]
            public decimal TotalDue { get; set; }

            [cTextBoxMaxlength(8)]
            [cTextboxFilter(cTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
            [cIsAmount(false)]
            public decimal FeeAmount { get; set; }

            [cIsAmount(false)]
            public decimal OriginalFeeAmount { get; set; }
            
            public string GlCode { get; set; }

            public String SrvfeeAmt { get; set; }
            public bool isWaivable { get; set; }
            public bool WaiveF { get; set; }
        }
    }
}
