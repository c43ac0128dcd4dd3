/*
 * Holds one service-transaction distribution record in private fields behind plain properties, and
 * turns it into an encrypted text record and back. getString writes fifteen values in a fixed
 * order, each encrypted and followed by ##. setObject decrypts with a count of 15 and assigns the
 * entries back by position, parsing numbers with Convert and dates with
 * StringUtil.ConvertToDateTime. SrvcTransFeeType and InvoiceNbr have properties but take no part
 * in the text form or the copy constructor.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvSrvcTransDistDto
    {
		#region Constructor

		public MvSrvcTransDistDto() {}

		/// <summary>
		/// Copies the same fifteen fields that getString writes, leaving SrvcTransFeeType and
		/// InvoiceNbr at their defaults; a null source throws NullReferenceException.
		/// </summary>
		public MvSrvcTransDistDto(MvSrvcTransDistDto mvSrvcTransDistDto)
		{
			this.createTs = mvSrvcTransDistDto.CreateTs;
			this.createUserid = mvSrvcTransDistDto.CreateUserid;
			this.lastUpdTs = mvSrvcTransDistDto.LastUpdTs;
			this.lastUpdUserid = mvSrvcTransDistDto.LastUpdUserid;
			this.supportUserid = mvSrvcTransDistDto.SupportUserid;
			this.officeId = mvSrvcTransDistDto.OfficeId;
			this.srvcTransId = mvSrvcTransDistDto.SrvcTransId;
			this.srvcTransFeeNm = mvSrvcTransDistDto.SrvcTransFeeNm;
			this.srvcTransGlCd = mvSrvcTransDistDto.SrvcTransGlCd;
			this.srvcFeeAmt = mvSrvcTransDistDto.SrvcFeeAmt;
			this.srvcTransDt = mvSrvcTransDistDto.SrvcTransDt;
			this.workstationId = mvSrvcTransDistDto.WorkstationId;
			this.invId = mvSrvcTransDistDto.InvId;
			this.sessionNbr = mvSrvcTransDistDto.SessionNbr;
			this.finTransId = mvSrvcTransDistDto.FinTransId;
			
		}

		#endregion

	    #region Accessors & Mutators

	    /// <summary>
	    /// This field is declared first but written last; the order of declarations has no effect,
	    /// and only the statement order in getString and setObject fixes the positions.
	    /// </summary>
	    private int finTransId;
	    public int FinTransId
	    {
		    get { return finTransId; }
		    set { finTransId = value; }
	    }

	    private int sessionNbr;
	    public int SessionNbr
	    {
		    get { return sessionNbr; }
		    set { sessionNbr = value; }
	    }	    

	    private DateTime createTs;
	    public DateTime CreateTs
	    {
		    get { return createTs; }
		    set { createTs = value; }
	    }

	    private string createUserid;
	    public string CreateUserid
	    {
		    get { return createUserid; }
		    set { createUserid = value; }
	    }

	    private DateTime lastUpdTs;
	    public DateTime LastUpdTs
	    {
		    get { return lastUpdTs; }
		    set { lastUpdTs = value; }
	    }

	    private string lastUpdUserid;
	    public string LastUpdUserid
	    {
		    get { return lastUpdUserid; }
		    set { lastUpdUserid = value; }
	    }

	    private string supportUserid;
	    public string SupportUserid
	    {
		    get { return supportUserid; }
		    set { supportUserid = value; }
	    }

	    private int invId;
	    public int InvId
	    {
		    get { return invId; }
		    set { invId = value; }
	    }

	    /// <summary>
	    /// The decimal keeps its scale through Convert.ToString, so 12.50m is written as "12.50"
	    /// under en-US and as "12,50" under de-DE.
	    /// </summary>
	    private decimal srvcFeeAmt;
	    public decimal SrvcFeeAmt
	    {
		    get { return srvcFeeAmt; }
		    set { srvcFeeAmt = value; }
	    }

	    private DateTime srvcTransDt;
	    public DateTime SrvcTransDt
	    {
		    get { return srvcTransDt; }
		    set { srvcTransDt = value; }
	    }

	    private string srvcTransFeeNm;
	    public string SrvcTransFeeNm
	    {
		    get { return srvcTransFeeNm; }
		    set { srvcTransFeeNm = value; }
	    }

	    private string srvcTransGlCd;
	    public string SrvcTransGlCd
	    {
		    get { return srvcTransGlCd; }
		    set { srvcTransGlCd = value; }
	    }

	    private int srvcTransId;
	    public int SrvcTransId
	    {
		    get { return srvcTransId; }
		    set { srvcTransId = value; }
	    }

	    private string workstationId;
	    public string WorkstationId
	    {
		    get { return workstationId; }
		    set { workstationId = value; }
	    }

		private string srvcTransFeeType;
		public string SrvcTransFeeType
		{
			get { return srvcTransFeeType; }
			set { srvcTransFeeType = value; }
		}

		private string officeId;
		public string OfficeId
		{
			get { return officeId; }
			set { officeId = value; }
		}

		private int invoiceNbr;
		public int InvoiceNbr
		{
			get { return invoiceNbr; }
			set { invoiceNbr = value; }
		}
		#endregion

		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				// Each DateTime equal to MinValue is written as an empty field, and any other is
				// formatted by StringUtil.DateTimeToString.
				tempString = tempString + enc.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + enc.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + enc.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.SupportUserid == null) ? "" : this.SupportUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
				// Integer values always produce digits, so these slots are never empty, and a 0 is
				// written as "0".
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.SrvcTransId)) + "##";
				tempString = tempString + enc.stringEncryption((this.SrvcTransFeeNm == null) ? "" : this.SrvcTransFeeNm.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.SrvcTransGlCd == null) ? "" : this.SrvcTransGlCd.Trim()) + "##";
				// Convert.ToString(decimal) and the Convert.ToDecimal in setObject both use the
				// current culture, so the writer and the reader must share a culture for the
				// amount to parse back to the same value.
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.SrvcFeeAmt)) + "##";
				tempString = tempString + enc.stringEncryption((this.SrvcTransDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.SrvcTransDt)) + "##";
				tempString = tempString + enc.stringEncryption((this.WorkstationId == null) ? "" : this.WorkstationId.Trim()) + "##";
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.InvId)) + "##";
				tempString = tempString + enc.stringEncryption(this.SessionNbr.ToString()) + "##";
				// int.ToString() and Convert.ToString(int) give the same text; the two styles here
				// write identical output.
				tempString = tempString + enc.stringEncryption(this.FinTransId.ToString()) + "##";
			}catch(Exception e)
			{
				throw e;
			}

			return tempString;
		}

		public void setObject(string tempString)
		{
			// Fifteen, matching the number of writes in getString; it must change together with
			// both method bodies.
			int strElement = 15;
			string[] strArray = new string[strElement];
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// Entries are consumed strictly by index. An array that is too short throws
				// IndexOutOfRangeException after the earlier properties have already been
				// assigned.
				strArray = enc.stringDecryption(tempString, strElement);
				this.CreateTs = StringUtil.ConvertToDateTime(strArray[i++]);
				this.CreateUserid = strArray[i++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArray[i++]);
				this.LastUpdUserid = strArray[i++];
				this.SupportUserid = strArray[i++];
				this.OfficeId = strArray[i++];
				this.SrvcTransId = Convert.ToInt32(strArray[i++]);
				this.SrvcTransFeeNm = strArray[i++];
				this.SrvcTransGlCd = strArray[i++];
				// Convert.ToDecimal returns 0 for null but throws FormatException for an empty
				// string. For example, a decrypted "12.50" becomes 12.50m under en-US.
				this.SrvcFeeAmt = Convert.ToDecimal(strArray[i++]);
				this.SrvcTransDt = StringUtil.ConvertToDateTime(strArray[i++]);
				this.WorkstationId = strArray[i++];
				this.InvId = Convert.ToInt32(strArray[i++]);
				this.SessionNbr = Convert.ToInt32(strArray[i++]);
				this.FinTransId = Convert.ToInt32(strArray[i++]);
			}catch(Exception e)
			{
				throw e;
			}

		}
	}
}
