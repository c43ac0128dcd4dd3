/*
 * Plain escrow history row that holds the current and previous balances, the last update time,
 * cart, invoice and status; unset decimals read 0 and LastUpdTs reads DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Payment
{
	public class EscrowModel
	{
		public int Uid { get; set; }
		public decimal CurrBal { get; set; }
		public decimal PrevBal { get; set; }
		public DateTime LastUpdTs { get; set; }
		public string Details { get; set; }
		public int CartId { get; set; }
		public int InvoiceNo { get; set; }
		public string Status { get; set; }
		

	}
}
