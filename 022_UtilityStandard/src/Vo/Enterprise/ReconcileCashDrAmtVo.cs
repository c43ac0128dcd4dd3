/*
 * Holds one payment-type line of a cash drawer reconciliation: the type code and description, a
 * sort position, system and user totals, an optional corrected total, the difference, and the
 * chosen reason code with its list of choices.
 */
using Utility.Standard.Vo;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class ReconcileCashDrAmtVo
    {
        private string payType;

        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }

        private string payTypeDesc;

        public string PayTypeDesc
        {
            get { return payTypeDesc; }
            set { payTypeDesc = value; }
        }

        private int priority_Order;

        public int Priority_Order
        {
            get { return priority_Order; }
            set { priority_Order = value; }
        }

        private decimal systemTotal;

        public decimal SystemTotal
        {
            get { return systemTotal; }
            set { systemTotal = value; }
        }

        private decimal userTotal;

        public decimal UserTotal
        {
            get { return userTotal; }
            set { userTotal = value; }
        }

        /// <summary>
        /// Nullable, so it can stay unset (null), while the other totals and Difference default to
        /// 0.
        /// </summary>
        private decimal? correctTotal;

        public decimal? CorrectTotal
        {
            get { return correctTotal; }
            set { correctTotal = value; }
        }

        /// <summary>
        /// Stored as given; nothing here computes it from SystemTotal, UserTotal or CorrectTotal.
        /// </summary>
        private decimal difference;

        public decimal Difference
        {
            get { return difference; }
            set { difference = value; }
        }

        private string reasonCode;

        public string ReasonCode
        {
            get { return reasonCode; }
            set { reasonCode = value; }
        }

        /// <summary>
        /// Null until a caller assigns a list.
        /// </summary>
        private List<SelectListItemVo> reasonCodes;

        public List<SelectListItemVo> ReasonCodes
        {
            get { return reasonCodes; }
            set { reasonCodes = value; }
        }
    }
}
