using System;
namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// One row of the overdue invoice report. It holds the account and fleet keys, the supplement,
    /// and the invoice with its due amount. These are plain auto-properties with no checks.
    /// </summary>
    public class AgingReportVO
	{
		/**
		 * @return Returns the accountNo.
		 */
		/**
		 * @param accountNo The accountNo to set.
		 */
		public int AccountNo { get; set; }

		public short FleetNo { get; set; }

		/**
		 * @return Returns the fleetExpYear.
		 */
		/**
		 * @param fleetExpYear The fleetExpYear to set.
		 */
		public short FleetExpYear { get; set; }

		public short FleetExpMonth { get; set; }

		/**
		 * @return Returns the supNo.
		 */
		/**
		 * @param supNo The supNo to set.
		 */
		public int SupNo { get; set; }
		/** INVOICE VARIABLES ************/

		public int InvoiceNo { get; set; }

		public DateTime InvoiceDate { get; set; }

		public DateTime SuppEffDate { get; set; }

        /**
         * @return Returns the invoiceDueAmt.
         */
        /**
         * @param invoiceDueAmt The invoiceDueAmt to set.
         */
        public decimal InvoiceDueAmt { get; set; }

        public string SupTypeInd { get; set; }

        public int NoOfDays { get; set; }

        /**
         * @return Returns the IRP/IFTA.
         */
        public string FleetType { get; set; }
	}
}
