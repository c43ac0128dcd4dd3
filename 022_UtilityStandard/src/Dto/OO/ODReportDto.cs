/*
 * Holds a report's preparer contact details, provider and account identifiers and audit fields,
 * and converts them to and from one string of encrypted values. getString encrypts thirteen values
 * one by one with DtoEncryptDecrypt, each followed by "##". setObject has the helper decrypt such
 * a string into thirteen parts and assigns them by index, so both methods must keep the same order
 * and count. equals compares only the account number and five contact strings. Fields are exposed
 * both as properties and as get/set method pairs over the same backing fields, except
 * WorkStationId, which has only a property.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
	public class ODReportDto
	{
		private AppLogger logger = new AppLogger(typeof(ODReportDto));
		private int accountNbr; //	NUMBER(10)	Not Null,
		/// <summary>
		/// Not among the thirteen values getString writes, so setObject leaves it at whatever it
		/// held before the call.
		/// </summary>
		private int reportSeqNbr;
		private int uid; //	NUMBER(10)	Not Null,
		private int srvcProviderId; //	NUMBER(10)	Not Null,
		private string preparerName; //	VARCHAR2(50),
		private string preparerPhone; //	VARCHAR2(13),
		private string preparerPhoneExt; //	VARCHAR2(4),
		private string preparerFax; //	VARCHAR2(13),
		private string internetAddr; //	VARCHAR2(150),
		private string cellNo;
		private string bondF;
		private DateTime lastUpdTs; //	DATE,
		private string lastUpdUserid; //	VARCHAR2(20),
		private string workStationId; //	VARCHAR2(20),

		public int AccountNbr { get { return accountNbr; } set { accountNbr = value; } }
		public int getAccountNbr()
		{
			return accountNbr;
		}

		public void setAccountNbr(int accountNbr)
		{
			this.accountNbr = accountNbr;
		}

		public int UID { get { return uid; } set { uid = value; } }
		public int getUID()
		{
			return uid;
		}

		public void setUID(int value)
		{
			uid = value;
		}

		public int SrvcProviderId { get { return srvcProviderId; } set { srvcProviderId = value; } }
		public int getSrvcProviderId()
		{
			return srvcProviderId;
		}

		public void setSrvcProviderId(int value)
		{
			srvcProviderId = value;
		}

		public string InternetAddr { get { return internetAddr; } set { internetAddr = value; } }
		public string getInternetAddr()
		{
			return internetAddr;
		}

		public void setInternetAddr(string internetAddr)
		{
			this.internetAddr = internetAddr;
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

		public string LastUpdUserid { get { return lastUpdUserid; } set { lastUpdUserid = value; } }
		public string getLastUpdUserid()
		{
			return lastUpdUserid;
		}

		public void setLastUpdUserid(string lastUpdUserid)
		{
			this.lastUpdUserid = lastUpdUserid;
		}

		public string PreparerFax { get { return preparerFax; } set { preparerFax = value; } }
		public string getPreparerFax()
		{
			return preparerFax;
		}

		public void setPreparerFax(string preparerFax)
		{
			this.preparerFax = preparerFax;
		}

		public string PreparerName { get { return preparerName; } set { preparerName = value; } }
		public string getPreparerName()
		{
			return preparerName;
		}

		public void setPreparerName(string preparerName)
		{
			this.preparerName = preparerName;
		}

		public string PreparerPhone { get { return preparerPhone; } set { preparerPhone = value; } }
		public string getPreparerPhone()
		{
			return preparerPhone;
		}

		public void setPreparerPhone(string preparerPhone)
		{
			this.preparerPhone = preparerPhone;
		}

		public string PreparerPhoneExt { get { return preparerPhoneExt; } set { preparerPhoneExt = value; } }
		public string getPreparerPhoneExt()
		{
			return preparerPhoneExt;
		}

		public void setPreparerPhoneExt(string preparerPhoneExt)
		{
			this.preparerPhoneExt = preparerPhoneExt;
		}

		public string CellNo { get { return cellNo; } set { cellNo = value; } }
		public string getCellNo()
		{
			return cellNo;
		}

		public void setCellNo(string cellno)
		{
			cellNo = cellno;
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

		public string BondF { get { return bondF; } set { bondF = value; } }
		public string getBondF()
		{
			return bondF;
		}

		public void setBondF(string bondF)
		{
			this.bondF = bondF;
		}

		public string WorkStationId { get { return workStationId; } set { workStationId = value; } }
		/// <summary>
		/// Null strings are written as empty and others are trimmed, so a value with surrounding
		/// spaces reads back trimmed and a null reads back as "".
		/// </summary>
		public String getString()
		{
			String accString = "";
			DtoEncryptDecrypt encDes = new DtoEncryptDecrypt();
			try
			{
				accString += encDes.stringEncryption(Convert.ToString(getAccountNbr())) + "##";// 0
				accString += encDes.stringEncryption(Convert.ToString(getUID())) + "##";// 1
				accString += encDes.stringEncryption(Convert.ToString(getSrvcProviderId())) + "##";// 2
				accString += encDes.stringEncryption((getPreparerName() == null ? "" : getPreparerName().Trim())) + "##";// 3
				accString += encDes.stringEncryption((getPreparerPhone() == null ? "" : getPreparerPhone().Trim())) + "##";// 4
				accString += encDes.stringEncryption((getPreparerPhoneExt() == null ? "" : getPreparerPhoneExt().Trim())) + "##";// 5
				accString += encDes.stringEncryption((getPreparerFax() == null ? "" : getPreparerFax().Trim())) + "##";// 6
				accString += encDes.stringEncryption((getInternetAddr() == null ? "" : getInternetAddr().Trim())) + "##";// 7
				accString += encDes.stringEncryption((getCellNo() == null ? "" : getCellNo().Trim())) + "##";// 8
				accString += encDes.stringEncryption((getBondF() == null ? "" : getBondF().Trim())) + "##";// 9
				// Convert.ToString formats the DateTime with the current culture's general
				// pattern, and setObject reads it with Convert.ToDateTime, which also uses the
				// current culture. Writer and reader must share a culture. That pattern has no
				// fractional seconds, so those are lost on a round trip.
				accString += encDes.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";// 10
				accString += encDes.stringEncryption((getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim())) + "##";// 11
				// Read through the property because WorkStationId has no getter method.
				accString += encDes.stringEncryption((WorkStationId == null ? "" : WorkStationId.Trim())) + "##";// 12
			}
			catch (Exception e)
			{
				throw e;
			}
			return accString;
		}

	
		/// <summary>
		/// An exception from the helper or from a conversion reaches the caller, and fields
		/// assigned before the failure keep their new values.
		/// </summary>
		public void setObject(String accString)
		{
			// Must match the thirteen values getString writes.
			int totalstrings = 13;
			String[] arrayString = new String[totalstrings];
			DtoEncryptDecrypt encDes = new DtoEncryptDecrypt();
			try
			{
				arrayString = encDes.stringDecryption(accString, totalstrings);
				// Convert.ToInt32 returns 0 for a null part and throws FormatException for an
				// empty or non-numeric one.
				setAccountNbr(Convert.ToInt32(arrayString[0]));
				setUID(Convert.ToInt32(arrayString[1]));
				setSrvcProviderId(Convert.ToInt32(arrayString[2]));
				setPreparerName(arrayString[3]);
				setPreparerPhone(arrayString[4]);
				setPreparerPhoneExt(arrayString[5]);
				setPreparerFax(arrayString[6]);
				setInternetAddr(arrayString[7]);
				setCellNo(arrayString[8]);
				setBondF(arrayString[9]);
				// An empty part becomes DateTime.MinValue.
				setLastUpdTs(arrayString[10].Equals("") ? DateTime.MinValue : Convert.ToDateTime(arrayString[10]));
				setLastUpdUserid(arrayString[11]);
				WorkStationId = arrayString[12];
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns true only when accountNbr matches and the five preparer and internet-address
		/// strings match through StringUtil.equals. uid, srvcProviderId, reportSeqNbr, cellNo,
		/// bondF, the timestamp, the user id and the workstation are not compared. A null reportDto
		/// throws NullReferenceException at the first getter call.
		/// </summary>
		public bool equals(ODReportDto reportDto)
		{
			bool sameflag = false;
			// A null compared string is taken as empty, as getString writes it, and Trim is called
			// before comparing. Leading and trailing spaces do not affect the match.
			if (accountNbr == reportDto.getAccountNbr() && StringUtil.equals((preparerName ?? "").Trim(), (reportDto.getPreparerName() ?? "").Trim()) && StringUtil.equals((preparerPhone ?? "").Trim(), (reportDto.getPreparerPhone() ?? "").Trim()) && StringUtil.equals((preparerPhoneExt ?? "").Trim(), (reportDto.getPreparerPhoneExt() ?? "").Trim()) && StringUtil.equals((preparerFax ?? "").Trim(), (reportDto.getPreparerFax() ?? "").Trim()) && StringUtil.equals((internetAddr ?? "").Trim(), (reportDto.getInternetAddr() ?? "").Trim()))
			{
				sameflag = true;
			}
			return sameflag;
		}

	}

}
