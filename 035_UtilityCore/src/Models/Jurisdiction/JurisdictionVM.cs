/*
 * Carries the fields of a jurisdiction screen between controller and view, with no logic of its
 * own. It holds plain properties for contact address, program flags, weight, mileage and vendor
 * values, plus a second set prefixed Add for an address inquiry modal. Each input property pairs a
 * Display attribute, whose Name is a key into AppResources, with c-prefixed input attributes.
 * Nothing in the class checks a value; any limit comes only from those attributes and whatever
 * reads them. SelectListItem lists supply dropdown options for the matching code properties.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.Jurisdiction
{
    public class JurisdictionVM : BaseViewModel
    {

        /// <summary>
        /// Address1, Address2 and City share the argument 40 to cTextBoxMaxlengthAttribute, the
        /// same value the Add-prefixed modal copies below use.
        /// </summary>
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblAddressLine1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Address1 { get; set; }
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblAddressLine2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Address2 { get; set; }
        /// <summary>
        /// Base Jur Flag
        /// </summary>
        [Display(Name = "lblBaseJurisdiction", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool BaseJurF { get; set; }
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblCity", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string City { get; set; }
        /// <summary>
        /// CountryCode takes argument 3, while AddCountryCode below takes 2 with an alphabetic
        /// filter, so the two country fields are not interchangeable.
        /// </summary>
        [cTextBoxMaxlengthAttribute(3)]
        [Display(Name = "lblCountryCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string CountryCode { get; set; }
        /// <summary>
        /// Plain bool with no input attributes; like the other flags here it reads false until
        /// something sets it.
        /// </summary>
        [Display(Name = "lblClearingHouseParticipation", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool CleanerHousePartic { get; set; }
        [Display(Name = "lblDeptName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlengthAttribute(100)]
        public string DeptName { get; set; }
        /// <summary>
        /// The only field in this class that also carries cIsAlphaNumericSpaceValidator, on top of
        /// the argument 55.
        /// </summary>
        [cTextBoxMaxlengthAttribute(55), cIsAlphaNumericSpaceValidator]
        [Display(Name = "lblContactName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Contactname { get; set; }
        /// <summary>
        /// Email, fax and phone take their limits from named MaxLengthType members rather than
        /// literal numbers, so their actual lengths are defined in cTextBoxMaxlengthAttribute, not
        /// here.
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmailAddress", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EmailId { get; set; }
        /// <summary>
        /// FaxNo and Phoneno each stack a Numbers filter, a MaxLengthType value, a matching mask
        /// PatternType and cTextBoxMaskLengthValidator; if the format changes, keep all four in
        /// step.
        /// </summary>
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.Fax), cTextBoxMaskAttribute(cTextBoxMaskAttribute.PatternType.Fax), cTextBoxMaskLengthValidator()]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string FaxNo { get; set; }
        /// <summary>
        /// Ifta Jur Flag
        /// </summary>
        [Display(Name = "lblIFTAJurisdiction", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool IftaJurF { get; set; }
        /// <summary>
        /// Permit Program Flag
        /// </summary>
        public bool PermitF { get; set; }
        /// <summary>
        /// Jur Effective Dt
        /// </summary>
        public DateTime? jurDate { get; set; }
        /// <summary>
        /// Jurisdiction
        /// </summary>

        [Display(Name = "lblJurisdictionCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Juris { get; set; }
        /// <summary>
        /// List Juris Combo Box list
        /// </summary>
        public List<SelectListItem> JurisList { get; set; }
        /// <summary>
        /// Jurisdiction Name
        /// </summary>
        [Display(Name = "lblJurisdictioName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string JurisName { get; set; }
        /// <summary>
        /// LastUserId and LastUserTs have no Display or input attributes; LastUserTs is nullable,
        /// so null means no timestamp has been set.
        /// </summary>
        public string LastUserId { get; set; }
        public DateTime? LastUserTs { get; set; }
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.Phone), cTextBoxMaskAttribute(cTextBoxMaskAttribute.PatternType.Phone), cTextBoxMaskLengthValidator()]
        [Display(Name = "lblPhoneNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Phoneno { get; set; }
        /// <summary>
        /// VendorNbr is int? limited by argument 9. Nine digits top out at 999,999,999, below
        /// int.MaxValue of 2,147,483,647, so the largest allowed value fits. Null stands for an
        /// empty value.
        /// </summary>
        [cTextBoxMaxlengthAttribute(9)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? VendorNbr { get; set; }
        /// <summary>
        /// Zip uses an AlphaNumeric filter and a string type, so letters are accepted alongside
        /// digits.
        /// </summary>
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlengthAttribute(9)]
        [Display(Name = "lblZipCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Zip { get; set; }
        /// <summary>
        /// Tin uses a Numbers filter but stays a string, so leading zeros survive: 012345678 keeps
        /// all nine characters, where an int would hold 12345678.
        /// </summary>
        [cTextBoxMaxlengthAttribute(9)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTin", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Tin { get; set; }
        /// <summary>
        /// AppType holds the selected value and AppTypeList the options. Juris with JurisList and
        /// AddAddType with AddAddTypeList follow the same pairing.
        /// </summary>
        [Display(Name = "lblApplicationType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AppType { get; set; }
        public List<SelectListItem> AppTypeList { get; set; }
        public string dataForTree { get; set; }

        /// <summary>
        ///  SSA Jur Flag
        /// </summary>
        public bool prismF { get; set; }
        public bool BondHolder { get; set; }

        /// <summary>
        /// Heading1 and Heading2 take 70, the largest literal argument in this class after
        /// DeptName's 100.
        /// </summary>
        [cTextBoxMaxlengthAttribute(70)]
        [Display(Name = "lblHeading1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Heading1 { get; set; }
        [cTextBoxMaxlengthAttribute(70)]
        [Display(Name = "lblHeading2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Heading2 { get; set; }
        /// <summary>
        /// MaxWeight follows the VendorNbr pattern: int? with a Numbers filter and argument 9, so
        /// 999,999,999 fits and null means no value.
        /// </summary>
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(9)]
        [Display(Name = "lblMaxWgt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public int? MaxWeight { get; set; }
        [Display(Name = "lblIRPJurisdiction", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool IrpJurF { get; set; }
        [Display(Name = "lblRPCJurisdiction1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public bool RPCJurF { get; set; }
        //Address Inquiry Modal Fields
        public string AddAddType { get; set; }
        public List<SelectListItem> AddAddTypeList { get; set; }
        /// <summary>
        /// AddType has no attributes and no list, unlike AddAddType, which pairs with
        /// AddAddTypeList.
        /// </summary>
        public string AddType { get; set; }
        /// <summary>
        /// AddJurName reuses the JurisName label key lblJurisdictioName. The key must match the
        /// resource entry exactly, spelling included, so both show the same text.
        /// </summary>
        [Display(Name = "lblJurisdictioName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddJurName { get; set; }
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblAddressLine1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddAddress1 { get; set; }
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblAddressLine2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddAddress2 { get; set; }
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblCity", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddCity { get; set; }
        /// <summary>
        /// AddCounty has no counterpart among the main address fields above.
        /// </summary>
        [cTextBoxMaxlengthAttribute(40)]
        [Display(Name = "lblCounty", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddCounty { get; set; }
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlengthAttribute(9)]
        [Display(Name = "lblZipCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddZip { get; set; }
        [cTextBoxMaxlengthAttribute(2)]
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.AlphabeticCharacter)]
        [Display(Name = "lblCountryCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddCountryCode { get; set; }
        public string AddressTypeHeader { get; set; }
        //Estimated Miles
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(9)]
        [Display(Name = "lblZipCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public int CEstimatedMiIrp { get; set; }
        /// <summary>
        /// CEstimatedMiIrp above and CRenEstMiIrp are non-nullable int, unlike VendorNbr and
        /// MaxWeight, so an unset value reads as 0 rather than null.
        /// </summary>
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(9)]
        public int CRenEstMiIrp { get; set; }
        /// <summary>
        /// Kept as a string beside the numeric VendorNbr; a ten-digit value such as 9,999,999,999
        /// would overflow int.
        /// </summary>
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(10)]
        [Display(Name = "lblVendorID", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string VendorID { get; set; }
        /// <summary>
        /// AddressID is a string with a Numbers filter and argument 3, so a value like 007 keeps
        /// its leading zeros.
        /// </summary>
        [cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlengthAttribute(3)]
        [Display(Name = "lblAddressID", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string AddressID { get; set; }
        /// <summary>
        /// The one date entered as a string. It carries date length, mask, format and range
        /// attributes, and this class does no conversion to DateTime, unlike jurDate, which is
        /// already DateTime?.
        /// </summary>
        [Display(Name = "lblWeightEffectiveDate", ResourceType = typeof(Utility.Standard.Resources.AppResources)), cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.Date), cTextBoxMaskAttribute(cTextBoxMaskAttribute.PatternType.Date), cTextBoxMaskLengthValidator(), cIsDateInFormatValidator(), cRange(cRangeAttribute.RangeType.Date)]
        public string MaxWeightEffectiveDate { get; set; }

        /// <summary>
        /// showTreeView defaults to false, like the other bools.
        /// </summary>
        public bool showTreeView { get; set; }
    }
}
