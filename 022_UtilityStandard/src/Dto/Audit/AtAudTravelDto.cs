/*
 * Holds one travel entry of an audit and converts it to and from one string of nine encrypted
 * fields joined by "##". getString encrypts the fields in a fixed order. setObject passes the
 * whole string, with a count of 9, to DtoEncryptDecrypt.stringDecryption and reads the parts back
 * in the same order, so the two methods must change together. AccountNbr and AuditorUserId are not
 * in that string or in the copy constructor, so they are lost in a round trip.
 */
#region Namespace Imports

using System;

using Utility.Standard.Util;

#endregion

namespace Utility.Standard.Dto.Audit
{
	public class AtAudTravelDto
	{
		public AtAudTravelDto() { }

		/// <summary>
		/// Copies the nine serialized fields but not AccountNbr or AuditorUserId; a null argument
		/// throws NullReferenceException.
		/// </summary>
		public AtAudTravelDto(AtAudTravelDto atAudTravel)
		{
			this.audId = atAudTravel.AudId;
			this.duration = atAudTravel.Duration;
			this.fromDt = atAudTravel.FromDt;
			this.fromLocation = atAudTravel.FromLocation;
			this.lastUpdTs = atAudTravel.LastUpdTs;
			this.lastUpdUserid = atAudTravel.LastUpdUserid;
			this.seqNbr = atAudTravel.SeqNbr;
			this.toDt = atAudTravel.ToDt;
			this.toLocation = atAudTravel.ToLocation;
		}

        public int AccountNbr { get; set; }

        public string AuditorUserId { get; set; }

        private int audId;

		public int AudId
		{
			get { return audId; }
			set { this.audId = value; }
		}

		private decimal duration;
		public decimal Duration
		{
			get { return duration; }
			set { this.duration = value; }
		}

		private DateTime fromDt;
		public DateTime FromDt
		{
			get { return fromDt; }
			set { this.fromDt = value; }
		}

		private string fromLocation;
		public string FromLocation
		{
			get { return fromLocation; }
			set { this.fromLocation = value; }
		}

		private DateTime lastUpdTs;
		public DateTime LastUpdTs
		{
			get { return lastUpdTs; }
			set { this.lastUpdTs = value; }
		}

		private string lastUpdUserid;
		public string LastUpdUserid
		{
			get { return lastUpdUserid; }
			set { this.lastUpdUserid = value; }
		}

		private int seqNbr;
		public int SeqNbr
		{
			get { return seqNbr; }
			set { this.seqNbr = value; }
		}

		private DateTime toDt;
		public DateTime ToDt
		{
			get { return toDt; }
			set { this.toDt = value; }
		}

		private string toLocation;
		public string ToLocation
		{
			get { return toLocation; }
			set { this.toLocation = value; }
		}
		
		public string getString()
		{
			string strRet = "";
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// Each encrypted field is followed by "##", the last one included, so the result
				// ends with "##".
				strRet = strRet + encryptDecrypt.stringEncryption(Convert.ToString(this.AudId)) + "##";
				// Convert.ToString on a decimal uses the current culture, and so does
				// Convert.ToDecimal in setObject, so both sides must run under the same culture.
				strRet = strRet + encryptDecrypt.stringEncryption(Convert.ToString(this.Duration)) + "##";
				// Dates of MinValue and null strings are stored as "", and strings are trimmed
				// before encryption.
				strRet = strRet + encryptDecrypt.stringEncryption(this.FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.FromDt)) + "##";
				strRet = strRet + encryptDecrypt.stringEncryption(this.FromLocation == null ? "" : this.FromLocation.Trim()) + "##";
				strRet = strRet + encryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				strRet = strRet + encryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
				strRet = strRet + encryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
				strRet = strRet + encryptDecrypt.stringEncryption(this.ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.ToDt)) + "##";
				strRet = strRet + encryptDecrypt.stringEncryption(this.ToLocation == null ? "" : this.ToLocation.Trim()) + "##";
				
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return strRet;
		}

		public void setObject(String tempString)
		{
			int count = 9;
			string[] strArr = new string[count];
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The result is read by index 0 to 8 in the order getString wrote the fields.
				strArr = encryptDecrypt.stringDecryption(tempString, count);
				
				// Convert.ToInt32 and Convert.ToDecimal throw FormatException if a part is not
				// numeric.
				this.AudId = Convert.ToInt32(strArr[i++]);
				this.Duration = Convert.ToDecimal(strArr[i++]);
				this.FromDt = StringUtil.ConvertToDateTime(strArr[i++]);
				// Strings are not trimmed again here; getString already trimmed them before
				// encryption.
				this.FromLocation = strArr[i++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArr[i++]);
				this.LastUpdUserid = strArr[i++];
				this.SeqNbr = Convert.ToInt32(strArr[i++]);
				this.ToDt = StringUtil.ConvertToDateTime(strArr[i++]);
				this.ToLocation = strArr[i++];
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
