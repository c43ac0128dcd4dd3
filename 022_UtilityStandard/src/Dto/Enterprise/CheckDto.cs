/*
 * Holds one cheque row: its sequence number, the financial transaction it belongs to, an amount,
 * an account number, the cheque number and date, and audit fields. Values are reached only through
 * lower-case get/set method pairs over private fields, with no checks.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// One cheque received for a payment (a row of the cheque table: CHECK_SEQ_NBR,
    /// FINANCIAL_TRANS, CHECK_M, ACCOUNT_NBR, CHECK_NBR, CHECK_DT, LAST_UPD_TS,
    /// LAST_UPD_USERID).
    /// </summary>
    [Serializable]
    public class CheckDto
    {
        /// <summary>
        /// Under [Serializable], binary serialization writes these private fields by name, so
        /// renaming one changes the stored form.
        /// </summary>
        private int checkSeqNbr;
        private int financialTransId;
        /// <summary>
        /// A single-precision float holds about seven significant digits, so amounts such as
        /// 12345.67 fit exactly in digits while longer values are rounded.
        /// </summary>
        private float checkM;
        private int carrierAcctNo;
        private string checkNbr;
        private DateTime checkDt;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        public int getCheckSeqNbr() { return checkSeqNbr; }
        public void setCheckSeqNbr(int value) { checkSeqNbr = value; }

        public int getFinancialTransId() { return financialTransId; }
        public void setFinancialTransId(int value) { financialTransId = value; }

        public float getCheckM() { return checkM; }
        public void setCheckM(float value) { checkM = value; }

        public int getCarrierAcctNo() { return carrierAcctNo; }
        public void setCarrierAcctNo(int value) { carrierAcctNo = value; }

        public string getCheckNbr() { return checkNbr; }
        public void setCheckNbr(string value) { checkNbr = value; }

        public DateTime getCheckDt() { return checkDt; }
        public void setCheckDt(DateTime value) { checkDt = value; }

        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }
    }
}
