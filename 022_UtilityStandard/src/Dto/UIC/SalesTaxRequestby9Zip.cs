/*
 * Holds the fields of SalesTaxRequestby5Zip plus ZipCodeAddCode as a separate int. Both parts are
 * ints, so leading zeros are dropped; for example, 0042 is held as 42, and a consumer rebuilding
 * the text has to pad it back.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
	[Serializable]
	[DataContract]
	public class SalesTaxRequestby9Zip
	{
		private int zipCode;
		private int zipCodeAddCode;
		private string county;
		private DateTime paymentDate;

		[DataMember]
		public int ZipCode
		{
			get { return zipCode; }
			set { zipCode = value; }
		}

		[DataMember]
		public int ZipCodeAddCode
		{
			get { return zipCodeAddCode; }
			set { zipCodeAddCode = value; }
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
