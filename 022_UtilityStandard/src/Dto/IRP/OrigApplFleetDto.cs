/*
 * Holds one fleet record keyed by account and fleet number, with a customer name, an effective
 * date, an expiry split into separate day, month and year shorts, and the last-update user. Each
 * field has a property and a get/set method pair over the same storage. Nothing is validated or
 * derived, so the expiry parts are not checked against each other or against the effective date.
 */
using System;


namespace Utility.Standard.Dto.IRP
{
    public class OrigApplFleetDto
    {

        private string customerName;
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        public string getCustomerName()
        {
            return this.customerName;
        }

        /// <summary>
        /// Writes the same customerName field that the CustomerName property reads.
        /// </summary>
        public void setCustomeName(string customerName)
        {
            this.customerName = customerName;
        }

        private int accountNbr;
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int accountNbr)
        {
            this.accountNbr = accountNbr;
        }

        private short flNbr;
        public short FlNbr
        {
            get { return flNbr; }
            set { flNbr = value; }
        }

        public short getFlNbr()
        {
            return this.flNbr;
        }

        public void setFlNbr(short flNbr)
        {
            this.flNbr = flNbr;
        }

        /// <summary>
        /// Stays DateTime.MinValue until set.
        /// </summary>
        private DateTime flEffDate;
        public DateTime FlEffDate
        {
            get { return flEffDate; }
            set { flEffDate = value; }
        }

        public DateTime getFlEffDate()
        {
            return this.flEffDate;
        }

        public void setFlEffDate(DateTime flEffDate)
        {
            this.flEffDate = flEffDate;
        }

        /// <summary>
        /// flExpDay, flExpMm and flExpYy are independent shorts that start at 0. A caller that
        /// combines them into a date has to check the result itself.
        /// </summary>
        private short flExpDay;
        public short FlExpDay
        {
            get { return flExpDay; }
            set { flExpDay = value; }
        }

        public short getFlExpDay()
        {
            return this.flExpDay;
        }

        public void setFlExpDay(short flExpDay)
        {
            this.flExpDay = flExpDay;
        }

        private short flExpMm;
        public short FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }

        public short getFlExpMm()
        {
            return this.flExpMm;
        }

        public void setFlExpMm(short flExpMm)
        {
            this.flExpMm = flExpMm;
        }

        private short flExpYy;
        public short FlExpYy
        {
            get { return flExpYy; }
            set { flExpYy = value; }
        }

        /// <summary>
        /// Returns flExpYy, the same field the FlExpYy property exposes.
        /// </summary>
        public short getFlExpyy()
        {
            return this.flExpYy;
        }

        public void setFlExpYy(short flExpYy)
        {
            this.flExpYy = flExpYy;
        }

        private string lastUpdUserId;
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }


        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }
    }
}
