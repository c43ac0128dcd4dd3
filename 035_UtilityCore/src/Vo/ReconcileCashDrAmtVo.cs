/*
 * One pay-type row of a cash drawer reconciliation: system and user totals, an optional corrected
 * total, the difference and a reason code. Each amount carries cIsAmount with negatives
 * disallowed; nothing here computes one total from another.
 */
using Utility.Core.Util;

namespace Utility.Core.Vo
{
    public class ReconcileCashDrAmtVo
    {
        private string payType;
        public string PayType
        {
            get => payType;
            set => payType = value;
        }

        private string payTypeDesc;
        public string PayTypeDesc
        {
            get => payTypeDesc;
            set => payTypeDesc = value;
        }

        /// <summary>
        /// Defaults to 0 when never set.
        /// </summary>
        private int priority_Order;
        public int Priority_Order
        {
            get => priority_Order;
            set => priority_Order = value;
        }

        private decimal systemTotal;

        [cIsAmount(allowNegative: false)]
        public decimal SystemTotal
        {
            get => systemTotal;
            set => systemTotal = value;
        }

        private decimal userTotal;

        [cIsAmount(allowNegative: false)]
        public decimal UserTotal
        {
            get => userTotal;
            set => userTotal = value;
        }

        /// <summary>
        /// Nullable so an empty entry differs from a 0.00 one; it alone carries the textbox filter
        /// and the max length of 10 characters.
        /// </summary>
        private decimal? correctTotal;
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(10)]
        [cIsAmount(allowNegative: false)]
        public decimal? CorrectTotal
        {
            get => correctTotal;
            set => correctTotal = value;
        }

        private decimal difference;

        /// <summary>
        /// Stored as set, not derived from the totals, so the caller must keep it in step with
        /// them.
        /// </summary>
        [cIsAmount(allowNegative: false)]
        public decimal Difference
        {
            get => difference;
            set => difference = value;
        }

        private string reasonCode;

        public string ReasonCode
        {
            get => reasonCode;
            set => reasonCode = value;
        }
    }
}
