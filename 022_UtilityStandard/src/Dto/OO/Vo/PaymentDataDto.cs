/*
 * Carries one invoice line for payment display: number, date, amount, and permit type with its
 * description. The date is kept as a string and the amount as a double, so neither is parsed or
 * rounded here.
 */
namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for PaymentDataDto.
	/// </summary>

{
	public class PaymentDataDto
	{
		#region  Model

		private int invoiceNo;
		private string invoiceDate;
		private double invoiceAmt;
		private string permitType;
		private string permitDescription;

		public int InvoiceNo
		{
			set{ invoiceNo = value;}
			get{return invoiceNo;}
		}
		public string InvoiceDate
		{
			set{ invoiceDate = value;}
			get{return invoiceDate;}
		}
		public double InvoiceAmt
		{
			set{ invoiceAmt = value;}
			get{return invoiceAmt;}
		}
		public string PermitType
		{
			set{ permitType = value;}
			get{return permitType;}
		}
		public string PermitDescription
		{
			set{ permitDescription = value;}
			get{return permitDescription;}
		}
		
		#endregion Model

		

	
	}
}
