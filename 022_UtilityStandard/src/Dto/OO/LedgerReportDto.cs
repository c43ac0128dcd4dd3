using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Holds one clerk's ledger report totals for counter, wire and mail amounts. Each value is
    /// reachable through both a property and a get/set method pair that share the same field, so
    /// either can be used.
    /// </summary>
    public class LedgerReportDto
    {

		private AppLogger logger = new AppLogger(typeof(LedgerReportDto));



		//global fields

		private double totCounterAmt = 0.0;
		private double totWireAmt = 0;
		private double totMailAmt = 0;
		/// <summary>
		/// Stays null until set, so callers must expect no clerk id on a fresh report.
		/// </summary>
		private string clerkId = null;



		/**
		 * getTotCounterAmt() 
		 * @return : The double Total Counter Amount
		 */
		public double TotCounterAmt
		{
			get { return this.totCounterAmt; }
			set { this.totCounterAmt = value; }
		}
		public double getTotCounterAmt()
		{
			return this.totCounterAmt;
		}


		/**
		 * setTotCounterAmt() 
		 * @param value : The value of double Total Counter Amount to be set
		 * @return : void
		 */
		public void setTotCounterAmt(double value)
		{
			this.totCounterAmt = value;
		}

		/**
		 * getTotWireAmt() 
		 * @return : The double Total Wire Amount
		 */
		public double TotWireAmt
		{
			get { return this.totWireAmt; }
			set { this.totWireAmt = value; }
		}
		public double getTotWireAmt()
		{
			return this.totWireAmt;
		}


		/**
		 * setTotWireAmt() 
		 * @param value : The value of double Total Wire Amount to be set
		 * @return : void
		 */
		public void setTotWireAmt(double value)
		{
			this.totWireAmt = value;
		}

		/**
		 * getTotMailAmt() 
		 * @return : The double Total Mail Amount
		 */
		public double TotMailAmt
		{
			get { return this.totMailAmt; }
			set { this.totMailAmt = value; }
		}
		public double getTotMailAmt()
		{
			return this.totMailAmt;
		}


		/**
		 * setTotMailAmt() 
		 * @param value : The value of double Total Mail Amount to be set
		 * @return : void
		 */
		public void setTotMailAmt(double value)
		{
			this.totMailAmt = value;
		}

		/**
		 * getClerkId() 
		 * @return : The string indicating the id of the clerk
		 */
		public string ClerkId
		{
			get { return this.clerkId; }
			set { this.clerkId = value; }
		}
		public string getClerkId()
		{
			return this.clerkId;
		}


		/**
		 * setClerkId() 
		 * @param value : The value of string clerkId to be set
		 * @return : void
		 */
		public void setClerkId(string value)
		{
			this.clerkId = value;
		}

	}
}
