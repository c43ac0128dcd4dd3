namespace Utility.Standard.Vo.Enterprise
{
	/// <summary>
	/// One fee amount of an invoice, with the EVREVAN account code, fund and org it is distributed
	/// to.
	/// </summary>
	public class GLCodeDistibution
	{
		public int InvoiceNo { get; set; }
		public string GLCodeDesc { get; set; }
		public string FeeType { get; set; }
		public string Description { get; set; }
		public decimal FeeAmt { get; set; }
		public string EVREVANAccountCode { get; set; }
		public string EVREVANAccountFund { get; set; }
		public string EVREVANOrg { get; set; }
	}
}
