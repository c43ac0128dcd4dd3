using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// One administrative fee (table MCS_SRVC_FEE): the fee amount of one fee type in one base
    /// jurisdiction for a service period, with the last-update stamp.
    /// </summary>
    [Serializable]
    public class AdminFeeDto
    {
        private string baseJur;
        private string feeType;
        private decimal fee;
        private DateTime serv_Eff_Date;
        private DateTime serv_Expiry_Date;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        /// <summary>Column BASE_JUR.</summary>
        public string GetBaseJur() { return baseJur; }
        public void SetBaseJur(string value) { baseJur = value; }

        /// <summary>Column ADM_FEE_TYPE.</summary>
        public string GetFeeType() { return feeType; }
        public void SetFeeType(string value) { feeType = value; }

        /// <summary>Column ADM_FEE_M.</summary>
        public decimal GetFee() { return fee; }
        public void SetFee(decimal value) { fee = value; }

        /// <summary>Column SRVC_EFF_DT.</summary>
        public DateTime GetServ_Eff_Date() { return serv_Eff_Date; }
        public void SetServ_Eff_Date(DateTime value) { serv_Eff_Date = value; }

        /// <summary>Column SRVC_EXP_DT.</summary>
        public DateTime GetServ_Expiry_Date() { return serv_Expiry_Date; }
        public void SetServ_Expiry_Date(DateTime value) { serv_Expiry_Date = value; }

        /// <summary>Column LAST_UPD_TS.</summary>
        public DateTime GetLastUpdTs() { return lastUpdTs; }
        public void SetLastUpdTs(DateTime value) { lastUpdTs = value; }

        /// <summary>Column LAST_UPD_USERID.</summary>
        public string GetLastUpdUserId() { return lastUpdUserId; }
        public void SetLastUpdUserId(string value) { lastUpdUserId = value; }
    }
}
