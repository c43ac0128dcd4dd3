/*
 * Holds one audit header record as 26 plain properties: address lines, city, country and postal
 * code, a legal name, case and assessment numbers, fleet number and expiry, payment status,
 * several dates and ids. The record is carried as text through an encrypted, "##"-delimited
 * format. getString encrypts each property in a fixed order with
 * DtoEncryptDecrypt.stringEncryption, and setObject decrypts with stringDecryption using a count
 * of 26 and assigns the pieces back by position. Keeping the two orders and COUNT identical is
 * what makes the round trip work.
 */
using System;

namespace Utility.Standard.Dto.IRP
{

	/// <summary>
	/// No property validates its value, and no property is computed from another.
	/// </summary>
	public class McsIrAuditsDto
	{ 
									
		private string addressline1;									
		private string addressline2;									
		private int assessmentnumber;									
		private DateTime auditcompletedate;									
		private string auditperiod;									
		private int casenumber;									
		private string city;									
		private string country;									
		/// <summary>
		/// Fleet expiry month and year, fleet number and payment status are shorts. setObject
		/// parses them with Convert.ToInt16, which throws OverflowException for text outside -32768
		/// to 32767.
		/// </summary>
		private short fleetexpirymonth;									
		private short fleetexpiryyear;									
		private short fleetnumber;									
		private int id;									
		private int irpaccount;									
		private DateTime lastchangedate;									
		private string legalname;									
		private short paymentstatus;									
		private string postalzipcode;									
		/// <summary>
		/// ProcessDate, Auditcompletedate and Lastchangedate default to DateTime.MinValue, which
		/// getString writes as an empty field.
		/// </summary>
		private DateTime processDate;									
		private string provincestate;									
		private int regid;									
		private int registrationyear;									
		private string rin;									
		private int vehapportioned;									
		private int legacyIrpNbr;									
		private string supportUserId;									
		private string workStationId;



		public McsIrAuditsDto()
		{
		}

		/// <summary>
		/// Copies all 26 values from another instance through its properties. Every field is a
		/// value type or a string, so the copy is independent of the source. A null argument throws
		/// NullReferenceException.
		/// </summary>
		public McsIrAuditsDto(McsIrAuditsDto mcsIrAudits)
		{
			this.addressline1 = mcsIrAudits.Addressline1;
			this.addressline2 = mcsIrAudits.Addressline2;
			this.assessmentnumber = mcsIrAudits.Assessmentnumber;
			this.auditcompletedate = mcsIrAudits.Auditcompletedate;
			this.auditperiod = mcsIrAudits.Auditperiod;
			this.casenumber = mcsIrAudits.Casenumber;
			this.city = mcsIrAudits.City;
			this.country = mcsIrAudits.Country;
			this.fleetexpirymonth = mcsIrAudits.Fleetexpirymonth;
			this.fleetexpiryyear = mcsIrAudits.Fleetexpiryyear;
			this.fleetnumber = mcsIrAudits.Fleetnumber;
			this.id = mcsIrAudits.Id;
			this.irpaccount = mcsIrAudits.Irpaccount;
			this.lastchangedate = mcsIrAudits.Lastchangedate;
			this.legalname = mcsIrAudits.Legalname;
			this.paymentstatus = mcsIrAudits.Paymentstatus;
			this.postalzipcode = mcsIrAudits.Postalzipcode;
			this.processDate = mcsIrAudits.ProcessDate;
			this.provincestate = mcsIrAudits.Provincestate;
			this.regid = mcsIrAudits.Regid;
			this.registrationyear = mcsIrAudits.Registrationyear;
			this.rin = mcsIrAudits.Rin;
			this.vehapportioned = mcsIrAudits.Vehapportioned;
			this.legacyIrpNbr = mcsIrAudits.LegacyIrpNbr;
			this.supportUserId = mcsIrAudits.SupportUserId;
			this.workStationId = mcsIrAudits.WorkStationId;
		}



		public string Addressline1 {
			get { return addressline1; }
			set { addressline1 = value; }		
		}
		
		public string Addressline2 {
			get { return addressline2; }
			set { addressline2 = value; }		
		}
		
		public int Assessmentnumber {
			get { return assessmentnumber; }
			set { assessmentnumber = value; }		
		}
		
		public DateTime Auditcompletedate {
			get { return auditcompletedate; }
			set { auditcompletedate = value; }		
		}
		
		public string Auditperiod {
			get { return auditperiod; }
			set { auditperiod = value; }		
		}
		
		public int Casenumber {
			get { return casenumber; }
			set { casenumber = value; }		
		}
		
		public string City {
			get { return city; }
			set { city = value; }		
		}
		
		public string Country {
			get { return country; }
			set { country = value; }		
		}
		
		public short Fleetexpirymonth {
			get { return fleetexpirymonth; }
			set { fleetexpirymonth = value; }		
		}
		
		public short Fleetexpiryyear {
			get { return fleetexpiryyear; }
			set { fleetexpiryyear = value; }		
		}
		
		public short Fleetnumber {
			get { return fleetnumber; }
			set { fleetnumber = value; }		
		}
		
		public int Id {
			get { return id; }
			set { id = value; }		
		}
		
		public int Irpaccount {
			get { return irpaccount; }
			set { irpaccount = value; }		
		}
		
		public DateTime Lastchangedate {
			get { return lastchangedate; }
			set { lastchangedate = value; }		
		}
		
		public string Legalname {
			get { return legalname; }
			set { legalname = value; }		
		}
		
		public short Paymentstatus {
			get { return paymentstatus; }
			set { paymentstatus = value; }		
		}
		
		public string Postalzipcode {
			get { return postalzipcode; }
			set { postalzipcode = value; }		
		}
		
