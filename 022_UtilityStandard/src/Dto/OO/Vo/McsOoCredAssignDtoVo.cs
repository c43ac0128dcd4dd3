/*
 * Extends McsOoCredAssignDto with per-row print choices (selection, option, duplex) and invoice,
 * supplement, payment, applicant and permit details. The class is marked both Serializable and
 * DataContract; under the data contract serializer only members marked DataMember are written, and
 * every property added here carries that mark. Each property only stores and returns its field.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsOoCredAssignDtoVo.
	/// </summary>

{
	[Serializable()]
	[DataContract]
	public class McsOoCredAssignDtoVo : McsOoCredAssignDto
	{
		/// <summary>
		/// Print choices start false and null, so a new object is unselected and not duplex until
		/// set.
		/// </summary>
		private bool selectForPrinting;
		private string option;
		private bool duplextPrinting;
		private int invoiceNbr;
		/// <summary>
		/// The four DateTime fields cannot be null; unset dates read as DateTime.MinValue.
		/// </summary>
		private System.DateTime invoiceDate;
		private System.DateTime supEffDate;
		private System.String supTypeInd;
		private System.DateTime paymentDate;
		private System.String supStatInd;
		private string legalName;
		private int applicationNbr;
		private string tempPermitNbr;
		private string permitType;

	
		[DataMember]
		public bool SelectForPrinting 
		{
			get { return selectForPrinting;}
			set{selectForPrinting = value;}
		}
		[DataMember]
		public string Option 
		{
			get { return option;}
			set{option = value;}
		}
		/// <summary>
		/// The DuplexPrinting property maps to the duplextPrinting field; the serialized member
		/// name follows the property.
		/// </summary>
		[DataMember]
		public bool DuplexPrinting 
		{
			get { return duplextPrinting;}
			set{duplextPrinting = value;}
		}
		[DataMember]
		public int InvoiceNbr
		{
			get{return invoiceNbr;}
			set{invoiceNbr = value;}
		}
		[DataMember]
		public System.DateTime  InvoiceDate {
			get { return invoiceDate;}
			set{invoiceDate  = value;}
		}
		[DataMember]
		public System.DateTime SupEffDate 
		{
			get { return   supEffDate;}
			set{supEffDate =  value;}
		}
		[DataMember]
		public System.String SupTypeInd 
		{
			get { return supTypeInd;}
			set{supTypeInd = value;}
		}
		[DataMember]
		public System.DateTime PaymentDate 
		{
			get { return paymentDate;}
			set{ paymentDate = value;}
		}
		[DataMember]
		public System.String SupStatInd 
		{
			get { return supStatInd;}
			set{supStatInd = value;}
		}
		[DataMember]
		public  string LegalName {
			get { return legalName;}
			set{ legalName = value;}
		}
		[DataMember]
		public int  ApplicationNbr 
		{
			get {return applicationNbr;}
			set{applicationNbr = value;}
		}
		[DataMember]
		public  string TempPermitNbr 
		{
			get {return tempPermitNbr;}
			set{ tempPermitNbr = value;}
		}
		[DataMember]
		public string PermitType
		{
			get{return permitType;}
			set{permitType =value;}
		}
	}
}
