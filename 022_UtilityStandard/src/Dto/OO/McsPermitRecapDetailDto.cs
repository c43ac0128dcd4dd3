/*
 * Holds thirteen record values, among them a decimal amount, behind get/set properties, and turns
 * them into one text and back. getString passes each value through
 * DtoEncryptDecrypt.stringEncryption in a fixed order and follows each with "##". setObject
 * decrypts such a text into thirteen items and assigns them in the same order. Because the items
 * carry no names, the order in both methods must stay in step.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{

	public class McsPermitRecapDetailDto
	{
		private int accountNbr;
		private string admFeeType;
		private decimal feeM;
		private string jur;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private short permitCcyy;
		private string permitCd;
		private short permitMm;
		private int seqNbr;
		private short supNbr;
		private string workstationId;
		/// <summary>
		/// Numbers start at zero, FeeM at 0m, LastUpdTs at DateTime.MinValue and strings at null.
		/// </summary>
		public McsPermitRecapDetailDto()
		{
		}
		/// <summary>
		/// Copies every property of the source; a null source throws NullReferenceException.
		/// </summary>
		public McsPermitRecapDetailDto(McsPermitRecapDetailDto mcsPermitRecapDetail)
		{
			accountNbr = mcsPermitRecapDetail.AccountNbr;
			admFeeType = mcsPermitRecapDetail.AdmFeeType;
			feeM = mcsPermitRecapDetail.FeeM;
			jur = mcsPermitRecapDetail.Jur;
			lastUpdTs = mcsPermitRecapDetail.LastUpdTs;
			lastUpdUserid = mcsPermitRecapDetail.LastUpdUserid;
			officeId = mcsPermitRecapDetail.OfficeId;
			permitCcyy = mcsPermitRecapDetail.PermitCcyy;
			permitCd = mcsPermitRecapDetail.PermitCd;
			permitMm = mcsPermitRecapDetail.PermitMm;
			seqNbr = mcsPermitRecapDetail.SeqNbr;
			supNbr = mcsPermitRecapDetail.SupNbr;
			workstationId = mcsPermitRecapDetail.WorkstationId;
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
		public string AdmFeeType
		{
			get
			{
				return admFeeType;
			}
			set
			{
				admFeeType = value;
			}
		}
		public decimal FeeM
		{
			get
			{
				return feeM;
			}
			set
			{
				feeM = value;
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
				jur = value;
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
		/// Builds thirteen items, each ending in "##"; AccountNbr 1234 gives
		/// stringEncryption("1234") + "##" as the first.
		/// </summary>
		public String getString()
		{
			string tempString = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
				// Null strings are written as empty text and others are trimmed, so null and empty
				// look the same after a round trip.
				tempString += dtoEncryptDecrypt.stringEncryption((object)AdmFeeType == null ? "" : AdmFeeType.Trim()) + "##";
				// Convert.ToString keeps the decimal scale and uses the current culture, so 12.50m
				// gives "12.50" where the decimal separator is a dot.
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(FeeM)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)Jur == null ? "" : Jur.Trim()) + "##";
				// The timestamp text comes from DateTime.ToString, so its layout follows the
				// culture of the thread running getString; DateTime.MinValue is sent as empty
				// text.
				tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)OfficeId == null ? "" : OfficeId.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitCcyy)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)PermitCd == null ? "" : PermitCd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitMm)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SeqNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)WorkstationId == null ? "" : WorkstationId.Trim()) + "##";

			}
			catch (Exception e)
			{
				// Rethrows the caught exception object unchanged in type.
				throw e;
			}
			return tempString;
		}
		/// <summary>
		/// Restores the properties from a getString text, reading the thirteen decrypted items by a
		/// running index i.
		/// </summary>
		public void setObject(string tempString)
		{
			const int NO_OF_ITEMS = 13;
			string[] InfoArr = new string[NO_OF_ITEMS];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				InfoArr = dtoEncryptDecrypt.stringDecryption(tempString, NO_OF_ITEMS);
				AccountNbr = System.Convert.ToInt32(InfoArr[i++]);
				AdmFeeType = InfoArr[i++];
				// Convert.ToDecimal parses with the current culture, so the text reads back
				// correctly only under a culture that shares the decimal separator used when it
				// was written; an empty item throws FormatException.
				FeeM = System.Convert.ToDecimal(InfoArr[i++]);
				Jur = InfoArr[i++];
				// The timestamp goes through StringUtil.ConvertToDateTime, whatever format
				// DateTime.ToString produced for it in getString.
				LastUpdTs = StringUtil.ConvertToDateTime(InfoArr[i++]);
				LastUpdUserid = InfoArr[i++];
				OfficeId = InfoArr[i++];
				// Convert.ToInt16 throws OverflowException outside -32768 to 32767, after the
				// earlier properties have already been overwritten.
				PermitCcyy = System.Convert.ToInt16(InfoArr[i++]);
				PermitCd = InfoArr[i++];
				PermitMm = System.Convert.ToInt16(InfoArr[i++]);
				SeqNbr = System.Convert.ToInt32(InfoArr[i++]);
				SupNbr = System.Convert.ToInt16(InfoArr[i++]);
				// Last read; i ends at 13, equal to NO_OF_ITEMS.
				WorkstationId = InfoArr[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
