/*
 * Holds one jurisdiction row of an audit as plain mutable properties and carries it between layers
 * as text. The row has 26 values: distances, prorate percentages, original and audited fees and
 * tax, net amounts due, refund details and several ids. getString turns each property into text,
 * passes it through DtoEncryptDecrypt.stringEncryption and appends "##" after it, in a fixed
 * order. setObject gives such a string to stringDecryption with a count of 26 and assigns the
 * returned pieces back by position, parsing numbers and dates. The write order, the read order and
 * COUNT together form one format, so a field added, removed or moved in one place must be changed
 * the same way in the other two.
 */
using System;

namespace Utility.Standard.Dto.IRP
{

	/// <summary>
	/// No property validates or derives anything, so amounts such as Nettotaldue are stored exactly
	/// as set, not computed from the fee and tax fields.
	/// </summary>
	public class McsIrAuditjurisdictionsDto
	{ 
									
		private int adjusteddistance;									
		private Decimal adjustedproratepct;									
		private int auditeddistance;									
		private Decimal auditedfees;									
		private Decimal auditedproratepct;									
		private Decimal auditedtax;									
		private int auditfeeid;									
		private int auditid;									
		private int id;									
		private string jurisdictioncode;									
		/// <summary>
		/// DateTime fields start as DateTime.MinValue, and getString treats that value as "no
		/// date", writing an empty field.
		/// </summary>
		private DateTime lastchangedate;									
		private Decimal netfeedue;									
		private Decimal nettaxdue;									
		private Decimal nettotaldue;									
		private Decimal originalfees;									
		private Decimal originaltax;									
		private DateTime refunddate;									
		private string refundoffice;									
		private string refundoperator;									
		private string refundstatus;									
		private int regid;									
		private int reporteddistance;									
		private Decimal reportedproratepct;									
		private string rin;									
		private string supportUserId;									
		private string workStationId;



		public McsIrAuditjurisdictionsDto()
		{
		}

		/// <summary>
		/// Copies all 26 values from another instance through its properties. Every field is a
		/// value type or an immutable string, so afterwards the two instances share no mutable
		/// state. A null argument throws NullReferenceException on the first property read.
		/// </summary>
		public McsIrAuditjurisdictionsDto(McsIrAuditjurisdictionsDto mcsIrAuditjurisdictions)
		{
			this.adjusteddistance = mcsIrAuditjurisdictions.Adjusteddistance;
			this.adjustedproratepct = mcsIrAuditjurisdictions.Adjustedproratepct;
			this.auditeddistance = mcsIrAuditjurisdictions.Auditeddistance;
			this.auditedfees = mcsIrAuditjurisdictions.Auditedfees;
			this.auditedproratepct = mcsIrAuditjurisdictions.Auditedproratepct;
			this.auditedtax = mcsIrAuditjurisdictions.Auditedtax;
			this.auditfeeid = mcsIrAuditjurisdictions.Auditfeeid;
			this.auditid = mcsIrAuditjurisdictions.Auditid;
			this.id = mcsIrAuditjurisdictions.Id;
			this.jurisdictioncode = mcsIrAuditjurisdictions.Jurisdictioncode;
			this.lastchangedate = mcsIrAuditjurisdictions.Lastchangedate;
			this.netfeedue = mcsIrAuditjurisdictions.Netfeedue;
			this.nettaxdue = mcsIrAuditjurisdictions.Nettaxdue;
			this.nettotaldue = mcsIrAuditjurisdictions.Nettotaldue;
			this.originalfees = mcsIrAuditjurisdictions.Originalfees;
			this.originaltax = mcsIrAuditjurisdictions.Originaltax;
			this.refunddate = mcsIrAuditjurisdictions.Refunddate;
			this.refundoffice = mcsIrAuditjurisdictions.Refundoffice;
			this.refundoperator = mcsIrAuditjurisdictions.Refundoperator;
			this.refundstatus = mcsIrAuditjurisdictions.Refundstatus;
			this.regid = mcsIrAuditjurisdictions.Regid;
			this.reporteddistance = mcsIrAuditjurisdictions.Reporteddistance;
			this.reportedproratepct = mcsIrAuditjurisdictions.Reportedproratepct;
			this.rin = mcsIrAuditjurisdictions.Rin;
			this.supportUserId = mcsIrAuditjurisdictions.SupportUserId;
			this.workStationId = mcsIrAuditjurisdictions.WorkStationId;
		}



