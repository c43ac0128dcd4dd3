/*
 * Holds the editable fields of an IRP account detail screen and moves them between three shapes:
 * an AccountDetailVo, the enterprise client DTO and the account DTO. One constructor copies a VO
 * into the model, and ToAccountDetailVo copies the model back into a new VO.
 * setModelFromEntClientDto builds a new model from client identity, contact and address data.
 * setModelFromAccountDto then fills account flags and dates on the model it is given, turning "Y"
 * indicators into booleans and dates into strings. Both setters write EmailNotification, so when
 * both are applied to one model, the one run last decides its value. Display attributes take
 * labels from AppResources keys, and the c-prefixed attributes carry the length, mask, filter and
 * range settings for each input.
 */
using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Core.Models.Audit;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Utility.Core.Models.IRPAccount
{
    /// <summary>
    /// Inherits BaseViewModel. Its setModelFromEntClientDto and setModelFromAccountDto methods
    /// neither read nor write the instance they are called on. The first returns a freshly built
    /// model, and the second fills the model passed to it as a parameter.
    /// </summary>
    public class AccountDetailVM : BaseViewModel
    {
        /// <summary>
        /// This is object initialization constructor
        /// </summary>
        public AccountDetailVM()
        {
            // Only the parameterless constructor creates these members; the VO-based constructor
            // leaves DocumentStatusList and Document null. Code that reaches Document on a model
            // built from a VO has to assign it first.
            DocumentStatusList = new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>();
            this.Document = new AccountdocumentVM();
            // A newly created document starts with proof of residency set to the NOTREQUIRED
            // status constant, and it keeps that value until a caller changes it.
            this.Document.ProofOfResidency = Constants.DocumentStatus.NOTREQUIRED;
        }

        /// <summary>
        /// This is object initialization constructor
        /// </summary>
        /// <param name="accountDetailVo"></param>
        public AccountDetailVM(AccountDetailVo accountDetailVo)
        {
            // Copies the VO member by member, so accountDetailVo must not be null; the first read
            // would throw NullReferenceException. TIN, CarrierType, MCECustomerID, DocRefNbr,
            // CvorRinTypeIDDesc, FleetnRin and the document members are not read here and keep
            // their default values.
            AccountLock = accountDetailVo.AccountLock;
            AccountNo = accountDetailVo.AccountNo;
            AccountStatus = accountDetailVo.AccountStatus;
            AccountStatusDesc = accountDetailVo.AccountStatusDesc;
            // Status options go through the ToSelectListItems extension, and ToAccountDetailVo
            // turns them back with ToSelectListItemVos. The MCSIP level list further down uses the
            // same pair of extensions.
            AccountStatusList = accountDetailVo.AccountStatusList.ToSelectListItems();
            // Addresses are converted with ToVMs here and converted back with ToVOs in
            // ToAccountDetailVo.
            Addressess = accountDetailVo.Addressess.ToVMs();
            AlternatePhone = accountDetailVo.AlternatePhone;
            // Audit assessments use the same ToVMs and ToVOs pairing as the addresses. On the way
            // back, the conversion is null-conditional.
            AuditAssessmentList = accountDetailVo.AuditAssessmentList.ToVMs();
            // The VO's ParentRinInd is stored in CvorRinTypeID, not in ParentRin.
            // ToAccountDetailVo writes CvorRinTypeID back to ParentRinInd, so the indicator
            // round-trips through these two differently named members.
            CvorRinTypeID = accountDetailVo.ParentRinInd;
            CashOnly = accountDetailVo.CashOnly;
            CashOnlyLastDate = accountDetailVo.CashOnlyLastDate;
            ClientStatus = accountDetailVo.ClientStatus;
            // Comments are wrapped in a newly constructed CommentsVM built from the VO's comments
            // part. ToAccountDetailVo turns it back with ToCommentsVo only when it is not null.
            commentsVM1 = new CommentsVM(accountDetailVo.commentsVM1);
            ConatactName = accountDetailVo.ConatactName;
            ContactSupervisor = accountDetailVo.ContactSupervisor;
            DBA = accountDetailVo.DBA;
            DelinquentTaxHold = accountDetailVo.DelinquentTaxHold;
            EmailAddress = accountDetailVo.EmailAddress;
            EmailNotification = accountDetailVo.EmailNotification;
            FaxNo = accountDetailVo.FaxNo;
            FaxNotification = accountDetailVo.FaxNotification;
            IFTAAccountNo = accountDetailVo.IFTAAccountNo;
            isRenewalAsync = accountDetailVo.isRenewalAsync;
            LastDateTAPrivilegeSuspended = accountDetailVo.LastDateTAPrivilegeSuspended;
            LastUpdTs = accountDetailVo.LastUpdTs;
            LastUpdUserId = accountDetailVo.LastUpdUserId;
            LegalName = accountDetailVo.LegalName;
            LockForAudit = accountDetailVo.LockForAudit;
            LockForLatePayment = accountDetailVo.LockForLatePayment;
            LockForPaymentPlan = accountDetailVo.LockForPaymentPlan;
            LockForTA = accountDetailVo.LockForTA;
            MCSIPLevel = accountDetailVo.MCSIPLevel;
            MCSIPLevelDesc = accountDetailVo.MCSIPLevelDesc;
            MCSIPLevelList = accountDetailVo.MCSIPLevelList.ToSelectListItems();
            NoLock = accountDetailVo.NoLock;
            NoPurge = accountDetailVo.NoPurge;
            NoQuarterlypaymentdate = accountDetailVo.NoQuarterlypaymentdate;
            noSuperRole = accountDetailVo.noSuperRole;
            NoSuspention = accountDetailVo.NoSuspention;
            OfficeId = accountDetailVo.OfficeId;
            // The old status and old effective date are taken from the VO as given, not copied
            // from the current status. They hold whatever snapshot the VO carried.
            oldAccountStatus = accountDetailVo.oldAccountStatus;
            OldStatusEffectiveDate = accountDetailVo.OldStatusEffectiveDate;
            PrimaryPhone = accountDetailVo.PrimaryPhone;
            PrimaryPhoneExt = accountDetailVo.PrimaryPhoneExt;
            RecordRetention = accountDetailVo.RecordRetention;
            RegistrantType = accountDetailVo.RegistrantType;
            ReturnDate = accountDetailVo.ReturnDate;
            ReturnNotice = accountDetailVo.ReturnNotice;
            ReturnNoticeType = accountDetailVo.ReturnNoticeType;
            SelfIssuePlateAccounts = accountDetailVo.SelfIssuePlateAccounts;
            StatusEffectiveDate = accountDetailVo.StatusEffectiveDate;
            TAPrivilegeSuspension = accountDetailVo.TAPrivilegeSuspension;
            // ParentRin is copied straight across here. It is a separate member from the
            // ParentRinInd indicator mapped above.
            ParentRin = accountDetailVo.ParentRin;
            USDOTNo = accountDetailVo.USDOTNo;
            // The supplement is wrapped in a newly constructed SupplementVM. ToAccountDetailVo
            // converts it back with toSupplementVo when it is set.
            supplementVM = new SupplementVM(accountDetailVo.supplementVM);
            SelfIssuanceInventory = accountDetailVo.SelfIssuanceInventory;
            BN = accountDetailVo.BN;
            NscNumber = accountDetailVo.NscNumber;
            ChkExempCode = accountDetailVo.ChkExempCode;
            CredLangPref = accountDetailVo.CredLangPref;
            EscrowAllowed = accountDetailVo.EscrowAllowed;
            CellPhoneCarrier = accountDetailVo.CellPhoneCarrier;
            MobileIND = accountDetailVo.MobileIND;
            Other = accountDetailVo.Other;
            CertifiedChequeDate = accountDetailVo.CertifiedChequeDate;
            // The VO spells this member NsfUs while the model spells it NsfUS. Keep both spellings
            // in mind when renaming either side.
            NsfUS = accountDetailVo.NsfUs;
            CertifiedCheque = accountDetailVo.CertifiedCheque;
        }

        /// <summary>
        /// This will convert current object to vo.
        /// </summary>
        /// <returns></returns>
        public AccountDetailVo ToAccountDetailVo()
        {
            // Builds a new VO from the current values. AuditAssessmentList, commentsVM1 and
            // supplementVM go through null-conditional calls, so an unset one becomes null in the
            // VO. AccountStatusList, Addressess and MCSIPLevelList are handed to their extension
            // methods as they are. Document, DocumentStatusList, DocRefNbr, CarrierType,
            // MCECustomerID, CvorRinTypeIDDesc and FleetnRin are not carried into the VO.
            return new AccountDetailVo
            {
                AccountLock = this.AccountLock,
                AccountNo = this.AccountNo,
                AccountStatus = this.AccountStatus,
                AccountStatusDesc = this.AccountStatusDesc,
                AccountStatusList = this.AccountStatusList.ToSelectListItemVos(),
                Addressess = this.Addressess.ToVOs(),
                AlternatePhone = this.AlternatePhone,
                AuditAssessmentList = this.AuditAssessmentList?.ToVOs(),
                CashOnly = this.CashOnly,
                CashOnlyLastDate = this.CashOnlyLastDate,
                ClientStatus = this.ClientStatus,
                commentsVM1 = this.commentsVM1?.ToCommentsVo(),
                ConatactName = this.ConatactName,
                ContactSupervisor = this.ContactSupervisor,
                DBA = this.DBA,
                DelinquentTaxHold = this.DelinquentTaxHold,
                EmailAddress = this.EmailAddress,
                EmailNotification = this.EmailNotification,
                FaxNo = this.FaxNo,
                FaxNotification = this.FaxNotification,
                IFTAAccountNo = this.IFTAAccountNo,
                isRenewalAsync = this.isRenewalAsync,
                LastDateTAPrivilegeSuspended = this.LastDateTAPrivilegeSuspended,
                LastUpdTs = this.LastUpdTs,
                LastUpdUserId = this.LastUpdUserId,
                LegalName = this.LegalName,
                LockForAudit = this.LockForAudit,
                LockForLatePayment = this.LockForLatePayment,
                LockForPaymentPlan = this.LockForPaymentPlan,
                LockForTA = this.LockForTA,
                MCSIPLevel = this.MCSIPLevel,
                MCSIPLevelDesc = this.MCSIPLevelDesc,
                MCSIPLevelList = this.MCSIPLevelList.ToSelectListItemVos(),
                NoLock = this.NoLock,
                NoPurge = this.NoPurge,
                NoQuarterlypaymentdate = this.NoQuarterlypaymentdate,
                noSuperRole = this.noSuperRole,
                NoSuspention = this.NoSuspention,
                OfficeId = this.OfficeId,
                oldAccountStatus = this.oldAccountStatus,
                OldStatusEffectiveDate = this.OldStatusEffectiveDate,
                PrimaryPhone = this.PrimaryPhone,
                PrimaryPhoneExt = this.PrimaryPhoneExt,
                RecordRetention = this.RecordRetention,
                RegistrantType = this.RegistrantType,
                ReturnDate = this.ReturnDate,
                ReturnNotice = this.ReturnNotice,
                ReturnNoticeType = this.ReturnNoticeType,
                SelfIssuePlateAccounts = this.SelfIssuePlateAccounts,
                StatusEffectiveDate = this.StatusEffectiveDate,
                TAPrivilegeSuspension = this.TAPrivilegeSuspension,
                USDOTNo = this.USDOTNo,
                TIN = this.TIN, // validateAccountDetailPage checks the account's TIN (every account outside ON was refused GEN1076 without it)
                supplementVM = this.supplementVM?.toSupplementVo(),
                SelfIssuanceInventory = this.SelfIssuanceInventory,
                BN=this.BN,
                NscNumber=this.NscNumber,
                ChkExempCode=this.ChkExempCode,
                CredLangPref=this.CredLangPref,
                EscrowAllowed=this.EscrowAllowed,
                CellPhoneCarrier=this.CellPhoneCarrier,
                MobileIND=this.MobileIND,
                ParentRin=this.ParentRin,
                ParentRinInd=this.CvorRinTypeID,
                Other=this.Other,
                CertifiedCheque=this.CertifiedCheque,
                CertifiedChequeDate=this.CertifiedChequeDate,
                NsfUs=this.NsfUS
            };
        }

        /// <summary>
        /// AccountNo
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(9)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// MCECustomerID
        /// </summary>
        public int? MCECustomerID { get; set; }

        /// <summary>
        ///  RegistrantType
        /// </summary>          
        [Display(Name = "lblRegistrantType", ResourceType = typeof(AppResources))]
        public string RegistrantType { get; set; }


        /// <summary>
        ///  LegalName
        /// </summary>  
        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(72)]
        public string LegalName { get; set; }

        /// <summary>
        /// ClientStatus
        /// </summary>
        [Display(Name = "lblCustomerStatus", ResourceType = typeof(AppResources))]
        public string ClientStatus { get; set; }

        /// <summary>
        /// CarrierType
        /// </summary>
        [Display(Name = "lblCarrierType", ResourceType = typeof(AppResources))]
        public string CarrierType { get; set; }

        /// <summary>
        /// DBA
        /// </summary>
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        /// <summary>
        /// DocumentStatusList
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> DocumentStatusList { get; set; }

        /// <summary>
        /// DocRefNbr
        /// </summary>
        public long DocRefNbr { get; set; }


        /// <summary>
        /// Document
        /// </summary>
        public AccountdocumentVM Document { get; set; }


        /// <summary>
        /// IFTAAccountNo
        /// </summary>
        [Display(Name = "lblIFTAAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(11)]
        public string IFTAAccountNo { get; set; }


        /// <summary>
        /// TIN
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }

        /// <summary>
        /// USDotNo
        /// </summary>
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string USDOTNo { get; set; }

        /// <summary>
        /// ConatactName
        /// </summary>
        [Display(Name = "lblContactName", ResourceType = typeof(AppResources))]
        public string ConatactName { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        [cTextBoxMaxlength(120)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailAddress { get; set; }

        /// <summary>
        /// PrimaryPhone
        /// </summary>
        [Display(Name = "lblBusinessPhone1", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string PrimaryPhone { get; set; }

        /// <summary>
        /// PrimaryPhoneExt
        /// </summary>
        [Display(Name = "lblBusinessPhone1", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(5)]
        public string PrimaryPhoneExt { get; set; }

        /// <summary>
        /// AlternatePhone
        /// </summary>
        [Display(Name = "lblCellNo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string AlternatePhone { get; set; }

        /// <summary>
        /// FaxNo
        /// </summary>
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string FaxNo { get; set; }

        /// <summary>
        /// RecordRetention
        /// </summary>
        [Display(Name = "lblRcrdRtnsn", ResourceType = typeof(AppResources))]
        public bool RecordRetention { get; set; }

        /// <summary>
        /// NoSuspention
        /// </summary>
        [Display(Name = "lblNoSuspension", ResourceType = typeof(AppResources))]
        public bool NoSuspention { get; set; }

        /// <summary>
        /// AccountStatus
        /// </summary>
        [Display(Name = "lblIrpAccStat", ResourceType = typeof(AppResources))]
        public string AccountStatus { get; set; }

        /// <summary>
        /// AccountStatusList
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> AccountStatusList { get; set; }



        /// <summary>
        /// oldAccountStatus
        /// </summary>
        public string oldAccountStatus { get; set; }

        /// <summary>
        /// EmailNotification
        /// </summary>
        [Display(Name = "lblEmailerInd", ResourceType = typeof(AppResources))]
        public bool EmailNotification { get; set; }

        /// <summary>
        /// FaxNotification
        /// </summary>
        [Display(Name = "lblFaxNotification", ResourceType = typeof(AppResources))]
        public bool FaxNotification { get; set; }


        /// <summary>
        /// AccountStatusDesc
        /// </summary>
        public string AccountStatusDesc { get; set; }


        /// <summary>
        /// StatusEffectiveDate
        /// </summary>
        [Display(Name = "lblStatusEffDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StatusEffectiveDate { get; set; }

        /// <summary>
        /// OldStatusEffectiveDate
        /// </summary>
        public string OldStatusEffectiveDate { get; set; }

        /// <summary>
        /// NoPurge
        /// </summary>
        [Display(Name = "lblNoPurge", ResourceType = typeof(AppResources))]
        public bool NoPurge { get; set; }

        /// <summary>
        /// LockForAudit
        /// </summary>
        [Display(Name = "lblLockForAudit", ResourceType = typeof(AppResources))]
        public bool LockForAudit { get; set; }

        /// <summary>
        /// TAPrivilegeSuspension
        /// </summary>
        [Display(Name = "lblTearSuspension", ResourceType = typeof(AppResources))]
        public bool TAPrivilegeSuspension { get; set; }

        /// <summary>
        /// LastDateTAPrivilegeSuspended
        /// </summary>
        [Display(Name = "lblTearSuspensionDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string LastDateTAPrivilegeSuspended { get; set; }
        /// <summary>
        ///  LockForTA
        /// </summary>
        [Display(Name = "Lock for TA")]
        public bool LockForTA { get; set; }

        /// <summary>
        ///  SelfIssuePlateAccounts
        /// </summary>
        [Display(Name = "Self Issue Plate Accounts")]
        public bool SelfIssuePlateAccounts { get; set; }

        /// <summary>
        ///  NoQuarterlypaymentdate
        /// </summary>
        [Display(Name = "No Quarterly payment date")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string NoQuarterlypaymentdate { get; set; }

        /// <summary>
        ///  No Lock
        /// </summary>
        [Display(Name = "lblNoLock", ResourceType = typeof(AppResources))]
        public bool NoLock { get; set; }

        /// <summary>
        /// AccountLock
        /// </summary>
        [Display(Name = "lblAccLock", ResourceType = typeof(AppResources))]
        public bool AccountLock { get; set; }

        /// <summary>
        /// LockForLatePayment
        /// </summary>
        [Display(Name = "lblLockForLatePayment", ResourceType = typeof(AppResources))]
        public bool LockForLatePayment { get; set; }

        /// <summary>
        /// LockForPaymentPlan
        /// </summary>
        [Display(Name = "lblLockForPaymentPlan", ResourceType = typeof(AppResources))]
        public bool LockForPaymentPlan { get; set; }

        /// <summary>
        ///  CashOnly
        /// </summary>
        [Display(Name = "lblCashOnly", ResourceType = typeof(AppResources))]
        public bool CashOnly { get; set; }

        /// <summary>
        ///  CashOnlyLastDate
        /// </summary>       
        [Display(Name = "lblCashOnlyLastDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string CashOnlyLastDate { get; set; }

        /// <summary>
        /// ContactSupervisor
        /// </summary>
        [Display(Name = "lblContactSuper", ResourceType = typeof(AppResources))]
        public bool ContactSupervisor { get; set; }

        /// <summary>
        ///  ReturnNotice
        /// </summary>
        [Display(Name = "lblReturnNotice", ResourceType = typeof(AppResources))]
        public bool ReturnNotice { get; set; }

        /// <summary>
        /// ReturnNoticeType
        /// </summary>
        [Display(Name = "lblReturnNoticeType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string ReturnNoticeType { get; set; }

        /// <summary>
        ///  ReturnDate
        /// </summary>
        [Display(Name = "lblReturnDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ReturnDate { get; set; }

        /// <summary>
        ///  MCSIPLevel
        /// </summary>
        [Display(Name = "lblMcsipLevel", ResourceType = typeof(AppResources))]
        public string MCSIPLevel { get; set; }

        /// <summary>
        ///  OfficeId
        /// </summary>
        [Display(Name = "Office Id")]
        public string OfficeId { get; set; }

        /// <summary>
        ///  LastUpdUserId
        /// </summary>
        [Display(Name = "Last Updated User Id")]
        public string LastUpdUserId { get; set; }

        /// <summary>
        ///  LastUpdTs
        /// </summary>
        [Display(Name = "Last Updated Timestamp")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
        public string LastUpdTs { get; set; }

        /// <summary>
        /// isRenewalAsync
        /// </summary>
        public bool isRenewalAsync { get; set; }

        /// <summary>
        /// noSuperRole
        /// </summary>
        public bool noSuperRole { get; set; }

        /// <summary>
        /// MCSIPLevelList
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> MCSIPLevelList { get; set; }

        /// <summary>
        /// MCSIPLevelDesc
        /// </summary>
        public string MCSIPLevelDesc { get; set; }

        /// <summary>
        /// Addressess
        /// </summary>
        public List<AddressVM> Addressess { get; set; }

        /// <summary>
        /// commentsVM1
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        /// <summary>
        /// DelinquentTaxHold
        /// </summary>
        [Display(Name = "Delinquent Tax Hold")]
        public bool DelinquentTaxHold { get; set; }

        /// <summary>
        /// Client Audit Assessment List
        /// </summary>
        public List<ClientAuditPercentVM> AuditAssessmentList { get; set; }


        /// <summary>
        /// supplementVM
        /// </summary>
        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// SelfIssuanceInventory
        /// </summary>
        [Display(Name = "lblSelfIssuance", ResourceType = typeof(AppResources))]
        public bool SelfIssuanceInventory { get; set; }

        /// <summary>
        /// BN
        /// </summary>
        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string BN { get; set; }


        /// <summary>
        /// NscNumber
        /// </summary>
        [Display(Name = "lblNscNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.NscNumber)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string NscNumber { get; set; }


        /// <summary>
        /// ChkExempCode
        /// </summary>
        [Display(Name = "lblExemptionCode", ResourceType = typeof(AppResources))]
        public bool ChkExempCode { get; set; }

        /// <summary>
        /// ParentRin
        /// </summary>
        [Display(Name = "lblParentRn", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }

        /// <summary>
        /// CredLangPref
        /// </summary>
        [Display(Name = "lblCredLangPref", ResourceType = typeof(AppResources))]
        public string CredLangPref { get; set; }

        /// <summary>
        /// EscrowAllowed
        /// </summary>
        [Display(Name = "lblEscrowAllowed", ResourceType = typeof(AppResources))]
        public bool EscrowAllowed { get; set; }

        /// <summary>
        /// CvorRinTypeID
        /// </summary>
        [Display(Name = "lblRinTypeF", ResourceType = typeof(AppResources))]
        public string CvorRinTypeID { get; set; }

        /// <summary>
        /// CvorRinTypeIDDesc
        /// </summary>
        public string CvorRinTypeIDDesc { get; set; }

        /// <summary>
        /// CellPhoneCarrier
        /// </summary>
        [Display(Name = "lblCellPhoneProvider", ResourceType = typeof(AppResources))]
        public string CellPhoneCarrier { get; set; }

        /// <summary>
        /// MobileIND
        /// </summary>
        [Display(Name = "lblMobileNotification", ResourceType = typeof(AppResources))]
        public bool MobileIND { get; set; }

        /// <summary>
        /// Other
        /// </summary>
        [Display(Name = "lblOther", ResourceType = typeof(AppResources))]
        public bool Other { get; set; }

        /// <summary>
        /// CertifiedCheque
        /// </summary>
        [Display(Name = "lblCertifiedcheque", ResourceType = typeof(AppResources))]
        public bool CertifiedCheque { get; set; }

        /// <summary>
        /// NsfUS
        /// </summary>
        [Display(Name = "lblNsfUs", ResourceType = typeof(AppResources))]
        public bool NsfUS { get; set; }

        /// <summary>
        /// CertifiedChequeDate
        /// </summary>
        [Display(Name = "lblCertifiedChequeDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string CertifiedChequeDate { get; set; }

        /// <summary>
        /// FleetnRin
        /// </summary>
        [Display(Name = "lblFleetnRin", ResourceType = typeof(AppResources))]
        public string FleetnRin { get; set; }

        /// <summary>
        /// FleetnRinList
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> FleetnRinList { get; set; }


        /// <summary>
        /// This is object set method from EntClientDto.
        /// </summary>
        /// <param name="entClientDto"></param>
        /// <param name="AccountNbr"></param>
        /// <returns></returns>
        public AccountDetailVM setModelFromEntClientDto(EntClientDto entClientDto, int AccountNbr)
        {

            // Builds and returns a new model instead of filling this one, and entClientDto must
            // not be null. The parameterless constructor gives the new model a Document with proof
            // of residency not required and an empty DocumentStatusList.
            AccountDetailVM mdlAccountDetails = new AccountDetailVM();

            // The account number comes from the caller's AccountNbr argument, not from the DTO.
            // MCECustomerID is taken from the DTO's OwnerRin.
            mdlAccountDetails.AccountNo = AccountNbr;
            mdlAccountDetails.RegistrantType = entClientDto.regType;
            mdlAccountDetails.MCECustomerID = entClientDto.OwnerRin;
            // Name, contact, phone, fax, cell, email and mobile fields are read only when
            // bussClient is present. Without it, those properties stay null and MobileIND stays
            // false.
            if (entClientDto.bussClient != null)
            {
                mdlAccountDetails.LegalName = entClientDto.bussClient.BussName;
                mdlAccountDetails.DBA = entClientDto.bussClient.dbaName;
                mdlAccountDetails.ConatactName = entClientDto.bussClient.contactName;
                mdlAccountDetails.PrimaryPhone = entClientDto.bussClient.busPhone;
                mdlAccountDetails.PrimaryPhoneExt = entClientDto.bussClient.busPhoneExt;
                mdlAccountDetails.FaxNo = entClientDto.bussClient.busFax;
                mdlAccountDetails.AlternatePhone = entClientDto.bussClient.cellNo;
                mdlAccountDetails.EmailAddress = entClientDto.bussClient.emailId;
                // MobileIND goes through StringUtil.equalsIgnoreCase. The other indicators in this
                // file use ==, which is case-sensitive and treats null as different from "Y".
                mdlAccountDetails.MobileIND = StringUtil.equalsIgnoreCase(entClientDto.bussClient.MobileIND, "Y") ? true : false;
                // A missing carrier is stored as an empty string rather than null.
                mdlAccountDetails.CellPhoneCarrier = entClientDto.bussClient.CellPhoneCarrier ?? string.Empty;
            }
            // Client status and carrier type are read outside the bussClient check, so they are
            // filled even when no business client exists.
            mdlAccountDetails.ClientStatus = entClientDto.clientStatus;
            mdlAccountDetails.CarrierType = entClientDto.carrierType;
            // A positive tin is zero-padded to nine digits, so 12345 becomes "000012345"; zero or
            // a negative value gives an empty string. BN on the next line is built from the same
            // tin value, so TIN and BN start out identical.
            mdlAccountDetails.TIN = entClientDto.tin > 0 ? entClientDto.tin.ToString("000000000") : string.Empty;
            mdlAccountDetails.BN = entClientDto.tin > 0 ? entClientDto.tin.ToString("000000000") : string.Empty;
            mdlAccountDetails.NscNumber = entClientDto.NscNo;
            // NscExempCode and PrePaidF equal to "Y" set ChkExempCode and EscrowAllowed; any other
            // value, null included, leaves them false.
            mdlAccountDetails.ChkExempCode = entClientDto.NscExempCode == "Y" ? true : false;
            // ParentRin uses the same nine-digit padding as TIN: 42 becomes "000000042", and zero
            // or less becomes empty.
            mdlAccountDetails.ParentRin = entClientDto.ParentRin > 0 ? entClientDto.ParentRin.ToString("000000000") : string.Empty; ;
            mdlAccountDetails.CredLangPref = entClientDto.CredLangPref;
            mdlAccountDetails.EscrowAllowed = entClientDto.PrePaidF == "Y" ? true : false;
            // Here CvorRinTypeID is taken from the DTO's RinCoveInd, while the VO constructor
            // fills it from ParentRinInd.
            mdlAccountDetails.CvorRinTypeID = entClientDto.RinCoveInd;
            // A USDOT number of 0 is shown as empty. Any other value is padded on the left to nine
            // characters, so 4567 becomes "000004567". PadLeft never truncates, so a longer value
            // stays as it is, and a negative one keeps its minus sign ahead of the padding.
            if (entClientDto.usdotNo == 0)
                mdlAccountDetails.USDOTNo = string.Empty;
            else
                mdlAccountDetails.USDOTNo = entClientDto.usdotNo.ToString().PadLeft(9, '0');
            // EmailNotification is set here from E_filer_Flg. If setModelFromAccountDto is later
            // applied to the returned model, it overwrites this value from EmailInd.
            mdlAccountDetails.EmailNotification = entClientDto.E_filer_Flg == "Y" ? true : false;

            // entClientDto.address must not be null, because the foreach below throws
            // NullReferenceException on a null list. An empty list leaves both placeholder slots
            // blank.
            List<EntClientAddressDto> lstEntClientAddressDto = entClientDto.address;
            // Two placeholder slots are seeded in a fixed order: primary "P" at index 0 and
            // mailing "M" at index 1. The result therefore holds both types even when the DTO
            // lacks one; a missing type stays as an AddressVM with only AddressType set.
            mdlAccountDetails.Addressess = new List<AddressVM>();
            AddressVM primaryAddress = new AddressVM();
            primaryAddress.AddressType = "P";
            mdlAccountDetails.Addressess.Add(primaryAddress);
            AddressVM mailingAddress = new AddressVM();
            mailingAddress.AddressType = "M";
            mdlAccountDetails.Addressess.Add(mailingAddress);

            // Each DTO address replaces the slot with the same type. For example, if the DTO lists
            // M then P, M replaces index 1 and P replaces index 0, so the order stays P, M. A
            // second address of the same type replaces the first, so the last one wins. An address
            // whose type is neither "P" nor "M" finds no slot and is dropped.
            foreach (EntClientAddressDto item in lstEntClientAddressDto)
            {
                // A new AddressVM is built per DTO address, so fields not copied here, such as any
                // state or province member AddressVM may have, keep their defaults.
                AddressVM address = new AddressVM();
                address.AddrLine1 = item.addrlineOne;
                address.AddrLine2 = item.addrlineTwo;
                address.City = item.city;
                address.Country = item.country;
                address.County = item.county;
                address.Zip = item.zip;
                address.AddressType = item.addrType;
                address.Jur = item.juris;
                address.AttnTo = item.AttnTo;
                // Scans the slots in order. The break stops at the first match, so one address
                // fills at most one slot, and the comparison on AddressType is case-sensitive.
                for (int i = 0; i < mdlAccountDetails.Addressess.Count; i++)
                {
                    if (mdlAccountDetails.Addressess[i].AddressType == address.AddressType)
                    {
                        mdlAccountDetails.Addressess[i] = address;
                        break;
                    }
                }
            }
            // Returns the new model; the instance this method was called on is left unchanged.
            return mdlAccountDetails;
        }

        /// <summary>
        /// This is object set method from AccountDto.
        /// </summary>
        /// <param name="accountDto"></param>
        /// <param name="mdlAccountDetails"></param>
        /// <returns></returns>
        public AccountDetailVM setModelFromAccountDto(AccountDto accountDto, AccountDetailVM mdlAccountDetails)
        {
            // Fills and returns the model passed in, not this instance; accountDto and
            // mdlAccountDetails must not be null. An IFTA number of "0" is shown as empty, and any
            // other value, null included, passes through unchanged.
            mdlAccountDetails.IFTAAccountNo = StringUtil.equalsIgnoreCase(accountDto.IFTAAccountNo, "0") ? string.Empty : accountDto.IFTAAccountNo; ;
            // Each "Y" indicator becomes true, and any other value becomes false, including null
            // and lowercase "y". The same rule applies to every flag mapped below.
            mdlAccountDetails.RecordRetention = accountDto.AcRetenInd == "Y" ? true : false;
            mdlAccountDetails.NoSuspention = accountDto.SuspensionF == "Y" ? true : false;
            // AccountStatus and oldAccountStatus both start from AcStatusInd, and the two
            // effective dates both start from AcStatEffDt. Editing the current pair later leaves
            // the old pair holding the loaded values.
            mdlAccountDetails.AccountStatus = accountDto.AcStatusInd;
            mdlAccountDetails.oldAccountStatus = accountDto.AcStatusInd;
            mdlAccountDetails.StatusEffectiveDate = StringUtil.DateToString(accountDto.AcStatEffDt);
            mdlAccountDetails.OldStatusEffectiveDate = StringUtil.DateToString(accountDto.AcStatEffDt);
            mdlAccountDetails.NoPurge = accountDto.NoPurgeF == "Y" ? true : false;
            // This overwrites the EmailNotification value that setModelFromEntClientDto derived
            // from E_filer_Flg. When both setters run on the same model, the order of the calls
            // decides the result.
            mdlAccountDetails.EmailNotification = accountDto.EmailInd == "Y" ? true : false;
            mdlAccountDetails.FaxNotification = accountDto.FaxInd == "Y" ? true : false;
            mdlAccountDetails.LockForAudit = accountDto.AuditLockF == "Y" ? true : false;
            mdlAccountDetails.TAPrivilegeSuspension = accountDto.TearSusF == "Y" ? true : false;

            // The suspension date is filled only when TearSusF is exactly "Y". Otherwise it is
            // cleared to empty, even if the DTO still holds a TearSusDate.
            if (accountDto.TearSusF == "Y")
            {
                mdlAccountDetails.LastDateTAPrivilegeSuspended = StringUtil.DateToString(accountDto.TearSusDate);
            }
            else
            {
                mdlAccountDetails.LastDateTAPrivilegeSuspended = string.Empty;
            }
            // NoLock, AccountLock, the late-payment lock and the payment-plan lock each come from
            // their own indicator. Setting one does not change any of the others.
            mdlAccountDetails.NoLock = accountDto.NoLockF == "Y" ? true : false;
            mdlAccountDetails.AccountLock = accountDto.AcLockF == "Y" ? true : false;
            mdlAccountDetails.LockForLatePayment = accountDto.AccountLockLatePF == "Y" ? true : false;
            mdlAccountDetails.LockForPaymentPlan = accountDto.AccountLockPaymentPlanF == "Y" ? true : false;
            mdlAccountDetails.CashOnly = accountDto.CashOnlyF == "Y" ? true : false;
            // CashOnlyLastDate is converted whatever CashOnlyF holds, unlike the suspension date
            // above, which depends on its flag.
            mdlAccountDetails.CashOnlyLastDate = StringUtil.DateToString(accountDto.CashOnlyLastDt);
            mdlAccountDetails.ContactSupervisor = accountDto.ContactSupervisorF == "Y" ? true : false;
            mdlAccountDetails.ReturnNotice = accountDto.ReturnNoticeF == "Y" ? true : false;
            // A null notice type becomes an empty string, while ReturnDate is passed through
            // StringUtil.DateToString in the same way as the other dates.
            mdlAccountDetails.ReturnNoticeType = accountDto.ReturnNoticeType ?? string.Empty;
            mdlAccountDetails.ReturnDate = StringUtil.DateToString(accountDto.ReturnDate);
            // MCSIPLevel is empty when the DTO value is null, and otherwise holds that value's
            // ToString form.
            mdlAccountDetails.MCSIPLevel = accountDto.MCSIP_LEVEL == null ? string.Empty : accountDto.MCSIP_LEVEL.ToString();
            mdlAccountDetails.LastUpdUserId = accountDto.LastUpdUserId;
            // The timestamp goes through DateTimeToString rather than DateToString, matching the
            // DateTime mask declared on LastUpdTs.
            mdlAccountDetails.LastUpdTs = StringUtil.DateTimeToString(accountDto.LastUpdTs);
            mdlAccountDetails.OfficeId = accountDto.OfficeId;
            // LockForTA comes from NoTear, DelinquentTaxHold from AcPrivacyInd and Other from
            // AcOtherLockF. These DTO names do not match the model names, so check this mapping
            // before renaming either side.
            mdlAccountDetails.LockForTA = accountDto.NoTear == "Y" ? true : false;
            mdlAccountDetails.DelinquentTaxHold = accountDto.AcPrivacyInd == "Y" ? true : false;
            // SelfIssuanceInventory is read from a string indicator on the DTO and becomes true
            // only for "Y".
            mdlAccountDetails.SelfIssuanceInventory = accountDto.SelfIssuanceInventory == "Y" ? true : false;
            mdlAccountDetails.Other = accountDto.AcOtherLockF == "Y" ? true : false;
            // Returns the same instance it was given, so a caller can pass the result of
            // setModelFromEntClientDto in and use the return value directly.
            return mdlAccountDetails;
        }

    }
}
