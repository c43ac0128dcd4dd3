/*
 * One payment line of an add-to-cart request: pay type, amount as a double and GL code, each
 * serialized as a data member.
 */
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
	[DataContract]
	public class AddToCartPaymentDetails
	{                              
		private string payType = null;
		private double amount;
		private string glCode = null;

		[DataMember()]
		public string PayType
		{
			get{return payType;}
			set{payType = value;}
		}
		
		[DataMember()]
		public double Amount
		{
			get{return amount;}
			set{amount = value;}
		}

		[DataMember()]
		public string GlCode
		{
			get{return glCode;}
			set{glCode = value;}
		}
	}
}
