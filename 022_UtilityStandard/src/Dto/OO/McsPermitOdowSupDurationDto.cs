/*
 * Holds fourteen record values as plain fields behind get/set properties, and turns them into one
 * text and back again. getString passes each value through DtoEncryptDecrypt.stringEncryption in a
 * fixed order and joins the results with "##". setObject gives such a text to stringDecryption and
 * reads the returned items back in that same order. The two methods share nothing but the
 * properties, so the write order in one and the read order in the other must be changed together
 * whenever a field is added, removed or moved.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{

	public class McsPermitOdowSupDurationDto
	{
		private int accountNbr;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private short permitCcyy;
		private string permitCd;
		private DateTime permitEffDt;
		private DateTime permitExpDt;
		private short permitMm;
		private int seqNbr;
		private short supNbr;
		private string supportUserid;
		private int uid1;
		private string workstationId;
		/// <summary>
		/// Leaves every field at its default: zero for numbers, DateTime.MinValue for dates and
		/// null for strings, all of which getString can still encode.
		/// </summary>
		public McsPermitOdowSupDurationDto()
		{
		}
		/// <summary>
		/// Copies the source property by property; strings are immutable and the rest are value
		/// types, so later changes to either object do not show in the other, and a null source
		/// throws NullReferenceException on the first read.
		/// </summary>
		public McsPermitOdowSupDurationDto(McsPermitOdowSupDurationDto mcsPermitOdowSupDuration)
		{
			accountNbr = mcsPermitOdowSupDuration.AccountNbr;
			lastUpdTs = mcsPermitOdowSupDuration.LastUpdTs;
			lastUpdUserid = mcsPermitOdowSupDuration.LastUpdUserid;
			officeId = mcsPermitOdowSupDuration.OfficeId;
			permitCcyy = mcsPermitOdowSupDuration.PermitCcyy;
			permitCd = mcsPermitOdowSupDuration.PermitCd;
			permitEffDt = mcsPermitOdowSupDuration.PermitEffDt;
			permitExpDt = mcsPermitOdowSupDuration.PermitExpDt;
			permitMm = mcsPermitOdowSupDuration.PermitMm;
			seqNbr = mcsPermitOdowSupDuration.SeqNbr;
			supNbr = mcsPermitOdowSupDuration.SupNbr;
			supportUserid = mcsPermitOdowSupDuration.SupportUserid;
			uid1 = mcsPermitOdowSupDuration.Uid1;
			workstationId = mcsPermitOdowSupDuration.WorkstationId;
		}
		public int AccountNbr
		{
			get
			{
				return accountNbr;
			}
			set
			{
				accountNbr = value;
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
		public string OfficeId
		{
			get
			{
				return officeId;
			}
			set
			{
				officeId = value;
			}
		}
		public short PermitCcyy
		{
			get
			{
				return permitCcyy;
			}
			set
			{
				permitCcyy = value;
			}
		}
		public string PermitCd
		{
			get
			{
				return permitCd;
			}
			set
			{
				permitCd = value;
			}
		}
		public DateTime PermitEffDt
		{
			get
			{
				return permitEffDt;
			}
			set
			{
				permitEffDt = value;
			}
		}
		public DateTime PermitExpDt
		{
			get
			{
				return permitExpDt;
			}
			set
			{
				permitExpDt = value;
			}
		}
		public short PermitMm
		{
			get
			{
				return permitMm;
			}
			set
			{
				permitMm = value;
			}
		}
		public int SeqNbr
		{
			get
			{
				return seqNbr;
			}
			set
			{
				seqNbr = value;
			}
		}
		public short SupNbr
		{
			get
			{
				return supNbr;
			}
			set
			{
				supNbr = value;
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
				supportUserid = value;
			}
		}
		public int Uid1
		{
			get
			{
				return uid1;
			}
			set
			{
				uid1 = value;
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
		/// <summary>
		/// Every item, the last one included, is followed by "##"; for example AccountNbr 1234
		/// contributes stringEncryption("1234") + "##" as the first item.
		/// </summary>
		public String getString()
		{
			string tempString = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
				// DateTime.MinValue, the default of an unset date, is written as empty text rather
				// than being formatted.
				tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
				// A null string is sent as empty text and any other is trimmed, so null and empty
				// encode alike and leading or trailing spaces are lost on a round trip.
				tempString += dtoEncryptDecrypt.stringEncryption((object)LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)OfficeId == null ? "" : OfficeId.Trim()) + "##";
				// Numbers are always written, zero included, as plain digits; a short value of 7
				// gives "7".
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitCcyy)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)PermitCd == null ? "" : PermitCd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(PermitEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PermitEffDt)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(PermitExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(PermitExpDt)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitMm)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SeqNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(Uid1)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)WorkstationId == null ? "" : WorkstationId.Trim()) + "##";

			}
			catch (Exception e)
			{
				// Rethrows the same exception object, so callers see the original exception type
				// from stringEncryption or StringUtil.
				throw e;
			}
			return tempString;
		}
		/// <summary>
		/// Overwrites the properties from a text built by getString, taking the decrypted items by
		/// a running index i in the order getString wrote them.
		/// </summary>
		public void setObject(string tempString)
		{
			const int NO_OF_ITEMS = 14;
			// This array is replaced by the one stringDecryption returns before anything reads it.
			string[] InfoArr = new string[NO_OF_ITEMS];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				InfoArr = dtoEncryptDecrypt.stringDecryption(tempString, NO_OF_ITEMS);
				// Convert.ToInt32 throws FormatException on empty or non-numeric text and
				// OverflowException outside the int range; a failure here or later leaves earlier
				// properties already overwritten.
				AccountNbr = System.Convert.ToInt32(InfoArr[i++]);
				// Read through StringUtil.ConvertToDateTime, paired with
				// StringUtil.DateTimeToString in getString, so a change to one date format must be
				// matched in the other.
				LastUpdTs = StringUtil.ConvertToDateTime(InfoArr[i++]);
				LastUpdUserid = InfoArr[i++];
				OfficeId = InfoArr[i++];
				// Convert.ToInt16 accepts only -32768 to 32767; larger text throws
				// OverflowException.
				PermitCcyy = System.Convert.ToInt16(InfoArr[i++]);
				PermitCd = InfoArr[i++];
				PermitEffDt = StringUtil.ConvertToDateTime(InfoArr[i++]);
				PermitExpDt = StringUtil.ConvertToDateTime(InfoArr[i++]);
				PermitMm = System.Convert.ToInt16(InfoArr[i++]);
				SeqNbr = System.Convert.ToInt32(InfoArr[i++]);
				SupNbr = System.Convert.ToInt16(InfoArr[i++]);
				SupportUserid = InfoArr[i++];
				Uid1 = System.Convert.ToInt32(InfoArr[i++]);
				// After this read i is 14, equal to NO_OF_ITEMS.
				WorkstationId = InfoArr[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
