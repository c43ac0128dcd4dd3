using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// <code>McsAavtDepositDto</code>  DTO for the database table MCS_AAVT_DEPOSIT.
	/// </summary>
	public class McsAavtDepositDto
	{

	    /// <summary>
	    /// Empty constructor; every date starts as DateTime.MinValue, which getString writes as an
	    /// empty entry for all dates except ForeignJurPostDt.
	    /// </summary>
	    public McsAavtDepositDto()
		{			
		}
		/// <summary>
		/// Copies every field through its property; string fields share the same immutable
		/// instances. Passing null throws NullReferenceException at the first read.
		/// </summary>
		public McsAavtDepositDto(McsAavtDepositDto mcsAavtDeposit)
		{
			aavtAmt = mcsAavtDeposit.AavtAmt;
			batchNbr = mcsAavtDeposit.BatchNbr;
			checkAmt = mcsAavtDeposit.CheckAmt;
			checkNo = mcsAavtDeposit.CheckNo;
			checkRecieveDt = mcsAavtDeposit.CheckRecieveDt;
			createTs = mcsAavtDeposit.CreateTs;
			createUserid = mcsAavtDeposit.CreateUserid;
			jurCd = mcsAavtDeposit.JurCd;
			lastUpdTs = mcsAavtDeposit.LastUpdTs;
			lastUpdUserid = mcsAavtDeposit.LastUpdUserid;
			officeId = mcsAavtDeposit.OfficeId;
			regAmt = mcsAavtDeposit.RegAmt;
			regPerc = mcsAavtDeposit.RegPerc;
			transmittalAmt = mcsAavtDeposit.TransmittalAmt;
			transmittalFromDt = mcsAavtDeposit.TransmittalFromDt;
			transmittalRecieveDt = mcsAavtDeposit.TransmittalRecieveDt;
			transmittalToDt = mcsAavtDeposit.TransmittalToDt;
			uid1 = mcsAavtDeposit.Uid1;
			foreignJurPostDt = mcsAavtDeposit.ForeignJurPostDt;
			workstationId = mcsAavtDeposit.WorkstationId;
		}

		private decimal aavtAmt;
		/// <summary>
		/// Property <code>AavtAmt</code> maps to database field <code>AAVT_AMT</code> of type DECIMAL
		/// </summary>
		public decimal AavtAmt 
		{
			get{ return aavtAmt;}
			set{ aavtAmt = value;}
		}

		private System.Int16 batchNbr;
		/// <summary>
		/// Property <code>BatchNbr</code> maps to database field <code>BATCH_NBR</code> of type SMALLINT
		/// </summary>
		public System.Int16 BatchNbr 
		{
			get{ return batchNbr;}
			set{ batchNbr = value;}
		}

		private decimal checkAmt;
		/// <summary>
		/// Property <code>CheckAmt</code> maps to database field <code>CHECK_AMT</code> of type DECIMAL
		/// </summary>
		public decimal CheckAmt 
		{
			get{ return checkAmt;}
			set{ checkAmt = value;}
		}

		private string checkNo;
		/// <summary>
		/// Property <code>CheckNo</code> maps to database field <code>CHECK_NO</code> of type NVARCHAR
		/// </summary>
		public string CheckNo 
		{
			get{ return checkNo;}
			set{ checkNo = value;}
		}

		private System.DateTime checkRecieveDt;
		/// <summary>
		/// Property <code>CheckRecieveDt</code> maps to database field <code>CHECK_RECIEVE_DT</code> of type DATETIME
		/// </summary>
		public System.DateTime CheckRecieveDt 
		{
			get{ return checkRecieveDt;}
			set{ checkRecieveDt = value;}
		}

		private System.DateTime createTs;
		/// <summary>
		/// Property <code>CreateTs</code> maps to database field <code>CREATE_TS</code> of type DATETIME
		/// </summary>
		public System.DateTime CreateTs 
		{
			get{ return createTs;}
			set{ createTs = value;}
		}

		private string createUserid;
		/// <summary>
		/// Property <code>CreateUserid</code> maps to database field <code>CREATE_USERID</code> of type NVARCHAR
		/// </summary>
		public string CreateUserid 
		{
			get{ return createUserid;}
			set{ createUserid = value;}
		}

		private string jurCd;
		/// <summary>
		/// Property <code>JurCd</code> maps to database field <code>JUR_CD</code> of type NVARCHAR
		/// </summary>
		public string JurCd 
		{
			get{ return jurCd;}
			set{ jurCd = value;}
		}

		private System.DateTime lastUpdTs;
		/// <summary>
		/// Property <code>LastUpdTs</code> maps to database field <code>LAST_UPD_TS</code> of type DATETIME
		/// </summary>
		public System.DateTime LastUpdTs 
		{
			get{ return lastUpdTs;}
			set{ lastUpdTs = value;}
		}

		private string lastUpdUserid;
		/// <summary>
		/// Property <code>LastUpdUserid</code> maps to database field <code>LAST_UPD_USERID</code> of type NVARCHAR
		/// </summary>
		public string LastUpdUserid 
		{
			get{ return lastUpdUserid;}
			set{ lastUpdUserid = value;}
		}

		private string officeId;
		/// <summary>
		/// Property <code>OfficeId</code> maps to database field <code>OFFICE_ID</code> of type NVARCHAR
		/// </summary>
		public string OfficeId 
		{
			get{ return officeId;}
			set{ officeId = value;}
		}

		private decimal regAmt;
		/// <summary>
		/// Property <code>RegAmt</code> maps to database field <code>REG_AMT</code> of type DECIMAL
		/// </summary>
		public decimal RegAmt 
		{
			get{ return regAmt;}
			set{ regAmt = value;}
		}

		private decimal regPerc;
		/// <summary>
		/// Property <code>RegPerc</code> maps to database field <code>REG_PERC</code> of type DECIMAL
		/// </summary>
		public decimal RegPerc 
		{
			get{ return regPerc;}
			set{ regPerc = value;}
		}

		private decimal transmittalAmt;
		/// <summary>
		/// Property <code>TransmittalAmt</code> maps to database field <code>TRANSMITTAL_AMT</code> of type DECIMAL
		/// </summary>
		public decimal TransmittalAmt 
		{
			get{ return transmittalAmt;}
			set{ transmittalAmt = value;}
		}

		private System.DateTime transmittalFromDt;
		/// <summary>
		/// Property <code>TransmittalFromDt</code> maps to database field <code>TRANSMITTAL_FROM_DT</code> of type DATETIME
		/// </summary>
		public System.DateTime TransmittalFromDt 
		{
			get{ return transmittalFromDt;}
			set{ transmittalFromDt = value;}
		}

		private System.DateTime transmittalRecieveDt;
		/// <summary>
		/// Property <code>TransmittalRecieveDt</code> maps to database field <code>TRANSMITTAL_RECIEVE_DT</code> of type DATETIME
		/// </summary>
		public System.DateTime TransmittalRecieveDt 
		{
			get{ return transmittalRecieveDt;}
			set{ transmittalRecieveDt = value;}
		}

		private System.DateTime transmittalToDt;
		/// <summary>
		/// Property <code>TransmittalToDt</code> maps to database field <code>TRANSMITTAL_TO_DT</code> of type DATETIME
		/// </summary>
		public System.DateTime TransmittalToDt 
		{
			get{ return transmittalToDt;}
			set{ transmittalToDt = value;}
		}

		private int uid1;
		/// <summary>
		/// Property <code>Uid1</code> maps to database field <code>UID1</code> of type INT
		/// </summary>
		public int Uid1 
		{
			get{ return uid1;}
			set{ uid1 = value;}
		}

		private System.DateTime foreignJurPostDt;
		/// <summary>
		/// Property <code>ForeignJurPostDt</code> maps to database field <code>FOREIGN_JUR_POST_DT</code> of type DATETIME
		/// </summary>
		public System.DateTime ForeignJurPostDt 
		{
			get{ return foreignJurPostDt;}
			set{ foreignJurPostDt = value;}
		}

		private string workstationId;
		/// <summary>
		/// Property <code>WorkstationId</code> maps to database field <code>WORKSTATION_ID</code> of type NVARCHAR
		/// </summary>
		public string WorkstationId 
		{
			get{ return workstationId;}
			set{ workstationId = value;}
		}

		/// <summary>
		/// Method getString will convert data of any type to
		/// string equivalent and encrypt
		/// </summary>	
		public string getString()
		{
			// Writes one entry per field in a fixed order, each encrypted on its own and followed
			// by "##", including the last. setObject reads the entries in the same order, so both
			// methods change together.
			string tempString ="";
			DtoEncryptDecrypt enDe=new DtoEncryptDecrypt();
			try
			{
				// Convert.ToString on a decimal uses the current culture and keeps the scale, so
				// 12.50m is written as "12.50", or "12,50" where the comma is the decimal
				// separator. Convert.ToDecimal in setObject must see the same culture.
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(AavtAmt))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(BatchNbr))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(CheckAmt))+ "##";
				// Null becomes an empty entry and trimming drops outer spaces.
				tempString = tempString + enDe.stringEncryption((CheckNo== null)? "": CheckNo.Trim()) + "##";
				// DateTime.MinValue is written as an empty entry. Other dates go through
				// StringUtil.DateTimeToString, and setObject reads them with
				// StringUtil.ConvertToDateTime, so the two must stay matched.
				tempString = tempString + enDe.stringEncryption(((CheckRecieveDt == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CheckRecieveDt))) + "##";
				tempString = tempString + enDe.stringEncryption(((CreateTs == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
				tempString = tempString + enDe.stringEncryption((CreateUserid== null)? "": CreateUserid.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((JurCd== null)? "": JurCd.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption(((LastUpdTs == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
				tempString = tempString + enDe.stringEncryption((LastUpdUserid== null)? "": LastUpdUserid.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption((OfficeId== null)? "": OfficeId.Trim()) + "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(RegAmt))+ "##";
				// The percentage is stored and written as the decimal it holds; nothing here
				// scales it.
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(RegPerc))+ "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(TransmittalAmt))+ "##";
				tempString = tempString + enDe.stringEncryption(((TransmittalFromDt == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(TransmittalFromDt))) + "##";
				tempString = tempString + enDe.stringEncryption(((TransmittalRecieveDt == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(TransmittalRecieveDt))) + "##";
				tempString = tempString + enDe.stringEncryption(((TransmittalToDt == System.DateTime.MinValue) ? "" : StringUtil.DateTimeToString(TransmittalToDt))) + "##";
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(Uid1))+ "##";
				// Unlike the other dates, this one has no MinValue check and uses
				// Convert.ToString, so an unset value is written as the current culture's text for
				// DateTime.MinValue. setObject parses it back with Convert.ToDateTime.
				tempString = tempString + enDe.stringEncryption(System.Convert.ToString(ForeignJurPostDt))+ "##";
				tempString = tempString + enDe.stringEncryption((WorkstationId== null)? "": WorkstationId.Trim()) + "##";

			}
			catch(Exception e)
			{
				throw e;
			}
			return tempString;
		}

		/// <summary>
		/// Method setObject will get encrypted string and
		/// decrypt into original value and fill data into dto.
		/// </summary>	
		public void setObject(string tempString)
		{
			// Passed to stringDecryption as the expected number of entries.
			int FieldCount = 20;
			string[] objectValues=new string[FieldCount];
			DtoEncryptDecrypt enDe=new DtoEncryptDecrypt();
			try
			{
				int index =0;
				objectValues = enDe.stringDecryption(tempString,FieldCount);
				// Reads in the order getString writes. Convert.ToDecimal throws FormatException on
				// an empty entry; getString always writes a number here.
				AavtAmt = System.Convert.ToDecimal(objectValues[index++]);
				// Convert.ToInt16 throws OverflowException outside -32768..32767. A value written
				// from the Int16 field always fits.
				BatchNbr = System.Convert.ToInt16(objectValues[index++]);
				CheckAmt = System.Convert.ToDecimal(objectValues[index++]);
				CheckNo = objectValues[index++]	;
				// No empty check is made here. What an empty entry becomes depends on
				// StringUtil.ConvertToDateTime.
				CheckRecieveDt = StringUtil.ConvertToDateTime(objectValues[index++]);
				CreateTs = StringUtil.ConvertToDateTime(objectValues[index++]);
				CreateUserid = objectValues[index++]	;
				JurCd = objectValues[index++]	;
				LastUpdTs = StringUtil.ConvertToDateTime(objectValues[index++]);
				LastUpdUserid = objectValues[index++]	;
				OfficeId = objectValues[index++]	;
				RegAmt = System.Convert.ToDecimal(objectValues[index++]);
				RegPerc = System.Convert.ToDecimal(objectValues[index++]);
				TransmittalAmt = System.Convert.ToDecimal(objectValues[index++]);
				TransmittalFromDt = StringUtil.ConvertToDateTime(objectValues[index++]);
				TransmittalRecieveDt = StringUtil.ConvertToDateTime(objectValues[index++]);
				TransmittalToDt = StringUtil.ConvertToDateTime(objectValues[index++]);
				Uid1 = System.Convert.ToInt32(objectValues[index++]);
				// Matches the Convert.ToString used on the write side, under the same culture. An
				// empty entry throws FormatException.
				ForeignJurPostDt = System.Convert.ToDateTime(objectValues[index++]);
				WorkstationId = objectValues[index++]	;
			}
			catch(Exception e)
			{
				// A failed conversion leaves the fields assigned before it already changed.
				throw e;
			}
		}

	}
}
