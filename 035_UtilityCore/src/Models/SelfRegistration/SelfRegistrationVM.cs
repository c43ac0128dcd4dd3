/*
 * Carries a full self-registration record between controller and view: business identity, contact
 * details, insurance, account choices, documents, comments, addresses, service providers and
 * questions, plus SelectListItem lists for the drop-downs. Most inputs are strings decorated with
 * label, length, filter, mask and validator attributes, so formatting rules sit on the properties
 * rather than in code. The only logic is RegistrationRequestTypeLabel, which turns the stored
 * request-type code into a localized caption. SelfRegDocVM and ServiceProviderDetVM are row types
 * for its document and service-provider lists.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Address;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.SelfRegistration
{
    public class SelfRegistrationVM : BaseViewModel
    {
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Tin { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        /// <summary>
        /// The business name uses the LegalName length type with no character validator, whereas
        /// DbaName below adds the alphanumeric-space validator.
        /// </summary>
        [Display(Name = "lblBusName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string BussName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        [cIsAlphaNumericSpaceValidator]
        public string DbaName { get; set; }

        /// <summary>
        /// Each drop-down value is a string paired with a list that supplies its choices: BussType
        /// with BussTypeList, RegType with RegTypeList, CredLangPref with CredLangPrefList.
        /// </summary>
        [Display(Name = "lblCarrierType", ResourceType = typeof(AppResources))]
        public string BussType { get; set; }

        public List<SelectListItem> BussTypeList { get; set; }

        [Display(Name = "lblRegistrantType", ResourceType = typeof(AppResources))]
        public string RegType { get; set; }

        public List<SelectListItem> RegTypeList { get; set; }

        [Display(Name = "lblCredLangPref", ResourceType = typeof(AppResources))]
        public string CredLangPref { get; set; }

        public List<SelectListItem> CredLangPrefList { get; set; }

        [Display(Name = "lblPrimaryContactName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        [cIsAlphaNumericSpaceValidator]
        public string ContactName { get; set; }

        /// <summary>
        /// ContactName, EmailAddr, BusPhone, BusPhoneExt, CellPhone and BusFax each have a Dummy
        /// string and an is...SetFromMdl flag beside them, and these companions carry no attributes
        /// of their own.
        /// </summary>
        public string DummyContactName { get; set; }

        public bool isContactNameSetFromMdl { get; set; }


        [Display(Name = "lblEmailIDColon", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailAddr { get; set; }

        public string DummyEmailAddr { get; set; }

        public bool isEmailAddrSetFromMdl { get; set; }

        /// <summary>
        /// Phone numbers are kept as masked text with a 13-character cap; CellPhone repeats the
        /// same mask, cap and validator.
        /// </summary>
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator()]
        public string BusPhone { get; set; }

        public string DummyBusPhone { get; set; }
        public bool isBusPhoneSetFromMdl { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Ext)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BusPhoneExt { get; set; }

        public string DummyBusPhoneExt { get; set; }

        public bool isBusPhoneExtSetFromMdl { get; set; }

        [Display(Name = "lblCellPhoneNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator()]
        public string CellPhone { get; set; }

        public string DummyCellPhone { get; set; }
        public bool isCellPhoneSetFromMdl { get; set; }

        /// <summary>
        /// Fax combines a Numbers keystroke filter with the Fax mask, unlike the phone fields,
        /// which have no filter.
        /// </summary>
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator()]
        public string BusFax { get; set; }

        public string DummyBusFax { get; set; }
        public bool isBusFaxSetFromMdl { get; set; }

        [Display(Name = "lblCellPhoneProvider", ResourceType = typeof(AppResources))]
        public string CellPhoneCarrier { get; set; }

        public List<SelectListItem> CellproviderTypeList { get; set; }

        /// <summary>
        /// The liability amount stays a string, limited by a DecimalNumbers filter and checked by
        /// cIsAmount, so any arithmetic on it needs an explicit parse.
        /// </summary>
        [Display(Name = "lblCombineLiability", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CombineLiability)]


        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount()]
        public string CombLiability { get; set; }

        [Display(Name = "lblInsuranceCarrier", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string InsCompanyName { get; set; }

        /// <summary>
        /// The expiration date is a string under a Date mask, Date length cap, Date range and
        /// format validator, so code that reads it must parse it itself.
        /// </summary>
        [Display(Name = "lblExpirationDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string InsExpDt { get; set; }

        [Display(Name = "lblPolicyNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(50)]
        public string InsPolicyNbr { get; set; }

        /// <summary>
        /// SelfRegUid has a Numbers filter but no length cap, while SrvcPrvdrId below takes the
        /// AccountNo cap without the range check used on the search form.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string SelfRegUid { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string SrvcPrvdrId { get; set; }

        [Display(Name = "lblSelfRegBehalfOfCarrier", ResourceType = typeof(AppResources))]
        public bool IsServiceProvider { get; set; }

        public string StatusInd { get; set; }
        public List<SelectListItem> StatusIndList { get; set; }

        public string TempData { get; set; }

        public bool IsfromQueue { get; set; }
        /// <summary>
        /// The three want...Account fields are typed as string, not bool, so any check on them
        /// compares text.
        /// </summary>
        public string wantIRPAccount { get; set; }

        public string wantIntrastateAccount { get; set; }


        public string wantPermitAccount { get; set; }

        public bool IsDisplayDocuments { get; set; }

        public string Documents { get; set; }

        public List<SelectListItem> DocumentsList { get; set; }

        /// <summary>
        /// SelfRegDocList holds SelfRegDocVM rows, while Documents with DocumentsList is a separate
        /// single drop-down selection.
        /// </summary>
        public List<SelfRegDocVM> SelfRegDocList { get; set; }

        public CommentsVM commentsVM1 { get; set; }

        public CommentsVM commentsVM5 { get; set; }

        public List<AddressVM> Addressess { get; set; }

        public List<ServiceProviderDetVM> ServiceProviderDetList { get; set; }

        public string ServiceProvider { get; set; }

        public List<SelectListItem> ServiceProviderList { get; set; }

        public bool rejectionCommentVisible { get; set; }
        public string AccountNbr { get; set; }

        /// <summary>
        /// Each entry is a SelfRegQuestionVM carrying its user and stored answers.
        /// </summary>
        public List<SelfRegQuestionVM> QuestionsList {get;set;}
        public string RegistrationRequestType { get; set; }

        /// <summary>
        /// Read-only: with no setter, model binding never sets it, and it is recomputed from
        /// RegistrationRequestType on every read.
        /// </summary>
        [Display(Name = "lblRequestedFor", ResourceType = typeof(AppResources))]
        public string RegistrationRequestTypeLabel
        {
            get
            {
               string RegistrationRequestTypeLabelValue = null;
               // Codes are compared as strings: "1" yields AppResources.hdrCustomer, "2"
               // hdrAccount and "3" lblAccess; null or any other code, such as "4", yields
               // string.Empty rather than null.
               switch (RegistrationRequestType)
               {
                    case "1":
                        RegistrationRequestTypeLabelValue = AppResources.hdrCustomer;
                        break;
                    case "2":
                        RegistrationRequestTypeLabelValue = AppResources.hdrAccount;
                        break;
                    case "3":
                        RegistrationRequestTypeLabelValue = AppResources.lblAccess;
                        break;
                    default:
                        RegistrationRequestTypeLabelValue = string.Empty;
                        break;
               }

               return RegistrationRequestTypeLabelValue;
            }               
        }
    }

    /// <summary>
    /// One document row: name, path, type, description and number, all plain strings with no
    /// validation attributes.
    /// </summary>
    public class SelfRegDocVM
    {
        public string DocName { get; set; }
        public string DocPath { get; set; }

        public string DocType { get; set; }

        public string DocDesc { get; set; }

        public string DocNumber { get; set; }
    }

    /// <summary>
    /// Pairs a service provider id with its name for ServiceProviderDetList.
    /// </summary>
    public class ServiceProviderDetVM
    {
        public string SrvcPrvdrId { get; set; }

        public string SrvcName { get; set; }
    }
}
