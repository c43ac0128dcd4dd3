/*
 * Carries the fields of a house movers license screen between controller and view: customer
 * identity and contact data, yes/no answers, organization, insurance, fee and vehicle rows,
 * comments and audit values. Most scalar properties carry a Display attribute whose Name is a key
 * looked up in AppResources, plus attributes from Utility.Core.Util for length, character filter,
 * mask or range. Each dropdown is a List<SelectListItem> of options paired with a string that
 * receives the chosen value. A select element posts back only that value, so the option lists must
 * be filled again before the view is shown again. The class stores values and has no other logic.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Standard.Resources;
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.OPA
{
    public class HouseMoversLicenseDetailVM : BaseViewModel
    {
        #region Private Variables
        /// <summary>
        /// Backing field for EffDate; it starts null, so an effective date that was never set reads
        /// as null rather than as an empty string.
        /// </summary>
        private string _EffDate = null;
        #endregion
        #region Properties
        /// <summary>
        /// A nullable int lets an empty account box bind to null instead of failing; the nine-digit
        /// cap keeps any entry, at most 999999999, below int's maximum of 2147483647.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? Can { get; set; }

        [Display(Name = nameof(AppResources.lblCustomerName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string LegalName { get; set; }

        public string DbaName { get; set; }

        /// <summary>
        /// Kept as a string rather than a number, unlike Can, so the value is stored exactly as
        /// typed, leading zeros included.
        /// </summary>
        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(Utility.Core.Util.cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        public List<AddressVM> Addressess { get; set; }

        [Display(Name = nameof(AppResources.lblCompanyPrimaryContactName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string PrimaryContactName { get; set; }

        [Display(Name = nameof(AppResources.lblPhoneNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(Utility.Core.Util.cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string PhoneNo { get; set; }

        [Display(Name = nameof(AppResources.lblExt), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(5)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Ext { get; set; }

        [Display(Name = nameof(AppResources.lblFax), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(Utility.Core.Util.cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string Fax { get; set; }

        [Display(Name = nameof(AppResources.lblEmail), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }

        /// <summary>
        /// A short is enough here: any four-digit year, at most 9999, fits under short's maximum of
        /// 32767, and being nullable it binds to null when the box is empty.
        /// </summary>
        [Display(Name = nameof(AppResources.lblRegistrationYear), ResourceType = typeof(AppResources))]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(Utility.Core.Util.cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? HMLRegistrationYear { get; set; }

        /// <summary>
        /// Options for the business type dropdown, whose chosen value lands in HMLBusinessType; the
        /// operation type, worker compensation, eighteen-year-old, driving license and experience
        /// properties follow the same list-plus-string pattern.
        /// </summary>
        public List<SelectListItem> HMLBusinessTypeList { get; set; }

        [Display(Name = nameof(AppResources.lblBusinessType), ResourceType = typeof(AppResources))]
        public string HMLBusinessType { get; set; }

        public List<SelectListItem> HMLOperationTypeList { get; set; }

        [Display(Name = nameof(AppResources.lblOperationType), ResourceType = typeof(AppResources))]
        public string HMLOperationType { get; set; }

        public List<SelectListItem> HMLWorkerCompensationList { get; set; }

        [Display(Name = nameof(AppResources.lbWorkerCompensation), ResourceType = typeof(AppResources))]
        public string HMLWorkerCompensation { get; set; }

        /// <summary>
        /// OrganizationDetail and OrganizationDetailRows share one type, so a single entry can be
        /// moved into or out of the row list without conversion.
        /// </summary>
        public OrganizationDetailsVM OrganizationDetail { get; set; }

        public List<OrganizationDetailsVM> OrganizationDetailRows { get; set; }

        public List<SelectListItem> IsEighteenyearoldList { get; set; }

        public string IsEighteenyearold { get; set; }

        public List<SelectListItem> ValidCommercialDrivingLicenseList { get; set; }

        public string ValidCommercialDrivingLicense { get; set; }

        public List<SelectListItem> Have24monthExperienceList { get; set; }

        public string Have24monthExperience { get; set; }

        /// <summary>
        /// Both insurance lists use InsuranceDetailRowVM, so rows can be copied from one to the
        /// other directly.
        /// </summary>
        public List<InsuranceDetailRowVM> InsuranceDetailRows { get; set; }

        public List<InsuranceDetailRowVM> InsuranceRelationRows { get; set; }

        public List<OPADetailsVM.FeeDetailRow> FeeDetailRows { get; set; }

        /// <summary>
        /// Same row type as FeeDetailRows, holding a second fee list kept apart from the first.
        /// </summary>
        public List<OPADetailsVM.FeeDetailRow> HdnFeeDetailRows { get; set; }

        [Display(Name = nameof(AppResources.lblVin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", (string)null)]
        public string VIN { get; set; }

        public string HdnVIN { get; set; }
        /// <summary>
        /// Year and modelYear share the lblYear label but differ in rules: Year is capped at four
        /// characters with no range, while modelYear uses the FleetExpirationYear length and the
        /// VehModelYear range.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblYear), ResourceType = typeof(AppResources))]
        public string Year { get; set; }

        [cTextBoxMaxlength(80)]
        public string VehDtlMakeOther { get; set; }

        [Display(Name = nameof(AppResources.lblMake), ResourceType = typeof(AppResources))]
        public string Make { get; set; }

        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.LicenseNo)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string LicenseNumber { get; set; }

        /// <summary>
        /// Non-nullable, so it is false whenever no value is bound.
        /// </summary>
        public bool AnnualVehicleInspection { get; set; }

        /// <summary>
        /// The list and the single VehicleDetail share the OPADetailsVM.VehicleDetailRow type, so
        /// one row can be held apart from the list and added to it without conversion.
        /// </summary>
        public List<OPADetailsVM.VehicleDetailRow> VehicleDetailRows { get; set; }

        public OPADetailsVM.VehicleDetailRow VehicleDetail { get; set; }

        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(Utility.Core.Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblYear), ResourceType = typeof(AppResources))]
        [cRange(Utility.Core.Util.cRangeAttribute.RangeType.VehModelYear)]
        public string modelYear { get; set; }

        public List<SelectListItem> CdTblMake { get; set; }

        public string PermitDtlMakeCd { get; set; }

        public string PermitDtlMakeOther { get; set; }

        [Display(Name = nameof(AppResources.lblEDC), ResourceType = typeof(AppResources))]
        public string EDC { get; set; }

        public List<SelectListItem> EDCList { get; set; }

        public string HdnPhyAddValidate { get; set; }

        public string HdnMailAddValidate { get; set; }

        /// <summary>
        /// delEmail and delFax repeat the input rules of Email and Fax on a second pair of fields;
        /// delFax is labelled with lblFaxNo, while Fax uses lblFax.
        /// </summary>
        [Display(Name = nameof(AppResources.lblEmail), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string delEmail { get; set; }

        [Display(Name = nameof(AppResources.lblFaxNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(Utility.Core.Util.cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string delFax { get; set; }

        public string Printer { get; set; }

        public CommentsVM CommentsVM1 { get; set; }

        /// <summary>
        /// It carries only mask and display format attributes; unlike the insurance dates in
        /// InsuranceDetailVM, it has no cIsDateInFormatValidator or date cRange. The accessors only
        /// read and write _EffDate, so it acts like an auto-property, and any conversion added to
        /// them would run on every bind and every read.
        /// </summary>
        [Display(Name = nameof(AppResources.lblEffectiveDate), ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        public string EffDate
        {
            get
            {
                return _EffDate;
            }
            set
            {
                _EffDate = value;
            }
        }

        public string licExpDt { get; set; }

        public bool isHousemoverInquiry { get; set; }

        /// <summary>
        /// The audit values are kept as text; this class does no parsing or formatting of them.
        /// </summary>
        public string LastUpdatedUserId { get; set; }

        public string LastUpdTs { get; set; }

        public string OfficeId { get; set; }

        public string CreateUserId { get; set; }

        public string CreateTs { get; set; }

        public string LicenseStatus { get; set; }

        /// <summary>
        /// Options for the license status dropdown; the chosen value binds to LicenseStatus above.
        /// </summary>
        public List<SelectListItem> LicenseStatusList { get; set; }
        public string SuppDesc { get; set; }

        public string SuppStatus { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor sets nothing, so every list and nested model, including Addressess, the
        /// option lists, the row lists, OrganizationDetail, VehicleDetail and CommentsVM1, starts
        /// null and must be assigned or checked before use.
        /// </summary>
        public HouseMoversLicenseDetailVM()
        {
        }
        #endregion

    }
}
