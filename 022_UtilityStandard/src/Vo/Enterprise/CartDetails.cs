/*
 * Plain data holder for one cart entry of an account: invoice, session, payment and transaction
 * dates, a description and an escrow amount.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
	public class CartDetails
	{
		public int AccountNo { get; set; }
		public int InvoiceNo { get; set; }
		public int SessionNo { get; set; }
		public DateTime TransactionDate { get; set; }
		public DateTime PaymentDate { get; set; }
		public string TransactionDescription { get; set; }
		public decimal Escrow { get; set; }
	}
}
