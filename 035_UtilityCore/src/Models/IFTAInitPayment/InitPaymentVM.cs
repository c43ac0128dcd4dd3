/*
 * Holds the fields of an IFTA initial-payment screen and copies them to and from InitPaymentVo.
 * The InitPaymentVo constructor first runs the parameterless constructor, then assigns the same 24
 * properties that toInitPaymentVo writes back, so the two directions cover one set of fields.
 * Custom attributes and AppResources display names on each property shape and check the form
 * input. IFTAEscrowBalance and iftasupplementVM are in neither mapping, so they do not survive a
 * round trip through InitPaymentVo.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.IFTA;
using Utility.Standard.Vo;
using System.Collections.Generic;

namespace Utility.Core.Models.IFTAInitPayment
{
    public class InitPaymentVM : BaseViewModel
    {
        /// <summary>
        /// When the single-fleet setting is "Y", FleetNo starts as "1"; otherwise it stays null.
        /// String == is an ordinal, case-sensitive match, so "y" does not set the default.
        /// </summary>
        public InitPaymentVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }
        /// <summary>
        /// Chaining to this() applies the single-fleet default first, but the FleetNo assignment
        /// below then overwrites it, so a null FleetNo in the Vo replaces "1". A null initPaymentVo
        /// throws NullReferenceException on the first property read. The list properties are
        /// assigned by reference, so the view model and the Vo share the same List instances.
        /// </summary>
        public InitPaymentVM(InitPaymentVo initPaymentVo) : this()
        {
            AccountNo = initPaymentVo.AccountNo;
            RegistrantName = initPaymentVo.RegistrantName;
            DBAName = initPaymentVo.DBAName;
            FleetNo = initPaymentVo.FleetNo;
            TIN = initPaymentVo.TIN;
            USDOTNo = initPaymentVo.USDOTNo;
            LicenseYear = initPaymentVo.LicenseYear;
            SuppNo = initPaymentVo.SuppNo;
            SuppDesc = initPaymentVo.SuppDesc;
            SupplementStatus = initPaymentVo.SupplementStatus;
            EffectiveDate = initPaymentVo.EffectiveDate;
            invoiceNbr = initPaymentVo.invoiceNbr;
            InvoiceDate = initPaymentVo.InvoiceDate;
            PaymentReceiptDate = initPaymentVo.PaymentReceiptDate;
            NoOfIFTADecal = initPaymentVo.NoOfIFTADecal;
            ElectronicDeliveryType = initPaymentVo.ElectronicDeliveryType;
            ElectronicDeliveryTypeList = initPaymentVo.ElectronicDeliveryTypeList;
            Email = initPaymentVo.Email;
            Fax = initPaymentVo.Fax;
            Printer = initPaymentVo.Printer;
            PrinterList = initPaymentVo.PrinterList;
            EnterpriseEscrowBalance = initPaymentVo.EnterpriseEscrowBalance;
            JavascriptCode = initPaymentVo.JavascriptCode;
            FeeDetailRows = initPaymentVo.FeeDetailRows;

        }

        /// <summary>
        /// Builds a new Vo on each call. ElectronicDeliveryTypeList, PrinterList and FeeDetailRows
        /// are passed by reference, so later edits to those lists show in both objects.
        /// </summary>
        public InitPaymentVo toInitPaymentVo()
        {
            InitPaymentVo initPaymentVo = new InitPaymentVo();
            initPaymentVo.AccountNo = AccountNo;
            initPaymentVo.RegistrantName = RegistrantName;
            initPaymentVo.DBAName = DBAName;
            initPaymentVo.FleetNo = FleetNo;
            initPaymentVo.TIN = TIN;
            initPaymentVo.USDOTNo = USDOTNo;
            initPaymentVo.LicenseYear = LicenseYear;
            initPaymentVo.SuppNo = SuppNo;
            initPaymentVo.SuppDesc = SuppDesc;
            initPaymentVo.SupplementStatus = SupplementStatus;
            initPaymentVo.EffectiveDate = EffectiveDate;
            initPaymentVo.invoiceNbr = invoiceNbr;
            initPaymentVo.InvoiceDate = InvoiceDate;
            initPaymentVo.PaymentReceiptDate = PaymentReceiptDate;
            initPaymentVo.NoOfIFTADecal = NoOfIFTADecal;
            initPaymentVo.ElectronicDeliveryType = ElectronicDeliveryType;
            initPaymentVo.ElectronicDeliveryTypeList = ElectronicDeliveryTypeList;
            initPaymentVo.Email = Email;
            initPaymentVo.Fax = Fax;
            initPaymentVo.Printer = Printer;
            initPaymentVo.PrinterList = PrinterList;
            initPaymentVo.EnterpriseEscrowBalance = EnterpriseEscrowBalance;
            initPaymentVo.JavascriptCode = JavascriptCode;
            initPaymentVo.FeeDetailRows = FeeDetailRows;
            return initPaymentVo;
        }



        /// <summary>
        /// Nullable, so an empty field can hold null instead of 0. The digit filter, length cap and
        /// range check all use the AccountNo presets.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Length uses the LegalName preset, and no Display name is set, unlike most fields here.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }

        /// <summary>
        /// Kept as a string even though only digits are allowed, so the "1" default and the Vo
        /// value pass through unchanged. The range check uses the IfFleetNo preset.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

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
        /// Checked with the FleetExpirationYear length and range presets. It is nullable, so an
        /// unset year stays null.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? LicenseYear { get; set; }

        /// <summary>
        /// Digits only and capped by the SupplementNo preset, with no range check or Display name.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }
        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SuppDesc { get; set; }
        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; }


        /// <summary>
        /// Stacks a date mask, length cap, range check, mask-length check and format check on one
        /// input. InvoiceDate and PaymentReceiptDate carry the same set in a different order.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        public DateTime? EffectiveDate { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset invoice number is 0, not null. The lower-case name matches
        /// the property on InitPaymentVo.
        /// </summary>
        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        public int invoiceNbr { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblInvoiceDate", ResourceType = typeof(AppResources))]
        public DateTime? InvoiceDate { get; set; }

        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblPaymentReceiptDate", ResourceType = typeof(AppResources))]
        public DateTime? PaymentReceiptDate { get; set; }


        /// <summary>
        /// Capped at four digits by a literal length rather than a named preset.
        /// </summary>
        [Display(Name = "lblNoofIFTADecal", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public string NoOfIFTADecal { get; set; }


        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }

        /// <summary>
        /// Option list for ElectronicDeliveryType. Both mappings carry it, so the choices travel
        /// with the Vo.
        /// </summary>
        public List<SelectListItemVo> ElectronicDeliveryTypeList { get; set; }

        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }


        /// <summary>
        /// The fax mask and mask-length validator work together, so partial fax input fails the
        /// length check.
        /// </summary>
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string Fax { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(AppResources))]
        public string Printer { get; set; }
        public List<SelectListItemVo> PrinterList { get; set; }


        /// <summary>
        /// Stored as text and checked by cIsAmount, not held as a numeric type.
        /// </summary>
        [Display(Name = "lblEnterpriseEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string EnterpriseEscrowBalance { get; set; }


        /// <summary>
        /// Neither mapping copies this value, so it is lost when the model passes through
        /// InitPaymentVo.
        /// </summary>
        [Display(Name = "lblIftaEscrow", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public string IFTAEscrowBalance { get; set; }

        /// <summary>
        /// Copied unchanged in both mapping directions.
        /// </summary>
        public string JavascriptCode { get; set; }

        /// <summary>
        /// Uses the row type nested in InitPaymentVo, so both mappings can pass the list through
        /// without converting it.
        /// </summary>
        public List<InitPaymentVo.FeeDetailRow> FeeDetailRows { get; set; }

        /// <summary>
        /// Not set by the InitPaymentVo constructor and not copied by toInitPaymentVo.
        /// </summary>
        public IFTASupplementVM iftasupplementVM { get; set; }

    }
}
