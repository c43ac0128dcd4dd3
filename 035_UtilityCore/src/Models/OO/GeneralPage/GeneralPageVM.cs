/*
 * Backs the general details page of a permit account. It holds a physical address, two address
 * groups, insurance, contact, permit request and status fields, visibility flags and audit values.
 * Most dropdowns come as a pair: a string that holds the selected Value and a List<SelectListItem>
 * of options, such as MJur with MJurList. Numbers and dates are strings, so conversion happens
 * outside this class. Some backing fields start with defaults, and a SessionContext is attached by
 * method so that model binding never sets it.
 */
using System.Collections.Generic;
using Utility.Core.Models.Comments;
using static Utility.Core.Models.OO.OOPermitDef.OOPermitDefGeneralVM;
using Utility.Core.Models.OO.Vehicle;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Util;

namespace Utility.Core.Models.OO.GeneralPage
{
    public class GeneralPageVM : AccountSectionBase
    {
        /// <summary>
        /// A field, not a property, so a model bound from a post has it null. setSessionContext has
        /// to be called again before getSessionContext returns anything.
        /// </summary>
        private SessionContext sessionContext;

        public string PermitCategory { get; set; }

        /// <summary>
        /// Not created here, so it is null until assigned or until binding finds values under the
        /// PhysicalAddress prefix.
        /// </summary>
        public OOAddressVM PhysicalAddress { get; set; }

        /// <summary>
        /// MailingAddress holds the Value picked from MailingAddressList. The list holds options
        /// only and is filled outside this class.
        /// </summary>
        public string MailingAddress { get; set; }
        public List<SelectListItem> MailingAddressList { get; set; }

