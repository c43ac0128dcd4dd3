using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Description: DTO for table MCS_CHECK, a check recorded against a financial transaction.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CheckDto
    {
        private int checkSeqNbr;
        private int financialTransId;
        private float checkM;
        private int carrierAcctNo;
        private string checkNbr;
        private DateTime checkDt;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        [DataMember]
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

        [DataMember]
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

        [DataMember]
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

        [DataMember]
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

        [DataMember]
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

        [DataMember]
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

        [DataMember]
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

        [DataMember]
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
