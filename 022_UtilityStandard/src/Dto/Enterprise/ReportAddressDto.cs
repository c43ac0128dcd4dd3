/*
 * Holds one report address record and converts it to and from a text form. getString encrypts
 * seven values with DtoEncryptDecrypt.stringEncryption and appends "##" after each. setObject
 * passes such a string and the count 7 to stringDecryption, then assigns the pieces back by
 * position 0 to 6. Both methods rethrow any exception without logging it.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	[Serializable]
	public class ReportAddressDto
	{
		private int can;												//CAN
		private int flNbr;										//NUMBER
		private int flExpCcyy;												//EXPIRATION DATE
		private int reportSeqNbr;											//REPORT SEQUENCE NUMBER
		private DateTime addrServiceTs;								//SERVICE DATE
		private DateTime lastUpdTs;										//LAST UPDATE DATE
		private String lastUpdUserId;								//LAST UPDATE USER				

		public DateTime AddrServiceTs { get => addrServiceTs; set => addrServiceTs = value; }
		public DateTime getAddrServiceTs()
		{
			return addrServiceTs;
		}
		public void setAddrServiceTs(DateTime addrServiceTs)
		{
			this.addrServiceTs = addrServiceTs;
		}

		public int Can { get => can; set => can = value; }
		public int getCan()
		{
			return can;
		}
		public void setCan(int can)
		{
			this.can = can;
		}

		public int FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }
		public int getFlExpCcyy()
		{
			return flExpCcyy;
		}
		public void setFlExpCcyy(int flExpCcyy)
		{
			this.flExpCcyy = flExpCcyy;
		}

		public int FlNbr { get => flNbr; set => flNbr = value; }
		public int getFlNbr()
		{
			return flNbr;
		}
		public void setFlNbr(int flNbr)
		{
			this.flNbr = flNbr;
		}

		public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}
		public void setLastUpdTs(DateTime lastUpdTs)
		{
			this.lastUpdTs = lastUpdTs;
		}

		public string LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }

		public string getLastUpdUserId()
		{
			return lastUpdUserId;
		}
		public void setLastUpdUserId(string lastUpdUserId)
		{
			this.lastUpdUserId = lastUpdUserId;
		}

		public int ReportSeqNbr { get => reportSeqNbr; set => reportSeqNbr = value; }
		public int getReportSeqNbr()
		{
			return reportSeqNbr;
		}
		public void setReportSeqNbr(int reportSeqNbr)
		{
			this.reportSeqNbr = reportSeqNbr;
		}

		//To return encrypted ReportAddressDto String
		public string getString()
		{
			String reportString = "";

			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getCan())) + "##";
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFlNbr())) + "##";
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getFlExpCcyy())) + "##";
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getReportSeqNbr())) + "##";
				// DateTime.MinValue is written as empty text, and setObject turns empty text back
				// into it, so it stands for no date.
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(getAddrServiceTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getAddrServiceTs())) + "##";
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
				// A null user id is written as empty text, and any other user id is trimmed first.
				reportString = reportString + dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
			}
			catch (Exception e)
			{
				// No logging happens here, unlike in PermitSuppDto; the exception goes straight
				// back to the caller.
				throw e;
			}

			return reportString;
		}

		//To set  object
		public void setObject(String accString)
		{
			// This count of 7 must match the number of fields getString writes, in the same order.
			int dtoNoOfAttributes = 7;
			string[] accStringArray = new string[dtoNoOfAttributes];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				accStringArray = dtoEncryptDecrypt.stringDecryption(accString, dtoNoOfAttributes);
				// Int32.Parse throws ArgumentNullException on a null entry and FormatException on
				// empty or non-numeric text. This differs from Convert.ToInt32 in PermitSuppDto,
				// which returns 0 for null. Fields set before a failing parse keep their new
				// values.
				setCan(Int32.Parse(accStringArray[0]));
				setFlNbr(Int32.Parse(accStringArray[1]));
				setFlExpCcyy(Int32.Parse(accStringArray[2]));
				setReportSeqNbr(Int32.Parse(accStringArray[3]));
				setAddrServiceTs(accStringArray[4].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accStringArray[4]));
				setLastUpdTs(accStringArray[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accStringArray[5]));
				// The user id is stored exactly as returned, without trimming.
				setLastUpdUserId(accStringArray[6]);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
