/*
 * A flat, settable data holder for one account's registration, contact, status and lock settings,
 * with no logic of its own. Callers fill and read it directly. Dropdown-style values come in
 * pairs: a selected string (AccountStatus, MCSIPLevel) sits beside a SelectListItemVo list of
 * options (AccountStatusList, MCSIPLevelList). Nested objects for addresses, comments, audit
 * percentages and a supplement are attached by reference.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    public class AccountDetailVo
    {
        /// <summary>
        /// Nullable, so an account with no number yet is distinct from account 0.
        /// </summary>
        public int? AccountNo { get; set; }
        public string RegistrantType { get; set; }
        public string LegalName { get; set; }
        public string ClientStatus { get; set; }
        public string CarrierType { get; set; }
        public string DBA { get; set; }
        public string IFTAAccountNo { get; set; }
        public string TIN { get; set; }
        public string USDOTNo { get; set; }
        /// <summary>
        /// Contact and phone values are free-form strings; the class applies no format or length
        /// checks.
        /// </summary>
        public string ConatactName { get; set; }
        public string EmailAddress { get; set; }
        public string PrimaryPhone { get; set; }
        public string PrimaryPhoneExt { get; set; }
        public string AlternatePhone { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// All bool flags start false on a new instance, because nothing here initializes them.
        /// </summary>
        public bool RecordRetention { get; set; }
        public bool NoSuspention { get; set; }
        public string AccountStatus { get; set; }
        /// <summary>
        /// Holds the options while AccountStatus holds the chosen value; like every list property
        /// here it is null until a caller assigns it.
        /// </summary>
        public List<SelectListItemVo> AccountStatusList { get; set; }
        /// <summary>
        /// Carries a second status value beside AccountStatus, as OldStatusEffectiveDate does for
        /// StatusEffectiveDate; nothing in this class keeps the two in step.
        /// </summary>
        public string oldAccountStatus { get; set; }
        public bool EmailNotification { get; set; }
        public bool FaxNotification { get; set; }
        public string AccountStatusDesc { get; set; }
        /// <summary>
        /// Dates in this class are strings, so their parsing and format are left to the code that
        /// fills and reads them.
        /// </summary>
        public string StatusEffectiveDate { get; set; }
        public string OldStatusEffectiveDate { get; set; }
        public bool NoPurge { get; set; }
        public bool LockForAudit { get; set; }
        public bool TAPrivilegeSuspension { get; set; }
        public string LastDateTAPrivilegeSuspended { get; set; }
        public bool LockForTA { get; set; }
        public bool SelfIssuePlateAccounts { get; set; }
        public string NoQuarterlypaymentdate { get; set; }
        public bool NoLock { get; set; }
        public bool AccountLock { get; set; }
        public bool LockForLatePayment { get; set; }
        public bool LockForPaymentPlan { get; set; }
        public bool CashOnly { get; set; }
        public string CashOnlyLastDate { get; set; }
        public bool ContactSupervisor { get; set; }
        public bool ReturnNotice { get; set; }
        public string ReturnNoticeType { get; set; }
        public string ReturnDate { get; set; }
        public string MCSIPLevel { get; set; }
        public string OfficeId { get; set; }
        public string LastUpdUserId { get; set; }
        public string LastUpdTs { get; set; }
        public bool isRenewalAsync { get; set; }
        public bool noSuperRole { get; set; }
        public List<SelectListItemVo> MCSIPLevelList { get; set; }
        public string MCSIPLevelDesc { get; set; }
        /// <summary>
        /// A collection of addresses, whereas commentsVM1 is a single comments object.
        /// </summary>
        public List<Enterprise.AddressVo> Addressess { get; set; }
        public Enterprise.CommentsVo commentsVM1 { get; set; }
        public bool DelinquentTaxHold { get; set; }
        public List<AuditTracking.ClientAuditPercentVo> AuditAssessmentList { get; set; }
        public SupplementVo supplementVM { get; set; }
        public bool SelfIssuanceInventory { get; set; }
        public string BN { get; set; }
        public string NscNumber { get; set; }
        public bool ChkExempCode { get; set; }
        public string CredLangPref { get; set; }
        public bool EscrowAllowed { get; set; }
        public string CellPhoneCarrier { get; set; }
        public bool MobileIND { get; set; }
        public string ParentRin { get; set; }
        public string ParentRinInd { get; set; }
        public bool Other { get; set; }
        public bool CertifiedCheque { get; set; }
        public string CertifiedChequeDate { get; set; }
        public bool NsfUs { get; set; }
    }
}
