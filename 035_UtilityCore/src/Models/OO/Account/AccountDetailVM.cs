/*
 * Holds the data shown and edited on an account detail form: identifiers, names, contact numbers,
 * status, insurance and document fields, option lists for its drop-downs, and nested address,
 * contact, courier and service provider records. Attributes from Util give each field a display
 * label from AppResources, an input filter, a maximum length, a mask or date checks.
 * setModelFromEntClientDto builds a new instance from an enterprise client DTO. It copies
 * identifiers, business names and contact numbers, and places the DTO's addresses into a physical
 * slot and, when there are at least two addresses, a mailing slot. The session context is reached
 * only through its get and set methods, and the mapping does not touch it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Account
{
    public class AccountDetailVM : OOBaseViewModel
    {
        /// <summary>
        /// AccountNo gets its value in setModelFromEntClientDto from the DTO's can, converted to
        /// text with no padding.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { set; get; }

        /// <summary>
        /// The mapping sets this to an empty string when the DTO's usdotNo is 0, so a zero number
        /// shows as a blank field instead of going through leftPad.
        /// </summary>
        [Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        public string UsdotNo { set; get; }
        public string ClientStatus { set; get; }
        public string CarrierType { set; get; }

        /// <summary>
        /// Unlike UsdotNo, the mapping sends tin through leftPad with width 9 and '0' even when it
        /// is 0.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string Tin { set; get; }
        public string BN { set; get; }
        public bool ExemptionCode { set; get; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { set; get; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { set; get; }
        /// <summary>
        /// Option lists such as this one are plain auto-properties with no initialiser, so they
        /// stay null until a caller fills them.
        /// </summary>
        public List<SelectListItem> OverrideReasonList { set; get; }
        public string ClientContactName { set; get; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { set; get; }

        /// <summary>
        /// PhoneNo and AlternatePhoneNo use the phone mask and FaxNo uses the fax mask, while all
        /// three share the Phone max-length type.
        /// </summary>
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        public string PhoneNo { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Ext)]
        public string Ext { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Fax)]
        public string FaxNo { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        public string AlternatePhoneNo { set; get; }
        public List<SelectListItem> AccountTypeList { set; get; }
        public string AccountType { set; get; }

        /// <summary>
        /// StatusEffectiveDate, CertifiedChequeDate and InsExpDt carry the same five attributes:
        /// date mask, date max length, date range, mask length check and date format check. Each
        /// holds the date as text.
        /// </summary>
        [Display(Name = "lblStatusEffDate", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [Util.cRange(Util.cRangeAttribute.RangeType.Date)]
        [Util.cTextBoxMaskLengthValidator]
        [Util.cIsDateInFormatValidator]
        public string StatusEffectiveDate { set; get; }
        public string OldStatusEffectiveDate { set; get; }
        public bool OssOrder { set; get; }
        public string AccountTypeDesc { set; get; }
        public CourierVM CourierDetail { set; get; }
        public List<CourierVM> CourierDetailList { set; get; }
        public string ServiceLocation { set; get; }
        public string ServiceLocationDesc { set; get; }
        public List<SelectListItem> ServiceLocationList { set; get; }

        /// <summary>
        /// PrepaidThreshold and CombLiability use the DecimalNumbers filter rather than Numbers,
        /// and both are still stored as strings.
        /// </summary>
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.PreThreshold)]
        public string PrepaidThreshold { set; get; }
        public string ServiceProviderName { set; get; }


        /// <summary>
        /// Starts as an empty AddressVM so views can read AddressDetail without a null check,
        /// though the setter can still replace it with null.
        /// </summary>
        private AddressVM addressDetail = new AddressVM();
        public AddressVM AddressDetail
        {
            set { addressDetail = value; }
            get { return addressDetail; }
        }

        /// <summary>
        /// Starts empty on every new instance, and setModelFromEntClientDto relies on this when it
        /// adds its placeholder entries to the model it has just built.
        /// </summary>
        private List<AddressVM> addressList = new List<AddressVM>();
        public List<AddressVM> AddressList
        {
            set { addressList = value; }
            get { return addressList; }
        }
        public List<SelectListItem> ServiceProviderList { get; set; }
        public string ServiceProvider { set; get; }

        private List<ServiceProviderVM> serviceProviderDetailsList = new List<ServiceProviderVM>();

        public List<ServiceProviderVM> ServiceProviderDetailsList
        {
            set { serviceProviderDetailsList = value; }
            get { return serviceProviderDetailsList; }
        }
        private ContactVM contactDetail = new ContactVM();
        public ContactVM ContactDetail
        {
            set { contactDetail = value; }
            get { return contactDetail; }
        }

        private List<ContactVM> contactList = new List<ContactVM>();
        public List<ContactVM> ContactList
        {
            set { contactList = value; }
            get { return contactList; }
        }
        public CommentsVM commentsVM1 { set; get; }
        public string NationalSafetyCertificate { set; get; }
        public string NationalSafetyCertificateDesc { set; get; }
        public string OOAccountApplicationForm { set; get; }
        public string OOAccountApplicationFormDesc { set; get; }
        public string PermitApplicationFormDesc { set; get; }
        public string PermitApplicationForm { set; get; }
        public string OldOOAccountStatus { set; get; }
        public string OOAccountStatus { set; get; }
        public string OOAccountStatusDesc { set; get; }
        public List<SelectListItem> OOAccountStatusList { set; get; } 
        public string LanguagePreference { set; get; }
        public string LanguagePreferenceDesc { set; get; }
        public List<SelectListItem> LanguagePreferenceList { set; get; }
        public bool EmailNotification { set; get; }
        public string AddressTypeString { get; set; }
        public List<SelectListItem> DocumentList { set; get; }

        [Display(Name = "lblOfficeReviewRequired", ResourceType = typeof(AppResources))]
        public bool OfficeReviewRequired { set; get; }

        [Display(Name = "lblSubscriptToMobileAlerts", ResourceType = typeof(AppResources))]
        public bool SubscribeToMobileAlerts { set; get; }

        [Display(Name = "lblNoPurge", ResourceType = typeof(AppResources))]
        public bool NoPurge { set; get; }

        [Display(Name = "lblCertifiedChequeDate", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [Util.cRange(Util.cRangeAttribute.RangeType.Date)]
        [Util.cTextBoxMaskLengthValidator]
        [Util.cIsDateInFormatValidator]
        public string CertifiedChequeDate { set; get; }

        [Display(Name = "lblCertifiedcheque", ResourceType = typeof(AppResources))]
        public bool CertifiedCheque { set; get; }
        public string LastUpdatedUserID { set; get; }
        public string LastUpdatedTimeStamp { set; get; }
        public string OfficeID { get; set; }

        /// <summary>
        /// The insurance company name and policy number use a literal limit of 50 characters
        /// instead of a named length type.
        /// </summary>
        [Display(Name = "lblInsuranceCarrier", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(50)]
        public string InsCompanyName { set; get; }

        [Display(Name = "lblPolicyNumber", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(50)]
        public string InsPolicyNbr { set; get; }

        [Display(Name = "lblExpirationDate", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [Util.cRange(Util.cRangeAttribute.RangeType.Date)]
        [Util.cTextBoxMaskLengthValidator]
        [Util.cIsDateInFormatValidator]
        public string InsExpDt { set; get; }

        [Display(Name = "lblCombineLiability", ResourceType = typeof(AppResources))]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.CombineLiability)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string CombLiability { set; get; }
        /// <summary>
        /// Neither the constructor nor setModelFromEntClientDto sets this, so getSessionContext
        /// returns null until a caller uses setSessionContext.
        /// </summary>
        private Standard.Util.SessionContext sessionContext;

        public Standard.Util.SessionContext getSessionContext()
        {
            return this.sessionContext;
        }
        public void setSessionContext(Standard.Util.SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        /// <summary>
        /// Builds and returns a new AccountDetailVM rather than filling the instance it is called
        /// on, and reads or copies nothing from that instance. entClientDto, its bussClient, the
        /// busPhone, busFax and cellNo strings and address must all be non-null. Their members are
        /// read without checks, so a null throws NullReferenceException.
        /// </summary>
        public AccountDetailVM setModelFromEntClientDto(Standard.Dto.Enterprise.EntClientDto entClientDto)
        {
            AccountDetailVM accountDetailVM = new AccountDetailVM();
            accountDetailVM.AccountNo = entClientDto.can.ToString();
            accountDetailVM.UsdotNo = entClientDto.usdotNo == 0 ? string.Empty : Standard.Util.StringUtil.leftPad(entClientDto.usdotNo.ToString(), 9, '0');
            accountDetailVM.ClientStatus = entClientDto.clientStatus;
            accountDetailVM.Tin = Standard.Util.StringUtil.leftPad(entClientDto.tin.ToString(), 9, '0');
            accountDetailVM.LegalName = entClientDto.bussClient.BussName;
            accountDetailVM.DbaName = entClientDto.bussClient.dbaName;
            accountDetailVM.ClientContactName = entClientDto.bussClient.contactName;
            accountDetailVM.Email = entClientDto.bussClient.emailId;
            // The phone and extension are kept only when busPhone has exactly 10 characters. Any
            // other length, such as a 7-digit number, blanks both, so an extension never appears
            // without its number.
            if (entClientDto.bussClient.busPhone.Length == 10)
            {
                accountDetailVM.PhoneNo = entClientDto.bussClient.busPhone;
                accountDetailVM.Ext = entClientDto.bussClient.busPhoneExt;
            }
            else
            {
                accountDetailVM.PhoneNo = string.Empty;
                accountDetailVM.Ext = string.Empty;
            }
            // Fax and alternate phone use the same 10-character test, with no extension to carry
            // over.
            accountDetailVM.FaxNo = entClientDto.bussClient.busFax.Length == 10 ? entClientDto.bussClient.busFax : string.Empty;
            accountDetailVM.AlternatePhoneNo = entClientDto.bussClient.cellNo.Length == 10 ? entClientDto.bussClient.cellNo : string.Empty;

            List<Standard.Dto.Enterprise.EntClientAddressDto> addressList = entClientDto.address;

            // A physical placeholder holding only AddressType "P" is always added first, so index
            // 0 of AddressList is the physical slot.
            AddressVM phyAddVM = new AddressVM();
            phyAddVM.AddressType = "P";
            accountDetailVM.AddressList.Add(phyAddVM);

            AddressVM mailAddVM = new AddressVM();
            // The mailing placeholder "M" is added only when the DTO has at least two addresses.
            // With a single address of type "M" there is no slot for it, so it is dropped and only
            // the empty "P" placeholder remains.
            if (addressList.Count > 1)
            {
                mailAddVM.AddressType = "M";
                accountDetailVM.AddressList.Add(mailAddVM);
            }
            accountDetailVM.AddressTypeString = string.Empty;
            // Each DTO address is copied into a new AddressVM and stored in the first slot whose
            // AddressType equals its addrType. An address whose type matches no slot is discarded.
            // For example, DTO types P then M give AddressList [P data, M01 data] and
            // AddressTypeString "P,M01", while M then P give the same list order and "M01,P".
            foreach (Standard.Dto.Enterprise.EntClientAddressDto entClientAddressDto in addressList)
            {
                AddressVM addressVM = new AddressVM();
                addressVM.Address1 = entClientAddressDto.addrlineOne;
                addressVM.Address2 = entClientAddressDto.addrlineTwo;
                addressVM.City = entClientAddressDto.city;
                addressVM.Country = entClientAddressDto.country;
                addressVM.County = entClientAddressDto.county;
                addressVM.CountyCode = entClientAddressDto.countyCd;
                addressVM.ZipCode = entClientAddressDto.zip;
                addressVM.AddressType = entClientAddressDto.addrType;
                addressVM.Jurisdiction = entClientAddressDto.juris;

                for (int i = 0; i < accountDetailVM.AddressList.Count; i++)
                {
                    if (accountDetailVM.AddressList[i].AddressType == addressVM.AddressType)
                    {
                        // After the rename to "M01" the mailing slot no longer matches "M", so a
                        // later "M" address finds no slot and is dropped. The "P" slot keeps type
                        // "P", so a second physical address overwrites the first and is added to
                        // AddressTypeString again.
                        if (addressVM.AddressType == "M")
                        {
                            addressVM.AddressType = "M01";
                        }
                        // The descriptions are set to the raw type and jurisdiction codes, not to
                        // looked-up text.
                        addressVM.AddressTypeDesc = addressVM.AddressType;
                        addressVM.JurisdictionDesc = addressVM.Jurisdiction;
                        addressVM.AddressType = addressVM.AddressType;
                        addressVM.JurisdictionDesc = addressVM.Jurisdiction;
                        accountDetailVM.AddressList[i] = addressVM; //putting the actual value into the record having key value "M" or "P".
                        // The first matched type is appended with no separator, and each later one
                        // follows a comma.
                        if (Standard.Util.StringUtil.isEmptyTrim(accountDetailVM.AddressTypeString))
                        {
                            accountDetailVM.AddressTypeString += addressVM.AddressType;
                        }
                        else
                        {
                            accountDetailVM.AddressTypeString = accountDetailVM.AddressTypeString + "," + addressVM.AddressType;
                        }
                        break;
                    }

                }

            }
            // A slot that no address matched stays a placeholder carrying only its AddressType.
            // AddressTypeString stays empty when no address matched.
            return accountDetailVM;
        }
    }
}
