/*
 * Holds a 13-value summary row: effective month and year, a jurisdiction code, net fee, tax and
 * total due, and processing date, office, operator and status. The row is converted to and from a
 * "##"-joined string of individually encrypted fields through DtoEncryptDecrypt. getString writes
 * the values in a fixed order, and setObject reads them back by position after stringDecryption,
 * so both methods and COUNT must change together.
 */
using System;

namespace Utility.Standard.Dto.IRP
{

	public class McsIrAuditjursummaryDto
	{ 
									
		private string chmember;									
		/// <summary>
		/// Month and year are shorts. They are written with Convert.ToString and read back with
		/// Convert.ToInt16, which cannot overflow for text that came from a short.
		/// </summary>
		private short effectivemonth;									
		private short effectiveyear;									
		private int id;									
		private string jur;									
		private DateTime lastchangedate;									
		private Decimal netfeedue;									
		private Decimal nettaxdue;									
		private Decimal nettotaldue;									
		private DateTime processdate;									
		private string processoffice;									
		private string processoperator;									
		private string status;



		public McsIrAuditjursummaryDto()
		{
		}

		/// <summary>
		/// Copies each of the 13 fields from the source. All fields are value types or strings, so
		/// the two instances are independent afterwards. A null source throws
		/// NullReferenceException.
		/// </summary>
		public McsIrAuditjursummaryDto(McsIrAuditjursummaryDto mcsIrAuditjursummary)
		{
			this.chmember = mcsIrAuditjursummary.Chmember;
			this.effectivemonth = mcsIrAuditjursummary.Effectivemonth;
			this.effectiveyear = mcsIrAuditjursummary.Effectiveyear;
			this.id = mcsIrAuditjursummary.Id;
			this.jur = mcsIrAuditjursummary.Jur;
			this.lastchangedate = mcsIrAuditjursummary.Lastchangedate;
			this.netfeedue = mcsIrAuditjursummary.Netfeedue;
			this.nettaxdue = mcsIrAuditjursummary.Nettaxdue;
			this.nettotaldue = mcsIrAuditjursummary.Nettotaldue;
			this.processdate = mcsIrAuditjursummary.Processdate;
			this.processoffice = mcsIrAuditjursummary.Processoffice;
			this.processoperator = mcsIrAuditjursummary.Processoperator;
			this.status = mcsIrAuditjursummary.Status;
		}



		public string Chmember {
			get { return chmember; }
			set { chmember = value; }		
		}
		
		public short Effectivemonth {
			get { return effectivemonth; }
			set { effectivemonth = value; }		
		}
		
		public short Effectiveyear {
			get { return effectiveyear; }
			set { effectiveyear = value; }		
		}
		
		public int Id {
			get { return id; }
			set { id = value; }		
		}
		
		public string Jur {
			get { return jur; }
			set { jur = value; }		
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
		
		public DateTime Processdate {
			get { return processdate; }
			set { processdate = value; }		
		}
		
		public string Processoffice {
			get { return processoffice; }
			set { processoffice = value; }		
		}
		
		public string Processoperator {
			get { return processoperator; }
			set { processoperator = value; }		
		}
		
		public string Status {
			get { return status; }
			set { status = value; }		
		}
	
		/// <summary>
		/// Each field is encrypted and then followed by "##". For example, Effectivemonth 7 and
		/// Effectiveyear 2020 become encrypt("7") + "##" + encrypt("2020") + "##", written right
		/// after the Chmember field. Null strings become empty fields and the rest are trimmed.
		/// </summary>
		public string getString()
		{
			string buffer = "";
			Utility.Standard.Util.DtoEncryptDecrypt enCrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
			
			try
			{
				buffer += enCrypt.stringEncryption(Chmember == null ? "" : Chmember.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Effectivemonth)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Effectiveyear)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Id)) + "##";
				buffer += enCrypt.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
				// A date equal to MinValue becomes an empty field, and Processdate below is
				// handled the same way. Any other date goes through StringUtil.DateTimeToString.
				buffer += enCrypt.stringEncryption(Lastchangedate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(Lastchangedate)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Netfeedue)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Nettaxdue)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Nettotaldue)) + "##";
				buffer += enCrypt.stringEncryption(Processdate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(Processdate)) + "##";
				buffer += enCrypt.stringEncryption(Processoffice == null ? "" : Processoffice.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Processoperator == null ? "" : Processoperator.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
						
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return buffer;
		}

		/// <summary>
		/// Assigns decrypted elements 0 to 12 in write order: Jur is index 4, Processdate index 9
		/// and Status index 12. A conversion that throws leaves the earlier properties updated and
		/// the later ones unchanged.
		/// </summary>
		public void setObject(string tempString)
		{
			// Equals the 13 fields getString writes. It is passed to stringDecryption along with
			// the text.
			const int COUNT = 13;
			string[] Strarr = new string[COUNT];
			Utility.Standard.Util.DtoEncryptDecrypt enCrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
			
			try
			{
				int i = 0;
				Strarr = enCrypt.stringDecryption(tempString, COUNT);
				
				// String fields come back as decoded. getString wrote nulls as empty and trimmed
				// everything else, so neither the original null nor the surrounding whitespace is
				// restored.
				Chmember = Strarr[i++];
				Effectivemonth = Convert.ToInt16(Strarr[i++]);
				Effectiveyear = Convert.ToInt16(Strarr[i++]);
				Id = Convert.ToInt32(Strarr[i++]);
				Jur = Strarr[i++];
				Lastchangedate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				// Decimals are parsed with the current culture, so they round-trip only when the
				// writing and reading sides use the same decimal separator.
				Netfeedue = Convert.ToDecimal(Strarr[i++]);
				Nettaxdue = Convert.ToDecimal(Strarr[i++]);
				Nettotaldue = Convert.ToDecimal(Strarr[i++]);
				Processdate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				Processoffice = Strarr[i++];
				Processoperator = Strarr[i++];
				Status = Strarr[i++];
						
			}
			catch (Exception exp)
			{
				throw exp;
			}
		
		}

	}
}
