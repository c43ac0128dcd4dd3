/*
 * Holds one payment-plan record and converts it to and from a single "##"-delimited string. Most
 * values sit in a private field that is reached through both a property and a get/set method pair,
 * so both paths read and write the same storage; the rest are auto-properties. getString turns 35
 * values into text, passes each one through DtoEncryptDecrypt.stringEncryption and appends "##".
 * setObject hands the whole string and the count 35 to stringDecryption and assigns the returned
 * pieces back by position. Both methods must therefore list the values in the same order.
 * PlannoCommaSeprt travels only through the copy constructor.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// This class represents the DTO for MCS_Payment_plan.
    /// </summary>
    public class McsPaymentPlanDto
    {
        #region properties

        /// <summary>
        /// Shared by AccountNbr and getAccountNbr/setAccountNbr, so a write through one is seen by
        /// the other. It is slot 0 of the string form, written with Convert.ToString and read back
        /// with StringUtil.ConvertToInt.
        /// </summary>
        private int accountNbr;
        /// <summary>
        ///  holds account_nbr
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        /// <summary>
        /// return account_nbr
        /// </summary>
        /// <returns>returns account_nbr</returns>
        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        /// <summary>
        /// sets account_nbr
        /// </summary>
        /// <param name="value">sets account_nbr</param>
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        /// <summary>
        /// Slot 15 of the string form. It is written with Convert.ToString, so the decimal text
        /// follows the thread's current culture (12.5 may come out as "12,5"). It is read back
        /// through StringUtil.ConvertToDecimal.
        /// </summary>
        private decimal amountDue;
        /// <summary>
        ///  holds amount_due
        /// </summary>
        public decimal AmountDue
        {
            get { return amountDue; }
            set { this.amountDue = value; }
        }

        /// <summary>
        /// return amount_due
        /// </summary>
        /// <returns>returns amount_due</returns>
        public decimal getAmountDue()
        {
            return this.amountDue;
        }

        /// <summary>
        /// sets amount_due
        /// </summary>
        /// <param name="value">sets amount_due</param>
        public void setAmountDue(decimal value)
        {
            this.amountDue = value;
        }

        /// <summary>
        /// Slot 22 of the string form. Unlike the other decimals, setObject reads it with
        /// Convert.ToDecimal rather than StringUtil.ConvertToDecimal, so an empty or non-numeric
        /// piece raises FormatException there and a null piece gives 0.
        /// </summary>
        private decimal amtPaid;
        /// <summary>
        ///  holds amt_paid
        /// </summary>
        public decimal AmtPaid
        {
            get { return amtPaid; }
            set { this.amtPaid = value; }
        }

        /// <summary>
        /// return amt_paid
        /// </summary>
        /// <returns>returns amt_paid</returns>
        public decimal getAmtPaid()
        {
            return this.amtPaid;
        }

        /// <summary>
        /// sets amt_paid
        /// </summary>
        /// <param name="value">sets amt_paid</param>
        public void setAmtPaid(decimal value)
        {
            this.amtPaid = value;
        }

        /// <summary>
        /// Slot 9 of the string form, written with Convert.ToString and read with
        /// StringUtil.ConvertToDecimal; it is copied through getBaseJurRegFeeM in the copy
        /// constructor.
        /// </summary>
        private decimal baseJurRegFeeM;
        /// <summary>
        ///  holds base_jur_reg_fee_m
        /// </summary>
        public decimal BaseJurRegFeeM
        {
            get { return baseJurRegFeeM; }
            set { this.baseJurRegFeeM = value; }
        }

        /// <summary>
        /// return base_jur_reg_fee_m
        /// </summary>
        /// <returns>returns base_jur_reg_fee_m</returns>
        public decimal getBaseJurRegFeeM()
        {
            return this.baseJurRegFeeM;
        }

        /// <summary>
        /// sets base_jur_reg_fee_m
        /// </summary>
        /// <param name="value">sets base_jur_reg_fee_m</param>
        public void setBaseJurRegFeeM(decimal value)
        {
            this.baseJurRegFeeM = value;
        }

        /// <summary>
        /// Auto-property with no get/set method pair. It is slot 17 of the string form, after
        /// ReinstantementFeeM even though it is declared before it. OriPenaltyOneFeeM is serialized
        /// separately at slot 30.
        /// </summary>
        public decimal PenaltyOneFeeM { get; set; }

        /// <summary>
        /// The name is spelled as declared here and is used with that spelling everywhere in this
        /// class. It is slot 16, the first of the three fee values in the string, while its Ori
        /// counterpart is declared as OriReinstatementFeeM.
        /// </summary>
        public decimal ReinstantementFeeM { get; set; }

        /// <summary>
        /// Slot 18 of the string form, written and read like the other decimal auto-properties.
        /// </summary>
        public decimal PenaltyTwoFeeM { get; set; }

        /// <summary>
        /// Slot 21 of the string form, between DistributionDate and AmtPaid.
        /// </summary>
        public decimal CreditM { get; set; }


        /// <summary>
        /// Slot 24. Unlike PayDate, it has no DateTime.MinValue check, so an unset value still goes
        /// through StringUtil.DateTimeToString and is written as whatever text that helper makes
        /// for the default date.
        /// </summary>
        private DateTime createTs;
        /// <summary>
        /// holds create_ts
        /// </summary>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }

        /// <summary>
        /// return create_ts
        /// </summary>
        /// <returns>returns create_ts</returns>
        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        /// <summary>
        /// sets create_ts
        /// </summary>
        /// <param name="value">sets create_ts</param>
        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        /// <summary>
        /// Slot 23. getString writes null as "" and trims any other value, so surrounding spaces
        /// are lost in a round trip and setObject stores the decoded text as is.
        /// </summary>
        private string createUserid;
        /// <summary>
        /// holds create_userid
        /// </summary>
        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }

        /// <summary>
        /// return create_userid
        /// </summary>
        /// <returns>returns create_userid</returns>
        public string getCreateUserid()
        {
            return this.createUserid;
        }

        /// <summary>
        /// sets create_userid
        /// </summary>
        /// <param name="value">sets create_userid</param>
        public void setCreateUserid(string value)
        {
            this.createUserid = value;
        }

        /// <summary>
        /// holds due_date
        /// </summary>
        public DateTime PayDueDate { get; set; }

        /// <summary>
        /// Slot 19, and, like PayDueDate at slot 6, an auto-property with no get/set pair. It is
        /// written through StringUtil.DateTimeToString with no MinValue check and read with
        /// StringUtil.ConvertToDateTime.
        /// </summary>
        public DateTime LastPenlatyCalcDate { get; set; }

        /// <summary>
        /// Slot 20. The copy constructor reads this private field straight from the other instance,
        /// which C# allows inside the same class, instead of calling getDistributionDate.
        /// </summary>
        private DateTime distributionDate;
        /// <summary>
        /// holds distribution_date
        /// </summary>
        public DateTime DistributionDate
        {
            get { return distributionDate; }
            set { this.distributionDate = value; }
        }

        /// <summary>
        /// return distribution_date
        /// </summary>
        /// <returns>returns distribution_date</returns>
        public DateTime getDistributionDate()
        {
            return this.distributionDate;
        }

        /// <summary>
        /// sets distribution_date
        /// </summary>
        /// <param name="value">sets distribution_date</param>
        public void setDistributionDate(DateTime value)
        {
            this.distributionDate = value;
        }

        /// <summary>
        /// Slot 14 of the string form, read back with StringUtil.ConvertToInt.
        /// </summary>
        private int financialTrans;
        /// <summary>
        /// holds financial_trans
        /// </summary>
        public int FinancialTrans
        {
            get { return financialTrans; }
            set { this.financialTrans = value; }
        }

        /// <summary>
        /// return financial_trans
        /// </summary>
        /// <returns>returns financial_trans</returns>
        public int getFinancialTrans()
        {
            return this.financialTrans;
        }

        /// <summary>
        /// sets financial_trans
        /// </summary>
        /// <param name="value">sets financial_trans</param>
        public void setFinancialTrans(int value)
        {
            this.financialTrans = value;
        }

        /// <summary>
        /// Int16, slot 2. It is read back with StringUtil.ConvertToShort, so a value written from
        /// this field always fits the Int16 range on the way back.
        /// </summary>
        private Int16 flExpCcyy;
        /// <summary>
        /// holds fl_exp_ccyy
        /// </summary>
        public Int16 FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }

        /// <summary>
        /// return fl_exp_ccyy
        /// </summary>
        /// <returns>returns fl_exp_ccyy</returns>
        public Int16 getFlExpCcyy()
        {
            return this.flExpCcyy;
        }

        /// <summary>
        /// sets fl_exp_ccyy
        /// </summary>
        /// <param name="value">sets fl_exp_ccyy</param>
        public void setFlExpCcyy(Int16 value)
        {
            this.flExpCcyy = value;
        }

        /// <summary>
        /// Int16, slot 3, directly after FlExpCcyy in both getString and setObject.
        /// </summary>
        private Int16 flExpMm;
        /// <summary>
        /// holds fl_exp_mm
        /// </summary>
        public Int16 FlExpMm
        {
            get { return flExpMm; }
            set { this.flExpMm = value; }
        }

        /// <summary>
        /// return fl_exp_mm
        /// </summary>
        /// <returns>returns fl_exp_mm</returns>
        public Int16 getFlExpMm()
        {
            return this.flExpMm;
        }

        /// <summary>
        /// sets fl_exp_mm
        /// </summary>
        /// <param name="value">sets fl_exp_mm</param>
        public void setFlExpMm(Int16 value)
        {
            this.flExpMm = value;
        }

        /// <summary>
        /// Int16, slot 1 of the string form, read with StringUtil.ConvertToShort.
        /// </summary>
        private Int16 flNbr;
        /// <summary>
        /// holds fl_nbr
        /// </summary>
        public Int16 FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }

        /// <summary>
        /// return fl_nbr
        /// </summary>
        /// <returns>returns fl_nbr</returns>
        public Int16 getFlNbr()
        {
            return this.flNbr;
        }

        /// <summary>
        /// sets fl_nbr
        /// </summary>
        /// <param name="value">sets fl_nbr</param>
        public void setFlNbr(Int16 value)
        {
            this.flNbr = value;
        }

        /// <summary>
        /// Slot 12 of the string form, read with StringUtil.ConvertToInt.
        /// </summary>
        private int invoiceNbr;
        /// <summary>
        /// holds invoice_nbr
        /// </summary>
        public int InvoiceNbr
        {
            get { return invoiceNbr; }
            set { this.invoiceNbr = value; }
        }

        /// <summary>
        /// return invoice_nbr
        /// </summary>
        /// <returns>returns invoice_nbr</returns>
        public int getInvoiceNbr()
        {
            return this.invoiceNbr;
        }

        /// <summary>
        /// sets invoice_nbr
        /// </summary>
        /// <param name="value">sets invoice_nbr</param>
        public void setInvoiceNbr(int value)
        {
            this.invoiceNbr = value;
        }

        /// <summary>
        /// Slot 26. It is written through StringUtil.DateTimeToString with no MinValue check and
        /// read with StringUtil.ConvertToDateTime.
        /// </summary>
        private DateTime lastUpdTs;
        /// <summary>
        /// holds last_update_ts
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        /// <summary>
        /// return last_update_ts
        /// </summary>
        /// <returns>returns last_update_ts</returns>
        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        /// <summary>
        /// sets last_update_ts
        /// </summary>
        /// <param name="value">sets last_update_ts</param>
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        /// <summary>
        /// Slot 25. It is trimmed, and null is written as "" on the way out; setObject assigns the
        /// decoded text unchanged.
        /// </summary>
        private string lastUpdUserid;
        /// <summary>
        /// holds last_update_userid
        /// </summary>
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        /// <summary>
        /// return last_update_userid
        /// </summary>
        /// <returns>returns last_update_userid</returns>
        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        /// <summary>
        /// sets last_update_userid
        /// </summary>
        /// <param name="value">sets last_update_userid</param>
        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        /// <summary>
        /// Slot 28. It is trimmed, null becomes "" in getString, and the raw piece is assigned in
        /// setObject.
        /// </summary>
        private string officeId;
        /// <summary>
        /// holds office_id
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        /// <summary>
        /// return office_id
        /// </summary>
        /// <returns>returns office_id</returns>
        public string getOfficeId()
        {
            return this.officeId;
        }

        /// <summary>
        /// sets office_id
        /// </summary>
        /// <param name="value">sets office_id</param>
        public void setOfficeId(string value)
        {
            this.officeId = value;
        }

        /// <summary>
        /// Slot 8, and the only date here that getString maps specially: DateTime.MinValue, the
        /// default for an unset DateTime, is written as "" before encoding, so a new object's
        /// PayDate travels as an empty piece. Any other date goes through
        /// StringUtil.DateTimeToString.
        /// </summary>
        private DateTime payDate;
        /// <summary>
        /// holds pay_date
        /// </summary>
        public DateTime PayDate
        {
            get { return payDate; }
            set { this.payDate = value; }
        }

        /// <summary>
        /// return pay_date
        /// </summary>
        /// <returns>returns pay_date</returns>
        public DateTime getPayDate()
        {
            return this.payDate;
        }

        /// <summary>
        /// sets pay_date
        /// </summary>
        /// <param name="value">sets pay_date</param>
        public void setPayDate(DateTime value)
        {
            this.payDate = value;
        }

        /// <summary>
        /// Slot 10. getString writes null as "" and trims other values, so a status of "A "
        /// round-trips as "A".
        /// </summary>
        private string payPlanStatus;
        /// <summary>
        /// holds pay_plan_status
        /// </summary>
        public string PayPlanStatus
        {
            get { return payPlanStatus; }
            set { this.payPlanStatus = value; }
        }

        /// <summary>
        /// return pay_plan_status
        /// </summary>
        /// <returns>returns pay_plan_status</returns>
        public string getPayPlanStatus()
        {
            return this.payPlanStatus;
        }

        /// <summary>
        /// sets pay_plan_status
        /// </summary>
        /// <param name="value">sets pay_plan_status</param>
        public void setPayPlanStatus(string value)
        {
            this.payPlanStatus = value;
        }

        /// <summary>
        /// Slot 7, written through StringUtil.DateTimeToString with no MinValue check.
        /// </summary>
        private DateTime payRecieptDt;
        /// <summary>
        /// holds pay_reciept_dt
        /// </summary>
        public DateTime PayRecieptDt
        {
            get { return payRecieptDt; }
            set { this.payRecieptDt = value; }
        }

        /// <summary>
        /// return pay_reciept_dt
        /// </summary>
        /// <returns>returns pay_reciept_dt</returns>
        public DateTime getPayRecieptDt()
        {
            return this.payRecieptDt;
        }

        /// <summary>
        /// sets pay_reciept_dt
        /// </summary>
        /// <param name="value">sets pay_reciept_dt</param>
        public void setPayRecieptDt(DateTime value)
        {
            this.payRecieptDt = value;
        }

        /// <summary>
        /// Int16, slot 5, the last of the leading short values before the dates begin.
        /// </summary>
        private Int16 planNo;
        /// <summary>
        /// holds plan_no
        /// </summary>
        public Int16 PlanNo
        {
            get { return planNo; }
            set { this.planNo = value; }
        }

        /// <summary>
        /// return plan_no
        /// </summary>
        /// <returns>returns plan_no</returns>
        public Int16 getPlanNo()
        {
            return this.planNo;
        }

        /// <summary>
        /// sets plan_no
        /// </summary>
        /// <param name="value">sets plan_no</param>
        public void setPlanNo(Int16 value)
        {
            this.planNo = value;
        }

        /// <summary>
        /// Slot 13 of the string form, read with StringUtil.ConvertToInt.
        /// </summary>
        private int sessionNbr;
        /// <summary>
        /// holds session_nbr
        /// </summary>
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { this.sessionNbr = value; }
        }

        /// <summary>
        /// return session_nbr
        /// </summary>
        /// <returns>returns session_nbr</returns>
        public int getSessionNbr()
        {
            return this.sessionNbr;
        }

        /// <summary>
        /// sets session_nbr
        /// </summary>
        /// <param name="value">sets session_nbr</param>
        public void setSessionNbr(int value)
        {
            this.sessionNbr = value;
        }

        /// <summary>
        /// Slot 11 of the string form, read with StringUtil.ConvertToInt.
        /// </summary>
        private int srvcTransId;
        /// <summary>
        /// holds srvc_trans_id
        /// </summary>
        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { this.srvcTransId = value; }
        }

        /// <summary>
        /// return srvc_trans_id
        /// </summary>
        /// <returns>returns srvc_trans_id</returns>
        public int getSrvcTransId()
        {
            return this.srvcTransId;
        }

        /// <summary>
        /// sets srvc_trans_id
        /// </summary>
        /// <param name="value">sets srvc_trans_id</param>
        public void setSrvcTransId(int value)
        {
            this.srvcTransId = value;
        }

        /// <summary>
        /// Int16, slot 4 of the string form, read with StringUtil.ConvertToShort.
        /// </summary>
        private Int16 supNbr;
        /// <summary>
        /// holds sup_nbr
        /// </summary>
        public Int16 SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }

        /// <summary>
        /// return sup_nbr
        /// </summary>
        /// <returns>returns sup_nbr</returns>
        public Int16 getSupNbr()
        {
            return this.supNbr;
        }

        /// <summary>
        /// sets sup_nbr
        /// </summary>
        /// <param name="value">sets sup_nbr</param>
        public void setSupNbr(Int16 value)
        {
            this.supNbr = value;
        }

        /// <summary>
        /// Not among the 35 string slots. setObject leaves it unchanged, and only the copy
        /// constructor and the accessors move it.
        /// </summary>
        private string plannoCommaSeprt;
        /// <summary>
        /// holds planno_comma_seprt
        /// </summary>
        public string PlannoCommaSeprt
        {
            get { return plannoCommaSeprt; }
            set { this.plannoCommaSeprt = value; }
        }

        /// <summary>
        /// return planno_comma_seprt
        /// </summary>
        /// <returns>returns planno_comma_seprt</returns>
        public string getPlannoCommaSeprt()
        {
            return this.plannoCommaSeprt;
        }

        /// <summary>
        /// sets planno_comma_seprt
        /// </summary>
        /// <param name="value">sets planno_comma_seprt</param>
        public void setPlannoCommaSeprt(string value)
        {
            this.plannoCommaSeprt = value;
        }

        /// <summary>
        /// Slot 27. It has no get/set method pair. getString passes it through Convert.ToString,
        /// which returns a string argument unchanged, so unlike the other text fields it is neither
        /// trimmed nor replaced by "" when null.
        /// </summary>
        private string workStationId;
        /// <summary>
        /// holds work_station_id
        /// </summary>
        public string WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }

        /// <summary>
        /// The three Ori values are declared in the order PenaltyOne, Reinstatement, PenaltyTwo,
        /// but they are serialized as Reinstatement (slot 29), PenaltyOne (slot 30), PenaltyTwo
        /// (slot 31). Keep the string order when editing.
        /// </summary>
        public decimal OriPenaltyOneFeeM { get; set; }

        public decimal OriReinstatementFeeM { get; set; }

        public decimal OriPenaltyTwoFeeM { get; set; }

        /// <summary>
        /// Slot 33. getString writes null as "" without trimming, and setObject turns a null piece
        /// back into "".
        /// </summary>
        public string PenaltyOneFeeM_WaiveF { get; set; }

        public string ReinstatementFeeM_WaiveF { get; set; }

        public string PenaltyTwoFeeM_WaiveF { get; set; }

        #endregion

        #region public methods
        /// <summary>
        /// Leaves every value at its default: 0 for numbers, DateTime.MinValue for dates and null
        /// for strings.
        /// </summary>
        public McsPaymentPlanDto() { }
        /// <summary>
        /// Copies every value one by one, including PlannoCommaSeprt, which the string form omits.
        /// A null argument throws NullReferenceException on the first read. Strings are immutable,
        /// so sharing their references does not let one copy change the other's text.
        /// </summary>
        public McsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlan)
        {

            this.accountNbr = mcsPaymentPlan.getAccountNbr();
            this.flNbr = mcsPaymentPlan.getFlNbr();
            this.flExpCcyy = mcsPaymentPlan.getFlExpCcyy();
            this.flExpMm = mcsPaymentPlan.getFlExpMm();
            this.supNbr = mcsPaymentPlan.getSupNbr();
            this.planNo = mcsPaymentPlan.getPlanNo();
            this.PayDueDate = mcsPaymentPlan.PayDueDate;
            this.payRecieptDt = mcsPaymentPlan.getPayRecieptDt();
            this.payDate = mcsPaymentPlan.getPayDate();
            this.baseJurRegFeeM = mcsPaymentPlan.getBaseJurRegFeeM();
            this.payPlanStatus = mcsPaymentPlan.getPayPlanStatus();
            this.srvcTransId = mcsPaymentPlan.getSrvcTransId();
            this.invoiceNbr = mcsPaymentPlan.getInvoiceNbr();
            this.sessionNbr = mcsPaymentPlan.getSessionNbr();
            this.financialTrans = mcsPaymentPlan.getFinancialTrans();
            this.amountDue = mcsPaymentPlan.getAmountDue();
            this.ReinstantementFeeM = mcsPaymentPlan.ReinstantementFeeM;
            this.PenaltyOneFeeM = mcsPaymentPlan.PenaltyOneFeeM;
            this.PenaltyTwoFeeM = mcsPaymentPlan.PenaltyTwoFeeM;
            this.LastPenlatyCalcDate = mcsPaymentPlan.LastPenlatyCalcDate;
            this.distributionDate = mcsPaymentPlan.distributionDate;
            this.CreditM = mcsPaymentPlan.CreditM;
            this.amtPaid = mcsPaymentPlan.getAmtPaid();
            this.createUserid = mcsPaymentPlan.getCreateUserid();
            this.createTs = mcsPaymentPlan.getCreateTs();
            this.lastUpdUserid = mcsPaymentPlan.getLastUpdUserid();
            this.lastUpdTs = mcsPaymentPlan.getLastUpdTs();
            this.workStationId = mcsPaymentPlan.WorkStationId;
            this.officeId = mcsPaymentPlan.getOfficeId();
            this.plannoCommaSeprt = mcsPaymentPlan.getPlannoCommaSeprt();
            this.OriPenaltyOneFeeM = mcsPaymentPlan.OriPenaltyOneFeeM;
            this.OriPenaltyTwoFeeM = mcsPaymentPlan.OriPenaltyTwoFeeM;
            this.OriReinstatementFeeM = mcsPaymentPlan.OriReinstatementFeeM;
            this.PenaltyOneFeeM_WaiveF = mcsPaymentPlan.PenaltyOneFeeM_WaiveF;
            this.PenaltyTwoFeeM_WaiveF = mcsPaymentPlan.PenaltyTwoFeeM_WaiveF;
            this.ReinstatementFeeM_WaiveF = mcsPaymentPlan.ReinstatementFeeM_WaiveF;
        }

        /// <summary>
        /// Convert mcsPaymentPlan to string with delimiter
        /// </summary>
        /// <returns>string</returns>
        public String getString()
        {
            // Built up by concatenation, one encoded piece plus "##" per value, so the result
            // always ends with "##".
            String tempString = "";
            // One helper instance per call, and it is not kept on the object.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Each value is first turned into text, then encoded, then followed by the "##"
                // separator. The separator is added after encoding, so setObject has to split the
                // joined text before decoding it.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFlNbr())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFlExpCcyy())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFlExpMm())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getPlanNo())) + "##";
                // Dates other than PayDate go straight to StringUtil.DateTimeToString, even when
                // unset.
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.PayDueDate)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.getPayRecieptDt())) + "##";
                // The "" written for an unset PayDate is what setObject later hands to
                // StringUtil.ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(this.getPayDate() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getPayDate())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getBaseJurRegFeeM())) + "##";
                // The null check must come before Trim, because calling Trim on a null status
                // would throw NullReferenceException.
                tempString += dtoEncryptDecrypt.stringEncryption(this.getPayPlanStatus() != null ? this.getPayPlanStatus().Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getSrvcTransId())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getInvoiceNbr())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getSessionNbr())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getFinancialTrans())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getAmountDue())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ReinstantementFeeM)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.PenaltyOneFeeM)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.PenaltyTwoFeeM)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.LastPenlatyCalcDate)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.getDistributionDate())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.CreditM)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getAmtPaid())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.getCreateUserid() != null ? this.getCreateUserid().Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.getCreateTs())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.getLastUpdUserid() != null ? this.getLastUpdUserid().Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                // Convert.ToString on a string returns it as is, so this piece keeps its spaces
                // and can be null when it is encoded.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.getOfficeId() != null ? this.getOfficeId().Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.OriReinstatementFeeM)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.OriPenaltyOneFeeM)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.OriPenaltyTwoFeeM)) + "##";
                // The waive flags are passed on untrimmed; only null is replaced by "".
                tempString += dtoEncryptDecrypt.stringEncryption(this.ReinstatementFeeM_WaiveF != null ? this.ReinstatementFeeM_WaiveF : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PenaltyOneFeeM_WaiveF != null ? this.PenaltyOneFeeM_WaiveF : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PenaltyTwoFeeM_WaiveF != null ? this.PenaltyTwoFeeM_WaiveF : "") + "##";
            }
            catch (Exception ex)
            {
                // Any failure in conversion or encoding reaches the caller; no partial string is
                // returned.
                throw ex;
            }
            // For 35 values this holds 35 encoded pieces, each followed by "##".
            return tempString;
        }

        /// <summary>
        /// Get mcsPaymentPlan through string
        /// </summary>
        /// <param name="tempString"></param>
        /// <returns></returns>
        public void setObject(String tempString)
        {
            // Must equal both the number of pieces getString writes and the number of pos++ reads
            // below. Adding a value means changing all three places in the same order.
            int totalProperties = 35;
            String[] temp = new string[totalProperties];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int pos = 0;
                // Receives the whole joined string and the expected count. The reads below go up
                // to index 34, so a shorter returned array throws IndexOutOfRangeException part
                // way through and leaves earlier fields already overwritten.
                temp = dtoEncryptDecrypt.stringDecryption(tempString, totalProperties);

                // pos++ reads temp[pos] and then advances, so line order here is the slot order:
                // AccountNbr reads index 0, FlNbr index 1, and so on.
                this.setAccountNbr(StringUtil.ConvertToInt(temp[pos++]));
                this.setFlNbr(StringUtil.ConvertToShort(temp[pos++]));
                this.setFlExpCcyy(StringUtil.ConvertToShort(temp[pos++]));
                this.setFlExpMm(StringUtil.ConvertToShort(temp[pos++]));
                this.setSupNbr(StringUtil.ConvertToShort(temp[pos++]));
                this.setPlanNo(StringUtil.ConvertToShort(temp[pos++]));
                this.PayDueDate = StringUtil.ConvertToDateTime(temp[pos++]);
                this.setPayRecieptDt(StringUtil.ConvertToDateTime(temp[pos++]));
                // An empty piece, written for an unset PayDate, is converted by
                // StringUtil.ConvertToDateTime, and what comes back depends on that helper.
                this.setPayDate(StringUtil.ConvertToDateTime(temp[pos++]));
                this.setBaseJurRegFeeM(StringUtil.ConvertToDecimal(temp[pos++]));
                // Assigned as decoded text with no conversion; the trimming already happened in
                // getString.
                this.setPayPlanStatus(temp[pos++]);
                this.setSrvcTransId(StringUtil.ConvertToInt(temp[pos++]));
                this.setInvoiceNbr(StringUtil.ConvertToInt(temp[pos++]));
                this.setSessionNbr(StringUtil.ConvertToInt(temp[pos++]));
                this.setFinancialTrans(StringUtil.ConvertToInt(temp[pos++]));
                this.setAmountDue(StringUtil.ConvertToDecimal(temp[pos++]));
                this.ReinstantementFeeM = StringUtil.ConvertToDecimal(temp[pos++]);
                this.PenaltyOneFeeM = StringUtil.ConvertToDecimal(temp[pos++]);
                this.PenaltyTwoFeeM = StringUtil.ConvertToDecimal(temp[pos++]);
                this.LastPenlatyCalcDate = StringUtil.ConvertToDateTime(temp[pos++]);
                this.setDistributionDate(StringUtil.ConvertToDateTime(temp[pos++]));
                this.CreditM = StringUtil.ConvertToDecimal(temp[pos++]);
                // Uses Convert.ToDecimal directly, which parses with the current culture and
                // throws on "" instead of going through StringUtil.
                this.setAmtPaid(Convert.ToDecimal(temp[pos++]));
                this.setCreateUserid(temp[pos++]);
                this.setCreateTs(StringUtil.ConvertToDateTime(temp[pos++]));
                this.setLastUpdUserid(temp[pos++]);
                this.setLastUpdTs(StringUtil.ConvertToDateTime(temp[pos++]));
                // Raw piece, the same text that was passed through Convert.ToString when written.
                this.WorkStationId = temp[pos++];
                this.setOfficeId(temp[pos++]);
                this.OriReinstatementFeeM = StringUtil.ConvertToDecimal(temp[pos++]);
                this.OriPenaltyOneFeeM = StringUtil.ConvertToDecimal(temp[pos++]);
                this.OriPenaltyTwoFeeM = StringUtil.ConvertToDecimal(temp[pos++]);
                // ?? keeps the three waive flags non-null after loading, even if a piece comes
                // back null.
                this.ReinstatementFeeM_WaiveF = temp[pos++] ?? "";
                this.PenaltyOneFeeM_WaiveF = temp[pos++] ?? "";
                this.PenaltyTwoFeeM_WaiveF = temp[pos++] ?? "";
            }
            catch (Exception ex)
            {
                // Fields assigned before the failure keep their new values, because the object is
                // not rolled back.
                throw ex;
            }
        }
        #endregion
    }
}
