/*
 * Serializable holder for three payment totals (counter, wire and mail) and a clerk id. Each value
 * is reachable through a property and a get/set method pair that share one field.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class LedgerReportDto
    {
        /// <summary>
        /// Declared above its backing field; C# allows fields after the members that use them, and
        /// the field initialisers still run before the instance is used.
        /// </summary>
        public decimal TotCounterAmt
        {
            get { return totCounterAmt; }
            set { totCounterAmt = value; }
        }

        public decimal getTotCounterAmt()
        {
            return totCounterAmt;
        }

        public void setTotCounterAmt(decimal value)
        {
            totCounterAmt = value;
        }


        public decimal TotWireAmt
        {
            get { return totWireAmt; }
            set { totWireAmt = value; }
        }

        public decimal getTotWireAmt()
        {
            return totWireAmt;
        }

        public void setTotWireAmt(decimal value)
        {
            totWireAmt = value;
        }


        public decimal TotMailAmt
        {
            get { return totMailAmt; }
            set { totMailAmt = value; }
        }

        public decimal getTotMailAmt()
        {
            return totMailAmt;
        }

        public void setTotMailAmt(decimal value)
        {
            totMailAmt = value;
        }

        public string ClerkId
        {
            get { return clerkId; }
            set { clerkId = value; }
        }

        public string getClerkId()
        {
            return clerkId;
        }

        public void setClerkId(string value)
        {
            clerkId = value;
        }

        private AppLogger logger = new AppLogger(typeof(AccountDto));

        /// <summary>
        /// The 0.0M literal carries one decimal place, so an untouched total prints as "0.0" rather
        /// than "0", though it still equals 0 in comparisons.
        /// </summary>
        private decimal totCounterAmt = 0.0M;
        private decimal totWireAmt = 0.0M;
        private decimal totMailAmt = 0.0M;
        /// <summary>
        /// clerkId starts null, so getClerkId returns null until a value is set.
        /// </summary>
        private string clerkId = null;


    }
}
