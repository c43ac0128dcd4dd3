/*
 * Builds audit DTOs from fixed-width text lines and copies an account into a history DTO. Each
 * line's leading code picks the columns read. The fee builder and the jurisdiction builder both
 * look up the parent audit's fleet through _fleetDao to fill Rin. The jurisdiction builder copies
 * its Auditfeeid from the Id of the fee DTO it is given. The fee builder sets Id to 0 on any DTO
 * it returns, so the link holds only the Id the caller's fee DTO carries at call time.
 */
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.Standard.dao;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : ICommand.IAuditCommandService
    {
        /// <summary>
        /// Built once, when the class is first used, by joining the ping URL setting, the IRP path
        /// setting and a trailing slash.
        /// </summary>
        private static String urlForActivateIIS = UtilSettings.InternalUrlForPing
                + UtilSettings._IRPPath + "/";
        /// <summary>
        /// Parsed once from the millisecond setting through StringUtil.ConvertToDouble, not on each
        /// request.
        /// </summary>
        private static double TimeInMilisecond = StringUtil
                .ConvertToDouble(UtilSettings.AppPingTimeInMilliSeconds);

        /// <summary>
        /// Fills the fee DTO from one line; the trimmed first 7 characters are the action code.
        /// CLOSED and RCLOSED read amounts from the line. REOPEND loads an earlier closed record
        /// and flips its amount signs. Any other code sets only action, audit id, Regid, Rin, Id
        /// and Lastchangedate. The line must be at least 7 characters long, and at least 246 for
        /// CLOSED or RCLOSED (229 + 17), or Substring throws ArgumentOutOfRangeException.
        /// </summary>
        public McsIrAuditfeesDto getMcsIrAuditfeesDto(ref McsIrAuditfeesDto mcsIrAuditfeesDto, String line,
            ref McsIrAuditsDto mcsIrAuditsDto)
        {
            // Trim lets a 6-letter code padded to 7 columns, such as "CLOSED ", match "CLOSED".
            mcsIrAuditfeesDto.Auditaction = line.Substring(0, 7).Trim();
            if (mcsIrAuditsDto != null)
            {
                mcsIrAuditfeesDto.Auditid = mcsIrAuditsDto.Id;
            }
            else
            {
                mcsIrAuditfeesDto.Auditid = 0;
            }
            FleetDto fleet = null;
            if (mcsIrAuditsDto != null)
            {
                // Keyed by the parent audit's account, fleet number and fleet expiry year and
                // month; with no parent audit the lookup is skipped and fleet stays null.
                fleet = _fleetDao.fetchFleet(mcsIrAuditsDto.Irpaccount, mcsIrAuditsDto.Fleetnumber,
                        mcsIrAuditsDto.Fleetexpiryyear, mcsIrAuditsDto.Fleetexpirymonth);
            }
            if (fleet != null)
            {
                // Regid is 0 on both branches; only Rin depends on the fleet, taking FlCvor as
                // text or an empty string when no fleet is found.
                mcsIrAuditfeesDto.Regid = 0;
                mcsIrAuditfeesDto.Rin = fleet.FlCvor.ToString();
            }
            else
            {
                mcsIrAuditfeesDto.Regid = 0;
                mcsIrAuditfeesDto.Rin = "";
            }
            if (StringUtil.equalsIgnoreCaseOr(line.Substring(0, 7).Trim(),
                    "CLOSED", "RCLOSED"))
            {// CLOSED
                // Each amount is a 17-character field, and the Cdn and Us columns interleave: Cdn
                // fee 42, tax 59, penalty 76, interest 93, ncc 110; Us fee 127, tax 144, interest
                // 161; small balances at 178 (Cdn) and 195 (Us); refunds at 212 (Cdn) and 229
                // (Us).
                mcsIrAuditfeesDto.Cdnfee = StringUtil.ConvertToDecimal(line.Substring(42, 17));
                mcsIrAuditfeesDto.Cdntax = StringUtil.ConvertToDecimal(line.Substring(59, 17));
                mcsIrAuditfeesDto.Cdnpenalty = StringUtil.ConvertToDecimal(line.Substring(76, 17));
                mcsIrAuditfeesDto.Cdninterest = StringUtil.ConvertToDecimal(line.Substring(93, 17));
                mcsIrAuditfeesDto.Cdnncc = StringUtil.ConvertToDecimal(line.Substring(110, 17));
                mcsIrAuditfeesDto.Cdnsmallbalance = StringUtil
                        .ConvertToDecimal(line.Substring(178, 17));
                mcsIrAuditfeesDto.Cdnrefund = StringUtil.ConvertToDecimal(line.Substring(212, 17));
                // Status is a single space only when the refund is exactly zero, and "P" for any
                // other value, negative included: 0.00 gives " ", 12.50 gives "P", -3.00 gives
                // "P".
                mcsIrAuditfeesDto.Cdnrefundstatus = mcsIrAuditfeesDto.Cdnrefund
                        .CompareTo(Decimal.Zero) == 0 ? " " : "P";
                mcsIrAuditfeesDto.Usfee = StringUtil.ConvertToDecimal(line.Substring(127, 17));
                mcsIrAuditfeesDto.Ustax = StringUtil.ConvertToDecimal(line.Substring(144, 17));
                mcsIrAuditfeesDto.Usinterest = StringUtil.ConvertToDecimal(line.Substring(161, 17));
                mcsIrAuditfeesDto.Ussmallbalance = StringUtil
                        .ConvertToDecimal(line.Substring(195, 17));
                mcsIrAuditfeesDto.Usrefund = StringUtil.ConvertToDecimal(line.Substring(229, 17));
                mcsIrAuditfeesDto.Usrefundstatus = mcsIrAuditfeesDto.Usrefund.CompareTo(Decimal.Zero) == 0 ? " "
                        : "P";
                mcsIrAuditfeesDto.Arrivaldate = DateTime.Now;
                mcsIrAuditfeesDto.Mofuploaddate = DateTime.Now;
                mcsIrAuditfeesDto.Backedoutind = 0;
                mcsIrAuditfeesDto.Relatedfeeid = 0;
                mcsIrAuditfeesDto.Duplicaterefundind = 0;
                mcsIrAuditfeesDto.Reopenreason = "";
                mcsIrAuditfeesDto.Releasedate = DateTime.Now;
                mcsIrAuditfeesDto.Auditaction = line.Substring(0, 7).Trim();
            }
            if (StringUtil.equalsIgnoreCaseOr(line.Substring(0, 7).Trim(), "REOPEND"))
            {// REOPEND
                // The key fields sit in a different order in the line than they are read here:
                // account at 17-25, acceptance date at 26-32, expiry year at 33-36, expiry month
                // at 37-38, fleet number at 39-41. A REOPEND line needs at least 43 characters
                // because the reason is read at 42.
                int account = getIrpAccountNbr(line.Substring(17, 9));
                int fleetnumber = StringUtil.ConvertToInt(line.Substring(39, 3));
                int fleetexpyear = StringUtil.ConvertToInt(line.Substring(33, 4));
                int fleetexpmonth = StringUtil.ConvertToInt(line.Substring(37, 2));
                int auditacceptancedate = StringUtil.ConvertToInt(line.Substring(26, 7));
                List<McsIrAuditfeesDto> mcsIrAuditfeesDto_List = new List<McsIrAuditfeesDto>();
                // The DAO fills the list passed in; the last argument is a quoted list of action
                // values, which limits matches to CLOSED and RCLOSED rows.
                _imcsIrAuditfeesDao.getMcsIrAuditfeesDtoForReOpenRecord(mcsIrAuditfeesDto_List, account, fleetnumber,
                    fleetexpyear, fleetexpmonth, auditacceptancedate, "'CLOSED','RCLOSED'");
                if (mcsIrAuditfeesDto_List.Count > 0)
                {
                    // Only the first match is used. Assigning to the ref parameter also makes the
                    // caller's variable point at the loaded record instead of the object it passed
                    // in.
                    mcsIrAuditfeesDto = mcsIrAuditfeesDto_List[0];
                    mcsIrAuditfeesDto.Reopenreason = line.Substring(42, 1);
                    // Every amount is multiplied by -1 so the reopen row carries the opposite sign
                    // of the closed row, for example a Cdnfee of 150.00 becomes -150.00. The
                    // refund statuses stay as loaded.
                    mcsIrAuditfeesDto.Cdnfee = mcsIrAuditfeesDto.Cdnfee * -1;
                    mcsIrAuditfeesDto.Cdntax = mcsIrAuditfeesDto.Cdntax * -1;
                    mcsIrAuditfeesDto.Cdnpenalty = mcsIrAuditfeesDto.Cdnpenalty * -1;
                    mcsIrAuditfeesDto.Cdninterest = mcsIrAuditfeesDto.Cdninterest * -1;
                    mcsIrAuditfeesDto.Cdnncc = mcsIrAuditfeesDto.Cdnncc * -1;
                    mcsIrAuditfeesDto.Cdnsmallbalance = mcsIrAuditfeesDto.Cdnsmallbalance * -1;
                    mcsIrAuditfeesDto.Cdnrefund = mcsIrAuditfeesDto.Cdnrefund * -1;
                    mcsIrAuditfeesDto.Cdnrefundstatus = mcsIrAuditfeesDto.Cdnrefundstatus;
                    mcsIrAuditfeesDto.Cdnrefunddate = DateTime.Now;
                    mcsIrAuditfeesDto.Usfee = mcsIrAuditfeesDto.Usfee * -1;
                    mcsIrAuditfeesDto.Ustax = mcsIrAuditfeesDto.Ustax * -1;
                    mcsIrAuditfeesDto.Usinterest = mcsIrAuditfeesDto.Usinterest * -1;
                    mcsIrAuditfeesDto.Ussmallbalance = mcsIrAuditfeesDto.Ussmallbalance * -1;
                    mcsIrAuditfeesDto.Usrefund = mcsIrAuditfeesDto.Usrefund * -1;
                    mcsIrAuditfeesDto.Usrefundstatus = mcsIrAuditfeesDto.Usrefundstatus;
                    mcsIrAuditfeesDto.Usrefunddate = DateTime.Now;
                    mcsIrAuditfeesDto.Usrefundoffice = "";
                    mcsIrAuditfeesDto.Usrefundoperator = "";
                    mcsIrAuditfeesDto.Arrivaldate = DateTime.Now;
                    mcsIrAuditfeesDto.Mofuploaddate = DateTime.Now;
                    mcsIrAuditfeesDto.Releasedate = DateTime.Now;
                    mcsIrAuditfeesDto.Relatedfeeid = 0;
                    mcsIrAuditfeesDto.Backedoutind = 0;
                    mcsIrAuditfeesDto.Duplicaterefundind = 0;
                    mcsIrAuditfeesDto.Auditaction = line.Substring(0, 7).Trim();
                }
                else
                {
                    // With no earlier closed record, the caller's ref variable becomes null as
                    // well and null is returned.
                    mcsIrAuditfeesDto = null;
                }
            }
            if (mcsIrAuditfeesDto != null)
            {
                // Clearing Id means a REOPEND result no longer carries the id of the closed record
                // it was loaded from.
                mcsIrAuditfeesDto.Id = 0;
                mcsIrAuditfeesDto.Lastchangedate = DateTime.Now;
            }
            return mcsIrAuditfeesDto;
        }

        /// <summary>
        /// Fills a jurisdiction DTO from one line. The jurisdiction code is in columns 45-46. The
        /// distance and amount columns are read only when the 3-character type at 42-44 is "005" or
        /// "007", which needs a line of at least 163 characters (146 + 17). Any other type sets
        /// only ids, Rin, code and timestamp. Unlike the fee builder, Rin falls back to a single
        /// space rather than an empty string.
        /// </summary>
        public McsIrAuditjurisdictionsDto getMcsIrAuditjurisdictionsDto(
            ref McsIrAuditjurisdictionsDto mcsIrAuditjurisdictionsDto, String line,
            ref McsIrAuditsDto mcsIrAuditsDto, ref McsIrAuditfeesDto mcsIrAuditfeesDto)
        {
            mcsIrAuditjurisdictionsDto.Id = 0;
            if (mcsIrAuditsDto != null)
            {
                mcsIrAuditjurisdictionsDto.Auditid = mcsIrAuditsDto.Id;
            }
            else
            {
                mcsIrAuditjurisdictionsDto.Auditid = 0;
            }
            if (mcsIrAuditfeesDto != null)
            {
                mcsIrAuditjurisdictionsDto.Auditfeeid = mcsIrAuditfeesDto.Id;
            }
            else
            {
                mcsIrAuditjurisdictionsDto.Auditfeeid = 0;
            }
            FleetDto fleet = null;
            if (mcsIrAuditsDto != null)
            {
                fleet = _fleetDao.fetchFleet(mcsIrAuditsDto.Irpaccount, mcsIrAuditsDto.Fleetnumber,
                        mcsIrAuditsDto.Fleetexpiryyear, mcsIrAuditsDto.Fleetexpirymonth);
            }
            if (fleet != null)
            {
                mcsIrAuditjurisdictionsDto.Regid = 0;
                mcsIrAuditjurisdictionsDto.Rin = fleet.FlCvor.ToString();
            }
            else
            {
                mcsIrAuditjurisdictionsDto.Regid = 0;
                mcsIrAuditjurisdictionsDto.Rin = " ";
            }
            mcsIrAuditjurisdictionsDto.Jurisdictioncode = line.Substring(45, 2);
            if (StringUtil.equalsIgnoreCaseOr(
                    line.Substring(42, 3),
                    "005", "007"))
            {
                // Distances are 8-character fields at 47 (reported), 55 (audited) and 63
                // (adjusted); the prorate percentages are 8-character fields at 71, 79 and 87.
                int aiAuditedDist = StringUtil.ConvertToInt(line.Substring(55, 8));
                mcsIrAuditjurisdictionsDto.Reporteddistance = StringUtil.ConvertToInt(line.Substring(47, 8));
                // An audited distance of zero or less is stored as 999999999; for example a field
                // of "00000000" parses to 0 and is stored as 999999999.
                mcsIrAuditjurisdictionsDto.Auditeddistance = aiAuditedDist <= 0 ? 999999999 : aiAuditedDist;
                mcsIrAuditjurisdictionsDto.Adjusteddistance = StringUtil.ConvertToInt(line.Substring(63, 8));
                mcsIrAuditjurisdictionsDto.Reportedproratepct = StringUtil
                        .ConvertToDecimal(line.Substring(71, 8));
                mcsIrAuditjurisdictionsDto.Auditedproratepct = StringUtil
                        .ConvertToDecimal(line.Substring(79, 8));
                mcsIrAuditjurisdictionsDto.Adjustedproratepct = StringUtil
                        .ConvertToDecimal(line.Substring(87, 8));
                mcsIrAuditjurisdictionsDto.Originalfees = StringUtil
                        .ConvertToDecimal(line.Substring(95, 17));
                mcsIrAuditjurisdictionsDto.Auditedfees = StringUtil.ConvertToDecimal(line
                        .Substring(112, 17));

                mcsIrAuditjurisdictionsDto.Originaltax = StringUtil.ConvertToDecimal(line
                        .Substring(129, 17));
                mcsIrAuditjurisdictionsDto.Auditedtax = StringUtil
                        .ConvertToDecimal(line.Substring(146, 17));
                decimal netFeeDue;
                // Both branches come to audited minus original, so the sign shows direction:
                // original 100 and audited 130 give 30, original 100 and audited 80 give (100 -
                // 80) * -1 = -20, and equal values give 0.
                if (mcsIrAuditjurisdictionsDto.Originalfees < mcsIrAuditjurisdictionsDto.Auditedfees)
                {
                    netFeeDue = mcsIrAuditjurisdictionsDto.Auditedfees - mcsIrAuditjurisdictionsDto.Originalfees;
                }
                else
                {
                    netFeeDue = (mcsIrAuditjurisdictionsDto.Originalfees - mcsIrAuditjurisdictionsDto.Auditedfees) * -1;
                }
                decimal netTaxDue;
                if (mcsIrAuditjurisdictionsDto.Originaltax < mcsIrAuditjurisdictionsDto.Auditedtax)
                {
                    netTaxDue = mcsIrAuditjurisdictionsDto.Auditedtax - mcsIrAuditjurisdictionsDto.Originaltax;
                }
                else
                {
                    netTaxDue = (mcsIrAuditjurisdictionsDto.Originaltax - mcsIrAuditjurisdictionsDto.Auditedtax) * -1;
                }
                mcsIrAuditjurisdictionsDto.Netfeedue = netFeeDue;
                mcsIrAuditjurisdictionsDto.Nettaxdue = netTaxDue;
                // Total is the sum of the two signed nets, for example a fee net of -20 and a tax
                // net of 5 give -15.
                mcsIrAuditjurisdictionsDto.Nettotaldue = netTaxDue + netFeeDue;
            }
            mcsIrAuditjurisdictionsDto.Lastchangedate = DateTime.Now;
            return mcsIrAuditjurisdictionsDto;
        }

        /// <summary>
        /// Copies the account's current values into the history DTO passed in. LastUpdUserId comes
        /// from the session, not the account, and ClientSrvcTs is the current time. FeeCompInd and
        /// DestroyPlateInd are assigned twice with the same source. AcParentRinInd is set first
        /// from AcParentRinInd and then overwritten from ParentRinInd, so the later value is the
        /// one kept.
        /// </summary>
        public void getAccoutHistDto(AccountDto accountDtoBefore, AccountHistDto accountHistDto, Utility.Standard.Util.SessionContext context)
        {
            accountHistDto.Can = accountDtoBefore.Can;
            accountHistDto.AccountNbr = accountDtoBefore.AccountNbr;
            accountHistDto.AcStatusInd = accountDtoBefore.AcStatusInd;
            accountHistDto.FeeCompInd = accountDtoBefore.FeeCompInd;
            accountHistDto.AcPrivacyInd = accountDtoBefore.AcPrivacyInd;
            accountHistDto.Comment = accountDtoBefore.Comment;
            accountHistDto.DestroyPlateInd = accountDtoBefore.DestroyPlateInd;
            accountHistDto.AcStatEffDt = accountDtoBefore.AcStatEffDt;
            accountHistDto.LastUpdTs = accountDtoBefore.LastUpdTs;
            accountHistDto.LastUpdUserId = context.UserId;
            accountHistDto.FeeCompInd = accountDtoBefore.FeeCompInd;
            accountHistDto.DestroyPlateInd = accountDtoBefore.DestroyPlateInd;
            // Uid is whatever getMaxUID returns for the account number; nothing is added to it
            // here.
            accountHistDto.Uid = _iaccountHistDao.getMaxUID(accountDtoBefore.AccountNbr);
            accountHistDto.EmailInd = accountDtoBefore.EmailInd;
            accountHistDto.NoSplitYear = accountDtoBefore.NoSplitYear;
            accountHistDto.PrismOos = accountDtoBefore.PrismOos;
            accountHistDto.setNoTear(accountDtoBefore.getNoTear());
            accountHistDto.AcLockF = accountDtoBefore.AcLockF;
            accountHistDto.ClientSrvcTs = DateTime.Now;
            accountHistDto.AcRin = accountDtoBefore.AcRin;
            accountHistDto.OfficeId = accountDtoBefore.OfficeId;
            accountHistDto.AuditLockF = accountDtoBefore.AuditLockF;
            accountHistDto.AcParentRinInd = accountDtoBefore.AcParentRinInd;
            accountHistDto.AcOtherLockF = accountDtoBefore.AcOtherLockF;
            accountHistDto.BatchRenewalF = accountDtoBefore.BatchRenewalF;
            accountHistDto.CredLangPref = accountDtoBefore.CredLangPref;
            accountHistDto.NsfF = accountDtoBefore.NsfF;
            accountHistDto.AcParentRinInd = accountDtoBefore.ParentRinInd;
            accountHistDto.BadCheckLastDt = accountDtoBefore.BadCheckLastDt;
            accountHistDto.NsfUsFlag = accountDtoBefore.NsfUsFlag;
        }

    }
}
