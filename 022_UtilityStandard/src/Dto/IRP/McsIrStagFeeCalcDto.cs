/*
 * Holds eleven values in private fields behind properties and converts them to and from a single
 * encrypted string. getString encrypts each field's text with DtoEncryptDecrypt and follows it
 * with "##". setObject decrypts the whole string into 11 pieces and assigns them back by position.
 * Both methods must therefore keep the same order, and the copy constructor duplicates every field
 * through the properties.
 */
using System;

using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP /// <summary>
/// Encompasses the integrated information about the MCS_IR_STAG_FEE_CALC table of the RTS
/// </summary>
{
	
	//CalcClass
	//CalcClassEffDt
	//FeeChangeId
	//JurCd
	//LastUpdTS
	//LastUpdUserid
	//OfficeId
	//StagRateChangeF
	//StagRateCount
	//SupportUserid
	//WorkstationId
	public class McsIrStagFeeCalcDto
	{
		public string CalcClass
		{
			get
			{
				return calcClass;
			}
			
			set
			{
				this.calcClass = value;
			}
			
		}
		public DateTime CalcClassEffDt
		{
			get
			{
				return calcClassEffDt;
			}
			
			set
			{
				this.calcClassEffDt = value;
			}
			
		}
		public string FeeChangeId
		{
			get
			{
				return feeChangeId;
			}
			
			set
			{
				this.feeChangeId = value;
			}
			
		}
		public string JurCd
		{
			get
			{
				return jurCd;
			}
			
			set
			{
				this.jurCd = value;
			}
			
		}
		public DateTime LastUpdTs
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
		public string OfficeId
		{
			get
			{
				return officeId;
			}
			
			set
			{
				this.officeId = value;
			}
			
		}
		public string StagRateChangeF
		{
			get
			{
				return stagRateChangeF;
			}
			
			set
			{
				this.stagRateChangeF = value;
			}
			
		}
		public int StagRateCount
		{
			get
			{
				return stagRateCount;
			}
			
			set
			{
				this.stagRateCount = value;
			}
			
		}
		public string SupportUserid
		{
			get
			{
				return supportUserid;
			}
			
			set
			{
				this.supportUserid = value;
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
		private string calcClass;
		private DateTime calcClassEffDt;
		private string feeChangeId;
		private string jurCd;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private string stagRateChangeF;
		private int stagRateCount;
		private string supportUserid;
		private string workstationId;
		
		public McsIrStagFeeCalcDto()
		{
		}
		
		/// <summary> Full constructor</summary>
		public McsIrStagFeeCalcDto(McsIrStagFeeCalcDto mcsIrStagFeeCalc)
		{
			// All 11 fields are copied here, and a new field needs its own line or the copy keeps
			// the default. A null argument throws NullReferenceException at the first read.
			this.calcClass = mcsIrStagFeeCalc.CalcClass;
			this.calcClassEffDt = mcsIrStagFeeCalc.CalcClassEffDt;
			this.feeChangeId = mcsIrStagFeeCalc.FeeChangeId;
			this.jurCd = mcsIrStagFeeCalc.JurCd;
			this.lastUpdTs = mcsIrStagFeeCalc.LastUpdTs;
			this.lastUpdUserid = mcsIrStagFeeCalc.LastUpdUserid;
			this.officeId = mcsIrStagFeeCalc.OfficeId;
			this.stagRateChangeF = mcsIrStagFeeCalc.StagRateChangeF;
			this.stagRateCount = mcsIrStagFeeCalc.StagRateCount;
			this.supportUserid = mcsIrStagFeeCalc.SupportUserid;
			this.workstationId = mcsIrStagFeeCalc.WorkstationId;
		}
		
		public string getString()
		{
			string strReturn = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			
			try
			{
				// A null string is written as "" and any other string is trimmed first. Null and
				// "" therefore produce the same piece and come back indistinguishable.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(CalcClass == null?"":this.CalcClass.Trim()) + "##";
				// CalcClassEffDt has no DateTime.MinValue check, unlike LastUpdTs below. An unset
				// value is written as the MinValue date in the current culture's format rather
				// than as an empty field.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(CalcClassEffDt.ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(FeeChangeId == null?"":this.FeeChangeId.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(JurCd == null?"":this.JurCd.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue?"":this.LastUpdTs.ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null?"":this.LastUpdUserid.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(OfficeId == null?"":this.OfficeId.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(StagRateChangeF == null?"":this.StagRateChangeF.Trim()) + "##";
				// StagRateCount is always written as a number in the current culture, "0" when it
				// was never set.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(StagRateCount)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(SupportUserid == null?"":this.SupportUserid.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null?"":this.WorkstationId.Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return strReturn;
		}
		
		/*This  method is used sets the values of the objects in the Class by parsing the string that is passed to it. */
		public void  setObject(string tempString)
		{
			// 11 equals both the number of pieces getString writes and the number of assignments
			// below.
			int arraySize = 11;
			string[] strSplitArray = new string[arraySize];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			
			try
			{
				int i = 0;
				strSplitArray = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);
				
				// Pieces are assigned in getString's order. If a later conversion throws, the
				// properties assigned before it stay changed.
				CalcClass = strSplitArray[i++];
				CalcClassEffDt = StringUtil.ConvertToDateTime(strSplitArray[i++]);
				FeeChangeId = strSplitArray[i++];
				JurCd = strSplitArray[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(strSplitArray[i++]);
				LastUpdUserid = strSplitArray[i++];
				OfficeId = strSplitArray[i++];
				StagRateChangeF = strSplitArray[i++];
				// Convert.ToInt32 throws FormatException if this piece is empty or not an integer.
				StagRateCount = System.Convert.ToInt32(strSplitArray[i++]);
				SupportUserid = strSplitArray[i++];
				WorkstationId = strSplitArray[i++];
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
