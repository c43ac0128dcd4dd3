/*
 * Holds the state of one large details form as a plain view model derived from BaseViewModel.
 * Scalar properties carry entered values, and many of them are paired with a List<SelectListItem>
 * that supplies the drop-down options for the string holding the chosen value. Attributes from
 * DataAnnotations and Utility.Core.Util declare per-field labels, lengths, character filters,
 * masks and ranges. Apart from the EffDate pass-through and two initialized code fields, nothing
 * here runs logic. Nested row classes model repeating fee, trailer and vehicle rows and a category
 * tree, and every list or reference property starts null because no constructor assigns one.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OPA
{
    public class OPADetailsVM : BaseViewModel
    {
        /// <summary>
        /// The constructor is explicit but empty, so it adds nothing beyond the implicit default;
        /// it gives the model binder a parameterless way to create instances, and all lists and
        /// nested models stay null until something assigns them.
        /// </summary>
        public OPADetailsVM()
        {
        }
        /// <summary>
        /// Addressess is a separate list from VehicleOwnerDetails even though both hold AddressVM,
        /// so filling one never fills the other, and consumers must check for null before
        /// iterating.
        /// </summary>
        public List<AddressVM> Addressess { get; set; }

        /// <summary>
        /// CopyUnitNo and UnitNbr declare the same length type and the same allowed characters
        /// (ASCII letters, digits, '@', '#', space and hyphen), so a value copied between them
        /// passes the same declared checks only while the two attribute sets stay identical.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@# -")]
        public string CopyUnitNo { get; set; }

        /// <summary>
        /// copyVIN allows only ASCII letters and digits, with no space or hyphen, which is the same
        /// set declared on VIN and CopyTrailerVIN.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")]
        public string copyVIN { get; set; }

        /// <summary>
        /// CopyPlateNo, like Plate, declares only a length limit and no character filter, so any
        /// characters are accepted by the attributes shown.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string CopyPlateNo { get; set; }

        /// <summary>
        /// With ResourceType set, the DataAnnotations Display Name is the name of a property looked
        /// up on AppResources, so each label key used in this class must exist there or label
        /// lookup fails at run time.
        /// </summary>
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")]
        public string VIN { get; set; }

        /// <summary>
        /// Can is a nullable int, so empty input binds to null rather than zero; the nine-digit
        /// limit keeps any digits-only value at or below 999,999,999, which is under int.MaxValue
        /// of 2,147,483,647, so a value that passes the declared limits cannot overflow.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public Nullable<int> Can { get; set; }

        /// <summary>
        /// BN and LegalName declare the same 55-character limit and the same business-name
        /// validator, while DbaName and PrimaryContactName use the alphanumeric-space validator
        /// instead.
        /// </summary>
        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string BN { get; set; }

        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string LegalName { get; set; }

        /// <summary>
        /// RegistrantTypeID holds only the chosen option value as a string, and RegistrantTypeList
        /// holds the options; a null list leaves the drop-down with nothing to show.
        /// </summary>
        [Display(Name = "lblRegistrantType", ResourceType = typeof(AppResources))]
        public string RegistrantTypeID { get; set; }
        public List<SelectListItem> RegistrantTypeList { get; set; }

        /// <summary>
        /// The extension is kept in Ext, a separate numeric field of up to five characters, so it
        /// does not count against the 13-character limit declared for PhoneNo.
        /// </summary>
        [Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string PhoneNo { get; set; }

        [Display(Name = "lblExt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Ext { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@# -")]
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        public string UnitNbr { get; set; }
        /// <summary>
        /// _EffDate is the backing field for EffDate and starts null; no other member reads or
        /// writes it.
        /// </summary>
        private string _EffDate = null;
        /// <summary>
        /// These two codes are public fields with initializers rather than properties, so default
        /// ASP.NET Core model binding, which works on properties, leaves them at their initial
        /// values unless code assigns them.
        /// </summary>
        public string NoOfDoorDecalsCode = "OPADDEC";
        public string NoOfWindowDecalsCode = "OPAWDEC";

        /// <summary>
        /// USDOTNo is a string even though only digits are allowed, so leading zeros survive
        /// exactly as typed; the numeric range is declared separately through cRange.
        /// </summary>
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblOwner", ResourceType = typeof(AppResources))]
        public string Owner { get; set; }

        [Display(Name = "lblOwnerPhyAddr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string OwnerPhyAddr { get; set; }

        [Display(Name = "lblOwnerMailAddr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string OwnerMailAddr { get; set; }

        /// <summary>
        /// Year is a digits-only string of at most four characters and is never parsed here, so it
        /// stays distinct from Permityear and modelYear, which carry their own attributes.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        public string Year { get; set; }

        /// <summary>
        /// Make, PermitDtlMakeCd and PermitDtlMakeOther are three independent strings, and nothing
        /// in this class derives one from another or from the CdTblMake options.
        /// </summary>
        [Display(Name = "lblMake", ResourceType = typeof(AppResources))]
        public string Make { get; set; }
        public string PermitDtlMakeCd { get; set; }
        public string PermitDtlMakeOther { get; set; }

        /// <summary>
        /// Plate uses the same PlateNo length type as CopyPlateNo.
        /// </summary>
        [Display(Name = "lblPlate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string Plate { get; set; }

        /// <summary>
        /// BodyType is labelled with the lblVehicleType key and takes its options from
        /// BodyTypeList.
        /// </summary>
        [Display(Name = "lblVehicleType", ResourceType = typeof(AppResources))]
        public string BodyType { get; set; }
        public List<SelectListItem> BodyTypeList { get; set; }

        [Display(Name = "lblRegistrationType", ResourceType = typeof(AppResources))]
        public string RegistrationType { get; set; }
        public List<SelectListItem> RegistrationTypeList { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string DbaName { get; set; }

        /// <summary>
        /// FleetNo combines a digits-only filter, a FleetNo length type and the IfFleetNo range,
        /// all on a string, so it is never parsed into a number here.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        [Display(Name = "lblPermittingPerson", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string PermittingPerson { get; set; }

        [Display(Name = "lblLessee", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string Lessee { get; set; }

        [Display(Name = "lblUnladenWgt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string UnladenWgt { get; set; }

        /// <summary>
        /// LicId is shown with the permit-number label and limited by the PermitNo length type.
        /// </summary>
        [Display(Name = "lblPermitNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string LicId { get; set; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string InvoiceNo { get; set; }

        [Display(Name = "lblSupno", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }

        /// <summary>
        /// supStatus allows only alphabetic characters, up to nine.
        /// </summary>
        [Display(Name = "lblSupStatus", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphabeticCharacter)]
        public string supStatus { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblPermitYear", ResourceType = typeof(AppResources))]
        public string Permityear { get; set; }

        /// <summary>
        /// EffDate is a string with a date mask and display format, so whatever text is bound is
        /// stored as is; no date parsing or validation happens in this property.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public string EffDate
        {
            // The getter returns the backing field unchanged, so an unset EffDate reads back as
            // null.
            get
            {
                return _EffDate;
            }
            // The setter stores the value without trimming or conversion, so null or empty input
            // replaces the previous value directly.
            set 
            {
                _EffDate = value;
            }
        }

        [Display(Name = "lblReceivedDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public string ReceivedDate { get; set; }

        /// <summary>
        /// TotalAmtDue is a non-nullable decimal, so it cannot represent a missing value and reads
        /// 0 when never set; TotalAmount further down is a separate decimal that nothing here keeps
        /// in step with it.
        /// </summary>
        [Display(Name = "lblTotalAmountDue", ResourceType = typeof(AppResources))]
        [cIsAmount]
        public decimal TotalAmtDue { get; set; }

        [Display(Name = "lblEDC", ResourceType = typeof(AppResources))]
        public string EDC { get; set; }

        /// <summary>
        /// delEmail and Email share the lblEmail label and the Email length type but are
        /// independent properties, so setting one leaves the other unchanged.
        /// </summary>
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string delEmail { get; set; }

        /// <summary>
        /// delFax and Fax likewise share the lblFaxNo label, the Fax length type, the Fax mask and
        /// the mask length validator.
        /// </summary>
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string delFax { get; set; }

        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }

        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string Fax { get; set; }

        /// <summary>
        /// These address strings are kept as raw text and are not tied to the AddressVM lists by
        /// any code in this class.
        /// </summary>
        public string HdnAddressString { get; set; }
        public string HdnPhyAddValidate { get; set; }
        public string HdnMailAddValidate { get; set; }
        public string HdnVehAddressString { get; set; }
        public string HdnVehAddValidate { get; set; }

        public List<SelectListItem> EDCList { get; set; }
        public List<SelectListItem> CvorRinList { get; set; }
        /// <summary>
        /// CommentsVM1 and CommentsVM2 are two independent comment models that both start null.
        /// </summary>
        public CommentsVM CommentsVM1 { get; set; }
        public CommentsVM CommentsVM2 { get; set; }

        /// <summary>
        /// VINOverride, hfVINValidated and VisiblePnlOverride are separate values; nothing here
        /// sets one from another.
        /// </summary>
        public bool VINOverride { get; set; }
        public string VinDecoderModalPopupContent { get; set; }
        public bool IsShowVinDecoderModalPopup { get; set; }
        public List<SelectListItem> CdTblMake { get; set; }

        /// <summary>
        /// modelYear and CopyTrailerModelYear declare the same attribute set, including the
        /// VehModelYear range.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblModelYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.VehModelYear)]
        public string modelYear { get; set; }

        public string Printer { get; set; }
        public List<SelectListItem> vehOwnershipList { get; set; }
        public string Ownership { get; set; }

        /// <summary>
        /// A two-character digits-only limit allows seat counts from 0 to 99.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblSeats", ResourceType = typeof(AppResources))]
        public string VehDtlSeats { get; set; }

        /// <summary>
        /// Value allows up to 1000 characters of decimal-number input but stays a string, so no
        /// numeric conversion or rounding happens here.
        /// </summary>
        [Display(Name = "lblValue", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1000)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string Value { get; set; }

        public string NADAHdnFld { get; set; }
        public string hfVINValidated { get; set; }
        public bool VisiblePnlOverride { get; set; }

        [Display(Name = "lblVehiclePortionofPermit", ResourceType = typeof(AppResources))]
        public string VehiclePortionOfPermit { get; set; }

        [Display(Name = "lblBillofSale", ResourceType = typeof(AppResources))]
        public string BillOfSale { get; set; }

        [Display(Name = "lblSwornAffidavit", ResourceType = typeof(AppResources))]
        public string SwornAffidavit { get; set; }

        [Display(Name = "lblSupDocument", ResourceType = typeof(AppResources))]
        public string SupDocument { get; set; }

        [Display(Name = "lblOther", ResourceType = typeof(AppResources))]
        public string Other { get; set; }

        /// <summary>
        /// DocumentStatusList sits alongside five document-specific lists, and each document string
        /// can be matched against its own list.
        /// </summary>
        public List<SelectListItem> DocumentStatusList { get; set; }
        public List<SelectListItem> VehiclePermitList { get; set; }
        public List<SelectListItem> BillofSaleList { get; set; }
        public List<SelectListItem> SwornAffidavitList { get; set; }
        public List<SelectListItem> SupDocumentList { get; set; }
        public List<SelectListItem> OtherList { get; set; }
        public List<SelectListItem> LoadApplicationList { get; set; }
        public string sender_button { get; set; }

        [cTextBoxMaxlength(80)]
        [Display(Name = "lblOrigin", ResourceType = typeof(AppResources))]
        public string Origin { get; set; }

        [cTextBoxMaxlength(80)]
        [Display(Name = "lblDestination", ResourceType = typeof(AppResources))]
        public string Destination { get; set; }

        /// <summary>
        /// NumberOfPermits is stored as a string and its options come from NumberOfPermitsList.
        /// </summary>
        [Display(Name = "lblNumberOfPermits", ResourceType = typeof(AppResources))]
        public string NumberOfPermits { get; set; }
        public List<SelectListItem> NumberOfPermitsList { get; set; }

        [Display(Name = "lblHandIssued", ResourceType = typeof(AppResources))]
        public bool HandIssuedF { get; set; }

        /// <summary>
        /// HandIssuedNbr is stored independently of HandIssuedF, so nothing here clears the number
        /// when the flag is false.
        /// </summary>
        [Display(Name = "lblHandIssuedNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string HandIssuedNbr { get; set; }

        /// <summary>
        /// With a one-character limit, any option in ExemptionTypeList whose value is longer than
        /// one character would exceed the length declared here.
        /// </summary>
        [Display(Name = "lblExempt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        public string ExemptionType { get; set; }
        public List<SelectListItem> ExemptionTypeList { get; set; }

        [Display(Name = "lblCommodity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(60)]
        public string Commodity { get; set; }

        [Display(Name = "lblCitation", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        public string CitationNbr { get; set; }

        [Display(Name = "lblDriverName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DriverName { get; set; }

        /// <summary>
        /// OverWeightAmt is a digits-only string of up to nine characters, so its largest value is
        /// 999,999,999.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAmountOverweight", ResourceType = typeof(AppResources))]
        public string OverWeightAmt { get; set; }

        /// <summary>
        /// OverWeightType has the same one-character limit as ExemptionType, and it applies to any
        /// value chosen from OverWeightTypeList.
        /// </summary>
        [Display(Name = "lblOverweightType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(1)]
        public string OverWeightType { get; set; }
        public List<SelectListItem> OverWeightTypeList { get; set; }

        [Display(Name = "lblPermitStatus", ResourceType = typeof(AppResources))]
        public string PermitStatus { get; set; }
        public List<SelectListItem> PermitStatusList { get; set; }

        public string PreviousPermitNbr { get; set; }

        [Display(Name = "lblManifestNbr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(12)]
        public string ManifestNbr { get; set; }

        /// <summary>
        /// RegistrationYear is a nullable Int16 whose maximum is 32,767, so a four-digit year fits;
        /// empty input binds to null.
        /// </summary>
        [Display(Name = "lblRegistrationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public Nullable<System.Int16> RegistrationYear { get; set; }

        /// <summary>
        /// EpaNbr allows up to 12 alphanumeric characters.
        /// </summary>
        [Display(Name = "lblEpaNbr", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(12)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string EpaNbr { get; set; }

        [Display(Name = "lblShippingName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string ShippingName { get; set; }

        /// <summary>
        /// VendorF and TIN are stored independently, so TIN keeps its value whatever the flag is
        /// set to.
        /// </summary>
        [Display(Name = "lblVendor", ResourceType = typeof(AppResources))]
        public bool VendorF { get; set; }
        public string TIN { get; set; }

        [Display(Name = "lblPrimaryContactName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string PrimaryContactName { get; set; }

        /// <summary>
        /// Duration is the selected option string, while HdnDurationInDays is a separate int that
        /// defaults to 0 and is not computed from Duration here.
        /// </summary>
        [Display(Name = "lblDuration", ResourceType = typeof(AppResources))]
        public string Duration { get; set; }
        public List<SelectListItem> DurationList { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string TransactionType { get; set; }

        /// <summary>
        /// GVW holds a chosen option, GVWTxt a free digits-only entry of up to nine characters, and
        /// GVWList the options; the class does not reconcile GVW with GVWTxt.
        /// </summary>
        public string GVW { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public string GVWTxt { get; set; }

        public List<SelectListItem> GVWList { get; set; }
        public string TitleJur { get; set; }
        public List<SelectListItem> TitleJurList { get; set; }
        /// <summary>
        /// The owner address is split into separate strings with no validation attributes, and
        /// ValidAddrInd is a plain string rather than a bool.
        /// </summary>
        public string OwnerStreet { get; set; }
        public string OwnerZip { get; set; }
        public string OwnerJur { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerCounty { get; set; }
        public string OwnerCountry { get; set; }
        public string ValidAddrInd { get; set; }
        public List<SelectListItem> OwnerJurList { get; set; }

        public List<AddressVM> VehicleOwnerDetails { get; set; }
        public int HdnDurationInDays { get; set; }

        /// <summary>
        /// FeeDetailRows and HdnFeeDetailRows use the same row type but are separate lists, so
        /// changes to rows in one are not reflected in the other.
        /// </summary>
        public List<OPADetailsVM.FeeDetailRow> FeeDetailRows { get; set; }
        public List<OPADetailsVM.FeeDetailRow> HdnFeeDetailRows { get; set; }
        /// <summary>
        /// The two waive flags are plain booleans with no link to the WaiveF values inside the fee
        /// rows.
        /// </summary>
        public bool hdnWaiveF1 { get; set; }
        public bool hdnWaiveF2 { get; set; }
        public List<SelectListItem> CdTblTrailerMake { get; set; }
        public string AddHdnFld { get; set; }

        /// <summary>
        /// CopyTrailerMake reuses the lblMake label, so it is shown with the same text as Make.
        /// </summary>
        [Display(Name = "lblMake", ResourceType = typeof(AppResources))]
        public string CopyTrailerMake { get; set; }
        public string PermitDtlTrailerMakeCd { get; set; }
        public string PermitDtlTrailerMakeOther { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")]
        public string CopyTrailerVIN { get; set; }
        /// <summary>
        /// hdnCopyTrailerVIN carries no filter or length attribute, unlike CopyTrailerVIN.
        /// </summary>
        public string hdnCopyTrailerVIN { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblModelYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.VehModelYear)]
        public string CopyTrailerModelYear { get; set; }

        /// <summary>
        /// VehDtlMakeOther allows up to 80 characters.
        /// </summary>
        [cTextBoxMaxlength(80)]
        public string VehDtlMakeOther { get; set; }
        public string TrlMake { get; set; }
        public bool TrlVINOverride { get; set; }
        public string hfTrlVINValidated { get; set; }

        public List<OPADetailsVM.TrailerDetailRow> TrailerDetailRows { get; set; }

        /// <summary>
        /// VehicalDetailRows and VehicleDetailRows hold two different nested types, so data in one
        /// list is not visible through the other.
        /// </summary>
        public List<OPADetailsVM.VehicalDetailRow> VehicalDetailRows { get; set; }

        public List<OPADetailsVM.VehicleDetailRow> VehicleDetailRows { get; set; }

        /// <summary>
        /// InsuranceDetailRows and InsuranceRelationRows share InsuranceDetailRowVM but are
        /// separate lists.
        /// </summary>
        public List<InsuranceDetailRowVM> InsuranceDetailRows { get; set; }

        public List<InsuranceDetailRowVM> InsuranceRelationRows { get; set; }

        /// <summary>
        /// removeIndex is a string, so any code using it as a list position has to parse it first
        /// and deal with empty or non-numeric text.
        /// </summary>
        public string removeIndex {get; set;}

        public string ErrorMessage { get; set; }

        /// <summary>
        /// BadgeNo and PermitLocId are non-nullable ints, so an unset value reads 0.
        /// </summary>
        public int BadgeNo { get; set; }

        public int PermitLocId { get; set; }

        public bool feeOverrideCmntVisible { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblWgtIncreasedTo", ResourceType = typeof(AppResources))]
        public string selPermitTypeInquiry { get; set; }

        /// <summary>
        /// WgtIncreasedTo, WgtIncreasedToTxt and WgtIncreasedToList follow the same pattern as the
        /// GVW trio: a chosen value, a free digits-only entry of up to nine characters, and the
        /// options.
        /// </summary>
        public string WgtIncreasedTo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public string WgtIncreasedToTxt { get; set; }

        public List<SelectListItem> WgtIncreasedToList { get; set; }
        /// <summary>
        /// The audit values, including the timestamps, are kept as strings, so no date parsing or
        /// time-zone handling happens in this model.
        /// </summary>
        public string LastUpdatedUserId { get; set; }

        public string LastUpdatedTimeTs { get; set; }

        public string OfficeId { get; set; }

        public string CreateUserId { get; set; }

        public string CreateTs { get; set; }

        #region

		/// <summary>
		/// This group holds authority, insurance, decal and rating fields; TemporaryAuthority and
		/// the three carrier flags are independent booleans, so several can be true at once.
		/// </summary>
		[Display(Name = "lblTemporaryAuthority", ResourceType = typeof(AppResources))]
		public bool TemporaryAuthority { get; set; }
        public string hdnTypeofAuthority { get; set; }
        public bool CommonCarrier { get; set; }
        public bool Baggage { get; set; }
        public bool ContractCarrier { get; set; }
        public string OperatingAuthorityType { get; set; }
        public List<SelectListItem> OperatingAuthorityTypeList { get; set; }
        public string TypeofAuthority { get; set; }
        
		[Display(Name = "lblTypeofAuthority", ResourceType = typeof(AppResources))]
		public List<SelectListItem> TypeofAuthorityList { get; set; }
        public string CarrierType { get; set; }
        public List<SelectListItem> CarrierTypeList { get; set; }
        public string HouseholdGoods { get; set; }
        public List<SelectListItem> HouseholdGoodsList { get; set; }
        public string FormType { get; set; }
        public List<SelectListItem> FormTypeList { get; set; }
        public string CoverageType { get; set; }
        public List<SelectListItem> CoverageTypeList { get; set; }
        public string PublicLiabilityAndPropertyDamageInsurance { get; set; }
        public List<SelectListItem> PublicLiabilityAndPropertyDamageInsuranceList { get; set; }
        public bool HazardousMaterial { get; set; }
        /// <summary>
        /// The door-decal count, fee and total amount are separate strings, and nothing here
        /// multiplies the count by the fee; for example, a count of 3 leaves the total unchanged
        /// until other code sets it.
        /// </summary>
        public string NoOfDoorDecalsTotalAmount { get; set; }
       
		/// <summary>
		/// A four-character digits-only limit allows decal counts from 0 to 9999.
		/// </summary>
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlength(4)]
		public string NoOfDoorDecalsCount { get; set; }
        public string NoOfDoorDecalsFee { get; set; }
        /// <summary>
        /// NoOfDoorDecalsWaiveF is stored apart from the fee strings, so setting it does not zero
        /// any amount here.
        /// </summary>
        public bool NoOfDoorDecalsWaiveF { get; set; }
       
		/// <summary>
		/// The window-decal fields mirror the door-decal fields, with the same four-digit count
		/// limit and no derived totals.
		/// </summary>
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlength(4)]
		public string NoOfWindowDecalsCount { get; set; }
        public string NoOfWindowDecalsFee { get; set; }
        public string NoOfWindowDecalsTotalAmount { get; set; }
        public bool NoOfWindowDecalsWaiveF { get; set; }
        /// <summary>
        /// TotalAmount is a decimal that defaults to 0 and is not summed from the decal totals
        /// here.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public string InsuranceCompany { get; set; }
        
		/// <summary>
		/// CoverageLiabilityLimit allows digits only but declares no maximum length, so a long
		/// value is still accepted as a string.
		/// </summary>
		[Display(Name = "lblCoverageLiabilityLimit", ResourceType = typeof(AppResources))]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		public string CoverageLiabilityLimit { get; set; }
        public string PolicyNumber { get; set; }
        
		/// <summary>
		/// CopyVehicleWeight is a nullable int limited to six digits, so its largest value is
		/// 999,999, well within int range.
		/// </summary>
		[Display(Name = "lblWeight", ResourceType = typeof(AppResources))]
		[cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cTextBoxMaxlength(6)]
		public int? CopyVehicleWeight { get; set; }
        
		[Display(Name = "lblCancellationDate", ResourceType = typeof(AppResources))]
		[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
		[cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
		public string CancellationDate { get; set; }
        public bool ElectronicRenewal { get; set; }
        public bool SafetyRated { get; set; }
       
		/// <summary>
		/// RatingDate combines a format validator, a Date range, a 10-character limit, a date mask
		/// and a display format, so it has more checks declared on it than the other date strings
		/// such as CancellationDate.
		/// </summary>
		[cIsDateInFormatValidator]
		[cRange(cRangeAttribute.RangeType.Date)]
		[cTextBoxMaxlength(10)]
		[Display(Name = "lblDate", ResourceType = typeof(AppResources))]
		[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
		[cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
		public string RatingDate { get; set; }
        public string Rating { get; set; }
        /// <summary>
        /// ClassAndDiv holds the root level of a Category tree, while NotProfitGroup is a flat list
        /// of NPGGroup entries with no children.
        /// </summary>
        public List<OPADetailsVM.Category> ClassAndDiv { get; set; }
        public string licExpDt { get; set; }
        public List<SelectListItem> RatingList { get; set; }
        public List<OPADetailsVM.NPGGroup> NotProfitGroup { get; set; }
        /// <summary>
        /// isOPAInquiry is a plain flag; nothing in this class changes behaviour based on it.
        /// </summary>
        public bool isOPAInquiry { get; set; }
        #endregion
        /// <summary>
        /// LicenseStatus holds the chosen value for LicenseStatusList, following the same pairing
        /// as the other drop-downs.
        /// </summary>
        public string LicenseStatus { get; set; }
        public List<SelectListItem> LicenseStatusList { get; set; }

        public string SuppDesc { get; set; }
        /// <summary>
        /// FeeDetailRow is one fee line, and all of its values are stored exactly as set.
        /// </summary>
        public class FeeDetailRow
        {
            public FeeDetailRow()
            {
            }

            public decimal FeeAmount { get; set; }

            public string FeeCode { get; set; }

            public string FeeDescription { get; set; }

            /// <summary>
            /// OriginalFeeAmount is stored alongside FeeAmount, so the two can differ; nothing here
            /// copies one into the other.
            /// </summary>
            public decimal OriginalFeeAmount { get; set; }

            public string SrvFeeType { get; set; }

            /// <summary>
            /// count is a digits-only string rather than a number, so code that multiplies with it
            /// has to parse it first and handle empty text.
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            public string count { get; set; }

            /// <summary>
            /// TotalDue is not derived from FeeAmount and count in this class; for example,
            /// FeeAmount 10 with count "2" leaves TotalDue at 0 until other code sets it.
            /// </summary>
            public decimal TotalDue { get; set; }

            /// <summary>
            /// WaiveF is stored per row and does not change FeeAmount or TotalDue by itself.
            /// </summary>
            public bool WaiveF { get; set; }
        }

        /// <summary>
        /// TrailerDetailRow stores every trailer value, including year, value and weight, as a
        /// string, so none are parsed or range-checked here.
        /// </summary>
        public class TrailerDetailRow
        {
            public TrailerDetailRow()
            {
            }

            public string TrailerMake { get; set; }

            public string TrailerMakeOther { get; set; }

            public string TrailerVIN { get; set; }

            public string TrailerModelYear { get; set; }

            public string TrailerType { get; set; }

            public string TrailerValue { get; set; }

            public string TrailerWeight { get; set; }

            public string TrailerOwnership { get; set; }

            public string TrailerHazardousMaterial { get; set; }
        }

        /// <summary>
        /// VehicalDetailRow and VehicleDetailRow are distinct types; the second adds VehicleSeats
        /// and VehicleOwnershipValue, so the two are not interchangeable.
        /// </summary>
        public class VehicalDetailRow
        {
            public VehicalDetailRow()
            {
            }

            public string VehicalVIN { get; set; }

            public string VehicalYear { get; set; }

            public string VehicalType { get; set; }

            public string VehicalMake { get; set; }

            public string VehicalMakeOther { get; set; }

            public string VehicalValue { get; set; }

            public string VehicalWeight { get; set; }

            public string VehicalOwnership { get; set; }

            public string VehicalHazardousMaterial { get; set; }

            public string LicenseNbr { get; set; }

            public string AnnualInspection { get; set; }
           
        }

        /// <summary>
        /// VehicleDetailRow keeps both VehicleOwnership and VehicleOwnershipValue as independent
        /// strings.
        /// </summary>
        public class VehicleDetailRow
        {
            public VehicleDetailRow()
            {
            }

            public string VehicleVIN { get; set; }

            public string VehicleYear { get; set; }

            public string VehicleType { get; set; }

            public string VehicleMake { get; set; }

            public string VehicleMakeOther { get; set; }

            public string VehicleValue { get; set; }

            public string VehicleSeats { get; set; }

            public string VehicleWeight { get; set; }

            public string VehicleOwnership { get; set; }

            public string VehicleOwnershipValue { get; set; }

            public string VehicleHazardousMaterial { get; set; }

            public string LicenseNbr { get; set; }

            public string AnnualInspection { get; set; }
        }

        /// <summary>
        /// Category is one node of a recursive tree built through Childs, with a selection flag on
        /// each node.
        /// </summary>
        public class Category
        {
            public string Value { get; set; }

            public string Text { get; set; }

            public string Pid { get; set; }

            public bool selected { get; set; }

            /// <summary>
            /// Childs starts null and is virtual; nothing here limits the depth of the tree or
            /// stops a node from appearing under itself, so recursive walks over it need their own
            /// guards.
            /// </summary>
            public virtual List<OPADetailsVM.Category> Childs { get; set; }


           
        }

        /// <summary>
        /// NPGGroup is a flat selectable option with Value, Text and a selected flag, and it has no
        /// child list, unlike Category.
        /// </summary>
        public class NPGGroup
        {
            public string Value { get; set; }
            public string Text { get; set; }
            public bool selected { get; set; }
        }
    }
}
