/*
 * Holds the header fields of an audit summary and converts them to and from a single string.
 * getString encrypts each field separately with DtoEncryptDecrypt and joins the pieces with "##".
 * setObject takes such a string, has DtoEncryptDecrypt split and decrypt it, and assigns the parts
 * back by position. Both methods must list the fields in the same order, or values land in the
 * wrong properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{

    public class McsIrAuditSummaryHeaderDto
	{
		private string description;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private string officeId;

		private int recordCount;

		private string recordType;

		private int runNbr;

		private string supportUserId;

		private string workStationId;

		public McsIrAuditSummaryHeaderDto()
		{
		}

        /// <summary>
        /// Copies every field through the source's properties. A null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public McsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeader)
		{
			this.description = mcsIrAuditSummaryHeader.Description;
			this.lastUpdTs = mcsIrAuditSummaryHeader.LastUpdTs;
			this.lastUpdUserid = mcsIrAuditSummaryHeader.LastUpdUserid;
			this.officeId = mcsIrAuditSummaryHeader.OfficeId;
			this.recordCount = mcsIrAuditSummaryHeader.RecordCount;
			this.recordType = mcsIrAuditSummaryHeader.RecordType;
			this.runNbr = mcsIrAuditSummaryHeader.RunNbr;
			this.supportUserId = mcsIrAuditSummaryHeader.SupportUserId;
			this.workStationId = mcsIrAuditSummaryHeader.WorkStationId;
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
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
				return this.lastUpdUserid;
			}
			set
			{
				this.lastUpdUserid = value;
			}
		}

		public string OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				this.officeId = value;
			}
		}

		public int RecordCount
		{
			get
			{
				return this.recordCount;
			}
			set
			{
				this.recordCount = value;
			}
		}

		public string RecordType
		{
			get
			{
				return this.recordType;
			}
			set
			{
				this.recordType = value;
			}
		}

		public int RunNbr
		{
			get
			{
				return this.runNbr;
			}
			set
			{
				this.runNbr = value;
			}
		}

		public string SupportUserId
		{
			get
			{
				return this.supportUserId;
			}
			set
			{
				this.supportUserId = value;
			}
		}

		public string WorkStationId
		{
			get
			{
				return this.workStationId;
			}
			set
			{
				this.workStationId = value;
			}
		}

		/// <summary>
		/// Each field is encrypted separately and followed by "##", including the last one, so the
		/// result ends with the delimiter. Null strings become empty text, and other strings are
		/// trimmed before encryption. For example, a RecordCount of 42 is encrypted as the text
		/// "42".
		/// </summary>
		public string getString()
		{
			string encrypted = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption((this.Description == null ? "" : this.Description.Trim())), "##");
				// An unset timestamp (DateTime.MinValue) is sent as empty text; other values use
				// a culture-invariant sortable format.
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString("s", CultureInfo.InvariantCulture))), "##");
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())), "##");
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())), "##");
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RecordCount)), "##");
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption((this.RecordType == null ? "" : this.RecordType.Trim())), "##");
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.RunNbr)), "##");
				// SupportUserId and WorkStationId go through Convert.ToString without trimming,
				// unlike the other text fields.
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupportUserId)), "##");
				encrypted = string.Concat(encrypted, dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.WorkStationId)), "##");
			}
			catch (Exception exception)
			{
				throw exception;
			}
			return encrypted;
		}

		/// <summary>
		/// Reads fields in exactly the order getString writes them: Description, LastUpdTs,
		/// LastUpdUserid, OfficeId, RecordCount, RecordType, RunNbr, SupportUserId, WorkStationId.
		/// Any exception from decryption or conversion is rethrown to the caller.
		/// </summary>
		public void setObject(string tempString)
		{
			int fieldCount = 10;
			string[] strArrays = new string[fieldCount];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int index = 0;
				// The array returned by stringDecryption replaces the one allocated above, so its
				// length and contents come from the decrypted input.
				strArrays = dtoEncryptDecrypt.stringDecryption(tempString, fieldCount);
				this.Description = strArrays[index++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArrays[index++]);
                this.LastUpdUserid = strArrays[index++];
                this.OfficeId = strArrays[index++];
				// Convert.ToInt32 throws FormatException on non-numeric text, and it returns 0 for
				// a null entry.
				this.RecordCount = Convert.ToInt32(strArrays[index++]);
                this.RecordType = strArrays[index++];
                this.RunNbr = Convert.ToInt32(strArrays[index++]);
                this.SupportUserId = strArrays[index++];
                // Only nine entries are read, even though fieldCount asks stringDecryption for
                // ten.
                this.WorkStationId = strArrays[index++];
            }
			catch (Exception exception)
			{
				throw exception;
			}
		}
	}
}