		public int Adjusteddistance {
			get { return adjusteddistance; }
			set { adjusteddistance = value; }		
		}
		
		public Decimal Adjustedproratepct {
			get { return adjustedproratepct; }
			set { adjustedproratepct = value; }		
		}
		
		public int Auditeddistance {
			get { return auditeddistance; }
			set { auditeddistance = value; }		
		}
		
		public Decimal Auditedfees {
			get { return auditedfees; }
			set { auditedfees = value; }		
		}
		
		public Decimal Auditedproratepct {
			get { return auditedproratepct; }
			set { auditedproratepct = value; }		
		}
		
		public Decimal Auditedtax {
			get { return auditedtax; }
			set { auditedtax = value; }		
		}
		
		public int Auditfeeid {
			get { return auditfeeid; }
			set { auditfeeid = value; }		
		}
		
		public int Auditid {
			get { return auditid; }
			set { auditid = value; }		
		}
		
		public int Id {
			get { return id; }
			set { id = value; }		
		}
		
		public string Jurisdictioncode {
			get { return jurisdictioncode; }
			set { jurisdictioncode = value; }		
		}
		
		public DateTime Lastchangedate {
			get { return lastchangedate; }
			set { lastchangedate = value; }		
		}
		
		public Decimal Netfeedue {
			get { return netfeedue; }
			set { netfeedue = value; }		
		}
		
		public Decimal Nettaxdue {
			get { return nettaxdue; }
			set { nettaxdue = value; }		
		}
		
		public Decimal Nettotaldue {
			get { return nettotaldue; }
			set { nettotaldue = value; }		
		}
		
		public Decimal Originalfees {
			get { return originalfees; }
			set { originalfees = value; }		
		}
		
		public Decimal Originaltax {
			get { return originaltax; }
			set { originaltax = value; }		
		}
		
		public DateTime Refunddate {
			get { return refunddate; }
			set { refunddate = value; }		
		}
		
		public string Refundoffice {
			get { return refundoffice; }
			set { refundoffice = value; }		
		}
		
		public string Refundoperator {
			get { return refundoperator; }
			set { refundoperator = value; }		
		}
		
		public string Refundstatus {
			get { return refundstatus; }
			set { refundstatus = value; }		
		}
		
		public int Regid {
			get { return regid; }
			set { regid = value; }		
		}
		
		public int Reporteddistance {
			get { return reporteddistance; }
			set { reporteddistance = value; }		
		}
		
		public Decimal Reportedproratepct {
			get { return reportedproratepct; }
			set { reportedproratepct = value; }		
		}
		
		public string Rin {
			get { return rin; }
			set { rin = value; }		
		}
		
		public string SupportUserId {
			get { return supportUserId; }
			set { supportUserId = value; }		
		}
		
		public string WorkStationId {
			get { return workStationId; }
			set { workStationId = value; }		
		}
	
