/*
 * Holds one administration fee row: the fee type and amount, the dates it is in force, and who
 * last changed it. Values are reached only through Get/Set method pairs over private fields, with
 * no checks.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// An administration fee of the base jurisdiction (MV_ADM_FEE): its type, amount and the period
    /// it is in force, with the row's audit columns.
    /// </summary>
    [Serializable]
    public class AdminFeeDto
    {
        private string baseJur;
        private string feeType;
        /// <summary>
        /// Both dates start as DateTime.MinValue until set, and nothing here checks that the
        /// effective date falls before the expiry date.
        /// </summary>
        private DateTime servEffDate;
        private DateTime servExpiryDate;
        /// <summary>
        /// Decimal keeps amounts such as 12.10 exact, with no binary rounding.
        /// </summary>
        private decimal fee;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        public string GetBaseJur() { return baseJur; }
        public void SetBaseJur(string value) { baseJur = value; }
        public string GetFeeType() { return feeType; }
        public void SetFeeType(string value) { feeType = value; }
        public DateTime GetServ_Eff_Date() { return servEffDate; }
        public void SetServ_Eff_Date(DateTime value) { servEffDate = value; }
        public DateTime GetServ_Expiry_Date() { return servExpiryDate; }
        public void SetServ_Expiry_Date(DateTime value) { servExpiryDate = value; }
        public decimal GetFee() { return fee; }
        public void SetFee(decimal value) { fee = value; }
        public DateTime GetLastUpdTs() { return lastUpdTs; }
        public void SetLastUpdTs(DateTime value) { lastUpdTs = value; }
        public string GetLastUpdUserId() { return lastUpdUserId; }
        public void SetLastUpdUserId(string value) { lastUpdUserId = value; }
    }
}
