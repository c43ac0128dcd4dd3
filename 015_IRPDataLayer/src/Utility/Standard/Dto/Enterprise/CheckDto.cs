using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// One row of MCS_CHECK, a check recorded against a financial transaction (CheckDaoSql).
    /// </summary>
    public class CheckDto
    {
        private int checkSeqNbr;
        public int CheckSeqNbr
        {
            get { return checkSeqNbr; }
            set { checkSeqNbr = value; }
        }
        public int getCheckSeqNbr()
        {
            return checkSeqNbr;
        }
        public void setCheckSeqNbr(int value)
        {
            checkSeqNbr = value;
        }

        private int financialTransId;
        public int FinancialTransId
        {
            get { return financialTransId; }
            set { financialTransId = value; }
        }
        public int getFinancialTransId()
        {
            return financialTransId;
        }
        public void setFinancialTransId(int value)
        {
            financialTransId = value;
        }

        private float checkM;
        public float CheckM
        {
            get { return checkM; }
            set { checkM = value; }
        }
        public float getCheckM()
        {
            return checkM;
        }
        public void setCheckM(float value)
        {
            checkM = value;
        }

        private int carrierAcctNo;
        public int CarrierAcctNo
        {
            get { return carrierAcctNo; }
            set { carrierAcctNo = value; }
        }
        public int getCarrierAcctNo()
        {
            return carrierAcctNo;
        }
        public void setCarrierAcctNo(int value)
        {
            carrierAcctNo = value;
        }

        private string checkNbr;
        public string CheckNbr
        {
            get { return checkNbr; }
            set { checkNbr = value; }
        }
        public string getCheckNbr()
        {
            return checkNbr;
        }
        public void setCheckNbr(string value)
        {
            checkNbr = value;
        }

        private DateTime checkDt;
        public DateTime CheckDt
        {
            get { return checkDt; }
            set { checkDt = value; }
        }
        public DateTime getCheckDt()
        {
            return checkDt;
        }
        public void setCheckDt(DateTime value)
        {
            checkDt = value;
        }

        private DateTime lastUpdTs;
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        private string lastUpdUserId;
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            lastUpdUserId = value;
        }
    }
}
