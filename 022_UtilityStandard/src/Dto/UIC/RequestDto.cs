/*
 * Carries a data contract request made of account, fleet and supplement numbers, invoice numbers,
 * cart, user and workstation ids, payment and return-period fields and a few flags. Every member
 * is an auto-property with no initializer, so numbers stay zero, strings and InvoiceNbrs stay
 * null, and flags stay false until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
	[DataContract]
	public class RequestDto
	{
		[DataMember]
		public int AccountNo { get; set; }

		[DataMember]
		public short FleetNo { get; set; }

		[DataMember]
		public short FleetExpCCYY { get; set; }

		[DataMember]
		public short FleetExpMM { get; set; }

		[DataMember]
		public int LicId { get; set; }

		[DataMember]
		public short LicExpCCYY { get; set; }

		[DataMember]
		public short SupplementNo { get; set; }


        /// <summary>
        /// Has no initializer, so a request with no invoices gives null rather than an empty list,
        /// both when built in code and after deserialization.
        /// </summary>
        [DataMember]
        public List<int> InvoiceNbrs { get; set; }

		[DataMember]
		public int CartID { get; set; }

		[DataMember]
		public string IPAddress { get; set; }

		[DataMember]
		public string WorkStationId { get; set; }

		[DataMember]
		public bool IsKIOSKWebuser { get; set; }

		[DataMember]
		public string UserId { get; set; }

		[DataMember]
		public string OfficeId { get; set; }

		[DataMember]
		public string PayRefID{get;set;}

		/// <summary>
		/// When unset, this holds DateTime.MinValue, not null.
		/// </summary>
		[DataMember]
		public DateTime recieptDate { get; set; }

		[DataMember]
		public int ReturnYear { get; set; }

		[DataMember]
		public int ReturnQuarter { get; set; }

		[DataMember]
		public int AmendNo { get; set;}

		[DataMember]
		public string FuelType { get; set; }
        [DataMember]
        public int SessionNbr { get; set; }
        [DataMember]
        public string EscrowOrRefund  { get; set; }

        [DataMember]
        public bool IsThruIFTATransmittalPART { get; set; }

        [DataMember]
        public bool IsThruIFTASmallBalancePAID { get; set; }

        [DataMember]
        public int TransectionId { get; set; }
        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer leaves it out; it is only
        /// set and read in-process, and it is false on the receiving side.
        /// </summary>
        public bool IsTaxReturn { get; set; }
    }
}
