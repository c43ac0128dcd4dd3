/*
 * Holds the data for a customer details screen: identity, contact, bond, escrow and status fields,
 * dropdown choices as SelectListItem lists, nested tab models, addresses, documents and contacts.
 * The constructor starts several dropdown lists empty and marks four document statuses as
 * outstanding. setCustomerModel copies an EntClientDto into the model, formatting numeric
 * identifiers as zero-padded strings and turning "Y" indicator strings into booleans. It writes
 * address values into entries already present in Addressess, so that list has to be filled before
 * the call. ContactVM is a separate row model for one contact, with phone, email and
 * record-tracking fields.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Constants = Utility.Standard.Util.Constants;

namespace Utility.Core.Models.Customer
{
    public class CustomerDetailsVM : BaseViewModel
    {
        /// <summary>
        /// Creates the five select lists set here as empty lists instead of null. It also builds a
        /// fresh Document whose PrePaidAccount, ServiceProviderAuthorization, UserAccount and Other
        /// statuses all start as OUTSTANDING. Lists not created here, such as IRPJurList,
        /// IFTAJurList, OverrideReasonList, EntityTypeList and clientTypeList, stay null until a
        /// caller assigns them, as do Addressess and NsfClient.
        /// </summary>
        public CustomerDetailsVM()
        {
            RegistrantTypeList = new List<SelectListItem>();
            CvorRinTypeList = new List<SelectListItem>();
            McsStatusList = new List<SelectListItem>();
            DocumentStatusList = new List<SelectListItem>();
            CellproviderTypeList = new List<SelectListItem>();
            Document = new CustomerDocumentVM();
            Document.PrePaidAccount = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
            Document.ServiceProviderAuthorization = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
            Document.UserAccount = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
            Document.Other = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
        }

        /// <summary>
        /// Must be filled by the caller before setCustomerModel runs, because that method looks up
        /// entries here by AddressType and writes into them rather than adding new ones.
        /// </summary>
        public List<AddressVM> Addressess { get; set; }

        public List<NsfClientVM> NsfClient { get; set; }

        public CustomerTab CustomerTab { get; set; }
        public CustomerIFTAtabVM CustomerIFTAtabVM { get; set; }
        public CustomerFTAXtabVM CustomerFTAXtabVM { get; set; }
        public CustomerPERMITtabVM CustomerPERMITStabVM { get; set; }
        public CustomerOPAHMLtabVM CustomerOPAHMLtabVM { get; set; }


        /// <summary>
        /// Each Display attribute here and below names a resource key, and DataAnnotations resolves
        /// the label text from AppResources when the label is rendered.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }
        public string hdnTIN { get; set; }
        public string hdnUsdot { get; set; }




        public bool isRinVerified { get; set; }

        /// <summary>
        /// Non-nullable, so it reads 0 when no legacy number has been set; setCustomerModel copies
        /// LegacyIRPNo straight across.
        /// </summary>
        [Display(Name = "lblirpLegacyNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public Int32 IRPLegacyNo { get; set; }


        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblCview", ResourceType = typeof(AppResources))]
        public bool cviewCheck { get; set; }

        /// <summary>
        /// Nullable, so an account number that was never set stays null rather than becoming 0;
        /// setCustomerModel fills it from clientDto.can.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? Can { get; set; }

        /// <summary>
        /// setCustomerModel left-pads the DTO value with zeros to 12 characters, so 4521 becomes
        /// "000000004521".
        /// </summary>
        [Display(Name = "lblGratisCustomerId", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string GRATISCustomerID { get; set; }

        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string LegalName { get; set; }


        [Display(Name = "lblApVendorId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string ApVendorId { get; set; }

        [Display(Name = "lblApAddressId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? ApAddressId { get; set; }


        [Display(Name = "lblFirstName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cIsAlphaNumericIndividualNameValidator]
        public string FirstName { get; set; }


        [Display(Name = "lblMiddleName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cIsAlphaNumericIndividualNameValidator]

        public string MiddleName { get; set; }



        [Display(Name = "lblLastName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(25)]
        [cIsAlphaNumericIndividualNameValidator]
        public string LastName { get; set; }



        [Display(Name = "lblSuffix", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AnyCharsExceptAnyNumbers)]
        [cIsAlphaNumericSpaceValidator]
        public string SufixName { get; set; }


        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }


        /// <summary>
        /// Holds the trimmed regType from the DTO, or an empty string when regType is null.
        /// </summary>
        [Display(Name = "lblRegistrantType", ResourceType = typeof(AppResources))]
        public string RegistrantTypeID { get; set; }
        public List<SelectListItem> RegistrantTypeList { get; set; }


        [Display(Name = "lblCvorRin", ResourceType = typeof(AppResources))]
        public string CvorRinTypeID { get; set; }
        public List<SelectListItem> CvorRinTypeList { get; set; }


        [Display(Name = "lblCustStatus", ResourceType = typeof(AppResources))]
        public string McsStatusID { get; set; }
        public List<SelectListItem> McsStatusList { get; set; }


        [Display(Name = "lblPrimaryContactName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string PrimaryContactName { get; set; }


        [Display(Name = "lblEmailAddress", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailID { get; set; }


        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string BusinessPhone { get; set; }

        [cTextBoxMaxlength(5)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string BusinessPhoneExt { get; set; }


        [Display(Name = "lblCellPhoneNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string CellNo { get; set; }

        [Display(Name = "lblCellPhoneProvider", ResourceType = typeof(AppResources))]
        public string CellPhoneCarrier { get; set; }


        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string FaxNo { get; set; }

        public string IRPJur { get; set; }
        public List<SelectListItem> IRPJurList { get; set; }


        public string IFTAJur { get; set; }
        public List<SelectListItem> IFTAJurList { get; set; }


        [Display(Name = "lblCredLangPref", ResourceType = typeof(AppResources))]
        public string CredLangPref { get; set; }
        /// <summary>
        /// Initialized inline, so unlike IRPJurList or EntityTypeList it is never null on a new
        /// instance.
        /// </summary>
        public List<SelectListItem> CredLangPrefList { get; set; } = new List<SelectListItem>();

        [Display(Name = "lblEscrowAllowed", ResourceType = typeof(AppResources))]
        public bool EscrowAllowed { get; set; }

        public CommentsVM commentsVM1 { get; set; }

        public IEnumerable<CustomerDocumentVM> DocumentList { get; set; }

        /// <summary>
        /// Created by the constructor with its four statuses already set to OUTSTANDING, so it is
        /// not null on a new instance.
        /// </summary>
        public CustomerDocumentVM Document { get; set; }

        public string DocsCollected { get; set; }

        public IEnumerable<TreeViewNode> TreeView { get; set; }


        [Display(Name = "lblOverrideReason", ResourceType = typeof(AppResources))]
        public string selectedOverrideReason { get; set; }
        public List<SelectListItem> OverrideReasonList { get; set; }

        public List<SelectListItem> DocumentStatusList { get; set; }

        [Display(Name = "lblEntityType", ResourceType = typeof(AppResources))]
        public string EntityType { get; set; }
        public List<SelectListItem> EntityTypeList { get; set; }

        [Display(Name = "lblSuretyBond", ResourceType = typeof(AppResources))]
        public bool SuretyBondFlag { get; set; }

        /// <summary>
        /// setCustomerModel formats the DTO bond amount to two decimals before converting it, so
        /// the stored amount is rounded to cents.
        /// </summary>
        [Display(Name = "lblSuretyBondAmt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount()]
        public decimal? SuretyBondAmount { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [Display(Name = "lblSuretyBondNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        public string SuretyBondNo { get; set; }

        /// <summary>
        /// Kept as a string; setCustomerModel produces it with StringUtil.DateToString from the DTO
        /// bond expiry date.
        /// </summary>
        [Display(Name = "lblSuretyBondExpiryDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string SuretyBondExpiryDate { get; set; }

        /// <summary>
        /// Left untouched by setCustomerModel unless the DTO balance is greater than zero, so on a
        /// new model a zero balance stays null.
        /// </summary>
        [Display(Name = "lblMinimumEscrowBalanceAmount", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        [cRange(0, 9999999)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount()]
        public decimal? MinEscrowBalanceAmount { get; set; }

        [Display(Name = "lblContactTitle", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string ContactTitle { get; set; }

        [Display(Name = "lblBondCertificate", ResourceType = typeof(AppResources))]
        public string BondCertificate { get; set; }

        [Display(Name = "lblApplicationForm", ResourceType = typeof(AppResources))]
        public string ApplicationForm { get; set; }
        public bool isOverridenFlagDisplay { get; set; }

        public bool currentNSF { get; set; }

        public string EntEscrow { get; set; }
        public string IrpEscrow { get; set; }
        public string IftaEscrow { get; set; }

        [Display(Name = "lblCertiFndLstDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string certiFundLastDate { get; set; }

        public bool bankruptcy { get; set; }
        [Display(Name = "lblBankruptcyEndDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string BankruptcyFileDate { get; set; }

        public bool cashOnly { get; set; }


        public bool isDisplayAppTabs { get; set; }



        public string scanDocumentNowOrLater { get; set; }

        [Display(Name = "lblMobileNotification", ResourceType = typeof(AppResources))]
        public bool MobileIND { get; set; }

        /// <summary>
        /// Copies an EntClientDto into this instance and returns the same instance, which allows
        /// chained calls. It sets identifiers, the business contact block, the registrant, status
        /// and bond fields, then the addresses, then TIN and USDOT, and finally the contact fields
        /// a second time. Addressess must already hold an entry for each address type the DTO
        /// carries.
        /// </summary>
        public CustomerDetailsVM setCustomerModel(EntClientDto clientDto)
        {
            Can = clientDto.can;
            CredLangPref = clientDto.CredLangPref;
            ParentRin = clientDto.ParentRin.ToString();
            // Only an exact "Y" gives true; "N", any other text or null give false. The mobile and
            // bond flags below follow the same rule.
            ChkExempCode = clientDto.NscExempCode == "Y" ? true : false;
            NscNumber = clientDto.NscNo;
            // A zero tin gives an empty string; any other value is padded to nine digits, so 12345
            // becomes "000012345".
            BN = clientDto.tin == 0 ? "" : clientDto.tin.ToString("000000000");
            // PadLeft only adds characters, so an identifier longer than 12 digits is kept whole
            // rather than cut.
            GRATISCustomerID = clientDto.GratisCustomerId.ToString().PadLeft(12, '0');
            // When the DTO has no business client, every business contact field keeps whatever
            // value it had before the call.
            if (clientDto.bussClient != null)
            {
                DBA = clientDto.bussClient.dbaName;
                LegalName = clientDto.bussClient.getBusName();
                EmailID = clientDto.bussClient.emailId;
                PrimaryContactName = clientDto.bussClient.contactName;
                // In this block, phone, cell and fax values shorter than 10 characters are not
                // copied, and cell and fax values are trimmed.
                if (clientDto.bussClient.busPhone.Length >= 10)
                {
                    BusinessPhone = clientDto.bussClient.busPhone;
                }
                BusinessPhoneExt = clientDto.bussClient.busPhoneExt;
                if (clientDto.bussClient.cellNo.Length >= 10)
                {
                    CellNo = clientDto.bussClient.cellNo.Trim();
                }
                if (clientDto.bussClient.busFax.Length >= 10)
                {
                    FaxNo = clientDto.bussClient.busFax.Trim();
                }
                MobileIND = clientDto.bussClient.MobileIND == "Y" ? true : false;
            }
            RegistrantTypeID = (clientDto.regType ?? string.Empty).Trim();
            CvorRinTypeID = clientDto.RinCoveInd;
            McsStatusID = clientDto.clientStatus;

            //set bond information  
            SuretyBondFlag = clientDto.BondF == "Y" ? true : false;
            // A null bond number stays null; otherwise its string form is stored.
            SuretyBondNo = clientDto.Bond_Nbr != null ? clientDto.Bond_Nbr.ToString() : clientDto.Bond_Nbr;
            SuretyBondExpiryDate = StringUtil.DateToString(clientDto.BondExp_Dt);
            ContactTitle = clientDto.ContactTitle;
            // The "0.00" format rounds to two places, so 1250.456 becomes the string "1250.46",
            // which StringUtil.ConvertToDecimal turns back into a decimal.
            SuretyBondAmount = StringUtil.ConvertToDecimal(clientDto.Bond_M.ToString("0.00"));
            EntityType = clientDto.tinType.Trim();
            IRPLegacyNo = clientDto.LegacyIRPNo;
            // A zero or negative balance leaves MinEscrowBalanceAmount as it was.
            if (clientDto.MinEscrowBalM > 0)
            {
                MinEscrowBalanceAmount = StringUtil.ConvertToDecimal(clientDto.MinEscrowBalM.ToString());
            }

            AddressVM addr;
            // For each DTO address, the first Addressess entry with the same AddressType receives
            // the DTO values. If the DTO holds two addresses of one type, the later one overwrites
            // the earlier. Entries with no matching DTO address keep their values.
            foreach (EntClientAddressDto addrDto in clientDto.address)
            {
                addr = new AddressVM();
                addr = Addressess.Where(x => x.AddressType == addrDto.addrType).FirstOrDefault();

                addr.AddrLine1 = addrDto.addrlineOne;
                addr.AddrLine2 = addrDto.addrlineTwo;
                addr.City = addrDto.city;
                addr.Country = addrDto.country;
                addr.Zip = addrDto.zip;
                addr.AddressType = addrDto.addrType;
                addr.Jur = addrDto.juris;
                // An indicator of "O" marks the address as overridden with "Y"; any other
                // indicator, including null, gives "N".
                addr.addressOverridenFlag = addrDto.ValidAddressInd == "O" ? "Y" : "N";

                // Type "P" stores the raw indicator in HdnPhyAddValidate and type "M" stores it in
                // HdnMailAddValidate. Other types set neither, and HdnShpAddValidate is not set
                // anywhere in this method.
                if (addr.AddressType == "P")
                    HdnPhyAddValidate = addrDto.ValidAddressInd;
                else if (addr.AddressType == "M")
                    HdnMailAddValidate = addrDto.ValidAddressInd;
            }
            // Uses the same nine-digit padding as BN, but gives an empty string for any value not
            // above zero. For example, 987654 becomes "000987654".
            if (clientDto.tin > 0)
                TIN = clientDto.tin.ToString("000000000");
            else
                TIN = string.Empty;

            // A positive USDOT number is padded to nine digits, so 45678 becomes "000045678"; zero
            // or less gives an empty string.
            if (clientDto.usdotNo > 0)
                USDOTNo = clientDto.usdotNo.ToString("000000000");
            else
                USDOTNo = string.Empty;

            // Runs after the earlier business client block and assigns these fields again without
            // the length checks or trimming. The values left on the model are therefore the DTO
            // values exactly as they came in. CellPhoneCarrier is set only here.
            if (clientDto.bussClient != null)
            {
                PrimaryContactName = clientDto.bussClient.contactName;
                CellNo = clientDto.bussClient.cellNo;
                CellPhoneCarrier = clientDto.bussClient.CellPhoneCarrier;
                BusinessPhone = clientDto.bussClient.busPhone;
                BusinessPhoneExt = clientDto.bussClient.busPhoneExt;
                EmailID = clientDto.bussClient.emailId;
                FaxNo = clientDto.bussClient.busFax;
            }

            // Set last, after all other fields, straight from the DTO client type.
            ClientType = clientDto.clientType;
            return this;
        }


        public List<EntClientDto> CustomerList { get; set; }
        public string ClientType { get; set; }

        public string HdnAddressString { get; set; }
        /// <summary>
        /// Filled by setCustomerModel with the raw address validation indicator of the matching
        /// address type.
        /// </summary>
        public string HdnPhyAddValidate { get; set; }
        public string HdnMailAddValidate { get; set; }
        public string HdnShpAddValidate { get; set; }

        public string LastUpdUserIDSup { get; set; }
        public string LastUpdTimeStmp { get; set; }
        public string SupplementOfficeID { get; set; }

        //for client application 
        public List<SelectListItem> clientTypeList { get; set; }
        public List<SelectListItem> CellproviderTypeList { get; set; }
        public string ClientAppType { get; set; }

        //start for new customer account with BN

        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string BN { get; set; }
        public string hdnBN { get; set; }

        /// <summary>
        /// Filled by setCustomerModel from the DTO NscNo.
        /// </summary>
        [Display(Name = "lblNscNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        public string NscNumber { get; set; }



        [Display(Name = "lblExemptionCode", ResourceType = typeof(AppResources))]
        public bool ChkExempCode { get; set; }


        [Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }


        /// <summary>
        /// The backing fields for ContactDetail and ContactList start as new instances, so both
        /// properties return non-null objects unless a caller assigns null.
        /// </summary>
        private ContactVM contactDetail = new ContactVM();

        public ContactVM ContactDetail
        {
            get { return contactDetail; }
            set { contactDetail = value; }
        }

        private List<ContactVM> contactList = new List<ContactVM>();

        public List<ContactVM> ContactList
        {
            get { return contactList; }
            set { contactList = value; }
        }

        //end code for new customer account
    }

    /// <summary>
    /// Holds one contact row: display and contact fields plus the account, contact and update
    /// identifiers that tie the row to stored records.
    /// </summary>
    public class ContactVM
    {
        public string OrderSeq { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The phone and cell fields allow 12 characters and use the phone mask; the fax field
        /// below uses the fax mask.
        /// </summary>
        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string PhoneNo { get; set; }


        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Ext)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string Ext { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }

        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string CellPhoneNo { get; set; }


        [cTextBoxMaxlength(12)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string FaxNo { get; set; }




        public bool Delete { get; set; }
        /// <summary>
        /// The account and contact numbers are non-nullable ints, so a new row reads 0 until they
        /// are assigned.
        /// </summary>
        public int AccountNbr { get; set; }
        public int AccountUid { get; set; }
        public string ContactTypeInd { get; set; }
        public int ContactUid { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so a row that never had a timestamp set reads DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }




    }
}
