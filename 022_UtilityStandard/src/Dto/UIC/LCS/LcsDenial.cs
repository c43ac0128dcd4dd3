/*
 * LcsDenialInfo groups decimal fee totals, a repositionKey string and a list of nested LcsDenial
 * entries. Each entry has an account, two type/value identifier pairs and its own amounts. Both
 * classes are marked [Serializable], so the whole graph, including the list, can pass through .NET
 * runtime serialization.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.LCS
{
    [Serializable]
    public class LcsDenialInfo
    {
        /// <summary>
        /// TotalAmt is stored as given, not derived. Nothing here sums the other fee fields or the
        /// entries into it, so it can differ from those parts unless the source keeps them in step.
        /// </summary>
        private decimal totalAmt;
        private decimal nsfAmt;
        private decimal dfccAmt;
        private decimal tollFeeAmt;
        private decimal otherDenialFeeAmt;
        private string repositionKey;
        /// <summary>
        /// Starts as an empty list, so LcsDenials is never null on a new instance; the setter can
        /// still replace it with null.
        /// </summary>
        private List<LcsDenial> lcsDenials = new List<LcsDenial>();
        public decimal TotalAmt
        {
            get { return totalAmt; }
            set { totalAmt = value; }
        }
        public decimal NSFAmt
        {
            get { return nsfAmt; }
            set { nsfAmt = value; }
        }
        public decimal DFCCAmt
        {
            get { return dfccAmt; }
            set { dfccAmt = value; }
        }
        public decimal TollFeeAmt
        {
            get { return tollFeeAmt; }
            set { tollFeeAmt = value; }
        }
        public decimal OtherDenialFeeAmt
        {
            get { return otherDenialFeeAmt; }
            set { otherDenialFeeAmt = value; }
        }
        public List<LcsDenial> LcsDenials
        {
            get { return lcsDenials; }
            set { lcsDenials = value; }
        }
        public string RepositionKey
        {
            get { return repositionKey; }
            set { repositionKey = value; }
        }
        /// <summary>
        /// This is a nested type, so outside code names it LcsDenialInfo.LcsDenial. It needs its
        /// own [Serializable] for the outer list to serialize.
        /// </summary>
        [Serializable]
        public class LcsDenial
        {
            private string account;
            /// <summary>
            /// Two identifier slots, each a type string paired with a value string; the data
            /// decides which kinds appear.
            /// </summary>
            private string identifier1Type;
            private string identifier1Value;
            private string identifier2Type;
            private string identifier2Value;
            /// <summary>
            /// Amount, the fees and the check amount are separate decimals, with no computed total
            /// per entry.
            /// </summary>
            private decimal amount;
            private decimal adminFee;
            private decimal penaltyFee;
            private decimal checkAmt;
            public string Account
            {
                get { return account; }
                set { account = value; }
            }
            public string Identifier1Type
            {
                get { return identifier1Type; }
                set { identifier1Type = value; }
            }
            public string Identifier1Value
            {
                get { return identifier1Value; }
                set { identifier1Value = value; }
            }
            public string Identifier2Type
            {
                get { return identifier2Type; }
                set { identifier2Type = value; }
            }
            public string Identifier2Value
            {
                get { return identifier2Value; }
                set { identifier2Value = value; }
            }
            public decimal Amount
            {
                get { return amount; }
                set { amount = value; }
            }
            public decimal AdminFee
            {
                get { return adminFee; }
                set { adminFee = value; }
            }
            public decimal PenaltyFee
            {
                get { return penaltyFee; }
                set { penaltyFee = value; }
            }
            public decimal CheckAmt
            {
                get { return checkAmt; }
                set { checkAmt = value; }
            }
        }
    }

}
