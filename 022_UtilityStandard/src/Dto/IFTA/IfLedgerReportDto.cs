namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Payment totals for a ledger report. Every amount has a property and also a get/set method
    /// pair, and both write the same field, so each style sees changes made through the other.
    /// Every total starts at zero, so an amount that was never set reads as 0. The decimal type
    /// keeps cents exact when these totals are added.
    /// </summary>
    public class IfLedgerReportDto
    {
        /// <summary>
        /// The Exempt Counter Credit Amount
        /// </summary>
        private decimal totCounterAmt = 0.0M;
        /// <summary>
        /// The Exempt Pay Here Amount
        /// </summary>
        private decimal totPhxAmt = 0.0M;
        /// <summary>
        /// The Bulkfuel Wire Transfer Amount
        /// </summary>
        private decimal totWireAmt = 0.0M;
        /// <summary>
        /// The Bulkfuel Mail In Amount
        /// </summary>
        private decimal totMailAmt = 0.0M;
        /// <summary>
        /// The Bulkfuel Account Credit Amount
        /// </summary>
        private decimal totAccountCredit = 0.0M;
        /// <summary>
        /// The Bulkfuel Net Invoice Amount
        /// </summary>
        private decimal totCreditCrdAmt = 0.0M;
        /// <summary>
        /// The Bulkfuel Prepay Credit Amount
        /// </summary>
        private decimal totPrepayAmt = 0.0M;
        /// <summary>
        /// The Bulkfuel Total Cash Payment Amount
        /// </summary>
        private decimal totActualPaidAmt = 0.0M;
        /// <summary>
        /// Cleark Id
        /// </summary>
        private string clerkId = null;


        /// <summary>
        /// Gets and Sets TotCounterAmt
        /// </summary>
        public decimal TotCounterAmt
        {
            get { return totCounterAmt; }
            set { totCounterAmt = value;}
        }
        /// <summary>
        /// Function to get TotCounterAmt
        /// </summary>
        /// <returns>Gets CounterAmt</returns>
        /// 
        public decimal getTotCounterAmt()
        {
            return totCounterAmt;
        }

        /// <summary>
        /// Gets and Sets TotPhxAmt
        /// </summary>
        public decimal TotPhxAmt
        {
            get { return totPhxAmt; }
            set { totPhxAmt = value; }
        }

        /// <summary>
        /// Function to get TotPhxAmt
        /// </summary>
        /// <returns>Gets PhxAmt</returns>
        public decimal getTotPhxAmt()
        {
            return totPhxAmt;
        }

        /// <summary>
        /// Gets and Sets TotMailAmt
        /// </summary>
        public decimal TotMailAmt
        {
            get { return totMailAmt; }
            set { totMailAmt = value; }
        }

        /// <summary>
        /// Function to get TotMailAmt
        /// </summary>
        /// <returns>Gets MailAmt</returns>
        public decimal getTotMailAmt()
        {
            return totMailAmt;
        }

        /// <summary>
        /// Gets and Sets TotWireAmt
        /// </summary>
        public decimal TotWireAmt
        {
            get { return totWireAmt; }
            set { totWireAmt = value; }
        }

        /// <summary>
        /// Function to get TotWireAmt
        /// </summary>
        /// <returns>Gets WireAmt</returns>
		public decimal getTotWireAmt()
        {
            return totWireAmt;
        }

        /// <summary>
        /// Function to set TotCounterAmt
        /// </summary>
        /// <param name="d">Value of the Exempt Counter Amount</param>
        public void setTotCounterAmt(decimal d)
        {
            this.totCounterAmt = d;
        }
        /// <summary>
        /// Method to set TotPhxAmt
        /// </summary>
        /// <param name="d">Value of the Exempt Pay Here Amount</param>
        public void setTotPhxAmt(decimal d)
        {
            this.totPhxAmt = d;
        }

        /// <summary>
        /// Method to set TotMailAmt
        /// </summary>
        /// <param name="d">Value of the Bulkfuel Mail In Amount</param>
        public void setTotMailAmt(decimal d)
        {
            this.totMailAmt = d;
        }

        /// <summary>
        /// Method to set TotWireAmt
        /// </summary>
        /// <param name="d">Value of the Bulkfuel Wire Transfer Amount</param>
        public void setTotWireAmt(decimal d)
        {
            this.totWireAmt = d;
        }

        /// <summary>
        /// Writes the same field as setTotPrepayAmt and the TotPrepayAmt setter. Any of the three
        /// can be used, and the last call wins.
        /// </summary>
        public void setTotPrepay(decimal d)
        {
            this.totPrepayAmt = d;
        }

        /// <summary>
        /// Unlike the amounts, ClerkId starts as null and stays null until it is set.
        /// </summary>
        public string ClerkId
        {
            get { return clerkId; }
            set { clerkId = value; }
        }


        /// <summary>
        /// Method to get ClerkId
        /// </summary>
        /// <returns>ClerkId</returns>

        public string getClerkId()
        {
            return clerkId;
        }


        /// <summary>
        /// Method to set ClerkId
        /// </summary>
        /// <param name="value">Value of the ClerkId</param>
        public void setClerkId(string value)
        {
            this.clerkId = value;
        }
        
        public decimal TotAccountCredit
        {
            get { return totAccountCredit; }
            set { totAccountCredit=value; }
        }
		
		 public decimal getTotAccountCredit()
        {
            return totAccountCredit;
        }

        public void setTotAccountCredit(decimal totAccountCredit)
        {
            this.totAccountCredit = totAccountCredit;
        }

		   public decimal TotCreditCrdAmt
        {
            get { return totCreditCrdAmt; }
            set { totCreditCrdAmt = value; }
        }
		
		 public decimal getTotCreditCrdAmt()
        {
            return totCreditCrdAmt;
        }

        public void setTotCreditCrdAmt(decimal totCreditCrdAmt)
        {
            this.totCreditCrdAmt = totCreditCrdAmt;
        }

		  public decimal TotPrepayAmt
        {
            get { return totPrepayAmt; }
            set { totPrepayAmt = value; }
        }
		
		 public decimal getTotPrepayAmt()
        {
            return totPrepayAmt;
        }

        public void setTotPrepayAmt(decimal totPrepayAmt)
        {
            this.totPrepayAmt = totPrepayAmt;
        }

        /// <summary>
        /// Stored as given. Nothing in this class derives it from the wire, mail, prepay, credit or
        /// counter totals, so keeping them consistent is up to the caller.
        /// </summary>
        public decimal TotActualPaidAmt
        {
            get { return totActualPaidAmt; }
            set { totActualPaidAmt = value; }
        }
       
        public decimal getTotActualPaidAmt()
        {
            return totActualPaidAmt;
        }

        public void setTotActualPaidAmt(decimal totActualPaidAmt)
        {
            this.totActualPaidAmt = totActualPaidAmt;
        }
    }
}
