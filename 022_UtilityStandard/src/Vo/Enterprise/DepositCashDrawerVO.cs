/*
 * Holds one summary row of a cash drawer deposit: a pay type with its description, a total in the
 * row's currency and one in USD, a deposit count, a verification field, an ordering number and a
 * currency type. Each is exposed through a plain property over a private field.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// Serializable lets runtime serializers copy the private fields, so renaming a field changes
    /// the serialized form.
    /// </summary>
    [Serializable]
    public class DepositCashDrawerVO
    {
        private string payType;
        private string payTypeDesc;
        /// <summary>
        /// TotAmt and TotAmtUsd are independent values, and nothing here converts one into the
        /// other using CurrType.
        /// </summary>
        private decimal totAmt;
        private decimal totAmtUsd;
        /// <summary>
        /// DepositCount is a string, so counts arrive as text and need parsing before any
        /// arithmetic.
        /// </summary>
        private string depositCount;
        private string verifiedByELNENOR;
        private int priority_order;
        private string currType;

        public string PayType
        {
            set { payType = value; }
            get { return payType; }
        }
        public decimal TotAmt
        {
            set { totAmt = value; }
            get { return totAmt; }
        }
        public decimal TotAmtUsd
        {
            set { totAmtUsd = value; }
            get { return totAmtUsd; }
        }
        public string PayTypeDesc
        {
            set { payTypeDesc = value; }
            get { return payTypeDesc; }
        }
        public string VerifiedByELNENOR
        {
            set { verifiedByELNENOR = value; }
            get { return verifiedByELNENOR; }
        }
        public string DepositCount
        {
            get { return depositCount; }
            set { depositCount = value; }
        }
        public int Priority_order
        {
            get { return priority_order; }
            set { priority_order = value; }
        }
        public string CurrType
        {
            get { return currType; }
            set { currType = value; }
        }
    }
}
