/*
 * Holds one record of eighteen values as plain properties and turns it into a single string and
 * back. getString passes each value, in a fixed order, through DtoEncryptDecrypt.stringEncryption
 * and puts "##" after each piece. setObject hands such a string to stringDecryption and assigns
 * the returned pieces back in that same order. The two methods share this unwritten layout, so
 * adding, removing or reordering a field in one must be mirrored in the other.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IRP
{

	public class McsIrAuditSummaryDetailDto
	{
		public McsIrAuditSummaryDetailDto()
		{
			;
		}

		/// <summary>
		/// Copies all 18 fields from the given instance. Every field is a number, a DateTime or an
		/// immutable string, so the copy shares no mutable state with the source. A null argument
		/// throws NullReferenceException on the first property read.
		/// </summary>
		public McsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetail)
		{
			accountNbr = mcsIrAuditSummaryDetail.AccountNbr;
			flDbaName = mcsIrAuditSummaryDetail.FlDbaName;
			flExpCcyy = mcsIrAuditSummaryDetail.FlExpCcyy;
			flExpMm = mcsIrAuditSummaryDetail.FlExpMm;
			flNbr = mcsIrAuditSummaryDetail.FlNbr;
			iftaAcctNbr = mcsIrAuditSummaryDetail.IftaAcctNbr;
			lastUpdTs = mcsIrAuditSummaryDetail.LastUpdTs;
			lastUpdUserid = mcsIrAuditSummaryDetail.LastUpdUserid;
			noOfVeh = mcsIrAuditSummaryDetail.NoOfVeh;
			officeId = mcsIrAuditSummaryDetail.OfficeId;
			recordType = mcsIrAuditSummaryDetail.RecordType;
			registrantName = mcsIrAuditSummaryDetail.RegistrantName;
			requirementCcyy = mcsIrAuditSummaryDetail.RequirementCcyy;
			runNbr = mcsIrAuditSummaryDetail.RunNbr;
			tin = mcsIrAuditSummaryDetail.Tin;
			uid = mcsIrAuditSummaryDetail.Uid;
			supportUserId = mcsIrAuditSummaryDetail.SupportUserId;
			workStationId = mcsIrAuditSummaryDetail.WorkStationId;
		}

		private int accountNbr;
		private string flDbaName;
		/// <summary>
		/// FlExpCcyy, FlExpMm, FlNbr and RequirementCcyy are short, so setObject parses them with
		/// Convert.ToInt16, which throws OverflowException outside -32768 to 32767.
		/// </summary>
		private short flExpCcyy;
		private short flExpMm;
		private short flNbr;
		private string iftaAcctNbr;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		private int noOfVeh;
		private string officeId;
		private string recordType;
		private string registrantName;
		private short requirementCcyy;
		private int runNbr;
		private int tin;
		private int uid;
		private string supportUserId;
		private string workStationId;

		public int AccountNbr
		{
			get
			{
				return this.accountNbr;
			}
			set
			{
				this.accountNbr = value;
			}
		}

		public string FlDbaName
		{
			get
			{
				return this.flDbaName;
			}
			set
			{
				this.flDbaName = value;
			}
		}

		public System.Int16 FlExpCcyy
		{
			get
			{
				return this.flExpCcyy;
			}
			set
			{
				this.flExpCcyy = value;
			}
		}

		public System.Int16 FlExpMm
		{
			get
			{
				return this.flExpMm;
			}
			set
			{
				this.flExpMm = value;
			}
		}

		public System.Int16 FlNbr
		{
			get
			{
				return this.flNbr;
			}
			set
			{
				this.flNbr = value;
			}
		}

		public string IftaAcctNbr
		{
			get
			{
				return this.iftaAcctNbr;
			}
			set
			{
				this.iftaAcctNbr = value;
			}
		}

		public System.DateTime LastUpdTs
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

		public int NoOfVeh
		{
			get
			{
				return this.noOfVeh;
			}
			set
			{
				this.noOfVeh = value;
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

		public string RegistrantName
		{
			get
			{
				return this.registrantName;
			}
			set
			{
				this.registrantName = value;
			}
		}

		public System.Int16 RequirementCcyy
		{
			get
			{
				return this.requirementCcyy;
			}
			set
			{
				this.requirementCcyy = value;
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

		public int Tin
		{
			get
			{
				return this.tin;
			}
			set
			{
				this.tin = value;
			}
		}

		public int Uid
		{
			get
			{
				return this.uid;
			}
			set
			{
				this.uid = value;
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
		/// Builds enc(v1)##enc(v2)##…##enc(v18)##, with a separator after the last field too. For
		/// example, AccountNbr 1234 contributes stringEncryption("1234") + "##", and a FlDbaName of
		/// "  ABC " is trimmed to "ABC" first. Null and whitespace-only strings both encode as the
		/// empty string, so a round trip cannot tell them apart.
		/// </summary>
		public string getString()
		{
			string temp = "";
			DtoEncryptDecrypt encryptionService = new DtoEncryptDecrypt();
			try
			{
				temp += encryptionService.stringEncryption(Convert.ToString(AccountNbr)) + "##";
				temp += encryptionService.stringEncryption(FlDbaName == null ? "" : FlDbaName.Trim()) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(FlExpMm)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(FlNbr)) + "##";
				temp += encryptionService.stringEncryption(IftaAcctNbr == null ? "" : IftaAcctNbr.Trim()) + "##";
				// An unset timestamp (DateTime.MinValue, the default) is written as an empty
				// string. Any other value is formatted by DateTime.ToString under the current
				// culture, and StringUtil.ConvertToDateTime in setObject has to read that text
				// back.
				temp += encryptionService.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				temp += encryptionService.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(NoOfVeh)) + "##";
				temp += encryptionService.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				temp += encryptionService.stringEncryption(RecordType == null ? "" : RecordType.Trim()) + "##";
				temp += encryptionService.stringEncryption(RegistrantName == null ? "" : RegistrantName.Trim()) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(RequirementCcyy)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(RunNbr)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(Tin)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(Uid)) + "##";
				// Unlike the fields above, SupportUserId and WorkStationId go through
				// Convert.ToString without Trim, so surrounding spaces are kept.
				temp += encryptionService.stringEncryption(Convert.ToString(SupportUserId)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(WorkStationId)) + "##";
			}
			catch (Exception e)
			{
				// Rethrows the failure, so temp is dropped and the caller never receives a partly
				// built string.
				throw e;
			}
			return temp;
		}

		/// <summary>
		/// Reverses getString: stringDecryption splits and decrypts tempString given the expected
		/// field count, and the pieces are assigned in getString's order. Assignments run one at a
		/// time, so a parse failure partway leaves earlier properties updated and later ones
		/// unchanged.
		/// </summary>
		public void setObject(string tempString)
		{
			int noOfFields = 19;
			string[] substring = new string[noOfFields];
			DtoEncryptDecrypt encryptionService = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The array allocated above is replaced by the returned one. The code reads its
				// first 18 entries, so a shorter result throws IndexOutOfRangeException.
				substring = encryptionService.stringDecryption(tempString, noOfFields);
				// Convert.ToInt32 and Convert.ToInt16 return 0 for a null piece but throw
				// FormatException for an empty or non-numeric one.
				AccountNbr = Convert.ToInt32(substring[i++]);
				FlDbaName = substring[i++];
				FlExpCcyy = Convert.ToInt16(substring[i++]);
				FlExpMm = Convert.ToInt16(substring[i++]);
				FlNbr = Convert.ToInt16(substring[i++]);
				IftaAcctNbr = substring[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(substring[i++]);
				LastUpdUserid = substring[i++];
				NoOfVeh = Convert.ToInt32(substring[i++]);
				OfficeId = substring[i++];
				RecordType = substring[i++];
				RegistrantName = substring[i++];
				RequirementCcyy = Convert.ToInt16(substring[i++]);
				RunNbr = Convert.ToInt32(substring[i++]);
				Tin = Convert.ToInt32(substring[i++]);
				Uid = Convert.ToInt32(substring[i++]);
				SupportUserId = substring[i++];
				WorkStationId = substring[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
