/*
 * Holds eleven record values behind get/set properties and turns them into one text and back.
 * getString passes each value through DtoEncryptDecrypt.stringEncryption in a fixed order, each
 * followed by "##". setObject gives the text to stringDecryption and assigns the items by a
 * running index in that same order, so both methods must be edited together when fields change.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{

	public class McsPermitOdowVwaDto
	{
		private int accountNbr;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private string officeId;
		private short permitCcyy;
		private string permitCd;
		private short permitMm;
		private int seqNbr;
		private short supNbr;
		private string vwaId;
		private string workstationId;
		/// <summary>
		/// Fields start at zero, DateTime.MinValue or null; getString turns the nulls and the
		/// MinValue date into empty text.
		/// </summary>
		public McsPermitOdowVwaDto()
		{
		}
		/// <summary>
		/// Copies each property of the source into the new object; a null source throws
		/// NullReferenceException.
		/// </summary>
		public McsPermitOdowVwaDto(McsPermitOdowVwaDto mcsPermitOdowVwa)
		{
			accountNbr = mcsPermitOdowVwa.AccountNbr;
			lastUpdTs = mcsPermitOdowVwa.LastUpdTs;
			lastUpdUserid = mcsPermitOdowVwa.LastUpdUserid;
			officeId = mcsPermitOdowVwa.OfficeId;
			permitCcyy = mcsPermitOdowVwa.PermitCcyy;
			permitCd = mcsPermitOdowVwa.PermitCd;
			permitMm = mcsPermitOdowVwa.PermitMm;
			seqNbr = mcsPermitOdowVwa.SeqNbr;
			supNbr = mcsPermitOdowVwa.SupNbr;
			vwaId = mcsPermitOdowVwa.VwaId;
			workstationId = mcsPermitOdowVwa.WorkstationId;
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
		public string VwaId
		{
			get
			{
				return vwaId;
			}
			set
			{
				vwaId = value;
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
		/// Writes AccountNbr first and WorkstationId last, every item ending in "##"; SupNbr 3 adds
		/// stringEncryption("3") + "##".
		/// </summary>
		public String getString()
		{
			string tempString = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
				// DateTime.MinValue is written as empty text rather than formatted.
				tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)OfficeId == null ? "" : OfficeId.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitCcyy)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)PermitCd == null ? "" : PermitCd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitMm)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SeqNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
				// VwaId is a string here, so a null one is sent as empty text and others are
				// trimmed before encryption.
				tempString += dtoEncryptDecrypt.stringEncryption((object)VwaId == null ? "" : VwaId.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)WorkstationId == null ? "" : WorkstationId.Trim()) + "##";

			}
			catch (Exception e)
			{
				// Rethrows the same exception object, so callers see its original type.
				throw e;
			}
			return tempString;
		}
		/// <summary>
		/// Restores the properties from a getString text; the decrypted items are read by index in
		/// the order getString wrote them.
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
				// Convert.ToInt32 throws FormatException on empty or non-numeric text; when a
				// conversion fails, the properties read before it stay overwritten.
				AccountNbr = System.Convert.ToInt32(InfoArr[i++]);
				LastUpdTs = StringUtil.ConvertToDateTime(InfoArr[i++]);
				LastUpdUserid = InfoArr[i++];
				OfficeId = InfoArr[i++];
				// Convert.ToInt16 limits the value to -32768 through 32767.
				PermitCcyy = System.Convert.ToInt16(InfoArr[i++]);
				PermitCd = InfoArr[i++];
				PermitMm = System.Convert.ToInt16(InfoArr[i++]);
				SeqNbr = System.Convert.ToInt32(InfoArr[i++]);
				SupNbr = System.Convert.ToInt16(InfoArr[i++]);
				VwaId = InfoArr[i++];
				// Eleventh and last read, leaving i at 11.
				WorkstationId = InfoArr[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
