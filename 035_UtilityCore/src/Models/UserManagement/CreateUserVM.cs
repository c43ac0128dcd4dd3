/*
 * Backs the user create and maintain form. It holds account, identity, password, secret question,
 * status and date fields, and the option lists for each dropdown. It also holds addresses, roles,
 * locations, comments and a nested profile image widget. Most option lists sit on private fields
 * that start empty, so they are never null unless null is assigned. The others, and the
 * reference-typed members with no field, start null. The constructor only chains to BaseViewModel.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.UserManagement
{



    public class CreateUserVM : BaseViewModel
    {

        /// <summary>
        /// These ten lists start empty, so a view can loop over them before they are filled without
        /// a null check. Each public wrapper's setter replaces the list, and assigning null through
        /// it removes that guarantee.
        /// </summary>
        private List<SelectListItem> secretQuestionList = new List<SelectListItem>();

        private List<SelectListItem> statusList = new List<SelectListItem>();

        private List<SelectListItem> userPreferenceList = new List<SelectListItem>();

        private List<SelectListItem> userLanguagePrefList = new List<SelectListItem>();

        private List<SelectListItem> defaultPrinterList = new List<SelectListItem>();

        private List<SelectListItem> userTypeList = new List<SelectListItem>();

        private List<SelectListItem> roleIdList = new List<SelectListItem>();

        private List<SelectListItem> srvcLocationList = new List<SelectListItem>();

        private List<SelectListItem> defaultLocationList = new List<SelectListItem>();

        private List<SelectListItem> locationList = new List<SelectListItem>();

        /// <summary>
        /// The limit comes from a named MaxLengthType, not a literal, so it is defined where that
        /// enum is handled.
        /// </summary>
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        /// <summary>
        /// Created with the model, so code can set nested members such as
        /// ProfileImageWebCamVM.ShowCapture without creating the object first. The setter can
        /// replace the instance or set it to null.
        /// </summary>
        private SharedWebCamVM _ProfileImageWebCamVM = new SharedWebCamVM();
        public SharedWebCamVM ProfileImageWebCamVM { get { return _ProfileImageWebCamVM; } set { _ProfileImageWebCamVM = value; } }

        /// <summary>
        /// GratisUserId and MainframeUserId both carry a literal limit of 8, unlike UserId.
        /// </summary>
        [cTextBoxMaxlength(8)]
        public string GratisUserId { get; set; }

        [cTextBoxMaxlength(8)]
        public string MainframeUserId { get; set; }
        public string UserIdForhdf { get; set; }

        /// <summary>
        /// Only the Temp password fields carry a length attribute (10). Password and
        /// ConfirmPassword have none, so they carry no length rule of their own.
        /// </summary>
        [cTextBoxMaxlength(10)]
        public string TempPassword { get; set; }

        public string Password { get; set; }

        [cTextBoxMaxlength(10)]
        public string TempConfirmPassword { get; set; }

        public string ConfirmPassword { get; set; }

        /// <summary>
        /// The selected question is a plain string, while SecretQuestionList holds the options.
        /// Nothing in this class checks that the string matches one of them.
        /// </summary>
        public string SecretQuestion { get; set; }

        public List<SelectListItem> SecretQuestionList { get { return secretQuestionList; } set { secretQuestionList = value; } }

        [cTextBoxMaxlength(20)]
        public string SecretAnwer { get; set; }

        /// <summary>
        /// The Display attribute names a key in AppResources instead of literal text. The label is
        /// then looked up from that resource class, so renaming the key breaks the label.
        /// </summary>
        [Display(Name = "lblUserName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string UserName { get; set; }

        /// <summary>
        /// The length attribute allows 9 characters. The numeric filter and the AccountNo range are
        /// separate attributes, so the length alone does not make the value numeric.
        /// </summary>
        [cRange(Util.cRangeAttribute.RangeType.AccountNo)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        // Posted blank it stays "": the user checks test it against string.Empty (an account number given or not).
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string AccountNbr { get; set; }

        public string Status { get; set; }
        public List<SelectListItem> StatusList { get { return statusList; } set { statusList = value; } }

        /// <summary>
        /// The six date properties each carry the same five attributes: length, mask, mask-length
        /// check, format check and Date range. The dates are kept as strings, so any conversion to
        /// a date type happens outside this class.
        /// </summary>
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblStatusEffDt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string StatusEffDate { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblStartDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string StartDate { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblEndDt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EndDate { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblenddateto", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EndDateTo { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EffectiveDate { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(Util.cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblExpirationDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string ExpiryDate { get; set; }

        /// <summary>
        /// Like Status, each dropdown here is a string with a field-backed list of the same stem.
        /// </summary>
        public string UserPreference { get; set; }
        public List<SelectListItem> UserPreferenceList { get { return userPreferenceList; } set { userPreferenceList = value; } }

        [Display(Name = "lblUserLangPref", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string UserLanguagePref { get; set; }
        public List<SelectListItem> UserLanguagePrefList { get { return userLanguagePrefList; } set { userLanguagePrefList = value; } }

        public string DefaultPrinter { get; set; }
        public List<SelectListItem> DefaultPrinterList { get { return defaultPrinterList; } set { defaultPrinterList = value; } }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailAddress { get; set; }

        public string UserType { get; set; }
        public List<SelectListItem> UserTypeList { get { return userTypeList; } set { userTypeList = value; } }

        /// <summary>
        /// Not initialized, so it is null until assigned, unlike the field-backed lists.
        /// </summary>
        public List<Address.AddressVM> Addressess { get; set; }

        public string RoleId { get; set; }
        public List<SelectListItem> RoleIdList { get { return roleIdList; } set { roleIdList = value; } }

        public string SrvcLocation { get; set; }
        public List<SelectListItem> SrvcLocationList { get { return srvcLocationList; } set { srvcLocationList = value; } }

        /// <summary>
        /// Its selected value is DefaultLocationId, declared further down with LocationId, rather
        /// than a property next to the list.
        /// </summary>
        public List<SelectListItem> DefaultLocationList { get { return defaultLocationList; }
            set { defaultLocationList = value; } }

        /// <summary>
        /// Null until assigned. It holds Role objects, not SelectListItems, so it can carry every
        /// role column.
        /// </summary>
        public List<Role> RoleList { get; set; }

        public bool isDisplayGrid { get; set; }

        /// <summary>
        /// Not initialized, so it stays null until a caller assigns a CommentsVM.
        /// </summary>
        public Comments.CommentsVM commentsVM1 { get; set; }

        public string LocationId { get; set; }
        public string DefaultLocationId { get; set; }
        public List<SelectListItem> LocationList { get { return locationList; } set { locationList = value; } }
        public string ElecDevType { get; set; }

        /// <summary>
        /// ElecDevTypeList and PrinterList have no backing field, so they start null. A view that
        /// enumerates them without assigning them first throws.
        /// </summary>
        public List<SelectListItem> ElecDevTypeList { get; set; }

        public List<SelectListItem> PrinterList { get; set; }
        public string Printer { get; set; }
        /// <summary>
        /// EmailId uses the same Email length type as EmailAddress; the two are independent
        /// properties.
        /// </summary>
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailId { get; set; }
        public bool ResendInvitation { get; set; }

        /// <summary>
        /// Limited to 4 characters and filtered to numbers, but it stays a string, so leading zeros
        /// are kept.
        /// </summary>
        [Display(Name = "lblBadgeNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BadgeNbr { get; set; }

        public string PsUserEmailId { get; set; }


        /// <summary>
        /// The empty constructor runs BaseViewModel's constructor and then the field initializers
        /// above.
        /// </summary>
        public CreateUserVM() : base() { }

    }
}
