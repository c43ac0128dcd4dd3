/*
 * Holds five integer keys and one payment date as a plain mutable record, with no validation or
 * other logic. Each value has a property and a Java-style get/set method pair, and both forms read
 * and write the same private field. A value set one way is therefore seen the other way. Unset
 * integers read as 0 and an unset date as DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class IRPPostPaymentSearchDto
    {
        /// <summary>
        /// Backing fields. Each one is shared by exactly one property and one get/set pair, so
        /// there is no second copy to keep in sync.
        /// </summary>
        private int can;
        private int tin;
        private int usdotNo;
        private int payRefNbr;
        private int phxSessionNbr;
        private DateTime paymentDt;
        public int Can
        {
            get { return this.can; }
            set { this.can = value; }
        }

        public int Tin
        {
            get { return this.tin; }
            set { this.tin = value; }
        }

        public int UsdotNo
        {
            get { return this.usdotNo; }
            set { this.usdotNo = value; }
        }

        public int PayRefNbr
        {
            get { return this.payRefNbr; }
            set { this.payRefNbr = value; }
        }

        public int PhxSessionNbr
        {
            get { return this.phxSessionNbr; }
            set { this.phxSessionNbr = value; }
        }

        /// <summary>
        /// The method pairs below mirror the properties exactly. The setters take Int32, which is
        /// the same type as int, so either form accepts any 32-bit value without range checks.
        /// </summary>
        public int getCan()
        {
            return this.can;
        }

        public void setCan(Int32 Can)
        {
            this.can = Can;
        }

        public int getTin()
        {
            return this.tin;
        }

        public void setTin(Int32 Tin)
        {
            this.tin = Tin;
        }

        public int getUsdotNo()
        {
            return this.usdotNo;
        }

        public void setUsdotNo(Int32 UsdotNo)
        {
            this.usdotNo = UsdotNo;
        }

        public int getPayRefNbr()
        {
            return this.payRefNbr;
        }

        public void setPayRefNbr(Int32 PayRefNbr)
        {
            this.payRefNbr = PayRefNbr;
        }

        public int getPhxSessionNbr()
        {
            return this.phxSessionNbr;
        }

        public void setPhxSessionNbr(Int32 PhxSessionNbr)
        {
            this.phxSessionNbr = PhxSessionNbr;
        }
        /// <summary>
        /// PaymentDt keeps the time of day as well as the date, since nothing here truncates it. A
        /// default instance holds DateTime.MinValue.
        /// </summary>
        public DateTime PaymentDt
        {
            get { return this.paymentDt; }
            set { this.paymentDt = value; }
        }
        public DateTime getPaymentDt()
        {
            return this.paymentDt;
        }

        public void setPaymentDt(DateTime paymentDt)
        {
            this.paymentDt = paymentDt;
        }

    }
}
