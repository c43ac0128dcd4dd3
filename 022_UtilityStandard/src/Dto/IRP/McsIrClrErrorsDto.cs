/*
 * Holds one record of twenty values and turns it into a single string and back. getString encrypts
 * each value in a fixed order and appends "##" after each; setObject decrypts with an expected
 * count of 20 and assigns the pieces back in that same order, so the two lists must change
 * together. All four DateTime values are formatted and parsed through StringUtil, and an unset one
 * (DateTime.MinValue) is written as an empty string.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Dto.IRP
{

	public class McsIrClrErrorsDto
	{
		/// <summary>
		/// Leaves ints at 0, DateTimes at MinValue and strings null; getString turns these into
		/// "0", "" and "" respectively.
		/// </summary>
		public McsIrClrErrorsDto()
		{
			;
		}

		/// <summary>
		/// Copies all 20 fields. They are value types or immutable strings, so the copy is
		/// independent of the source; a null argument throws NullReferenceException.
		/// </summary>
		public McsIrClrErrorsDto(McsIrClrErrorsDto mcsIrClrErrors)
		{
            chAccountNbr = mcsIrClrErrors.ChAccountNbr;
			createTs = mcsIrClrErrors.CreateTs;
			createUserid = mcsIrClrErrors.CreateUserid;
			crsAccountNbr = mcsIrClrErrors.CrsAccountNbr;
			errorInd = mcsIrClrErrors.ErrorInd;
			flExpCcyy = mcsIrClrErrors.FlExpCcyy;
			flExpMm = mcsIrClrErrors.FlExpMm;
			flNbr = mcsIrClrErrors.FlNbr;
			isCorrected = mcsIrClrErrors.IsCorrected;
			jur = mcsIrClrErrors.Jur;
			lastUpdTs = mcsIrClrErrors.LastUpdTs;
			lastUpdUserid = mcsIrClrErrors.LastUpdUserid;
			officeId = mcsIrClrErrors.OfficeId;
			paymentDt = mcsIrClrErrors.PaymentDt;
			runDt = mcsIrClrErrors.RunDt;
			supNbr = mcsIrClrErrors.SupNbr;
			suppType = mcsIrClrErrors.SuppType;
			uid1 = mcsIrClrErrors.Uid1;
			vinId = mcsIrClrErrors.VinId;
			workstationId = mcsIrClrErrors.WorkstationId;
		}

		private int chAccountNbr;
		private System.DateTime createTs;
		private string createUserid;
		private int crsAccountNbr;
		private string errorInd;
		/// <summary>
		/// FlExpCcyy, FlExpMm and FlNbr are int here, so setObject parses them with
		/// Convert.ToInt32.
		/// </summary>
		private int flExpCcyy;
		private int flExpMm;
		private int flNbr;
		/// <summary>
		/// IsCorrected is a string, not a bool. It is trimmed on write and restored as decrypted on
		/// read.
		/// </summary>
		private string isCorrected;
		private string jur;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private System.DateTime paymentDt;
		private System.DateTime runDt;
		private int supNbr;
		private string suppType;
		private int uid1;
		private string vinId;
		private string workstationId;

		public int ChAccountNbr
		{
			get
			{
				return this.chAccountNbr;
			}
			set
			{
				this.chAccountNbr = value;
			}
		}

		public System.DateTime CreateTs
		{
			get
			{
				return this.createTs;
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
				return this.createUserid;
			}
			set
			{
				this.createUserid = value;
			}
		}

		public int CrsAccountNbr
		{
			get
			{
				return this.crsAccountNbr;
			}
			set
			{
				this.crsAccountNbr = value;
			}
		}

		public string ErrorInd
		{
			get
			{
				return this.errorInd;
			}
			set
			{
				this.errorInd = value;
			}
		}

		public int FlExpCcyy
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

		public int FlExpMm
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

		public int FlNbr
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

		public string IsCorrected
		{
			get
			{
				return this.isCorrected;
			}
			set
			{
				this.isCorrected = value;
			}
		}

		public string Jur
		{
			get
			{
				return this.jur;
			}
			set
			{
				this.jur = value;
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

		public System.DateTime PaymentDt
		{
			get
			{
				return this.paymentDt;
			}
			set
			{
				this.paymentDt = value;
			}
		}

		public System.DateTime RunDt
		{
			get
			{
				return this.runDt;
			}
			set
			{
				this.runDt = value;
			}
		}

		public int SupNbr
		{
			get
			{
				return this.supNbr;
			}
			set
			{
				this.supNbr = value;
			}
		}

		public string SuppType
		{
			get
			{
				return this.suppType;
			}
			set
			{
				this.suppType = value;
			}
		}

		public int Uid1
		{
			get
			{
				return this.uid1;
			}
			set
			{
				this.uid1 = value;
			}
		}

		public string VinId
		{
			get
			{
				return this.vinId;
			}
			set
			{
				this.vinId = value;
			}
		}

		public string WorkstationId
		{
			get
			{
				return this.workstationId;
			}
			set
			{
				this.workstationId = value;
			}
		}

		/// <summary>
		/// The output is enc(v1)##…##enc(v20)##, with a trailing separator. For example,
		/// ChAccountNbr 42 and an unset CreateTs begin it as stringEncryption("42") + "##" +
		/// stringEncryption("") + "##". Every string field is null-checked and trimmed, so null and
		/// whitespace-only values encode alike.
		/// </summary>
		public string getString()
		{
			string temp = "";
			DtoEncryptDecrypt encryptionService = new DtoEncryptDecrypt();
			try
			{
				temp += encryptionService.stringEncryption(Convert.ToString(ChAccountNbr)) + "##";
				// StringUtil.DateTimeToString writes the value and StringUtil.ConvertToDateTime in
				// setObject reads it back, so the two must keep one format.
				temp += encryptionService.stringEncryption(CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs)) + "##";
				temp += encryptionService.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(CrsAccountNbr)) + "##";
				temp += encryptionService.stringEncryption(ErrorInd == null ? "" : ErrorInd.Trim()) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(FlExpMm)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(FlNbr)) + "##";
				temp += encryptionService.stringEncryption(IsCorrected == null ? "" : IsCorrected.Trim()) + "##";
				temp += encryptionService.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
				temp += encryptionService.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
				temp += encryptionService.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				temp += encryptionService.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				temp += encryptionService.stringEncryption(PaymentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PaymentDt)) + "##";
				temp += encryptionService.stringEncryption(RunDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(RunDt)) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(SupNbr)) + "##";
				temp += encryptionService.stringEncryption(SuppType == null ? "" : SuppType.Trim()) + "##";
				temp += encryptionService.stringEncryption(Convert.ToString(Uid1)) + "##";
				temp += encryptionService.stringEncryption(VinId == null ? "" : VinId.Trim()) + "##";
				temp += encryptionService.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
			catch (Exception e)
			{
				// Rethrows the failure, so no partly built string reaches the caller.
				throw e;
			}
			return temp;
		}

		/// <summary>
		/// Reverses getString field by field in the same order. Assignments happen one at a time,
		/// so a failure partway leaves earlier properties updated and later ones untouched.
		/// </summary>
		public void setObject(string tempString)
		{
			int noOfFields = 20;
			string[] substring = new string[noOfFields];
			DtoEncryptDecrypt encryptionService = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The preallocated array is replaced by the returned one. The code reads its first
				// 20 entries, so a shorter result throws IndexOutOfRangeException.
				substring = encryptionService.stringDecryption(tempString, noOfFields);
				// Convert.ToInt32 gives 0 for a null piece but throws FormatException for an empty
				// or non-numeric one.
				ChAccountNbr = Convert.ToInt32(substring[i++]);
				CreateTs = StringUtil.ConvertToDateTime(substring[i++]);
				CreateUserid = substring[i++];
				CrsAccountNbr = Convert.ToInt32(substring[i++]);
				ErrorInd = substring[i++];
				FlExpCcyy = Convert.ToInt32(substring[i++]);
				FlExpMm = Convert.ToInt32(substring[i++]);
				FlNbr = Convert.ToInt32(substring[i++]);
				IsCorrected = substring[i++];
				Jur = substring[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(substring[i++]);
				LastUpdUserid = substring[i++];
				OfficeId = substring[i++];
				PaymentDt = StringUtil.ConvertToDateTime(substring[i++]);
				RunDt = StringUtil.ConvertToDateTime(substring[i++]);
				SupNbr = Convert.ToInt32(substring[i++]);
				SuppType = substring[i++];
				Uid1 = Convert.ToInt32(substring[i++]);
				VinId = substring[i++];
				WorkstationId = substring[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
