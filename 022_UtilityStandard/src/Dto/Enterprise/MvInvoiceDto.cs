/*
 * Holds one invoice record (amounts, dates, status, and user, session, location and cart
 * identifiers) and converts it to and from a single string. getString passes each of the 21 fields
 * through DtoEncryptDecrypt.stringEncryption in a fixed order and appends "##" after each one.
 * setObject gives a string to stringDecryption with a count of 21 and assigns the returned array
 * back to the properties in that same order. The two methods must keep the same field order and
 * count: adding, removing or moving a field in only one of them shifts every later value into the
 * wrong property.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

	public class MvInvoiceDto
	{
		private int batchPgmId;

		private int can;

		private DateTime createTs;

		private string createUserid;

		private string finTransData;

		private decimal invAdjAmt;

		private decimal invAmt;

		private DateTime invDt;

		private int invId;

		private decimal invRemAmt;

		private string invStat;

		private DateTime lastCalcDt;

		private DateTime lastUpdTs;

		private string lastUpdUserid;

		private int locId;

		private string pgmArea;

		private int sessnId;

		private string workstationId;

		private string srvcTransName;

		private string name;

		private int cartId;

		public MvInvoiceDto()
		{
		}

		/// <summary>
		/// Copies all 21 fields from another instance through its properties. Strings are
		/// immutable, so sharing their references is harmless. Passing null throws a
		/// NullReferenceException when the first property is read.
		/// </summary>
		public MvInvoiceDto(MvInvoiceDto mvInvoice)
		{
			batchPgmId = mvInvoice.BatchPgmId;
			can = mvInvoice.Can;
			createTs = mvInvoice.CreateTs;
			createUserid = mvInvoice.CreateUserid;
			finTransData = mvInvoice.FinTransData;
			invAdjAmt = mvInvoice.InvAdjAmt;
			invAmt = mvInvoice.InvAmt;
			invDt = mvInvoice.InvDt;
			invId = mvInvoice.InvId;
			invRemAmt = mvInvoice.InvRemAmt;
			invStat = mvInvoice.InvStat;
			lastCalcDt = mvInvoice.LastCalcDt;
			lastUpdTs = mvInvoice.LastUpdTs;
			lastUpdUserid = mvInvoice.LastUpdUserid;
			locId = mvInvoice.LocId;
			pgmArea = mvInvoice.PgmArea;
			sessnId = mvInvoice.SessnId;
			workstationId = mvInvoice.WorkstationId;
			srvcTransName = mvInvoice.SrvcTransName;
			name = mvInvoice.Name;
			cartId = mvInvoice.CartId;
		}

		public int BatchPgmId
		{
			get
			{
				return batchPgmId;
			}
			set
			{
				batchPgmId = value;
			}
		}

		public int Can
		{
			get
			{
				return can;
			}
			set
			{
				can = value;
			}
		}

		public DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set
			{
				createTs = value;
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
				createUserid = value;
			}
		}

		public string FinTransData
		{
			get
			{
				return finTransData;
			}
			set
			{
				finTransData = value;
			}
		}

		public decimal InvAdjAmt
		{
			get
			{
				return invAdjAmt;
			}
			set
			{
				invAdjAmt = value;
			}
		}

		public decimal InvAmt
		{
			get
			{
				return invAmt;
			}
			set
			{
				invAmt = value;
			}
		}

		public DateTime InvDt
		{
			get
			{
				return invDt;
			}
			set
			{
				invDt = value;
			}
		}

		public int InvId
		{
			get
			{
				return invId;
			}
			set
			{
				invId = value;
			}
		}

		public decimal InvRemAmt
		{
			get
			{
				return invRemAmt;
			}
			set
			{
				invRemAmt = value;
			}
		}

		public string InvStat
		{
			get
			{
				return invStat;
			}
			set
			{
				invStat = value;
			}
		}

		public DateTime LastCalcDt
		{
			get
			{
				return lastCalcDt;
			}
			set
			{
				lastCalcDt = value;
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
				lastUpdTs = value;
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
				lastUpdUserid = value;
			}
		}

		public int LocId
		{
			get
			{
				return locId;
			}
			set
			{
				locId = value;
			}
		}

		public string PgmArea
		{
			get
			{
				return pgmArea;
			}
			set
			{
				pgmArea = value;
			}
		}

		public int SessnId
		{
			get
			{
				return sessnId;
			}
			set
			{
				sessnId = value;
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
				workstationId = value;
			}
		}

		public string SrvcTransName
		{
			get
			{
				return srvcTransName;
			}
			set
			{
				srvcTransName = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public int CartId
		{
			get
			{
				return cartId;
			}
			set
			{
				cartId = value;
			}
		}

		/// <summary>
		/// Builds the string one field at a time. Each value is turned into text, encrypted on its
		/// own, then followed by "##", so the result also ends with "##". For example, a fresh
		/// instance writes "0" for each number and "" for each date and string before encryption.
		/// The numbers, decimals and dates are formatted with the current culture.
		/// </summary>
		public string getString()
		{
			string result = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(BatchPgmId)) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
				// DateTime.MinValue (an unset date) is written as empty text rather than as a
				// formatted date. That empty text is what setObject later gives to
				// StringUtil.ConvertToDateTime.
				result += dtoEncryptDecrypt.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
				// String fields are trimmed, and null becomes empty. So the output cannot tell
				// null apart from an empty string, and leading or trailing spaces are lost when
				// the value is read back.
				result += dtoEncryptDecrypt.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption((FinTransData == null) ? "" : FinTransData.Trim()) + "##";
				// Decimals are formatted with the current culture's decimal separator. setObject
				// parses them with the current culture too, so both sides must use the same
				// culture for the value to survive.
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvAdjAmt)) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvAmt)) + "##";
				result += dtoEncryptDecrypt.stringEncryption((InvDt == DateTime.MinValue) ? "" : InvDt.ToString()) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvId)) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvRemAmt)) + "##";
				result += dtoEncryptDecrypt.stringEncryption((InvStat == null) ? "" : InvStat.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption((LastCalcDt == DateTime.MinValue) ? "" : LastCalcDt.ToString()) + "##";
				result += dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
				result += dtoEncryptDecrypt.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(LocId)) + "##";
				result += dtoEncryptDecrypt.stringEncryption((PgmArea == null) ? "" : PgmArea.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(SessnId)) + "##";
				result += dtoEncryptDecrypt.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption((SrvcTransName == null) ? "" : SrvcTransName.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption((Name == null) ? "" : Name.Trim()) + "##";
				result += dtoEncryptDecrypt.stringEncryption(Convert.ToString(CartId)) + "##";
				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Rebuilds this instance from a string in the layout written by getString, overwriting
		/// every property. If a conversion fails, the exception is rethrown, and the properties
		/// assigned before the failure keep their new values.
		/// </summary>
		public void setObject(string tempString)
		{
			// Must equal the number of values getString writes. It is passed to stringDecryption
			// as the expected number of parts.
			int fieldCount = 21;
			string[] dtoStringArray = new string[fieldCount];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int index = 0;
				dtoStringArray = dtoEncryptDecrypt.stringDecryption(tempString, fieldCount);
				// Convert.ToInt32 returns 0 for null but throws FormatException for empty or
				// non-numeric text. getString always writes digits for these fields, so
				// well-formed input parses.
				BatchPgmId = Convert.ToInt32(dtoStringArray[index++]);
				Can = Convert.ToInt32(dtoStringArray[index++]);
				CreateTs = StringUtil.ConvertToDateTime(dtoStringArray[index++]);
				// String fields are taken exactly as decrypted, with no null or trim handling at
				// this stage.
				CreateUserid = dtoStringArray[index++];
				FinTransData = dtoStringArray[index++];
				// Convert.ToDecimal parses with the current culture. Text written under a culture
				// with a different decimal separator can fail or give the wrong value.
				InvAdjAmt = Convert.ToDecimal(dtoStringArray[index++]);
				InvAmt = Convert.ToDecimal(dtoStringArray[index++]);
				InvDt = StringUtil.ConvertToDateTime(dtoStringArray[index++]);
				InvId = Convert.ToInt32(dtoStringArray[index++]);
				InvRemAmt = Convert.ToDecimal(dtoStringArray[index++]);
				InvStat = dtoStringArray[index++];
				LastCalcDt = StringUtil.ConvertToDateTime(dtoStringArray[index++]);
				LastUpdTs = StringUtil.ConvertToDateTime(dtoStringArray[index++]);
				LastUpdUserid = dtoStringArray[index++];
				LocId = Convert.ToInt32(dtoStringArray[index++]);
				PgmArea = dtoStringArray[index++];
				SessnId = Convert.ToInt32(dtoStringArray[index++]);
				WorkstationId = dtoStringArray[index++];
				SrvcTransName = dtoStringArray[index++];
				Name = dtoStringArray[index++];
				// The final field is read through StringUtil.ConvertToInt, unlike the other
				// integers. How it handles empty or malformed text is decided by that helper.
				CartId = StringUtil.ConvertToInt(dtoStringArray[index++]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
