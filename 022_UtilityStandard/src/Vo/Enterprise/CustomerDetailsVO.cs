/*
 * View model for a customer: identity, names, contact data, bond and escrow figures, document
 * status, per-program tabs and many select lists. The constructor creates empty lists for
 * registrant type, carrier type, status, document status and cell provider. It also creates a
 * Document whose proof-of-residency and incorporation entries start as not required and whose bond
 * certificate and application form start as outstanding. setCustomerModel then copies an
 * EntClientDto into this same instance: it formats ids, fills the existing addresses by type,
 * clears the document checkboxes and returns this for chaining.
 */
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Vo.Enterprise
{
    public class CustomerDetailsVO
    {
        /// <summary>
        /// The constructor does not create this list. It must already hold one entry for each
        /// address type in the DTO before setCustomerModel runs.
        /// </summary>
        public List<AddressVo> Addressess { get; set; }
        public List<NsfClientVo> NsfClient { get; set; }
        public CustomerTabVo CustomerTab { get; set; }
        public Vo.IFTA.CustomerIFTAtabVo CustomerIFTAtabVM { get; set; }
        public Vo.FTAX.CustomerFTAXtabVo CustomerFTAXtabVM { get; set; }
        public Vo.Permit.CustomerPERMITtabVo CustomerPERMITStabVM { get; set; }
        public string TIN { get; set; }
        public string hdnTIN { get; set; }
        public string hdnUsdot { get; set; }
        public int IRPLegacyNo { get; set; }
        public string USDOTNo { get; set; }
        public bool cviewCheck { get; set; }
        /// <summary>
        /// Nullable, so it stays null until setCustomerModel copies the DTO value in.
        /// </summary>
        public int? Can { get; set; }
        public string GRATISCustomerID { get; set; }
        public string LegalName { get; set; }
        public string ApVendorId { get; set; }
        public int? ApAddressId { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string SufixName { get; set; }
        public string DBA { get; set; }
        public string RegistrantTypeID { get; set; }
        public List<SelectListItemVo> RegistrantTypeList { get; set; }
        public string CarrierTypeID { get; set; }
        public List<SelectListItemVo> CarrierTypeList { get; set; }
        public string McsStatusID { get; set; }
        public List<SelectListItemVo> McsStatusList { get; set; }
        public string PrimaryContactName { get; set; }
        public string EmailID { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessPhoneExt { get; set; }
        public string CellNo { get; set; }
        public string CellPhoneCarrier { get; set; }
        public string FaxNo { get; set; }
        public string IRPJur { get; set; }
        public List<SelectListItemVo> IRPJurList { get; set; }
        public string IFTAJur { get; set; }
        public List<SelectListItemVo> IFTAJurList { get; set; }
        /// <summary>
        /// Starts as an empty list, unlike the other list properties, which stay null unless the
        /// constructor creates them (IRPJurList, IFTAJurList, OverrideReasonList, EntityTypeList
        /// and clientTypeList are not created).
        /// </summary>
        private List<SelectListItemVo> credLangPrefList = new List<SelectListItemVo>();
        public List<SelectListItemVo> CredLangPrefList
        {
            get
            {
                return credLangPrefList;
            }
            set
            {
                credLangPrefList = value;
            }
        }
        public string CredLangPref { get; set; }
        public bool EscrowAllowed { get; set; }
        public CommentsVo commentsVM1 { get; set; }
        public IEnumerable<CustomerDocumentVO> DocumentList { get; set; }
        public CustomerDocumentVO Document { get; set; }
        public string DocsCollected { get; set; }
        public IEnumerable<TreeViewNode> TreeView { get; set; }
        public string selectedOverrideReason { get; set; }
        public List<SelectListItemVo> OverrideReasonList { get; set; }
        public List<SelectListItemVo> DocumentStatusList { get; set; }
        public string EntityType { get; set; }
        public List<SelectListItemVo> EntityTypeList { get; set; }
        public bool SuretyBondFlag { get; set; }
        public decimal? SuretyBondAmount { get; set; }
        public string SuretyBondNo { get; set; }
        public string SuretyBondExpiryDate { get; set; }
        public decimal? MinEscrowBalanceAmount { get; set; }
        public string ContactTitle { get; set; }
        public string BondCertificate { get; set; }
        public string ApplicationForm { get; set; }
        public bool isOverridenFlagDisplay { get; set; }
        public bool currentNSF { get; set; }
        public string EntEscrow { get; set; }
        public string IrpEscrow { get; set; }
        public string IftaEscrow { get; set; }
        public string certiFundLastDate { get; set; }
        public bool bankruptcy { get; set; }
        public string BankruptcyFileDate { get; set; }
        public bool cashOnly { get; set; }
        public bool isDisplayAppTabs { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        public bool MobileIND { get; set; }
        /// <summary>
        /// The Document built here is the object that setCustomerModel later updates. Replacing
        /// Document afterwards drops these starting statuses.
        /// </summary>
        public CustomerDetailsVO()
        {
            RegistrantTypeList = new List<SelectListItemVo>();
            CarrierTypeList = new List<SelectListItemVo>();
            McsStatusList = new List<SelectListItemVo>();
            DocumentStatusList = new List<SelectListItemVo>();
            CellproviderTypeList = new List<SelectListItemVo>();
            Document = new CustomerDocumentVO();
            Document.ProofOfResidency = Util.Constants.DocumentStatus.NOTREQUIRED;
            Document.ArticleOfIncorporation = Util.Constants.DocumentStatus.NOTREQUIRED;
            Document.BondCertificate = Util.Constants.DocumentStatus.OUTSTANDING;
            Document.ApplicationForm = Util.Constants.DocumentStatus.OUTSTANDING;
        }
        public List<Dto.Enterprise.EntClientDto> CustomerList { get; set; }
        public string ClientType { get; set; }
        public string HdnAddressString { get; set; }
        public string HdnPhyAddValidate { get; set; }
        public string HdnMailAddValidate { get; set; }
        public string HdnShpAddValidate { get; set; }
        public string LastUpdUserIDSup { get; set; }
        public string LastUpdTimeStmp { get; set; }
        public string SupplementOfficeID { get; set; }
        public List<SelectListItemVo> clientTypeList { get; set; }
        public List<SelectListItemVo> CellproviderTypeList { get; set; }
        public string ClientAppType { get; set; }



        /// <summary>
        /// Copies a client DTO into this instance and returns this. clientDto, its bussClient, its
        /// address list and its tinType must all be non-null, because each is dereferenced without
        /// a check.
        /// </summary>
        public CustomerDetailsVO setCustomerModel(Dto.Enterprise.EntClientDto clientDto)
        {
            this.Can = clientDto.can;
            // The id is padded to 12 characters with leading zeros; for example, a value that
            // prints as 4567 becomes 000000004567.
            GRATISCustomerID = clientDto.GratisCustomerId.ToString().PadLeft(12, '0');
            this.LegalName = clientDto.bussClient.getBusName();
            this.FirstName = clientDto.bussClient.FirstName;
            this.MiddleName = clientDto.bussClient.MiddleName;
            this.LastName = clientDto.bussClient.LastName;
            this.SufixName = clientDto.bussClient.NameSuffix;
            this.DBA = clientDto.bussClient.dbaName;
            // A null regType becomes empty, and otherwise surrounding spaces are trimmed; for
            // example, "C " becomes "C".
            this.RegistrantTypeID = (clientDto.regType ?? string.Empty).Trim();
            // A null carrierType becomes empty, but unlike RegistrantTypeID the value is not
            // trimmed.
            this.CarrierTypeID = clientDto.carrierType ?? string.Empty;
            this.McsStatusID = clientDto.clientStatus;
            // Only the exact string "Y" sets the flag. "y", "N" or null all give false.
            SuretyBondFlag = clientDto.BondF=="Y"?true:false;
            // A null bond number stays null; any other value goes through ToString.
            SuretyBondNo =  (clientDto.Bond_Nbr == null)?clientDto.Bond_Nbr:clientDto.Bond_Nbr.ToString();
            SuretyBondExpiryDate = Util.StringUtil.DateToString(clientDto.BondExp_Dt);
            ContactTitle = clientDto.ContactTitle;
            // Bond_M is first formatted with two decimals, for example 1500 as "1500.00", and that
            // text is then passed to StringUtil.ConvertToDecimal.
            SuretyBondAmount = Util.StringUtil.ConvertToDecimal(clientDto.Bond_M.ToString("0.00"));
            EntityType = clientDto.tinType.Trim();
            IRPLegacyNo = clientDto.LegacyIRPNo;
            // A minimum escrow of zero or less leaves MinEscrowBalanceAmount as it was, which is
            // null on a fresh instance.
            if (clientDto.MinEscrowBalM > 0)
            {
                MinEscrowBalanceAmount = Utility.Standard.Util.StringUtil.ConvertToDecimal(clientDto.MinEscrowBalM.ToString());
            }
            // Uses the same "Y"-only rule as the bond flag.
            MobileIND = (clientDto.bussClient.MobileIND == "Y") ? true :false;
            AddressVo clientAddress;
            // Each DTO address updates the matching entry already in Addressess, and no entries
            // are added. If a type has no entry, FirstOrDefault returns null and the next
            // assignment throws.
            foreach (var addrDto in clientDto.address)
            {
                clientAddress = new AddressVo();
                // When two entries share a type, only the first is updated. A later DTO address of
                // the same type overwrites the fields written by an earlier one.
                clientAddress = Addressess.Where(x => x.AddressType == addrDto.addrType).FirstOrDefault();
                clientAddress.AddrLine1 = addrDto.addrlineOne;
                clientAddress.AddrLine2 = addrDto.addrlineTwo;
                clientAddress.City = addrDto.city;
                clientAddress.Country = addrDto.country;
                clientAddress.County = addrDto.county;
                clientAddress.CountyCode = addrDto.countyCd;
                clientAddress.Zip = addrDto.zip;
                clientAddress.AddressType = addrDto.addrType;
                clientAddress.Jur = addrDto.juris;
                clientAddress.AttnTo = addrDto.AttnTo;
                // The flag becomes "Y" only when ValidAddressInd is "O"; any other value,
                // including null, gives "N".
                clientAddress.addressOverridenFlag = addrDto.ValidAddressInd == "O" ? "Y" : "N";
                // The raw ValidAddressInd goes into the hidden fields for types P and M only.
                // Other types, and HdnShpAddValidate, are not touched here.
                if (clientAddress.AddressType == "P")
                    HdnPhyAddValidate = addrDto.ValidAddressInd;
                else if (clientAddress.AddressType == "M")
                    HdnMailAddValidate = addrDto.ValidAddressInd;
            }

            // A positive tin is zero-padded to nine digits, so 12345 gives 000012345; zero or less
            // gives an empty string.
            if (clientDto.tin > 0)
                TIN = clientDto.tin.ToString("000000000");
            else
                TIN = string.Empty;
            // USDOT follows the same nine-digit rule, so 987654 gives 000987654.
            if(clientDto.usdotNo >0)
                USDOTNo = clientDto.usdotNo.ToString("000000000");
            else
                USDOTNo = string.Empty;

            this.PrimaryContactName = clientDto.bussClient.contactName;
            this.CellNo = clientDto.bussClient.cellNo;
            this.CellPhoneCarrier = clientDto.bussClient.CellPhoneCarrier;
            this.BusinessPhone = clientDto.bussClient.busPhone;
            this.BusinessPhoneExt = clientDto.bussClient.busPhoneExt;
            this.EmailID = clientDto.bussClient.emailId;
            this.FaxNo = clientDto.bussClient.busFax;

            // DocsCollected is copied as is, while the document checkboxes below are all cleared
            // to false whatever its value.
            this.DocsCollected = clientDto.bussClient.DocsCollected;
            Document.chkDriversLicense = false;
            Document.chkVehicleRegistration = false;
            Document.chkDOTNumberCorrespondence = false;
            Document.chkTitle = false;
            Document.chkCorporationDocs = false;
            Document.chkForeignCorporationDocs = false;
            Document.chkIncomeTaxDocs = false;
            Document.chkPersonalPropertyTax = false;
            Document.chkLeaseProperty = false;
            Document.chkBaseDL = false;
            Document.chkOtherDoc = false;
            Document.chkTaxFilling = false;
            Document.chkUtilityBills = false;
            Document.chkRegiWithBaseSecOfState = false;
            Document.chkMortgageStatement = false;
            Document.chkResidentialLease = false;
            ClientType = clientDto.clientType;
            return this;
        }

    }
}