		public DateTime ProcessDate {
			get { return processDate; }
			set { processDate = value; }		
		}
		
		public string Provincestate {
			get { return provincestate; }
			set { provincestate = value; }		
		}
		
		public int Regid {
			get { return regid; }
			set { regid = value; }		
		}
		
		public int Registrationyear {
			get { return registrationyear; }
			set { registrationyear = value; }		
		}
		
		public string Rin {
			get { return rin; }
			set { rin = value; }		
		}
		
		public int Vehapportioned {
			get { return vehapportioned; }
			set { vehapportioned = value; }		
		}
		
		public int LegacyIrpNbr {
			get { return legacyIrpNbr; }
			set { legacyIrpNbr = value; }		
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
		/// Each property is encrypted and followed by "##", with a "##" after the last field as
		/// well. With Casenumber 42 and City " Regina ", the sixth and seventh fields are
		/// encrypt("42") + "##" + encrypt("Regina") + "##".
		/// </summary>
		public string getString()
		{
			string buffer = "";
			Utility.Standard.Util.DtoEncryptDecrypt enCrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
			
			try
			{
				// Null strings become empty fields and other strings are trimmed, so a round trip
				// never restores null or surrounding whitespace.
				buffer += enCrypt.stringEncryption(Addressline1 == null ? "" : Addressline1.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Addressline2 == null ? "" : Addressline2.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Assessmentnumber)) + "##";
				// A MinValue date is written as an empty field. Any other date is formatted by
				// StringUtil.DateTimeToString, which must match what StringUtil.ConvertToDateTime
				// parses in setObject.
				buffer += enCrypt.stringEncryption(Auditcompletedate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(Auditcompletedate)) + "##";
				buffer += enCrypt.stringEncryption(Auditperiod == null ? "" : Auditperiod.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Casenumber)) + "##";
				buffer += enCrypt.stringEncryption(City == null ? "" : City.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Country == null ? "" : Country.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Fleetexpirymonth)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Fleetexpiryyear)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Fleetnumber)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Id)) + "##";
				// Convert.ToString uses the current culture, and so do the Convert.ToInt32 and
				// Convert.ToInt16 calls that read these values back.
				buffer += enCrypt.stringEncryption(Convert.ToString(Irpaccount)) + "##";
				buffer += enCrypt.stringEncryption(Lastchangedate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(Lastchangedate)) + "##";
				buffer += enCrypt.stringEncryption(Legalname == null ? "" : Legalname.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Paymentstatus)) + "##";
				buffer += enCrypt.stringEncryption(Postalzipcode == null ? "" : Postalzipcode.Trim()) + "##";
				buffer += enCrypt.stringEncryption(ProcessDate  == DateTime.MinValue ? "" : Util.StringUtil.DateTimeToString(ProcessDate)) + "##";
				buffer += enCrypt.stringEncryption(Provincestate == null ? "" : Provincestate.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Regid)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Registrationyear)) + "##";
				buffer += enCrypt.stringEncryption(Rin == null ? "" : Rin.Trim()) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(Vehapportioned)) + "##";
				buffer += enCrypt.stringEncryption(Convert.ToString(LegacyIrpNbr)) + "##";
				// These two fields are written untrimmed and without the null-to-empty
				// substitution used for the other text fields.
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
		/// Assigns decrypted elements by position in the order getString wrote them. Addressline1
		/// is index 0, Legalname index 14, ProcessDate index 17 and WorkStationId index 25. If a
		/// conversion throws partway through, the earlier properties already hold new values and
		/// the later ones keep their old ones.
		/// </summary>
		public void setObject(string tempString)
		{
			// Must equal the 26 fields getString writes. It is passed to stringDecryption along
			// with the text.
			const int COUNT = 26;
			string[] Strarr = new string[COUNT];
			Utility.Standard.Util.DtoEncryptDecrypt enCrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
			
			try
			{
				int i = 0;
				Strarr = enCrypt.stringDecryption(tempString, COUNT);
				
				Addressline1 = Strarr[i++];
				Addressline2 = Strarr[i++];
				// Convert.ToInt32 of an empty string throws FormatException. getString always
				// writes digits for int properties, so only text not produced by getString hits
				// this.
				Assessmentnumber = Convert.ToInt32(Strarr[i++]);
				// Empty date fields, written for MinValue, are also passed to
				// StringUtil.ConvertToDateTime, so that method decides what an unset date becomes.
				Auditcompletedate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				Auditperiod = Strarr[i++];
				Casenumber = Convert.ToInt32(Strarr[i++]);
				City = Strarr[i++];
				Country = Strarr[i++];
				Fleetexpirymonth = Convert.ToInt16(Strarr[i++]);
				Fleetexpiryyear = Convert.ToInt16(Strarr[i++]);
				Fleetnumber = Convert.ToInt16(Strarr[i++]);
				Id = Convert.ToInt32(Strarr[i++]);
				Irpaccount = Convert.ToInt32(Strarr[i++]);
				Lastchangedate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				Legalname = Strarr[i++];
				Paymentstatus = Convert.ToInt16(Strarr[i++]);
				Postalzipcode = Strarr[i++];
				ProcessDate = Util.StringUtil.ConvertToDateTime(Strarr[i++]);
				Provincestate = Strarr[i++];
				Regid = Convert.ToInt32(Strarr[i++]);
				Registrationyear = Convert.ToInt32(Strarr[i++]);
				Rin = Strarr[i++];
				Vehapportioned = Convert.ToInt32(Strarr[i++]);
				LegacyIrpNbr = Convert.ToInt32(Strarr[i++]);
				// Text fields are assigned exactly as decoded, with no trimming or null handling
				// here.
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
