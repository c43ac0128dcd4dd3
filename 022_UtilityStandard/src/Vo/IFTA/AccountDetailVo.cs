/*
 * Holds the data for one account detail screen as flat auto-properties with no logic or
 * validation. Strings and lists start null, bools start false and the int? account number starts
 * null. Coded values such as CarrierType sit beside a matching Desc string and a SelectListItemVo
 * list of choices. Current values such as AccountStatus sit beside Old copies. Nothing in the
 * class keeps these pairs in step, so whoever fills it must set both sides.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Vo.IFTA
{
    public class AccountDetailVo
    {
        /// <summary>
        /// TIN is a string here, while SupplementInquiryVo holds Tin as int?, so a value moved
        /// between them needs converting.
        /// </summary>
        public string TIN { get; set; }

        public bool commentVisible { get; set; }

        /// <summary>
        /// Nullable, so an unset number reads as null and can be told apart from a real value of 0.
        /// </summary>
        public int? AccountNo { get; set; }

        public string USDOTNo { get; set; }

        public string CarrierType { get; set; }

        public string CarrierTypeDesc { get; set; }

        public string BussinessType { get; set; }

        public string BussinessTypeDesc { get; set; }

        /// <summary>
        /// Both option lists are null until assigned; the class does not create them, so a reader
        /// must check for null before iterating.
        /// </summary>
        public List<SelectListItemVo> CarrierTypeList { get; set; }

        public List<SelectListItemVo> BussinessTypeList { get; set; }

        public string CustomerName { get; set; }

        public string ClientStatus { get; set; }

        public CommentsVo commentsVM1 { get; set; }
        
        public string CustomerType { get; set; }

        public string DBA { get; set; }
        
        public string IFTAAccountNo { get; set; }

        public string OldAccountNo { get; set; }

        public string ConatactName { get; set; }

        public string EmailAddress { get; set; }

        public string PrimaryPhone { get; set; }

        public string PrimaryPhoneExt { get; set; }

        public string AlternatePhone { get; set; }

        public string FaxNo { get; set; }

        public bool RecordRetention { get; set; }

        public bool NoSuspention { get; set; }

        public string AccountStatus { get; set; }

        /// <summary>
        /// Sits beside AccountStatus, and OldStatusEffectiveDate sits beside StatusEffectiveDate;
        /// the class stores both values but never compares them, so spotting a change is left to
        /// the reader.
        /// </summary>
        public string oldAccountStatus { get; set; }

        public bool EmailNotification { get; set; }

        public bool FaxNotification { get; set; }

        public string AccountStatusDesc { get; set; }

        /// <summary>
        /// Dates in this class are plain strings, so no format or range is checked and any text,
        /// including empty, is accepted.
        /// </summary>
        public string StatusEffectiveDate { get; set; }

        public string OldStatusEffectiveDate { get; set; }

        public bool NoPurge { get; set; }

        public string DocketNbr { get; set; }

        public bool LockForAudit { get; set; }

        public bool TAPrivilegeSuspension { get; set; }

        public string LastDateTAPrivilegeSuspended { get; set; }

        public bool LockForTA { get; set; }

        public bool SelfIssuePlateAccounts { get; set; }

        public string NoQuarterlypaymentdate { get; set; }

        public bool NoLock { get; set; }

        public bool AccountLock { get; set; }

        public bool LockForLatePayment { get; set; }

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

        public bool IsInquiry { get; set; }

        public List<SelectListItemVo> MCSIPLevelList { get; set; }

        public string MCSIPLevelDesc { get; set; }

        /// <summary>
        /// Null until assigned, like the other lists here, so adding to it first needs a list to be
        /// created.
        /// </summary>
        public List<AddressVo> Addressess { get; set; }

        public string Owner1HiddenVal { get; set; }

        public string Owner2HiddenVal { get; set; }

        public string Owner3HiddenVal { get; set; }

        public string HiddenAddressString { get; set; }

    }
}
