/*
 * Holds one service-transaction fee in auto-properties, each mapped to a camelCase JSON name
 * through Newtonsoft's JsonProperty, and also offers the positional encrypted text form used by
 * the other DTOs here. getString encrypts a fixed sequence of fields, each followed by ##.
 * setObject decrypts with a count of 18 and assigns the entries back in the order its reads list
 * them. The JSON names affect only Json.NET serialization, while the text form follows only the
 * statement order of getString and setObject.
 */
using Newtonsoft.Json;
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvSrvcTransFeeDto
    {
		#region Constructor

		public MvSrvcTransFeeDto(){}

		/// <summary>
		/// Copies property by property, leaving OfficeId and InvoiceNbr at their defaults on the
		/// new instance; a null source throws NullReferenceException.
		/// </summary>
		public MvSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFee)
		{
			CreateTs = mvSrvcTransFee.CreateTs;
			CreateUserid = mvSrvcTransFee.CreateUserid;
			LastUpdTs = mvSrvcTransFee.LastUpdTs;
			LastUpdUserid = mvSrvcTransFee.LastUpdUserid;			
			OrAmt = mvSrvcTransFee.OrAmt;
			OrAuth = mvSrvcTransFee.OrAuth;
			OverF = mvSrvcTransFee.OverF;
			SrvcFeeAmt = mvSrvcTransFee.SrvcFeeAmt;
			SrvcTransDt = mvSrvcTransFee.SrvcTransDt;
			SrvcTransFeeNm = mvSrvcTransFee.SrvcTransFeeNm;
			SrvcTransGlCd = mvSrvcTransFee.SrvcTransGlCd;
			SrvcTransId = mvSrvcTransFee.SrvcTransId;
			WorkstationId = mvSrvcTransFee.WorkstationId;
			SrvcTransFeeType = mvSrvcTransFee.SrvcTransFeeType;
			EVREVANAccountCode = mvSrvcTransFee.EVREVANAccountCode;
			EVREVANAccountFund = mvSrvcTransFee.EVREVANAccountFund;
			ExpressShipF = mvSrvcTransFee.ExpressShipF;
			SrvcFeeAmtCur2 = mvSrvcTransFee.SrvcFeeAmtCur2;
		}
        #endregion

        #region Accessors & Mutators

        /// <summary>
        /// Json.NET writes the attribute names rather than the C# names, so CreateUserid is emitted
        /// as createUserId and WorkstationId as workStationId.
        /// </summary>
        [JsonProperty("createTs")]
        public System.DateTime CreateTs { get; set; }

        [JsonProperty("createUserId")]
        public string CreateUserid { get; set; }

        [JsonProperty("lastUpdTs")]
        public System.DateTime LastUpdTs { get; set; }

        [JsonProperty("lastUpdUserId")]
        public string LastUpdUserid { get; set; }

        [JsonProperty("orAmt")]
        public decimal OrAmt { get; set; }

        [JsonProperty("orAuth")]
        public string OrAuth { get; set; }

        [JsonProperty("overF")]
        public string OverF { get; set; }

        [JsonProperty("srvcFeeAmt")]
        public decimal SrvcFeeAmt { get; set; }

        [JsonProperty("srvcTransDt")]
        public System.DateTime SrvcTransDt { get; set; }

        [JsonProperty("srvcTransFeeNm")]
        public string SrvcTransFeeNm { get; set; }

        [JsonProperty("srvcTransGlCd")]
        public string SrvcTransGlCd { get; set; }

        [JsonProperty("srvcTransId")]
        public int SrvcTransId { get; set; }

        [JsonProperty("workStationId")]
        public string WorkstationId { get; set; }

        [JsonProperty("srvcTransFeeType")]
        public string SrvcTransFeeType { get; set; }

        [JsonProperty("officeId")]
        public string OfficeId { get; set; }

        [JsonProperty("invoiceNbr")]
        public int InvoiceNbr { get; set; }

		[JsonProperty("evreVanAccountCode")]
		public string EVREVANAccountCode { get; set; }

		[JsonProperty("evreVanAccountFund")]
		public string EVREVANAccountFund { get; set; }

		[JsonProperty("expressShipF")]
		public string ExpressShipF { get; set; }

		[JsonProperty("srvcFeeAmtCur2")]
		public decimal SrvcFeeAmtCur2 { get; set; }

		#endregion

		/// <summary>
		/// Field order is positional, with ExpressShipF and SrvcFeeAmtCur2 last. The EVREVAN account
		/// fields and InvoiceNbr are not written.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				tempString = tempString + enc.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
				tempString = tempString + enc.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
				tempString = tempString + enc.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
				// Convert.ToString(decimal) uses the current culture, and Convert.ToDecimal in
				// setObject parses with it too, so 7.25m written as "7,25" under de-DE reads back
				// correctly only under a culture that uses a comma decimal separator.
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.OrAmt)) + "##";
				tempString = tempString + enc.stringEncryption((this.OrAuth == null) ? "" : this.OrAuth.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.OverF == null) ? "" : this.OverF.Trim()) + "##";
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.SrvcFeeAmt)) + "##";
				// DateTime.MinValue is written as an empty field, and any other date is formatted
				// by StringUtil.DateTimeToString.
				tempString = tempString + enc.stringEncryption((this.SrvcTransDt == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.SrvcTransDt)) + "##";
				tempString = tempString + enc.stringEncryption((this.SrvcTransFeeNm == null) ? "" : this.SrvcTransFeeNm.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.SrvcTransGlCd == null) ? "" : this.SrvcTransGlCd.Trim()) + "##";
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.SrvcTransId)) + "##";
				tempString = tempString + enc.stringEncryption((this.WorkstationId == null) ? "" : this.WorkstationId.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.SrvcTransFeeType == null) ? "" : this.SrvcTransFeeType.Trim()) + "##";
				tempString = tempString + enc.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
				// When StringUtil.isNotBlank accepts the value, it is encrypted as it stands, with
				// no Trim as the other strings get; otherwise an empty field is written.
				tempString = tempString + enc.stringEncryption(StringUtil.isNotBlank(this.ExpressShipF) ? ExpressShipF : String.Empty) + "##";
				// SrvcFeeAmtCur2 is written with Convert.ToString but read back with
				// StringUtil.ConvertToDecimal, not Convert.ToDecimal, so StringUtil's parsing
				// rules apply to it.
				tempString = tempString + enc.stringEncryption(Convert.ToString(this.SrvcFeeAmtCur2)) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return tempString;
		}

		public void setObject(string tempString)
		{
			// 18 is passed to stringDecryption as the expected entry count; each read below takes
			// the next index, starting at 0.
			int strElement = 18;
			string[] strArray = new string[strElement];
			DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// If the returned array is too short, the read that runs past its end throws
				// IndexOutOfRangeException, and the earlier properties stay assigned.
				strArray = enc.stringDecryption(tempString, strElement);
				this.CreateTs = StringUtil.ConvertToDateTime(strArray[i++]);
				this.CreateUserid = strArray[i++];
				this.LastUpdTs = StringUtil.ConvertToDateTime(strArray[i++]);
				this.LastUpdUserid = strArray[i++];
				// Convert.ToDecimal returns 0 for null but throws FormatException for an empty
				// entry, which aborts the rest of the load.
				this.OrAmt = Convert.ToDecimal(strArray[i++]);
				this.OrAuth = strArray[i++];
				this.OverF = strArray[i++];
				this.SrvcFeeAmt = Convert.ToDecimal(strArray[i++]);
				this.SrvcTransDt = StringUtil.ConvertToDateTime(strArray[i++]);
				this.SrvcTransFeeNm = strArray[i++];
				this.SrvcTransGlCd = strArray[i++];
				// Convert.ToInt32 throws FormatException for empty or non-numeric text and returns
				// 0 for null.
				this.SrvcTransId = Convert.ToInt32(strArray[i++]);
				this.WorkstationId = strArray[i++];
				this.SrvcTransFeeType = strArray[i++];
				this.OfficeId = strArray[i++];
				// The decrypted text is assigned unchanged, so any spaces that getString kept for
				// this field come back too.
				this.ExpressShipF = strArray[i++];
				this.SrvcFeeAmtCur2 = StringUtil.ConvertToDecimal(strArray[i++]);

			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
