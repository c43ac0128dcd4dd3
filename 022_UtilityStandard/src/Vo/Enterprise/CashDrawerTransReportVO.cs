/*
 * Holds one row of a cash drawer transaction report as settable properties, with no logic beyond
 * storing and returning values. Callers fill it through the setters and read it back through the
 * getters, and no member depends on another or on the order of calls. Values left unset keep their
 * type defaults, except RefundAmt, which is set to zero explicitly.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class CashDrawerTransReportVO
    {
        private DateTime finPayDt;
        private int invId;
        private int cartId;
        private int can;
        private String name;
        /// <summary>
        /// The two string lists and the list of DepositCashDrawerVO are never created here, so they
        /// stay null until a caller assigns them, and readers should check for null before
        /// iterating.
        /// </summary>
        private List<String> transDesc;
        private List<String> transKey;
        private List<DepositCashDrawerVO> payTypeCashDrawerVOs;
        /// <summary>
        /// Starts at 0.0m so a report with no refund reads as zero, which is also the plain decimal
        /// default.
        /// </summary>
        private decimal refundAmt = 0.0m;

        public DateTime FinPayDt
        {
            get
            {
                return finPayDt;
            }

            set
            {
                finPayDt = value;
            }
        }

        public int InvId
        {
            get
            {
                return invId;
            }

            set
            {
                invId = value;
            }
        }

        public int CartId
        {
            get
            {
                return cartId;
            }

            set
            {
                cartId = value;
            }
        }

        public int Can
        {
            get
            {
                return can;
            }

            set
            {
                can = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public List<string> TransDesc
        {
            get
            {
                return transDesc;
            }

            // The setter keeps the caller's list reference rather than a new list, so later
            // changes made through that reference show through this property.
            set
            {
                transDesc = value;
            }
        }

        public List<string> TransKey
        {
            get
            {
                return transKey;
            }

            set
            {
                transKey = value;
            }
        }

        public List<DepositCashDrawerVO> PayTypeCashDrawerVOs
        {
            get
            {
                return payTypeCashDrawerVOs;
            }

            set
            {
                payTypeCashDrawerVOs = value;
            }
        }

        public decimal RefundAmt
        {
            get
            {
                return refundAmt;
            }

            set
            {
                refundAmt = value;
            }
        }

        /// <summary>
        /// These three auto-properties have no initializer and read null until a caller sets them.
        /// </summary>
        public string CashDrawerId { get; set; }

        public string CashDrawerUserId { get; set; }

        public string PaymentCurrencyType { get; set; }
    }
}
