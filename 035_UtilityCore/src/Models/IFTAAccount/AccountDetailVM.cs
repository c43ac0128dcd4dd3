/*
 * Carries an IFTA account's details between the AccountDetailVo layer and the account pages. The
 * Vo constructor copies all 61 members in, and toAccountDetailVo copies the same 61 back out under
 * the same names. Most are assigned as they stand. The three SelectListItem lists go through the
 * ToSelectListItems and ToSelectListItemVos extensions, and the nested comments panel is rebuilt
 * as a CommentsVM and turned back with ToCommentsVo. Nothing here validates or links members, so
 * this class never compares pairs such as AccountStatus and oldAccountStatus or updates one from
 * the other.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IFTA;

namespace Utility.Core.Models.IFTAAccount
{
    /// <summary>
    /// View model of AccountDetailVo, field for field.
    /// </summary>
    public class AccountDetailVM : BaseViewModel
    {
        /// <summary>
        /// Model binding uses this constructor. A bound instance's lists and commentsVM1 stay null
        /// unless they are posted or set.
        /// </summary>
        public AccountDetailVM() { }

        /// <summary>
        /// Reads vo with no null check, so a null argument throws NullReferenceException at the
        /// first assignment. The order of the copies does not matter, since no assignment reads
        /// another member of this object.
        /// </summary>
        public AccountDetailVM(AccountDetailVo vo)
        {
            TIN = vo.TIN;
            commentVisible = vo.commentVisible;
            AccountNo = vo.AccountNo;
            USDOTNo = vo.USDOTNo;
            // Each code and its description are separate members copied side by side, as
            // CarrierType and CarrierTypeDesc are here. Nothing here looks up a description from
            // its code, so the two match only if the Vo held matching values.
            CarrierType = vo.CarrierType;
            CarrierTypeDesc = vo.CarrierTypeDesc;
            BussinessType = vo.BussinessType;
            BussinessTypeDesc = vo.BussinessTypeDesc;
            // CarrierTypeList, BussinessTypeList and MCSIPLevelList are the only members converted
            // through ToSelectListItems; every other scalar is assigned directly.
            CarrierTypeList = vo.CarrierTypeList.ToSelectListItems();
            BussinessTypeList = vo.BussinessTypeList.ToSelectListItems();
            CustomerName = vo.CustomerName;
            ClientStatus = vo.ClientStatus;
            // commentsVM1 is optional: a null Vo panel stays null. Otherwise CommentsVM copies the
            // panel, including its comment rows and its edit row.
            commentsVM1 = vo.commentsVM1 != null ? new CommentsVM(vo.commentsVM1) : null;
            CustomerType = vo.CustomerType;
            DBA = vo.DBA;
            IFTAAccountNo = vo.IFTAAccountNo;
            OldAccountNo = vo.OldAccountNo;
            ConatactName = vo.ConatactName;
            EmailAddress = vo.EmailAddress;
            PrimaryPhone = vo.PrimaryPhone;
            PrimaryPhoneExt = vo.PrimaryPhoneExt;
            AlternatePhone = vo.AlternatePhone;
            FaxNo = vo.FaxNo;
            RecordRetention = vo.RecordRetention;
            NoSuspention = vo.NoSuspention;
            AccountStatus = vo.AccountStatus;
            // The previous status is carried separately from AccountStatus, so both survive a
            // round trip unchanged. OldStatusEffectiveDate below works the same way beside
            // StatusEffectiveDate.
            oldAccountStatus = vo.oldAccountStatus;
            EmailNotification = vo.EmailNotification;
            FaxNotification = vo.FaxNotification;
            AccountStatusDesc = vo.AccountStatusDesc;
            StatusEffectiveDate = vo.StatusEffectiveDate;
            OldStatusEffectiveDate = vo.OldStatusEffectiveDate;
            NoPurge = vo.NoPurge;
            DocketNbr = vo.DocketNbr;
            LockForAudit = vo.LockForAudit;
            TAPrivilegeSuspension = vo.TAPrivilegeSuspension;
            LastDateTAPrivilegeSuspended = vo.LastDateTAPrivilegeSuspended;
            LockForTA = vo.LockForTA;
            SelfIssuePlateAccounts = vo.SelfIssuePlateAccounts;
            NoQuarterlypaymentdate = vo.NoQuarterlypaymentdate;
            NoLock = vo.NoLock;
            AccountLock = vo.AccountLock;
            LockForLatePayment = vo.LockForLatePayment;
            CashOnly = vo.CashOnly;
            CashOnlyLastDate = vo.CashOnlyLastDate;
            ContactSupervisor = vo.ContactSupervisor;
            ReturnNotice = vo.ReturnNotice;
            ReturnNoticeType = vo.ReturnNoticeType;
            ReturnDate = vo.ReturnDate;
            // The level code, its description and its option list travel as three separate
            // members, and nothing here checks that MCSIPLevel is one of the list's items.
            MCSIPLevel = vo.MCSIPLevel;
            OfficeId = vo.OfficeId;
            LastUpdUserId = vo.LastUpdUserId;
            // The last-update stamp is a string and passes through untouched, so its format is
            // whatever the Vo held.
            LastUpdTs = vo.LastUpdTs;
            IsInquiry = vo.IsInquiry;
            MCSIPLevelList = vo.MCSIPLevelList.ToSelectListItems();
            MCSIPLevelDesc = vo.MCSIPLevelDesc;
            // This is a plain reference assignment, so the view model and the Vo share one
            // List<AddressVo>. Adding or editing an address through either shows in the other, and
            // toAccountDetailVo shares the list the same way.
            Addressess = vo.Addressess;
            // The owner and address hidden values are strings copied both ways without parsing or
            // checking.
            Owner1HiddenVal = vo.Owner1HiddenVal;
            Owner2HiddenVal = vo.Owner2HiddenVal;
            Owner3HiddenVal = vo.Owner3HiddenVal;
            HiddenAddressString = vo.HiddenAddressString;
        }

        public string TIN { get; set; }
        public bool commentVisible { get; set; }
        /// <summary>
        /// Nullable, so null and 0 are distinct values, and a blank posted field binds to null.
        /// </summary>
        public int? AccountNo { get; set; }
        public string USDOTNo { get; set; }
        public string CarrierType { get; set; }
        public string CarrierTypeDesc { get; set; }
        public string BussinessType { get; set; }
        public string BussinessTypeDesc { get; set; }
        public List<SelectListItem> CarrierTypeList { get; set; }
        public List<SelectListItem> BussinessTypeList { get; set; }
        public string CustomerName { get; set; }
        public string ClientStatus { get; set; }
        public CommentsVM commentsVM1 { get; set; }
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
        /// <summary>
        /// The flag members are bools, false by default, so a bound instance whose form omits a
        /// flag reads false, the same as an unchecked box.
        /// </summary>
        public bool RecordRetention { get; set; }
        public bool NoSuspention { get; set; }
        public string AccountStatus { get; set; }
        public string oldAccountStatus { get; set; }
        public bool EmailNotification { get; set; }
        public bool FaxNotification { get; set; }
        public string AccountStatusDesc { get; set; }
        /// <summary>
        /// Dates such as this one are strings copied as they stand in both directions, so whatever
        /// format the Vo uses reaches the page unchanged.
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
        public List<SelectListItem> MCSIPLevelList { get; set; }
        public string MCSIPLevelDesc { get; set; }
        /// <summary>
        /// Addressess is the only member typed with a Vo class rather than a view-model class,
        /// which is why both copies can assign it without conversion.
        /// </summary>
        public List<AddressVo> Addressess { get; set; }
        public string Owner1HiddenVal { get; set; }
        public string Owner2HiddenVal { get; set; }
        public string Owner3HiddenVal { get; set; }
        public string HiddenAddressString { get; set; }

        /// <summary>
        /// Builds a new AccountDetailVo on every call. Scalars are copied by value, and Addressess
        /// is the same list object. commentsVM1 either stays null or becomes a new CommentsVo
        /// through ToCommentsVo.
        /// </summary>
        public AccountDetailVo toAccountDetailVo()
        {
            return new AccountDetailVo
            {
                TIN = TIN,
                commentVisible = commentVisible,
                AccountNo = AccountNo,
                USDOTNo = USDOTNo,
                CarrierType = CarrierType,
                CarrierTypeDesc = CarrierTypeDesc,
                BussinessType = BussinessType,
                BussinessTypeDesc = BussinessTypeDesc,
                CarrierTypeList = CarrierTypeList.ToSelectListItemVos(),
                BussinessTypeList = BussinessTypeList.ToSelectListItemVos(),
                CustomerName = CustomerName,
                ClientStatus = ClientStatus,
                commentsVM1 = commentsVM1?.ToCommentsVo(),
                CustomerType = CustomerType,
                DBA = DBA,
                IFTAAccountNo = IFTAAccountNo,
                OldAccountNo = OldAccountNo,
                ConatactName = ConatactName,
                EmailAddress = EmailAddress,
                PrimaryPhone = PrimaryPhone,
                PrimaryPhoneExt = PrimaryPhoneExt,
                AlternatePhone = AlternatePhone,
                FaxNo = FaxNo,
                RecordRetention = RecordRetention,
                NoSuspention = NoSuspention,
                AccountStatus = AccountStatus,
                oldAccountStatus = oldAccountStatus,
                EmailNotification = EmailNotification,
                FaxNotification = FaxNotification,
                AccountStatusDesc = AccountStatusDesc,
                StatusEffectiveDate = StatusEffectiveDate,
                OldStatusEffectiveDate = OldStatusEffectiveDate,
                NoPurge = NoPurge,
                DocketNbr = DocketNbr,
                LockForAudit = LockForAudit,
                TAPrivilegeSuspension = TAPrivilegeSuspension,
                LastDateTAPrivilegeSuspended = LastDateTAPrivilegeSuspended,
                LockForTA = LockForTA,
                SelfIssuePlateAccounts = SelfIssuePlateAccounts,
                NoQuarterlypaymentdate = NoQuarterlypaymentdate,
                NoLock = NoLock,
                AccountLock = AccountLock,
                LockForLatePayment = LockForLatePayment,
                CashOnly = CashOnly,
                CashOnlyLastDate = CashOnlyLastDate,
                ContactSupervisor = ContactSupervisor,
                ReturnNotice = ReturnNotice,
                ReturnNoticeType = ReturnNoticeType,
                ReturnDate = ReturnDate,
                MCSIPLevel = MCSIPLevel,
                OfficeId = OfficeId,
                LastUpdUserId = LastUpdUserId,
                LastUpdTs = LastUpdTs,
                IsInquiry = IsInquiry,
                MCSIPLevelList = MCSIPLevelList.ToSelectListItemVos(),
                MCSIPLevelDesc = MCSIPLevelDesc,
                Addressess = Addressess,
                Owner1HiddenVal = Owner1HiddenVal,
                Owner2HiddenVal = Owner2HiddenVal,
                Owner3HiddenVal = Owner3HiddenVal,
                HiddenAddressString = HiddenAddressString,
            };
        }
    }
}

