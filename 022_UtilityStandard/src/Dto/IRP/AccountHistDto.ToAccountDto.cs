/*
 * Builds an AccountDto from one account history row by plain member assignment, without going
 * through the encrypted string that getString and setObject use.
 */
namespace Utility.Standard.Dto.IRP
{
    public partial class AccountHistDto
    {
        /// <summary>
        /// The account as it stood in this history row, in the form the account screens fill
        /// from (019's account history inquiry). Every member the two share is copied.
        /// </summary>
        public AccountDto ToAccountDto()
        {
            // Values pass through unchanged. Strings keep their padding and nulls instead of being
            // trimmed and emptied as in getString, and a DateTime.MinValue date stays MinValue.
            // The initializer runs after AccountDto's parameterless constructor, so these values
            // replace any defaults it sets. ClientSrvcTs and Uid are not among the assigned
            // members. OfficeId reads the same officeID field as OfficeID, so a value set through
            // either name is copied. A new member added to both classes has to be added here too.
            return new AccountDto
            {
                Can = Can,
                AccountNbr = AccountNbr,
                AcStatusInd = AcStatusInd,
                FeeCompInd = FeeCompInd,
                AcPrivacyInd = AcPrivacyInd,
                Comment = Comment,
                DestroyPlateInd = DestroyPlateInd,
                AcStatEffDt = AcStatEffDt,
                LastUpdTs = LastUpdTs,
                LastUpdUserId = LastUpdUserId,
                EmailInd = EmailInd,
                BatchRenewalF = BatchRenewalF,
                NoSplitYear = NoSplitYear,
                PrismOos = PrismOos,
                NoTear = NoTear,
                AcLockF = AcLockF,
                AcAuditLockF = AcAuditLockF,
                AcOtherLockF = AcOtherLockF,
                AcCvor = AcCvor,
                AcParentRinInd = AcParentRinInd,
                AcRin = AcRin,
                BadCheckLastDt = BadCheckLastDt,
                CredLangPref = CredLangPref,
                NsfF = NsfF,
                NsfUsFlag = NsfUsFlag,
                OfficeId = OfficeId,
                AuditLockF = AuditLockF,
                CashOnlyF = CashOnlyF,
                NoLockF = NoLockF,
                SuspensionF = SuspensionF,
                TearSusF = TearSusF,
                NoPurgeF = NoPurgeF,
                ContactSupervisorF = ContactSupervisorF,
                AcRetenInd = AcRetenInd,
                FaxInd = FaxInd,
                ReturnNoticeF = ReturnNoticeF,
                MCSIP_LEVEL = MCSIP_LEVEL,
                IFTAAccountNo = IFTAAccountNo,
                AccountLockLatePF = AccountLockLatePF,
                ReturnNoticeType = ReturnNoticeType,
                WorkStationId = WorkStationId,
                AccountLockPaymentPlanF = AccountLockPaymentPlanF,
                CashOnlyLastDt = CashOnlyLastDt,
                TearSusDate = TearSusDate,
                ReturnDate = ReturnDate
            };
        }
    }
}
