/*
 * Holds a set of record values behind get/set properties and encodes thirteen of them into one
 * text and back. getString passes each value through DtoEncryptDecrypt.stringEncryption in a fixed
 * order and joins the results with "##". setObject decrypts such a text and assigns the items back
 * in the same order. VehicleUsageType is kept and copied by the copy constructor but is not part
 * of the encoded text, so setObject leaves it as it was.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO
{

	public class McsPermitOdowVehDto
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
		private string supportUserid;
		private int vehId;
		private int vehUid;
		private string workstationId;
		private string vehicleUsageType;
		/// <summary>
		/// Leaves numbers at zero, LastUpdTs at DateTime.MinValue and strings at null.
		/// </summary>
		public McsPermitOdowVehDto()
		{
		}
		/// <summary>
		/// Copies all fourteen values, VehicleUsageType included, from the source; a null source
		/// throws NullReferenceException.
		/// </summary>
		public McsPermitOdowVehDto(McsPermitOdowVehDto mcsPermitOdowVeh)
		{
			accountNbr = mcsPermitOdowVeh.AccountNbr;
			lastUpdTs = mcsPermitOdowVeh.LastUpdTs;
			lastUpdUserid = mcsPermitOdowVeh.LastUpdUserid;
			officeId = mcsPermitOdowVeh.OfficeId;
			permitCcyy = mcsPermitOdowVeh.PermitCcyy;
			permitCd = mcsPermitOdowVeh.PermitCd;
			permitMm = mcsPermitOdowVeh.PermitMm;
			seqNbr = mcsPermitOdowVeh.SeqNbr;
			supNbr = mcsPermitOdowVeh.SupNbr;
			supportUserid = mcsPermitOdowVeh.SupportUserid;
			vehId = mcsPermitOdowVeh.VehId;
			vehUid = mcsPermitOdowVeh.VehUid;
			workstationId = mcsPermitOdowVeh.WorkstationId;
			vehicleUsageType = mcsPermitOdowVeh.VehicleUsageType;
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
		public int VehId
		{
			get
			{
				return vehId;
			}
			set
			{
				vehId = value;
			}
		}
		public int VehUid
		{
			get
			{
				return vehUid;
			}
			set
			{
				vehUid = value;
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
		public string VehicleUsageType
		{
			get
			{
				return vehicleUsageType;
			}
			set
			{
				vehicleUsageType = value;
			}
		}
		/// <summary>
		/// Builds thirteen items, each followed by "##"; VehId 55 adds stringEncryption("55") +
		/// "##" as the eleventh item.
		/// </summary>
		public String getString()
		{
			string tempString = "";
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(AccountNbr)) + "##";
				// An unset timestamp (DateTime.MinValue) goes out as empty text instead of a
				// formatted date.
				tempString += dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
				// A null string and an empty one encode alike, and other strings lose leading and
				// trailing spaces.
				tempString += dtoEncryptDecrypt.stringEncryption((object)LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)OfficeId == null ? "" : OfficeId.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitCcyy)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)PermitCd == null ? "" : PermitCd.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(PermitMm)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SeqNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(SupNbr)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption((object)SupportUserid == null ? "" : SupportUserid.Trim()) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(VehId)) + "##";
				tempString += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(VehUid)) + "##";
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
		/// Reads back a text from getString; the running index i must follow the order of getString
		/// exactly, since items carry no names.
		/// </summary>
		public void setObject(string tempString)
		{
			const int NO_OF_ITEMS = 13;
			string[] InfoArr = new string[NO_OF_ITEMS];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// NO_OF_ITEMS, 13, matches the number of items getString writes.
				InfoArr = dtoEncryptDecrypt.stringDecryption(tempString, NO_OF_ITEMS);
				AccountNbr = System.Convert.ToInt32(InfoArr[i++]);
				LastUpdTs = StringUtil.ConvertToDateTime(InfoArr[i++]);
				LastUpdUserid = InfoArr[i++];
				OfficeId = InfoArr[i++];
				// Convert.ToInt16 throws OverflowException above 32767 and FormatException on
				// empty or non-numeric text.
				PermitCcyy = System.Convert.ToInt16(InfoArr[i++]);
				PermitCd = InfoArr[i++];
				PermitMm = System.Convert.ToInt16(InfoArr[i++]);
				SeqNbr = System.Convert.ToInt32(InfoArr[i++]);
				SupNbr = System.Convert.ToInt16(InfoArr[i++]);
				SupportUserid = InfoArr[i++];
				// A failed conversion here leaves the ten properties before it already
				// overwritten.
				VehId = System.Convert.ToInt32(InfoArr[i++]);
				VehUid = System.Convert.ToInt32(InfoArr[i++]);
				// Last read; i ends at 13, and VehicleUsageType is not touched.
				WorkstationId = InfoArr[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