		/// <summary>
		/// Each property is encrypted and followed by "##" in declaration order, so the result ends
		/// with "##". With Adjusteddistance 120 and Adjustedproratepct 0.45 under a culture that
		/// uses "." for decimals, the buffer starts with encrypt("120") + "##" + encrypt("0.45") +
		/// "##".
		/// </summary>
		public string getString()
		{
			string buffer = "";
			// setObject decrypts with the same DtoEncryptDecrypt class, so both methods depend on
			// its two methods matching.
			Utility.Standard.Util.DtoEncryptDecrypt enCrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
			
			try
			{
				// Convert.ToString formats numbers with the current culture, so the
				// Convert.ToInt32 and Convert.ToDecimal calls in setObject must run under a
				// culture with the same separators.
				buffer += enCrypt.stringEncryption(Convert.ToString(Adjusteddistance)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Adjustedproratepct)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Auditeddistance)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Auditedfees)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Auditedproratepct)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Auditedtax)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Auditfeeid)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Auditid)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Id)) + "##";
				// A null string is written as an empty field, and a non-null one loses leading and
				// trailing whitespace, so " ON " comes back from a round trip as "ON".
				buffer += enCrypt.stringEncryption(Jurisdictioncode == null ? "" : Jurisdictioncode.Trim()) + "##";
				// A date equal to MinValue becomes an empty field. Other dates are formatted by
				// StringUtil.DateTimeToString, whose output must be what
				// StringUtil.ConvertToDateTime reads back.
				buffer += enCrypt.stringEncryption(Lastchangedate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(Lastchangedate)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Netfeedue)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Nettaxdue)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Nettotaldue)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Originalfees)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Originaltax)) + "##";
				buffer += enCrypt.stringEncryption(Refunddate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(Refunddate)) + "##";
				buffer += enCrypt.stringEncryption(Refundoffice == null ? "" : Refundoffice.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Refundoperator == null ? "" : Refundoperator.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Refundstatus == null ? "" : Refundstatus.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Regid)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Reporteddistance)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Reportedproratepct)) + "##";
				buffer += enCrypt.stringEncryption(Rin == null ? "" : Rin.Trim()) + "##";
				// These two text fields are written without trimming and without the null-to-empty
				// substitution the other text fields get. Convert.ToString of a string returns
				// that string unchanged.
				buffer += enCrypt.stringEncryption(Convert.ToString(SupportUserId)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
						
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return buffer;
		}

		/// <summary>
		/// Works as the inverse of getString: element i of the decrypted array goes to the i-th
		/// property in the order getString wrote them, so Jurisdictioncode comes from index 9 and
		/// WorkStationId from index 25. Properties are set one at a time, so if a conversion throws
		/// partway through, the earlier properties already hold new values and the later ones keep
		/// their old ones.
		/// </summary>
		public void setObject(string tempString)
		{
			// Must equal the number of fields getString writes, 26. It is passed to
			// stringDecryption together with the text.
			const int COUNT = 26;
			string[] Strarr = new string[COUNT];
			Utility.Standard.Util.DtoEncryptDecrypt enCrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
			
			try
			{
				int i = 0;
				Strarr = enCrypt.stringDecryption(tempString, COUNT);
				
				// Convert.ToInt32 of an empty string throws FormatException. The text getString
				// writes for an int property is never empty, so this only happens with input that
				// did not come from getString.
				Adjusteddistance = Convert.ToInt32(Strarr[i++]);
				Adjustedproratepct = Convert.ToDecimal(Strarr[i++]);
				Auditeddistance = Convert.ToInt32(Strarr[i++]);
				Auditedfees = Convert.ToDecimal(Strarr[i++]);
				Auditedproratepct = Convert.ToDecimal(Strarr[i++]);
				Auditedtax = Convert.ToDecimal(Strarr[i++]);
				Auditfeeid = Convert.ToInt32(Strarr[i++]);
				Auditid = Convert.ToInt32(Strarr[i++]);
				Id = Convert.ToInt32(Strarr[i++]);
				// Text fields are assigned exactly as decoded, with no trimming or null handling
				// on this side.
				Jurisdictioncode = Strarr[i++];
				// An empty date field, which getString writes for MinValue, is also handed to
				// StringUtil.ConvertToDateTime, so that method decides what an unset date becomes.
				Lastchangedate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				Netfeedue = Convert.ToDecimal(Strarr[i++]);
				Nettaxdue = Convert.ToDecimal(Strarr[i++]);
				Nettotaldue = Convert.ToDecimal(Strarr[i++]);
				Originalfees = Convert.ToDecimal(Strarr[i++]);
				Originaltax = Convert.ToDecimal(Strarr[i++]);
				Refunddate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				Refundoffice = Strarr[i++];
				Refundoperator = Strarr[i++];
				Refundstatus = Strarr[i++];
				Regid = Convert.ToInt32(Strarr[i++]);
				Reporteddistance = Convert.ToInt32(Strarr[i++]);
				Reportedproratepct = Convert.ToDecimal(Strarr[i++]);
				Rin = Strarr[i++];
				SupportUserId = Strarr[i++];
				WorkStationId = Strarr[i++];
						
			}
			catch (Exception exp)
			{
				throw exp;
			}
		
		}

	}
}
