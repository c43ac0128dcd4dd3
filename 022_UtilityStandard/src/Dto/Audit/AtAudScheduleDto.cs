/*
 * Holds a flat set of account, date, amount and flag values and converts them to and from one
 * delimited string. getString passes 55 values, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each one. setObject hands such a
 * string to stringDecryption with a count of 55 and assigns the returned pieces back by position
 * in that same order. getString, setObject and the COLUMN_COUNT constant share one column layout,
 * so changing any one of them alone shifts every later value. The copy constructor copies the same
 * 55 values from another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{
    /// <summary>
    /// Every member is a value type or an immutable string, so copying values between instances
    /// leaves them independent of each other.
    /// </summary>
    public class AtAudScheduleDto
    {
        #region class variable declaration
        /// <summary>
        /// Integer fields default to 0, and getString always writes them as digits (with a minus
        /// sign for negatives), never as an empty field.
        /// </summary>
        private int accountNbr;
        private string appType;
        /// <summary>
        /// DateTime fields start as DateTime.MinValue, which getString treats as "no date" and
        /// writes as an empty field instead of a formatted date.
        /// </summary>
        private DateTime audDt;
        private DateTime formalHearingDt;
        private DateTime inFormalHearingDt;
        private DateTime recomOrderDt;
        private DateTime finalOrderDt;
        private string audGoal;
        private int audId;
        private string audLocation;
        private DateTime audSelDt;
        private string audStatInd;
        private string cntyCd;
        private int flExpCcyy;
        private int flExpMm;
        private int flNbr;
        private DateTime iftaAudFromDt;
        private DateTime iftaAudToDt;
        private DateTime irpAudFromDt;
        private DateTime irpAudToDt;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string licNbr;
        private string notificationDelvDet;
        private string notificationDelvF;
        private DateTime notificationDt;
        private int sampleId;
        private string operationType;
        private DateTime audStatDt;
        private DateTime noarDt;
        private DateTime nOPADt;
        /// <summary>
        /// Money fields default to 0 and are always written, even when zero, as Convert.ToString
        /// text, which uses the current culture's decimal separator.
        /// </summary>
        private decimal irpIntrestM;
        private decimal iftaIntrestM;
        private decimal irpPenaltyM;
        private decimal iftaPenaltyM;
        private decimal irpTotalDueM;
        private decimal iftaTotalDueM;
        /// <summary>
        /// Flag and code strings may be null; getString trims each one, and a null, empty or
        /// all-blank value all send the same empty input to stringEncryption.
        /// </summary>
        private string supvAprF;
        private string qcrAprF;
        private string admAprF;
        private string reconsF;
        private string reconsAprF;
        private string reconsAaF;
        private string reconsAaAprF;
        private string pnltyWaiveF;
        private string pnltyWaiveQcrAprF;
        private string pnltyWaiveQcrsAprF;
        private string pnltyWaiveAdmAprF;
        private string infrmlHearingReqF;
        private string frmlHearingReqF;
        private string hearingF;
        private string hearingAprF;
        #endregion

        /// <summary>
        /// Leaves every member at its default: 0, null or DateTime.MinValue.
        /// </summary>
        public AtAudScheduleDto()
        { }

        /// <summary>
        /// Copies each of the 55 values from atAudSchedule, reading its properties and mostly
        /// writing this instance's backing fields. A null argument throws NullReferenceException on
        /// the first assignment. A member added to the class must also be added here, or copies
        /// will hold its default value.
        /// </summary>
        public AtAudScheduleDto(AtAudScheduleDto atAudSchedule)
        {
            accountNbr = atAudSchedule.AccountNbr;
            appType = atAudSchedule.AppType;
            audDt = atAudSchedule.AudDt;
            audGoal = atAudSchedule.AudGoal;
            audId = atAudSchedule.AudId;
            audLocation = atAudSchedule.AudLocation;
            audSelDt = atAudSchedule.AudSelDt;
            audStatInd = atAudSchedule.AudStatInd;
            cntyCd = atAudSchedule.CntyCd;
            flExpCcyy = atAudSchedule.FlExpCcyy;
            flExpMm = atAudSchedule.FlExpMm;
            flNbr = atAudSchedule.FlNbr;
            iftaAudFromDt = atAudSchedule.IftaAudFromDt;
            iftaAudToDt = atAudSchedule.IftaAudToDt;
            irpAudFromDt = atAudSchedule.IrpAudFromDt;
            irpAudToDt = atAudSchedule.IrpAudToDt;
            lastUpdTs = atAudSchedule.LastUpdTs;
            lastUpdUserid = atAudSchedule.LastUpdUserid;
            licNbr = atAudSchedule.LicNbr;
            notificationDelvDet = atAudSchedule.NotificationDelvDet;
            notificationDelvF = atAudSchedule.NotificationDelvF;
            notificationDt = atAudSchedule.NotificationDt;
            sampleId = atAudSchedule.SampleId;
            reconsF = atAudSchedule.ReconsF;
            reconsAprF = atAudSchedule.ReconsAprF;
            noarDt = atAudSchedule.NOARDt;
            reconsAaAprF = atAudSchedule.ReconsAaAprF;
            reconsAaF = atAudSchedule.ReconsAaF;
            pnltyWaiveF = atAudSchedule.PnltyWaiveF;
            pnltyWaiveQcrAprF = atAudSchedule.PnltyWaiveQcrAprF;
            pnltyWaiveQcrsAprF = atAudSchedule.PnltyWaiveQcrsAprF;
            pnltyWaiveAdmAprF = atAudSchedule.PnltyWaiveAdmAprF;
            formalHearingDt = atAudSchedule.FormalHearingDt;
            inFormalHearingDt = atAudSchedule.InFormalHearingDt;
            recomOrderDt = atAudSchedule.RecomOrderDt;
            finalOrderDt = atAudSchedule.FinalOrderDt;
            operationType = atAudSchedule.OperationType;
            audStatDt = atAudSchedule.AudStatDt;
            nOPADt = atAudSchedule.NOPADt;
            // The two fees and NOAADt have no backing field, so they are assigned through this
            // instance's auto-properties.
            IRPAssessmentFee = atAudSchedule.IRPAssessmentFee;
            IFTAAssessmentFee = atAudSchedule.IFTAAssessmentFee;
            irpIntrestM = atAudSchedule.IRPIntrestM;
            iftaIntrestM = atAudSchedule.IFTAIntrestM;
            irpPenaltyM = atAudSchedule.IRPPenaltyM;
            iftaPenaltyM = atAudSchedule.IFTAPenaltyM;
            irpTotalDueM = atAudSchedule.IRPTotalDueM;
            iftaTotalDueM = atAudSchedule.IFTATotalDueM;
            supvAprF = atAudSchedule.SupvAprF;
            qcrAprF = atAudSchedule.QCRAprF;
            admAprF = atAudSchedule.AdmAprF;
            infrmlHearingReqF = atAudSchedule.InfrmlHearingReqF;
            frmlHearingReqF = atAudSchedule.FrmlHearingReqF;
            hearingF = atAudSchedule.HearingF;
            hearingAprF = atAudSchedule.HearingAprF;
            NOAADt = atAudSchedule.NOAADt;
        }

        public int AccountNbr
        {
            get
            {
                return accountNbr;
            }
            set
            {
                accountNbr = value;
            }
        }
        public string AppType
        {
            get
            {
                return appType;
            }
            set
            {
                appType = value;
            }
        }
        public DateTime AudDt
        {
            get
            {
                return audDt;
            }
            set
            {
                audDt = value;
            }
        }
        public DateTime FormalHearingDt
        {
            get
            {
                return formalHearingDt;
            }
            set
            {
                formalHearingDt = value;
            }
        }
        public DateTime InFormalHearingDt
        {
            get
            {
                return inFormalHearingDt;
            }
            set
            {
                inFormalHearingDt = value;
            }
        }
        public DateTime RecomOrderDt
        {
            get
            {
                return recomOrderDt;
            }
            set
            {
                recomOrderDt = value;
            }
        }
        public DateTime FinalOrderDt
        {
            get
            {
                return finalOrderDt;
            }
            set
            {
                finalOrderDt = value;
            }
        }
        public string AudGoal
        {
            get
            {
                return audGoal;
            }
            set
            {
                audGoal = value;
            }
        }
        public int AudId
        {
            get
            {
                return audId;
            }
            set
            {
                audId = value;
            }
        }
        public string AudLocation
        {
            get
            {
                return audLocation;
            }
            set
            {
                audLocation = value;
            }
        }
        public DateTime AudSelDt
        {
            get
            {
                return audSelDt;
            }
            set
            {
                audSelDt = value;
            }
        }
        public string AudStatInd
        {
            get
            {
                return audStatInd;
            }
            set
            {
                audStatInd = value;
            }
        }
        public string CntyCd
        {
            get
            {
                return cntyCd;
            }
            set
            {
                cntyCd = value;
            }
        }
        public int FlExpCcyy
        {
            get
            {
                return flExpCcyy;
            }
            set
            {
                flExpCcyy = value;
            }
        }
        public int FlExpMm
        {
            get
            {
                return flExpMm;
            }
            set
            {
                flExpMm = value;
            }
        }
        public int FlNbr
        {
            get
            {
                return flNbr;
            }
            set
            {
                flNbr = value;
            }
        }
        public DateTime IftaAudFromDt
        {
            get
            {
                return iftaAudFromDt;
            }
            set
            {
                iftaAudFromDt = value;
            }
        }
        public DateTime IftaAudToDt
        {
            get
            {
                return iftaAudToDt;
            }
            set
            {
                iftaAudToDt = value;
            }
        }
        public DateTime IrpAudFromDt
        {
            get
            {
                return irpAudFromDt;
            }
            set
            {
                irpAudFromDt = value;
            }
        }
        public DateTime IrpAudToDt
        {
            get
            {
                return irpAudToDt;
            }
            set
            {
                irpAudToDt = value;
            }
        }
        public DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }
            set
            {
                lastUpdTs = value;
            }
        }
        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }
            set
            {
                lastUpdUserid = value;
            }
        }
        public string LicNbr
        {
            get
            {
                return licNbr;
            }
            set
            {
                licNbr = value;
            }
        }
        public string NotificationDelvDet
        {
            get
            {
                return notificationDelvDet;
            }
            set
            {
                notificationDelvDet = value;
            }
        }
        public string NotificationDelvF
        {
            get
            {
                return notificationDelvF;
            }
            set
            {
                notificationDelvF = value;
            }
        }
        public DateTime NotificationDt
        {
            get
            {
                return notificationDt;
            }
            set
            {
                notificationDt = value;
            }
        }
        public int SampleId
        {
            get
            {
                return sampleId;
            }
            set
            {
                sampleId = value;
            }
        }
        public string OperationType
        {
            get
            {
                return operationType;
            }
            set
            {
                operationType = value;
            }
        }
        public DateTime AudStatDt
        {
            get
            {
                return audStatDt;
            }
            set
            {
                audStatDt = value;
            }
        }
        public DateTime NOARDt
        {
            get
            {
                return noarDt;
            }
            set
            {
                noarDt = value;
            }
        }
        public DateTime NOPADt
        {
            get
            {
                return nOPADt;
            }
            set
            {
                nOPADt = value;
            }
        }
        /// <summary>
        /// Auto-implemented, unlike most members here; in the serialized layout both fees follow
        /// NOPADt.
        /// </summary>
        public decimal IRPAssessmentFee { get; set; }
        public decimal IFTAAssessmentFee { get; set; }
        public decimal IRPIntrestM
        {
            get
            {
                return irpIntrestM;
            }
            set
            {
                irpIntrestM = value;
            }
        }
        public decimal IFTAIntrestM
        {
            get
            {
                return iftaIntrestM;
            }
            set
            {
                iftaIntrestM = value;
            }
        }
        public decimal IRPPenaltyM
        {
            get
            {
                return irpPenaltyM;
            }
            set
            {
                irpPenaltyM = value;
            }
        }
        public decimal IFTAPenaltyM
        {
            get
            {
                return iftaPenaltyM;
            }
            set
            {
                iftaPenaltyM = value;
            }
        }
        public decimal IRPTotalDueM
        {
            get
            {
                return irpTotalDueM;
            }
            set
            {
                irpTotalDueM = value;
            }
        }
        public decimal IFTATotalDueM
        {
            get
            {
                return iftaTotalDueM;
            }
            set
            {
                iftaTotalDueM = value;
            }
        }
        public string SupvAprF
        {
            get
            {
                return supvAprF;
            }
            set
            {
                supvAprF = value;
            }
        }
        public string QCRAprF
        {
            get
            {
                return qcrAprF;
            }
            set
            {
                qcrAprF = value;
            }
        }
        public string AdmAprF
        {
            get
            {
                return admAprF;
            }
            set
            {
                admAprF = value;
            }
        }
        public string ReconsF
        {
            get
            {
                return reconsF;
            }
            set
            {
                reconsF = value;
            }
        }
        public string ReconsAprF
        {
            get
            {
                return reconsAprF;
            }
            set
            {
                reconsAprF = value;
            }
        }
        public string ReconsAaF
        {
            get
            {
                return reconsAaF;
            }
            set
            {
                reconsAaF = value;
            }
        }
        public string ReconsAaAprF
        {
            get
            {
                return reconsAaAprF;
            }
            set
            {
                reconsAaAprF = value;
            }
        }
        public string PnltyWaiveF
        {
            get
            {
                return pnltyWaiveF;
            }
            set
            {
                pnltyWaiveF = value;
            }
        }
        public string PnltyWaiveQcrAprF
        {
            get
            {
                return pnltyWaiveQcrAprF;
            }
            set
            {
                pnltyWaiveQcrAprF = value;
            }
        }
        public string PnltyWaiveQcrsAprF
        {
            get
            {
                return pnltyWaiveQcrsAprF;
            }
            set
            {
                pnltyWaiveQcrsAprF = value;
            }
        }
        public string PnltyWaiveAdmAprF
        {
            get
            {
                return pnltyWaiveAdmAprF;
            }
            set
            {
                pnltyWaiveAdmAprF = value;
            }
        }
        public string InfrmlHearingReqF
        {
            get
            {
                return infrmlHearingReqF;
            }
            set
            {
                infrmlHearingReqF = value;
            }
        }
        public string FrmlHearingReqF
        {
            get
            {
                return frmlHearingReqF;
            }
            set
            {
                frmlHearingReqF = value;
            }
        }
        public string HearingF
        {
            get
            {
                return hearingF;
            }
            set
            {
                hearingF = value;
            }
        }
        public string HearingAprF
        {
            get
            {
                return hearingAprF;
            }
            set
            {
                hearingAprF = value;
            }
        }

        /// <summary>
        /// Auto-implemented; in the serialized layout NOAADt sits between PnltyWaiveAdmAprF and
        /// InfrmlHearingReqF, not at the end.
        /// </summary>
        public DateTime NOAADt { get; set; }

        #region methods
        /// <summary>
        /// Getting the String from Dto
        /// </summary>
        /// <returns>string</returns>
        public String getString()
        {
            // Built by repeated concatenation; every value, the last one included, is followed by
            // "##", so a result always ends with that delimiter.
            String strReturnString = "";
            // One instance serves all 55 encryption calls below.
            DtoEncryptDecrypt objDecryptEncrypt = new DtoEncryptDecrypt();
            try
            {
                // Integers go through Convert.ToString, so an AccountNbr of 0 becomes "0", not an
                // empty field.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(AccountNbr)) + "##";
                // Example: an AppType of "  IR " is trimmed to "IR" before encryption, and a null
                // AppType sends "" instead, so no NullReferenceException occurs.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AppType == null ? "" : AppType.Trim()) + "##";
                // An unset date (DateTime.MinValue) sends ""; any other date is formatted by
                // StringUtil.DateTimeToString, and setObject reads it back with
                // StringUtil.ConvertToDateTime.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AudDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(AudDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AudGoal == null ? "" : AudGoal.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(AudId)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AudLocation == null ? "" : AudLocation.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AudSelDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(AudSelDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AudStatInd == null ? "" : AudStatInd.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(CntyCd == null ? "" : CntyCd.Trim()) + "##";
                // FlExpCcyy and FlExpMm are written as two separate integers, each in its own
                // column.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(FlExpMm)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(IftaAudFromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IftaAudFromDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(IftaAudToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IftaAudToDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(IrpAudFromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpAudFromDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(IrpAudToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpAudToDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(LicNbr == null ? "" : LicNbr.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(NotificationDelvDet == null ? "" : NotificationDelvDet.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(NotificationDelvF == null ? "" : NotificationDelvF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(NotificationDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(NotificationDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(SampleId)) + "##";
                // Reads the backing fields directly; the properties return the same values, so the
                // output is the same either way.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(operationType == null ? "" : operationType.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(audStatDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(audStatDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(NOARDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(NOARDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(NOPADt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(NOPADt)) + "##";
                // Fees and amounts are written even when zero, for example 0m becomes "0";
                // setObject reads them back with StringUtil.ConvertToDecimal.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IRPAssessmentFee)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IFTAAssessmentFee)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IRPIntrestM)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IFTAIntrestM)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IRPPenaltyM)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IFTAPenaltyM)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IRPTotalDueM)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(Convert.ToString(IFTATotalDueM)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(SupvAprF == null ? "" : SupvAprF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(QCRAprF == null ? "" : QCRAprF.Trim()) + "##";
                // ReconsAprF is written before ReconsF, the reverse of their declaration order;
                // setObject reads them in this same order, so the two methods must stay in step.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(ReconsAprF == null ? "" : ReconsAprF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(ReconsF == null ? "" : ReconsF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(ReconsAaF == null ? "" : ReconsAaF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(ReconsAaAprF == null ? "" : ReconsAaAprF.Trim()) + "##";
                // AdmAprF comes after the reconsideration flags, not next to SupvAprF and QCRAprF.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(AdmAprF == null ? "" : AdmAprF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(PnltyWaiveF == null ? "" : PnltyWaiveF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(PnltyWaiveQcrAprF == null ? "" : PnltyWaiveQcrAprF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(PnltyWaiveQcrsAprF == null ? "" : PnltyWaiveQcrsAprF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(PnltyWaiveAdmAprF == null ? "" : PnltyWaiveAdmAprF.Trim()) + "##";
                // NOAADt sits among the flag columns; its position must match the read in
                // setObject.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(NOAADt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(NOAADt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(InfrmlHearingReqF == null ? "" : InfrmlHearingReqF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(FrmlHearingReqF == null ? "" : FrmlHearingReqF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(HearingF == null ? "" : HearingF.Trim()) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(HearingAprF == null ? "" : HearingAprF.Trim()) + "##";
                // The four hearing and order dates close the layout, in this order: informal
                // hearing, formal hearing, recommended order, final order.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(InFormalHearingDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(InFormalHearingDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(FormalHearingDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(FormalHearingDt)) + "##";
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(RecomOrderDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RecomOrderDt)) + "##";
                // This is the 55th value, and its trailing "##" forms the last characters of the
                // result.
                strReturnString = strReturnString + objDecryptEncrypt.stringEncryption(FinalOrderDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(FinalOrderDt)) + "##";
            }
            catch (Exception appException)
            {
                // Rethrows the caught exception, so a failure in any encryption or formatting call
                // reaches the caller and no partial string is returned.
                throw appException;
            }
            return strReturnString;
        }

        /// <summary>
        /// Setting the Dto
        /// </summary>
        /// <param name="tempString">string</param>
        public void setObject(String tempString)
        {
            // Must equal both the number of values getString writes and the number of reads below
            // (55); a new column has to be added to all three together.
            const int COLUMN_COUNT = 55;
            String[] strTemp = new String[COLUMN_COUNT];
            DtoEncryptDecrypt objDecryptEncrypt = new DtoEncryptDecrypt();
            try
            {
                // i advances after every read, so each property takes the next position:
                // strTemp[0] goes to AccountNbr, strTemp[4] to AudId and strTemp[54] to
                // FinalOrderDt.
                int i = 0;
                // stringDecryption receives the expected column count, and its result replaces the
                // array allocated above. The reads assume at least 55 entries in getString's
                // order; a shorter array throws IndexOutOfRangeException at the first missing
                // index.
                strTemp = objDecryptEncrypt.stringDecryption(tempString, COLUMN_COUNT);
                // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
                // non-numeric text, so every integer column must hold digits.
                AccountNbr = Convert.ToInt32(strTemp[i++]);
                // Strings are assigned as returned, without the Trim that getString applied when
                // writing.
                AppType = strTemp[i++];
                // Dates go through StringUtil.ConvertToDateTime, the counterpart of the
                // StringUtil.DateTimeToString formatting in getString.
                AudDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                AudGoal = strTemp[i++];
                AudId = Convert.ToInt32(strTemp[i++]);
                AudLocation = strTemp[i++];
                AudSelDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                AudStatInd = strTemp[i++];
                CntyCd = strTemp[i++];
                FlExpCcyy = Convert.ToInt32(strTemp[i++]);
                FlExpMm = Convert.ToInt32(strTemp[i++]);
                FlNbr = Convert.ToInt32(strTemp[i++]);
                IftaAudFromDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                IftaAudToDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                IrpAudFromDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                IrpAudToDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(strTemp[i++]);
                LastUpdUserid = strTemp[i++];
                LicNbr = strTemp[i++];
                NotificationDelvDet = strTemp[i++];
                NotificationDelvF = strTemp[i++];
                NotificationDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                SampleId = Convert.ToInt32(strTemp[i++]);
                // Assigns the backing fields directly, matching getString, which read these two
                // fields directly.
                operationType = strTemp[i++];
                audStatDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                NOARDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                nOPADt = StringUtil.ConvertToDateTime(strTemp[i++]);
                // Decimal columns use StringUtil.ConvertToDecimal, unlike the integer columns,
                // which use Convert.ToInt32.
                IRPAssessmentFee = StringUtil.ConvertToDecimal(strTemp[i++]);
                IFTAAssessmentFee = StringUtil.ConvertToDecimal(strTemp[i++]);
                IRPIntrestM = StringUtil.ConvertToDecimal(strTemp[i++]);
                IFTAIntrestM = StringUtil.ConvertToDecimal(strTemp[i++]);
                IRPPenaltyM = StringUtil.ConvertToDecimal(strTemp[i++]);
                IFTAPenaltyM = StringUtil.ConvertToDecimal(strTemp[i++]);
                IRPTotalDueM = StringUtil.ConvertToDecimal(strTemp[i++]);
                IFTATotalDueM = StringUtil.ConvertToDecimal(strTemp[i++]);
                SupvAprF = strTemp[i++];
                QCRAprF = strTemp[i++];
                // ReconsAprF is read at index 37, before ReconsF at index 38, mirroring getString.
                ReconsAprF = strTemp[i++];
                ReconsF = strTemp[i++];
                ReconsAaF = strTemp[i++];
                ReconsAaAprF = strTemp[i++];
                AdmAprF = strTemp[i++];
                PnltyWaiveF = strTemp[i++];
                PnltyWaiveQcrAprF = strTemp[i++];
                PnltyWaiveQcrsAprF = strTemp[i++];
                PnltyWaiveAdmAprF = strTemp[i++];
                // NOAADt is read from index 46, between the penalty waiver flags and the hearing
                // request flags, where getString wrote it.
                NOAADt = StringUtil.ConvertToDateTime(strTemp[i++]);
                InfrmlHearingReqF = strTemp[i++];
                FrmlHearingReqF = strTemp[i++];
                HearingF = strTemp[i++];
                HearingAprF = strTemp[i++];
                InFormalHearingDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                FormalHearingDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                RecomOrderDt = StringUtil.ConvertToDateTime(strTemp[i++]);
                // Index 54 is the last read; if stringDecryption returns more entries, the extra
                // ones are ignored.
                FinalOrderDt = StringUtil.ConvertToDateTime(strTemp[i++]);
            }
            catch (Exception appException)
            {
                // Rethrows; properties assigned before the failing read keep their new values, so
                // a failed call can leave the object partly updated.
                throw appException;
            }
        }
        #endregion
    }
}
