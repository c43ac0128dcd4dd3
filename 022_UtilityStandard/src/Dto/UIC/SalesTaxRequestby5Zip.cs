/*
 * Holds a ZipCode, County and PaymentDate for one request. ZipCode is an int, so a code written
 * 01234 is held as 1234 and loses its leading zero.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
	[Serializable]
	[DataContract]
	public class SalesTaxRequestby5Zip
	{
		private int zipCode;
		private string county;
		private DateTime paymentDate;

		[DataMember]
		public int ZipCode
		{
			get { return zipCode; }
			set { zipCode = value; }
		}

		[DataMember]
		public string County
		{
			get { return county; }
			set { county = value; }
		}

		[DataMember]
		public DateTime PaymentDate
		{
			get { return paymentDate; }
			set { paymentDate = value; }
		}
	}
}
