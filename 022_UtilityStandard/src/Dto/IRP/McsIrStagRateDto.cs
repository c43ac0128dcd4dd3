/*
 * Holds 28 values for one rate row, including twelve decimal FeeRate fields, and converts them to
 * and from a single encrypted string. getString turns each field into text, encrypts it with
 * DtoEncryptDecrypt.stringEncryption and appends "##". setObject passes the whole string and the
 * count 28 to stringDecryption and assigns the returned pieces back by position. Both methods list
 * the fee rates as 1, 10, 11, 12 and then 2 through 9. A new field must go at the same place in
 * getString, setObject, arraySize and the copy constructor.
 */
using System;

using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP /// <summary>
/// Encompasses the integrated information about the MCS_IR_STAG_RATE table of the RTS
/// </summary>
{
	
	//AxlesSeats
	//CarrierType
	//CommodityClass
	//FeeAddedTs
	//FeeEffCcyymm
	//FeeRate1M
	//FeeRate10M
	//FeeRate11M
	//FeeRate12M
	//FeeRate2M
	//FeeRate3M
	//FeeRate4M
	//FeeRate5M
	//FeeRate6M
	//FeeRate7M
	//FeeRate8M
	//FeeRate9M
	//IrpFeeType
	//Jur
	//LastUpdTs
	//LastUpdUserid
	//OfficeId
	//StagRateChangeId
	//SupportUserId
	//VehType
	//VehWgt
	//WorkstationId
	//YearsInSrvc
	public class McsIrStagRateDto
	{
		/// <summary>
		/// Each property reads and writes its own private field with no validation. This class has
		/// no separate get/set methods, so outside code reaches the fields only through these
		/// properties.
		/// </summary>
		public short AxlesSeats
		{
			get
			{
				return axlesSeats;
			}
			
			set
			{
				this.axlesSeats = value;
			}
			
		}
		public string CarrierType
		{
			get
			{
				return carrierType;
			}
			
			set
			{
				this.carrierType = value;
			}
			
		}
		public string CommodityClass
		{
			get
			{
				return commodityClass;
			}
			
			set
			{
				this.commodityClass = value;
			}
			
		}
		public DateTime FeeAddedTs
		{
			get
			{
				return feeAddedTs;
			}
			
			set
			{
				this.feeAddedTs = value;
			}
			
		}
		public string FeeEffCcyymm
		{
			get
			{
				return feeEffCcyymm;
			}
			
			set
			{
				this.feeEffCcyymm = value;
			}
			
		}
		public decimal FeeRate1M
		{
			get
			{
				return feeRate1M;
			}
			
			set
			{
				this.feeRate1M = value;
			}
			
		}
		public decimal FeeRate10M
		{
			get
			{
				return feeRate10M;
			}
			
			set
			{
				this.feeRate10M = value;
			}
			
		}
		public decimal FeeRate11M
		{
			get
			{
				return feeRate11M;
			}
			
			set
			{
				this.feeRate11M = value;
			}
			
		}
		public decimal FeeRate12M
		{
			get
			{
				return feeRate12M;
			}
			
			set
			{
				this.feeRate12M = value;
			}
			
		}
		public decimal FeeRate2M
		{
			get
			{
				return feeRate2M;
			}
			
			set
			{
				this.feeRate2M = value;
			}
			
		}
		public decimal FeeRate3M
		{
			get
			{
				return feeRate3M;
			}
			
			set
			{
				this.feeRate3M = value;
			}
			
		}
		public decimal FeeRate4M
		{
			get
			{
				return feeRate4M;
			}
			
			set
			{
				this.feeRate4M = value;
			}
			
		}
		public decimal FeeRate5M
		{
			get
			{
				return feeRate5M;
			}
			
			set
			{
				this.feeRate5M = value;
			}
			
		}
		public decimal FeeRate6M
		{
			get
			{
				return feeRate6M;
			}
			
			set
			{
				this.feeRate6M = value;
			}
			
		}
		public decimal FeeRate7M
		{
			get
			{
				return feeRate7M;
			}
			
			set
			{
				this.feeRate7M = value;
			}
			
		}
		public decimal FeeRate8M
		{
			get
			{
				return feeRate8M;
			}
			
			set
			{
				this.feeRate8M = value;
			}
			
		}
		public decimal FeeRate9M
		{
			get
			{
				return feeRate9M;
			}
			
			set
			{
				this.feeRate9M = value;
			}
			
		}
		public string IrpFeeType
		{
			get
			{
				return irpFeeType;
			}
			
			set
			{
				this.irpFeeType = value;
			}
			
		}
		public string Jur
		{
			get
			{
				return jur;
			}
			
			set
			{
				this.jur = value;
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
		public string StagRateChangeId
		{
			get
			{
				return stagRateChangeId;
			}
			
			set
			{
				this.stagRateChangeId = value;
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
		public string VehType
		{
			get
			{
				return vehType;
			}
			
			set
			{
				this.vehType = value;
			}
			
		}
		public int VehWgt
		{
			get
			{
				return vehWgt;
			}
			
			set
			{
				this.vehWgt = value;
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


		public short YearsInSrvc
		{
			get
			{
				return yearsInSrvc;
			}
			
			set
			{
				this.yearsInSrvc = value;
			}
			
		}
		/// <summary>
		/// Fields start at the type defaults: 0 for numbers, null for strings and DateTime.MinValue
		/// for dates. getString writes an empty piece for FeeAddedTs and LastUpdTs while they still
		/// hold DateTime.MinValue.
		/// </summary>
		private short axlesSeats;
		private string carrierType;
		private string commodityClass;
		private DateTime feeAddedTs;
		/// <summary>
		/// Kept as a string, so getString only trims it and setObject assigns it as received,
		/// without checking its content.
		/// </summary>
		private string feeEffCcyymm;
		private decimal feeRate1M;
		private decimal feeRate10M;
		private decimal feeRate11M;
		private decimal feeRate12M;
		private decimal feeRate2M;
		private decimal feeRate3M;
		private decimal feeRate4M;
		private decimal feeRate5M;
		private decimal feeRate6M;
		private decimal feeRate7M;
		private decimal feeRate8M;
		private decimal feeRate9M;
		private string irpFeeType;
		private string jur;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private string stagRateChangeId;
		private string supportUserid;
		private string vehType;
		private int vehWgt;
		private string workstationId;
		private short yearsInSrvc;
		
		public McsIrStagRateDto()
		{
		}
		
		/// <summary> Full constructor</summary>
		public McsIrStagRateDto(McsIrStagRateDto mcsIrStagRate)
		{
			// Every one of the 28 fields is copied here, and a new field needs its own line or the
			// copy keeps the default. A null argument throws NullReferenceException at the first
			// read.
			this.axlesSeats = mcsIrStagRate.AxlesSeats;
			this.carrierType = mcsIrStagRate.CarrierType;
			this.commodityClass = mcsIrStagRate.CommodityClass;
			this.feeAddedTs = mcsIrStagRate.FeeAddedTs;
			this.feeEffCcyymm = mcsIrStagRate.FeeEffCcyymm;
			this.feeRate1M = mcsIrStagRate.FeeRate1M;
			this.feeRate10M = mcsIrStagRate.FeeRate10M;
			this.feeRate11M = mcsIrStagRate.FeeRate11M;
			this.feeRate12M = mcsIrStagRate.FeeRate12M;
			this.feeRate2M = mcsIrStagRate.FeeRate2M;
			this.feeRate3M = mcsIrStagRate.FeeRate3M;
			this.feeRate4M = mcsIrStagRate.FeeRate4M;
			this.feeRate5M = mcsIrStagRate.FeeRate5M;
			this.feeRate6M = mcsIrStagRate.FeeRate6M;
			this.feeRate7M = mcsIrStagRate.FeeRate7M;
			this.feeRate8M = mcsIrStagRate.FeeRate8M;
			this.feeRate9M = mcsIrStagRate.FeeRate9M;
			this.irpFeeType = mcsIrStagRate.IrpFeeType;
			this.jur = mcsIrStagRate.Jur;
			this.lastUpdTs = mcsIrStagRate.LastUpdTs;
			this.lastUpdUserid = mcsIrStagRate.LastUpdUserid;
			this.officeId = mcsIrStagRate.OfficeId;
			this.stagRateChangeId = mcsIrStagRate.StagRateChangeId;
			this.supportUserid = mcsIrStagRate.SupportUserid;
			this.vehType = mcsIrStagRate.VehType;
			this.vehWgt = mcsIrStagRate.VehWgt;
			this.workstationId = mcsIrStagRate.WorkstationId;
			this.yearsInSrvc = mcsIrStagRate.YearsInSrvc;
		}



		
		/// <summary>
		/// Builds the result from 28 encrypted pieces, each followed by "##", in the order
		/// setObject reads them. Any exception from a conversion or from stringEncryption reaches
		/// the caller.
		/// </summary>
		public string getString()
		{
			string strReturn = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			
			try
			{
				// Short and int fields are never written empty, so an AxlesSeats that was never
				// set goes out as "0".
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(AxlesSeats)) + "##";
				// A null string is written as "" and any other string is trimmed. Null and "" give
				// the same piece, and padding spaces do not survive the round trip.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(CarrierType == null?"":this.CarrierType.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(CommodityClass == null?"":this.CommodityClass.Trim()) + "##";
				// A date at DateTime.MinValue becomes an empty piece. Any other date is written in
				// the current culture's default format for StringUtil.ConvertToDateTime to read
				// back.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(FeeAddedTs == DateTime.MinValue?"":this.FeeAddedTs.ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(FeeEffCcyymm == null?"":this.FeeEffCcyymm.Trim()) + "##";
				// Rates are written in the order 1, 10, 11, 12, 2, ..., 9, and setObject reads
				// them in that same order, so sorting only one list would put each rate into the
				// wrong field. Each uses the current culture's separator: 3.75 becomes "3,75"
				// under a comma culture and must be read back under that same culture.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate1M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate10M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate11M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate12M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate2M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate3M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate4M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate5M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate6M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate7M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate8M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeRate9M)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(IrpFeeType == null?"":this.IrpFeeType.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(Jur == null?"":this.Jur.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue?"":this.LastUpdTs.ToString()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null?"":this.LastUpdUserid.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(OfficeId == null?"":this.OfficeId.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(StagRateChangeId == null?"":this.StagRateChangeId.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(SupportUserid == null?"":this.SupportUserid.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(VehType == null?"":this.VehType.Trim()) + "##";
				// VehWgt is written as a whole number, "0" when unset, under the current culture.
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(VehWgt)) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(WorkstationId == null?"":this.WorkstationId.Trim()) + "##";
				strReturn = strReturn + dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(YearsInSrvc)) + "##";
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
			// 28 equals both the number of pieces getString writes and the number of assignments
			// below.
			int arraySize = 28;
			string[] strSplitArray = new string[arraySize];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			
			try
			{
				int i = 0;
				// The decrypted pieces replace the placeholder array. i advances once per
				// assignment, so the 28th piece lands in YearsInSrvc.
				strSplitArray = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);
				
				// Convert.ToInt16 throws FormatException for an empty or non-numeric piece and
				// OverflowException outside -32768..32767. The exception leaves the method, and
				// properties already assigned keep their new values.
				AxlesSeats = System.Convert.ToInt16(strSplitArray[i++]);
				CarrierType = strSplitArray[i++];
				CommodityClass = strSplitArray[i++];
				// Each date piece, including the empty ones getString writes for unset dates, goes
				// to StringUtil.ConvertToDateTime.
				FeeAddedTs = StringUtil.ConvertToDateTime(strSplitArray[i++]);
				FeeEffCcyymm = strSplitArray[i++];
				// Convert.ToDecimal parses with the current culture, so it reads getString's
				// output correctly only when both run under the same culture.
				FeeRate1M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate10M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate11M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate12M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate2M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate3M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate4M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate5M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate6M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate7M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate8M = System.Convert.ToDecimal(strSplitArray[i++]);
				FeeRate9M = System.Convert.ToDecimal(strSplitArray[i++]);
				IrpFeeType = strSplitArray[i++];
				Jur = strSplitArray[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(strSplitArray[i++]);
				LastUpdUserid = strSplitArray[i++];
				OfficeId = strSplitArray[i++];
				StagRateChangeId = strSplitArray[i++];
				SupportUserid = strSplitArray[i++];
				VehType = strSplitArray[i++];
				// Convert.ToInt32 throws FormatException if this piece is empty or not an integer.
				VehWgt = System.Convert.ToInt32(strSplitArray[i++]);
				WorkstationId = strSplitArray[i++];
				// This is the last piece. If stringDecryption returns fewer than 28 entries, one
				// of these index reads throws IndexOutOfRangeException.
				YearsInSrvc = System.Convert.ToInt16(strSplitArray[i++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
