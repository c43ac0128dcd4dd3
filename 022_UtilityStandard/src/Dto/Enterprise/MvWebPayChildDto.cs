/*
 * Carries one payment child record (an integer id, a Decimal amount, status, type and code
 * strings, workstation, office and audit stamps). getString packs it into an encrypted,
 * "##"-terminated string, and setObject unpacks one. getString writes eleven values in the order
 * WebPayUid, PayType, PayAmt, PayStatInd, AuthCode, WorkstationId, CreateTs, CreateUserid,
 * LastUpdTs, LastUpdUserid, OfficeId, which differs from the property declaration order. setObject
 * reads the pieces by index in that written order. The DataMember attributes serve
 * System.Runtime.Serialization and play no part in either method.
 */
using System;
using System.Runtime.Serialization;
using Util = Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{ 
	public class MvWebPayChildDto
	{
		[DataMember]
		public int WebPayUid { get; set; }

		[DataMember]
		public decimal PayAmt { get; set; }

		[DataMember]
		public string PayStatInd { get; set; }

		[DataMember]
		public string PayType { get; set; }

		[DataMember]
		public string AuthCode { get; set; }

		[DataMember]
		public DateTime CreateTs { get; set; }

		[DataMember]
		public string CreateUserid { get; set; }

		[DataMember]
		public DateTime LastUpdTs { get; set; }

		[DataMember]
		public string LastUpdUserid { get; set; }

		[DataMember]
		public string WorkstationId { get; set; }

		[DataMember]
		public string OfficeId { get; set; }

		public string getString()
		{
			string objString = "";
			Util.DtoEncryptDecrypt objEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				// WebPayUid is always written as a number, so 0 appears as "0" rather than as an
				// empty value.
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(WebPayUid)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((PayType == null) ? "" : PayType.Trim())) + "##";
				// PayAmt goes through Convert.ToString, so its decimal separator follows the
				// current culture. setObject's Convert.ToDecimal parses it under that same
				// culture.
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(PayAmt)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((PayStatInd == null) ? "" : PayStatInd.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((AuthCode == null) ? "" : AuthCode.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((WorkstationId == null) ? "" : WorkstationId.Trim())) + "##";
				// Dates equal to DateTime.MinValue are written as empty. Other dates go through
				// StringUtil.DateTimeToString, and setObject parses them with
				// StringUtil.ConvertToDateTime.
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateTs == DateTime.MinValue) ? "" : Util.StringUtil.DateTimeToString(CreateTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateUserid == null) ? "" : CreateUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdTs == DateTime.MinValue) ? "" : Util.StringUtil.DateTimeToString(LastUpdTs))) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdUserid == null) ? "" : LastUpdUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((OfficeId == null) ? "" : OfficeId.Trim())) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return objString;
		}

		/// <summary>
		/// Decrypts with a requested count of twelve and assigns indices 0 through 10 in the
		/// written order. Indices 0 and 2 are numeric: each throws FormatException on an empty or
		/// non-numeric piece, after the earlier assignments have already been made.
		/// </summary>
		public void setObject(string tempString)
		{
			int noOfFields = 12;
			String[] arrString = new String[noOfFields];
			Util.DtoEncryptDecrypt objEncryptDecrypt = new Util.DtoEncryptDecrypt();

			try
			{
				int i = 0;
				arrString = objEncryptDecrypt.stringDecryption(tempString, noOfFields);
				WebPayUid = Convert.ToInt32(arrString[i++]);
				PayType = arrString[i++];
				PayAmt = Convert.ToDecimal(arrString[i++]);
				PayStatInd = arrString[i++];
				AuthCode = arrString[i++];
				WorkstationId = arrString[i++];
				CreateTs = Util.StringUtil.ConvertToDateTime(arrString[i++]);
				CreateUserid = arrString[i++];
				LastUpdTs = Util.StringUtil.ConvertToDateTime(arrString[i++]);
				LastUpdUserid = arrString[i++];
				OfficeId = arrString[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
