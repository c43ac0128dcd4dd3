/*
 * Holds one holiday record (three dates, a name and audit fields) and converts it to and from an
 * encrypted, "##"-delimited text form. getString writes eight fields in a fixed order, and
 * setObject reads them back by position with a field count of 8, so both methods and noOfField
 * must change together. HolCd is not part of that form: getString, setObject and the copy
 * constructor all leave it out, so it is lost in a round trip or copy. Unlike CdFunctionDto, the
 * class carries no Serializable attribute.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.Enterprise
{
    public class CdHolidayDto
	{
		private System.DateTime createTs;

		private string createUserid;

		private System.DateTime holDt;

		private string holName;

		private System.DateTime lastUpdTs;

		private string lastUpdUserid;

		private System.DateTime obsDt;

		private string workstationId;

        /// <summary>
        /// Constructor for CdHolidayDto
        /// </summary>
		public CdHolidayDto()
		{
		}

        /// <summary>
        /// Constructor for CdHolidayDto
        /// </summary>
        /// <param name="cdHoliday"></param>
		public CdHolidayDto(CdHolidayDto cdHoliday)
		{
			// Copies all eight stored fields from the source; a null argument throws
			// NullReferenceException.
			createTs = cdHoliday.CreateTs;
			createUserid = cdHoliday.CreateUserid;
			holDt = cdHoliday.HolDt;
			holName = cdHoliday.HolName;
			lastUpdTs = cdHoliday.LastUpdTs;
			lastUpdUserid = cdHoliday.LastUpdUserid;
			obsDt = cdHoliday.ObsDt;
			workstationId = cdHoliday.WorkstationId;
		}

		public System.DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set
			{
				this.createTs = value;
			}
		}

		public string CreateUserid
		{
			get
			{
				return createUserid;
			}
			set
			{
				this.createUserid = value;
			}
		}

		public System.DateTime HolDt
		{
			get
			{
				return holDt;
			}
			set
			{
				this.holDt = value;
			}
		}

		public string HolName
		{
			get
			{
				return holName;
			}
			set
			{
				this.holName = value;
			}
		}

		public System.DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}

		public string LastUpdUserid
		{
			get
			{
				return lastUpdUserid;
			}
			set
			{
				this.lastUpdUserid = value;
			}
		}

		public System.DateTime ObsDt
		{
			get
			{
				return obsDt;
			}
			set
			{
				this.obsDt = value;
			}
		}

		public string WorkstationId
		{
			get
			{
				return workstationId;
			}
			set
			{
				this.workstationId = value;
			}
		}

		/// <summary>
		/// Each of the eight fields is encrypted separately and followed by "##", in the same order
		/// setObject reads them.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			GenUtil.Util.DtoEncryptDecrypt EncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				tempString += EncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				tempString += EncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				// DateTime.MinValue is the marker for an unset date and is written as empty text
				// rather than as a date string.
				tempString += EncryptDecrypt.stringEncryption(HolDt == System.DateTime.MinValue ? "" : HolDt.ToString()) + "##";
				tempString += EncryptDecrypt.stringEncryption(HolName == null ? "" : HolName.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				tempString += EncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(ObsDt == System.DateTime.MinValue ? "" : ObsDt.ToString()) + "##";
				tempString += EncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
			catch (System.Exception e)
			{
				throw e;
			}
			return tempString;
		}

        /// <param name="tempString"></param>
		public void setObject(System.String tempString)
		{
			int noOfField = 8;
			System.String[] cdHoliday = new System.String[noOfField];
			GenUtil.Util.DtoEncryptDecrypt EncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				int count = 0;
				// Slot order must match getString exactly; count moves one slot per assignment.
				cdHoliday = EncryptDecrypt.stringDecryption(tempString, noOfField);
				CreateTs = StringUtil.ConvertToDateTime(cdHoliday[count++]);
				CreateUserid = cdHoliday[count++];
				// Empty date slots written by getString go through StringUtil.ConvertToDateTime,
				// whose handling of empty text decides whether MinValue comes back.
				HolDt = StringUtil.ConvertToDateTime(cdHoliday[count++]);
				HolName = cdHoliday[count++];
				LastUpdTs = StringUtil.ConvertToDateTime(cdHoliday[count++]);
				LastUpdUserid = cdHoliday[count++];
				ObsDt = StringUtil.ConvertToDateTime(cdHoliday[count++]);
				WorkstationId = cdHoliday[count++];
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}

        /// <summary>Holiday code (HOL_CD), e.g. "C".</summary>
        public string HolCd { get; set; }
}
}
