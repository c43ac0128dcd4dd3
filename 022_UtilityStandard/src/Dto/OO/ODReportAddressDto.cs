/*
 * Holds a report's sequence number, account, permit and address identifiers plus last-update audit
 * data, and turns them to and from one string. getString encrypts six values one by one with
 * DtoEncryptDecrypt and appends "##" after each, in a fixed order. setObject has the same helper
 * decrypt such a string into six parts and assigns them by position. The two methods must keep the
 * same field order and count, or values land in the wrong fields. Each field can be reached both
 * as a property and as a get/set method pair over the same backing field.
 */
using System;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
	public class ODReportAddressDto
	{
		private int    accountNbr; //	NUMBER(10)Not Null,
		private  int    permitUID; //	NUMBER(10) Not Null,
		/// <summary>
		/// Written first (index 0) by getString, ahead of accountNbr, unlike the declaration order.
		/// </summary>
		private  int reportSeqNbr;

		private int permitClientAddrUID;

		private DateTime lastUpdTs; //	DATE,
		private  String lastUpdUserId; //	VARCHAR2(20),

		public int AccountNbr { get { return accountNbr; } set { accountNbr = value; } }
		public int getAccountNbr()
		{
			return accountNbr;
		}

		public void setAccountNbr(int accountNbr)
		{
			this.accountNbr = accountNbr;
		}

		public int PermitUID { get { return permitUID; } set { permitUID = value; } }
		public int getPermitUID()
		{
			return permitUID;
		}

		public void setPermitUID(int permitUID)
		{
			this.permitUID = permitUID;
		}

		public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime lastUpdTs)
		{
			this.lastUpdTs = lastUpdTs;
		}

		public String LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
		public String getLastUpdUserId()
		{
			return lastUpdUserId;
		}

		public void setLastUpdUserId(String lastUpdUserId)
		{
			this.lastUpdUserId = lastUpdUserId;
		}

		public int ReportSeqNbr { get { return reportSeqNbr; } set { reportSeqNbr = value; } }
		public int getReportSeqNbr()
		{
			return reportSeqNbr;
		}

		public void setReportSeqNbr(int reportSeqNbr)
		{
			this.reportSeqNbr = reportSeqNbr;
		}

		public int PermitClientAddrUID { get { return permitClientAddrUID; } set { permitClientAddrUID = value; } }
		public int getPermitClientAddrUID()
		{
			return permitClientAddrUID;
		}

		public void setPermitClientAddrUID(int permitClientAddrUID)
		{
			this.permitClientAddrUID = permitClientAddrUID;
		}

		/// <summary>
		/// Get the String representation of the REPORT_ADDRESS row.
		/// </summary>
		/// <returns> the string representation of the row </returns>
		public String getString()
		{
			// Each value is followed by "##", so the finished string also ends with the separator.
			String accString = "";
			DtoEncryptDecrypt encDes = new DtoEncryptDecrypt();
			try
			{
				accString += (encDes.stringEncryption(Convert.ToString(getReportSeqNbr())) + "##");// 0
				accString += (encDes.stringEncryption(Convert.ToString(getAccountNbr())) + "##");// 1
				accString += (encDes.stringEncryption(Convert.ToString(getPermitUID())) + "##");// 2
				accString += (encDes.stringEncryption(Convert.ToString(getPermitClientAddrUID())) + "##");// 3
				// The timestamp uses the round-trip ("o") format, which keeps fractional seconds,
				// and setObject parses it back with DateTime.Parse.
				accString += (encDes.stringEncryption(getLastUpdTs().ToString("o", CultureInfo.InvariantCulture)) + "##");// 4
				// A null user id is written as an empty string, so after setObject it comes back
				// as "" rather than null.
				accString += (encDes.stringEncryption((getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim())) + "##");// 5

			}
			catch (Exception e)
			{
				throw e;
			}
			return accString;
		}

		/// <summary>
		/// This is used to get the Object from the given string.
		/// </summary>
		/// <param name="accString"> String representation of the ReportAddress </param>
		public void setObject(String accString)
		{
			// Must equal the number of values getString writes, since the decrypt helper is given
			// this count.
			int totalStrings = 6;
			String[] arrayString = new String[totalStrings];
			DtoEncryptDecrypt encDes = new DtoEncryptDecrypt();
			try
			{
				// An exception from the helper or from a conversion reaches the caller, and fields
				// assigned before the failure keep their new values.
				arrayString = encDes.stringDecryption(accString, totalStrings);
				// int.Parse throws ArgumentNullException on a null part, while Convert.ToInt32
				// below returns 0 for null. Both throw FormatException on an empty or non-numeric
				// part.
				setReportSeqNbr(int.Parse(arrayString[0]));
				setAccountNbr(Convert.ToInt32(arrayString[1]));
				setPermitUID(Convert.ToInt32(arrayString[2]));
				setPermitClientAddrUID(Convert.ToInt32(arrayString[3]));
				// An empty part becomes DateTime.MinValue. RoundtripKind keeps the Kind that the
				// "o" text encodes, so a value written with a trailing Z reads back with Kind Utc
				// instead of being converted to local time.
				setLastUpdTs(arrayString[4].Equals("") ? DateTime.MinValue : DateTime.Parse(arrayString[4], null, DateTimeStyles.RoundtripKind));
				setLastUpdUserId(arrayString[5]);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}

}
