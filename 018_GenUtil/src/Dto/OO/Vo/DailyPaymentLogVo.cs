/*
 * Holds one daily payment log entry: totals for cash, wire transfer, cheque and credit card
 * payments, plus the date, the paying user and a week period label. Each property reads and writes
 * its field unchecked. The totals start at zero, the date at DateTime.MinValue and the strings at
 * null.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    public class DailyPaymentLogVo
    {
        private Decimal totalCash;
        private Decimal totalWireTrans;
        private Decimal totalCheck;
        /// <summary>
        /// Read and written only through the TotalCrdtCard property.
        /// </summary>
        private Decimal totalCredtCard;
        /// <summary>
        /// An unset date reads as DateTime.MinValue, which callers must tell apart from a real
        /// date.
        /// </summary>
        private DateTime curDate;
        private String payUser;
        /// <summary>
        /// A free-form string; nothing here checks its format.
        /// </summary>
        private String weekPeriod;

        public Decimal TotalCash
        {
            get
            {
                return totalCash;
            }

            set
            {
                totalCash = value;
            }
        }

        public Decimal TotalWireTrans
        {
            get
            {
                return totalWireTrans;
            }

            set
            {
                totalWireTrans = value;
            }
        }

        public Decimal TotalCheck
        {
            get
            {
                return totalCheck;
            }

            set
            {
                totalCheck = value;
            }
        }

        public Decimal TotalCrdtCard
        {
            get
            {
                return totalCredtCard;
            }

            set
            {
                totalCredtCard = value;
            }
        }

        public DateTime CurDate
        {
            get
            {
                return curDate;
            }

            set
            {
                curDate = value;
            }
        }

        public String PayUser
        {
            get
            {
                return payUser;
            }

            set
            {
                payUser = value;
            }
        }

        public String WeekPeriod
        {
            get
            {
                return weekPeriod;
            }

            set
            {
                weekPeriod = value;
            }
        }
    }
}