        /// <summary>
        /// The M-prefixed fields form one address group: street, jurisdiction with its option list,
        /// city, zip, county and country. cTextBoxMaxlength gets 50 for street, 22 for city, 9 for
        /// zip and 2 for country.
        /// </summary>
        [Display(Name = "lblStreet1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string MAddrLine1 { get; set; }

        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        public string MJur { get; set; }
        public List<SelectListItem> MJurList { get; set; }

        [Display(Name = "lblCity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(22)]
        public string MCity { get; set; }

        /// <summary>
        /// Zip uses the AlphaNumeric filter rather than Numbers, so it is not limited to digits the
        /// way the phone fields are.
        /// </summary>
        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string MZip { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        public string MCounty { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        public string MCountry { get; set; }

        public string ServiceLocation { get; set; }
        public List<SelectListItem> ServiceLocationList { get; set; }


        
        /// <summary>
        /// The I-prefixed fields repeat the M-prefixed group attribute for attribute. Changing one
        /// group's limits does not carry over to the other.
        /// </summary>
        [Display(Name = "lblStreet1", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string IAddrLine1 { get; set; }

        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        public string IJur { get; set; }
        public List<SelectListItem> IJurList { get; set; }

        [Display(Name = "lblCity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(22)]
        public string ICity { get; set; }

        [Display(Name = "lblZipCode", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string IZip { get; set; }

        [Display(Name = "lblCounty", ResourceType = typeof(AppResources))]
        public string ICounty { get; set; }

        [Display(Name = "lblCountry", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        public string ICountry { get; set; }

        [Display(Name = "lblInsuranceCarrier", ResourceType = typeof(AppResources))]
        public string InsCompanyName { get; set; }

        [Display(Name = "lblPolicyNumber", ResourceType = typeof(AppResources))]
        public string InsPolicyNbr { get; set; }

        /// <summary>
        /// InsExpDt carries the same six date attributes as StartDate and EndDate, listed in a
        /// different order.
        /// </summary>
        [Display(Name = "lblExpirationDate", ResourceType = typeof(AppResources))]
		[cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
		[cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
		[cRange(Util.cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string InsExpDt { get; set; }
        
        /// <summary>
        /// Stays a string under the DecimalNumbers filter, with a CombineLiability length preset.
        /// Any numeric conversion happens outside this class.
        /// </summary>
        [Display(Name = "lblCombineLiability", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CombineLiability)]
		[cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
		public string CombLiability { get; set; }

        /// <summary>
        /// ContactName is the pick from ContactNameList, and ContactNameOther is a separate
        /// free-text field. Deciding which of the two applies happens outside this class.
        /// </summary>
        public string ContactName { get; set; }
        public List<SelectListItem> ContactNameList { get; set; }

        [Display(Name = "lblContactName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string ContactNameOther { get; set; }

        public string ContactType { get; set; }

        /// <summary>
        /// BusinessPhoneNo and CellPhoneNo share the Numbers filter, the Phone mask, a literal 12
        /// for cTextBoxMaxlength and the mask-length validator.
        /// </summary>
        [Display(Name = "lblPrimaryPhoneNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string BusinessPhoneNo { get; set; }

        /// <summary>
        /// ext is held apart from the phone numbers. It uses the Numbers filter and a literal 5 for
        /// cTextBoxMaxlength.
        /// </summary>
        [Display(Name = "lblExt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(5)]
        public string ext { get; set; }

        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }

        [Display(Name = "lblAlternatePhoneNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string CellPhoneNo { get; set; }

        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string FaxNo { get; set; }

        /// <summary>
        /// PermitName, PermitTypeSub and FeesClass each pair a selected-value string with an option
        /// list named after it plus List.
        /// </summary>
        public string PermitName { get; set; }
        public List<SelectListItem> PermitNameList { get; set; }

        public string Other { get; set; }

        public string PermitRqsted { get; set; }

        public string PermitType { get; set; }

        public string PermitTypeSub { get; set; }
        public List<SelectListItem> PermitTypeSubList { get; set; }

        public string TransactionType { get; set; }

        public string OriginalApplicationNbr { get; set; }

        public string FeesClass { get; set; }
        public List<SelectListItem> FeesClassList { get; set; }

        /// <summary>
        /// NoOfPermitsRqd uses the FleetNo presets for both its length and its range.
        /// </summary>
        [Display(Name = "lblNoOfPermitsReq", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(Util.cRangeAttribute.RangeType.FleetNo)]
        public string NoOfPermitsRqd { get; set; }

        /// <summary>
        /// Passes literal bounds 1000 and 138000 to cRange rather than a RangeType preset.
        /// </summary>
        [Display(Name = "lblGVWAppliedFor", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.GVWAplied)]
        [cRange(1000, 138000)]
        public string GVWAppliedFor { get; set; }

        /// <summary>
        /// Passes 0.01 and 9999999.99 to cRange, so the lower bound sits above zero rather than at
        /// it.
        /// </summary>
        [Display(Name = "lblOOCountyCredit", ResourceType = typeof(AppResources))]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CountyCredit)]
        [cRange(0.01, 9999999.99)]
        public string CountyCredit { get; set; }

        public bool EvaluationOnly { get; set; }

        public string ApplicationStatus { get; set; }
        public List<SelectListItem> ApplicationStatusList { get; set; }

        /// <summary>
        /// StartDate and EndDate are independent strings. No attribute here relates one to the
        /// other.
        /// </summary>
        [Display(Name = "lblEffectDateColon", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public string StartDate { get; set; }

        [Display(Name = "lblEndDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        public string EndDate { get; set; }

        /// <summary>
        /// Held as text like the other dates, but with no date attributes at all.
        /// </summary>
        public string ApplicationStatusDate { get; set; }

        public string PermitNo { get; set; }

        public bool WeekendTravelRqsted { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string AnnualPermitNo { get; set; }

        public string AnnualPermitStatus { get; set; }

        public string AnnualExpiryDate { get; set; }

        /// <summary>
        /// PermitVCEStatus, Residency and County each pair with an option list of the same name
        /// plus List.
        /// </summary>
        public string PermitVCEStatus { get; set; }
        public List<SelectListItem> PermitVCEStatusList { get; set; }
        public string Residency { get; set; }
        public List<SelectListItem> ResidencyList { get; set; }
        public string County { get; set; }
        public List<SelectListItem> CountyList { get; set; }
        /// <summary>
        /// TempDieselFuel and CustomCombine default to false, and a post that omits them leaves
        /// them false.
        /// </summary>
        public bool TempDieselFuel { get; set; }
        public bool CustomCombine { get; set; }

        /// <summary>
        /// The CommentsVM instance is not created here, so it stays null until assigned.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        public bool isSrvcProviderMailingAddr { get; set; }

        /// <summary>
        /// Backs hdfIsUpdate with a default of "N". A new model reads "N", and a post that omits
        /// the field leaves "N" in place.
        /// </summary>
        private string HdfIsUpdate = "N";
        public string hdfIsUpdate
        {
            get
            {
                return HdfIsUpdate;
            }
            set
            {
                HdfIsUpdate = value;
            }
        }

        /// <summary>
        /// hdfIsAsync and HdfEndDate have no initializer, so they start as null, unlike hdfIsUpdate
        /// and HdfTransactionType.
        /// </summary>
        public string hdfIsAsync { get; set; }
        public string HdfEndDate { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, so a read before any assignment returns "".
        /// </summary>
        private string _HdfTransactionType = string.Empty;
        public string HdfTransactionType
        {
            get
            {
                return _HdfTransactionType;
            }
            set
            {
                _HdfTransactionType = value;
            }
        }

        /// <summary>
        /// IsOtherVisible and the istr flags all default to false until code sets them.
        /// </summary>
        public bool IsOtherVisible { get; set; }

        public bool istrSvcPnmVisible { get; set; }
        public bool istrFleetPermitVisible { get; set; }
        public bool istrForPermitVisible { get; set; }
        public bool istrForTowTruckVisible { get; set; }
        public bool istrPermitStatusVisible { get; set; }

        public bool IsInquiry { get; set; }

        /// <summary>
        /// Audit values, including the timestamps, are held as strings, so they pass through as
        /// text with no date handling here.
        /// </summary>
        public string LastUpdatedUserID { get; set; }
        public string LastUpdatedTimeStamp { get; set; }
        public string OfficeID { get; set; }
        public string CreatedTimeStamp { get; set; }
        public string CreatedUserID { get; set; }

        /// <summary>
        /// Created up front, so SpecialFieldVMPMTDetails is non-null on a new model. The setter can
        /// still replace it with null.
        /// </summary>
        private SpecialFieldVM _SpecialFieldVMPMTDetails = new SpecialFieldVM();
        public SpecialFieldVM SpecialFieldVMPMTDetails
        {
            get
            {
                return _SpecialFieldVMPMTDetails;
            }
            set
            {
                _SpecialFieldVMPMTDetails = value;
            }
        }

        public string ServiceProvider { get; set; }

        public SessionContext getSessionContext()
        {
            return sessionContext;
        }

        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        /// <summary>
        /// Not created here, so it stays null until assigned.
        /// </summary>
        public VehicleLookupVM VehicleLookupVM { get; set; }

        /// <summary>
        /// IsSynevelRegisteredOnIrp is a string, while IsSynevelRegistered further down is a bool.
        /// They are separate properties, and nothing here keeps them in step.
        /// </summary>
        public string IsSynevelRegisteredOnIrp { get; set; }

        /// <summary>
        /// TempFuelF is a string held apart from the bool TempDieselFuel, with nothing linking the
        /// two.
        /// </summary>
        public string TempFuelF { get; set; }

        /// <summary>
        /// A non-nullable int, so it reads 0 when unset, and a post without it also leaves 0.
        /// </summary>
        public int AccountUid { get; set; }

        public bool ViolatedF { get; set; }

        public bool IsSynevelRegistered { get; set; }
    }
}
