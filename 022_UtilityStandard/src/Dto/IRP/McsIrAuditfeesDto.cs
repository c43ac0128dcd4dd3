/*
 * Holds one audit fee record as 35 flat fields and turns it into a single delimited string and
 * back. getString turns each field into text in a fixed order, passes each piece through
 * DtoEncryptDecrypt.stringEncryption and ends each with "##". setObject hands such a string to
 * DtoEncryptDecrypt.stringDecryption and assigns the returned pieces back by position in that same
 * order. The copy constructor copies every field from another instance. The two string methods
 * agree only on field position, so adding, removing or moving a field means changing getString,
 * setObject and the count passed to stringDecryption together.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
	/// <summary>
    /// Summary description for McsIrAuditfeesDto.
    /// </summary>
    public class McsIrAuditfeesDto
    {
			/// <summary>
			/// Leaves every field at its default: DateTime.MinValue for dates, zero for ints and
			/// decimals, null for strings. getString writes the default dates and null strings as
			/// empty entries.
			/// </summary>
			public McsIrAuditfeesDto()
			{
			}

			/// <summary>
			/// Copies all 35 fields one to one. Every field is a value type or an immutable string,
			/// so the new instance shares no mutable state with the source. A null argument throws
			/// NullReferenceException on the first property read.
			/// </summary>
			public McsIrAuditfeesDto(McsIrAuditfeesDto mcsIrAuditfees)
			{
				this.arrivaldate =  mcsIrAuditfees.Arrivaldate;
				this.auditaction = mcsIrAuditfees.Auditaction;
				this.auditid = mcsIrAuditfees.Auditid;
				this.backedoutind = mcsIrAuditfees.Backedoutind;
				this.cdnfee = mcsIrAuditfees.Cdnfee;
				this.cdninterest = mcsIrAuditfees.Cdninterest;
				this.cdnncc = mcsIrAuditfees.Cdnncc;
				this.cdnpenalty = mcsIrAuditfees.Cdnpenalty;
				this.cdnrefund = mcsIrAuditfees.Cdnrefund;
				this.cdnrefunddate = mcsIrAuditfees.Cdnrefunddate;
				this.cdnrefundoffice = mcsIrAuditfees.Cdnrefundoffice;
				this.cdnrefundoperator = mcsIrAuditfees.Cdnrefundoperator;
				this.cdnrefundstatus = mcsIrAuditfees.Cdnrefundstatus;
				this.cdnsmallbalance = mcsIrAuditfees.Cdnsmallbalance;
				this.cdntax = mcsIrAuditfees.Cdntax;
				this.duplicaterefundind = mcsIrAuditfees.Duplicaterefundind;
				this.id = mcsIrAuditfees.Id;
				this.lastchangedate = mcsIrAuditfees.Lastchangedate;
				this.mofuploaddate = mcsIrAuditfees.Mofuploaddate;
				this.regid = mcsIrAuditfees.Regid;
				this.relatedfeeid = mcsIrAuditfees.Relatedfeeid;
				this.releasedate = mcsIrAuditfees.Releasedate;
				this.reopenreason = mcsIrAuditfees.Reopenreason;
				this.rin = mcsIrAuditfees.Rin;
				this.usfee = mcsIrAuditfees.Usfee;
				this.usinterest = mcsIrAuditfees.Usinterest;
				this.usrefund = mcsIrAuditfees.Usrefund;
				this.usrefunddate = mcsIrAuditfees.Usrefunddate;
				this.usrefundoffice = mcsIrAuditfees.Usrefundoffice;
				this.usrefundoperator = mcsIrAuditfees.Usrefundoperator;
				this.usrefundstatus = mcsIrAuditfees.Usrefundstatus;
				this.ussmallbalance = mcsIrAuditfees.Ussmallbalance;
				this.ustax = mcsIrAuditfees.Ustax;
                this.supportUserId = mcsIrAuditfees.SupportUserId;
                this.workStationId = mcsIrAuditfees.WorkStationId;
			}


		/// <summary>
		/// Declared in the same order as the serialized layout. The string format depends on the
		/// order of the lines in getString and setObject, not on the order of these declarations.
		/// </summary>
		private DateTime arrivaldate;
		private string auditaction;
		private int auditid;
		private int backedoutind;
		private decimal cdnfee;
		private decimal cdninterest;
		private decimal cdnncc;
		private decimal cdnpenalty;
		private decimal cdnrefund;
		private DateTime cdnrefunddate;
		private string cdnrefundoffice;
		private string cdnrefundoperator;
		private string cdnrefundstatus;
		private decimal cdnsmallbalance;
		private decimal cdntax;
		private int duplicaterefundind;
		private int id;
		private DateTime lastchangedate;
		private DateTime mofuploaddate;
		private int regid;
		private int relatedfeeid;
		private DateTime releasedate;
		private string reopenreason;
		private string rin;
		private decimal usfee;
		private decimal usinterest;
		private decimal usrefund;
		private DateTime usrefunddate;
		private string usrefundoffice;
		private string usrefundoperator;
		private string usrefundstatus;
		private decimal ussmallbalance;
		private decimal ustax;
        private string supportUserId;
        private string workStationId;

		/// <summary>
		/// Get/Set property for field arrivaldate
		/// </summary>
		public DateTime Arrivaldate
		{
			get
			{
				return arrivaldate;
			}
			set
			{
								arrivaldate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field auditaction
		/// </summary>
		public string Auditaction
		{
			get
			{
				return auditaction;
			}
			set
			{
				auditaction = value;
			}
		}
		/// <summary>
		/// Get/Set property for field auditid
		/// </summary>
		public int Auditid
		{
			get
			{
				return auditid;
			}
			set
			{
				auditid = value;
			}
		}
		/// <summary>
		/// Get/Set property for field backedoutind
		/// </summary>
		public int Backedoutind
		{
			get
			{
				return backedoutind;
			}
			set
			{
				backedoutind = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnfee
		/// </summary>
		public decimal Cdnfee
		{
			get
			{
				return cdnfee;
			}
			set
			{
				cdnfee = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdninterest
		/// </summary>
		public decimal Cdninterest
		{
			get
			{
				return cdninterest;
			}
			set
			{
				cdninterest = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnncc
		/// </summary>
		public decimal Cdnncc
		{
			get
			{
				return cdnncc;
			}
			set
			{
				cdnncc = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnpenalty
		/// </summary>
		public decimal Cdnpenalty
		{
			get
			{
				return cdnpenalty;
			}
			set
			{
				cdnpenalty = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnrefund
		/// </summary>
		public decimal Cdnrefund
		{
			get
			{
				return cdnrefund;
			}
			set
			{
				cdnrefund = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnrefunddate
		/// </summary>
		public DateTime Cdnrefunddate
		{
			get
			{
				return cdnrefunddate;
			}
			set
			{
								cdnrefunddate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnrefundoffice
		/// </summary>
		public string Cdnrefundoffice
		{
			get
			{
				return cdnrefundoffice;
			}
			set
			{
				cdnrefundoffice = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnrefundoperator
		/// </summary>
		public string Cdnrefundoperator
		{
			get
			{
				return cdnrefundoperator;
			}
			set
			{
				cdnrefundoperator = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnrefundstatus
		/// </summary>
		public string Cdnrefundstatus
		{
			get
			{
				return cdnrefundstatus;
			}
			set
			{
				cdnrefundstatus = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdnsmallbalance
		/// </summary>
		public decimal Cdnsmallbalance
		{
			get
			{
				return cdnsmallbalance;
			}
			set
			{
				cdnsmallbalance = value;
			}
		}
		/// <summary>
		/// Get/Set property for field cdntax
		/// </summary>
		public decimal Cdntax
		{
			get
			{
				return cdntax;
			}
			set
			{
				cdntax = value;
			}
		}
		/// <summary>
		/// Get/Set property for field duplicaterefundind
		/// </summary>
		public int Duplicaterefundind
		{
			get
			{
				return duplicaterefundind;
			}
			set
			{
				duplicaterefundind = value;
			}
		}
		/// <summary>
		/// Get/Set property for field id
		/// </summary>
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// Get/Set property for field lastchangedate
		/// </summary>
		public DateTime Lastchangedate
		{
			get
			{
				return lastchangedate;
			}
			set
			{
								lastchangedate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field mofuploaddate
		/// </summary>
		public DateTime Mofuploaddate
		{
			get
			{
				return mofuploaddate;
			}
			set
			{
								mofuploaddate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field regid
		/// </summary>
		public int Regid
		{
			get
			{
				return regid;
			}
			set
			{
				regid = value;
			}
		}
		/// <summary>
		/// Get/Set property for field relatedfeeid
		/// </summary>
		public int Relatedfeeid
		{
			get
			{
				return relatedfeeid;
			}
			set
			{
				relatedfeeid = value;
			}
		}
		/// <summary>
		/// Get/Set property for field releasedate
		/// </summary>
		public DateTime Releasedate
		{
			get
			{
				return releasedate;
			}
			set
			{
								releasedate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field reopenreason
		/// </summary>
		public string Reopenreason
		{
			get
			{
				return reopenreason;
			}
			set
			{
				reopenreason = value;
			}
		}
		/// <summary>
		/// Get/Set property for field rin
		/// </summary>
		public string Rin
		{
			get
			{
				return rin;
			}
			set
			{
				rin = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usfee
		/// </summary>
		public decimal Usfee
		{
			get
			{
				return usfee;
			}
			set
			{
				usfee = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usinterest
		/// </summary>
		public decimal Usinterest
		{
			get
			{
				return usinterest;
			}
			set
			{
				usinterest = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usrefund
		/// </summary>
		public decimal Usrefund
		{
			get
			{
				return usrefund;
			}
			set
			{
				usrefund = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usrefunddate
		/// </summary>
		public DateTime Usrefunddate
		{
			get
			{
				return usrefunddate;
			}
			set
			{
								usrefunddate = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usrefundoffice
		/// </summary>
		public string Usrefundoffice
		{
			get
			{
				return usrefundoffice;
			}
			set
			{
				usrefundoffice = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usrefundoperator
		/// </summary>
		public string Usrefundoperator
		{
			get
			{
				return usrefundoperator;
			}
			set
			{
				usrefundoperator = value;
			}
		}
		/// <summary>
		/// Get/Set property for field usrefundstatus
		/// </summary>
		public string Usrefundstatus
		{
			get
			{
				return usrefundstatus;
			}
			set
			{
				usrefundstatus = value;
			}
		}
		/// <summary>
		/// Get/Set property for field ussmallbalance
		/// </summary>
		public decimal Ussmallbalance
		{
			get
			{
				return ussmallbalance;
			}
			set
			{
				ussmallbalance = value;
			}
		}
		/// <summary>
		/// Get/Set property for field ustax
		/// </summary>
		public decimal Ustax
		{
			get
			{
				return ustax;
			}
			set
			{
				ustax = value;
			}
		}

        /// <summary>
        /// Get/Set property for field supportUserId
        /// </summary>
        public string SupportUserId
        {
            get
            {
                return supportUserId;
            }
            set
            {
                supportUserId = value;
            }
        }
        /// <summary>
        /// Get/Set property for field workStationId
        /// </summary>
        public string WorkStationId
        {
            get
            {
                return workStationId;
            }
            set
            {
                workStationId = value;
            }
        }

        /// <summary>
        // Method to generate flat string for the fields in the McsIrAuditfeesDto Class
        /// </summary>  
        public string getString()
        {
            string tempString = "";
            // One encoder instance is used for all 35 entries of this call.
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // A date equal to DateTime.MinValue, the default for a date never set, is written
                // as an empty entry instead of being formatted. Other dates go through
                // StringUtil.DateTimeToString. Every entry, including the last, is followed by
                // "##", so the result always ends with that separator.
                tempString += encryptDecrypt.stringEncryption(Arrivaldate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Arrivaldate)) + "##";
                // Null strings become "" and other strings are trimmed. Leading and trailing
                // spaces are therefore lost, and null and "" produce the same encoded entry, so
                // they cannot be told apart after a round trip.
                tempString += encryptDecrypt.stringEncryption(Auditaction == null ? "" : Auditaction.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Auditid)) + "##";
                // Reads the backing field directly instead of the property. For an int, ToString
                // gives the same digits as Convert.ToString. setObject reads this entry back with
                // StringUtil.ConvertToInt, not Convert.ToInt32.
                tempString += encryptDecrypt.stringEncryption(backedoutind.ToString()) + "##";
                // Convert.ToString on a decimal uses the current culture and keeps the scale. For
                // example, 12.50m becomes "12.50" under a culture with a dot separator. setObject
                // parses with Convert.ToDecimal, also in the current culture, so the writing and
                // reading threads need the same culture for the amount to round-trip.
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdnfee)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdninterest)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdnncc)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdnpenalty)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdnrefund)) + "##";
                tempString += encryptDecrypt.stringEncryption(Cdnrefunddate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Cdnrefunddate)) + "##";
                tempString += encryptDecrypt.stringEncryption(Cdnrefundoffice == null ? "" : Cdnrefundoffice.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Cdnrefundoperator == null ? "" : Cdnrefundoperator.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Cdnrefundstatus == null ? "" : Cdnrefundstatus.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdnsmallbalance)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Cdntax)) + "##";
                // Read directly from the field, like backedoutind, and also read back with
                // StringUtil.ConvertToInt.
                tempString += encryptDecrypt.stringEncryption(duplicaterefundind.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Id)) + "##";
                tempString += encryptDecrypt.stringEncryption(Lastchangedate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Lastchangedate)) + "##";
                tempString += encryptDecrypt.stringEncryption(Mofuploaddate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Mofuploaddate)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Regid)) + "##";
                // For an int, ToString gives the same result as Convert.ToString. Unlike the two
                // fields read with StringUtil.ConvertToInt, this entry is parsed back with
                // Convert.ToInt32.
                tempString += encryptDecrypt.stringEncryption(Relatedfeeid.ToString()) + "##";
                tempString += encryptDecrypt.stringEncryption(Releasedate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Releasedate)) + "##";
                tempString += encryptDecrypt.stringEncryption(Reopenreason == null ? "" : Reopenreason.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Rin == null ? "" : Rin.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Usfee)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Usinterest)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Usrefund)) + "##";
                tempString += encryptDecrypt.stringEncryption(Usrefunddate == DateTime.MinValue ? "" : StringUtil.DateTimeToString(Usrefunddate)) + "##";
                tempString += encryptDecrypt.stringEncryption(Usrefundoffice == null ? "" : Usrefundoffice.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Usrefundoperator == null ? "" : Usrefundoperator.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Usrefundstatus == null ? "" : Usrefundstatus.Trim()) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Ussmallbalance)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(Ustax)) + "##";
                // Unlike the other string fields, these two are neither trimmed nor turned from
                // null into "". Convert.ToString of a string returns it unchanged, so a null value
                // reaches stringEncryption as null.
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(SupportUserId)) + "##";
                tempString += encryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // Any exception from encoding or date formatting goes to the caller, so no partly
                // built string is returned.
                throw e;
            }

            return tempString;
        }

        /// <summary>
        // Method to set the McsIrAuditfeesDto Instance with the string values of the fields
        /// </summary>
        /// <param name="tempString">tempString</param> 				
        public void setObject(string tempString)
        {
            // The number of pieces requested from stringDecryption. The assignments below read
            // indexes 0 to 34 by position, so this count and the read order must follow the layout
            // getString writes.
            int length = 38;
            string[] tempArray = new string[length];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // Replaces the array allocated above with the decoder's result, so that allocation
                // is never read.
                tempArray = encryptDecrypt.stringDecryption(tempString, length);
                // Entries are read in getString's order through the post-incremented index i:
                // index 0 is the arrival date, index 3 is backedoutind and index 16 is Id. An
                // empty date entry, written for an unset date, is passed as is to
                // StringUtil.ConvertToDateTime.
                Arrivaldate = StringUtil.ConvertToDateTime(tempArray[i++]);
                Auditaction = tempArray[i++];
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry.
                // getString always writes digits for int fields, so its own output parses here.
                Auditid = Convert.ToInt32(tempArray[i++]);
                backedoutind = StringUtil.ConvertToInt(tempArray[i++]);
                // Parsed in the current culture. An amount written as "12.50" under one culture
                // can fail to parse, or parse to another value, under a culture whose decimal
                // separator is a comma.
                Cdnfee = Convert.ToDecimal(tempArray[i++]);
                Cdninterest = Convert.ToDecimal(tempArray[i++]);
                Cdnncc = Convert.ToDecimal(tempArray[i++]);
                Cdnpenalty = Convert.ToDecimal(tempArray[i++]);
                Cdnrefund = Convert.ToDecimal(tempArray[i++]);
                Cdnrefunddate = StringUtil.ConvertToDateTime(tempArray[i++]);
                // String entries are taken as they come back from the decoder. A value that was
                // null when written comes back as whatever the decoder returns for an empty entry.
                Cdnrefundoffice = tempArray[i++];
                Cdnrefundoperator = tempArray[i++];
                Cdnrefundstatus = tempArray[i++];
                Cdnsmallbalance = Convert.ToDecimal(tempArray[i++]);
                Cdntax = Convert.ToDecimal(tempArray[i++]);
                // Read with StringUtil.ConvertToInt, the same as backedoutind, rather than
                // Convert.ToInt32.
                duplicaterefundind = StringUtil.ConvertToInt(tempArray[i++]);
                Id = Convert.ToInt32(tempArray[i++]);
                Lastchangedate = StringUtil.ConvertToDateTime(tempArray[i++]);
                Mofuploaddate = StringUtil.ConvertToDateTime(tempArray[i++]);
                Regid = Convert.ToInt32(tempArray[i++]);
                // Parsed with Convert.ToInt32 even though getString writes this entry with
                // ToString. Both give plain digits for an int, so the round trip matches.
                Relatedfeeid = Convert.ToInt32(tempArray[i++]);
                Releasedate = StringUtil.ConvertToDateTime(tempArray[i++]);
                Reopenreason = tempArray[i++];
                Rin = tempArray[i++];
                Usfee = Convert.ToDecimal(tempArray[i++]);
                Usinterest = Convert.ToDecimal(tempArray[i++]);
                Usrefund = Convert.ToDecimal(tempArray[i++]);
                // Dates use the same StringUtil.ConvertToDateTime path as the arrival date,
                // including for the empty entries written for unset dates.
                Usrefunddate = StringUtil.ConvertToDateTime(tempArray[i++]);
                Usrefundoffice = tempArray[i++];
                Usrefundoperator = tempArray[i++];
                Usrefundstatus = tempArray[i++];
                Ussmallbalance = Convert.ToDecimal(tempArray[i++]);
                Ustax = Convert.ToDecimal(tempArray[i++]);
                // These two were written without trimming, so any surrounding spaces they had are
                // still present here.
                SupportUserId = tempArray[i++];
                // The last read uses index 34, the 35th entry written by getString.
                WorkStationId = tempArray[i++];
            }
            catch (Exception e)
            {
                // Fields are assigned one at a time, so if a conversion throws partway through,
                // the earlier fields already hold new values while the later ones keep their old
                // values. The exception then goes to the caller.
                throw e;
            }
        }
    }
}
