/*
 * Carries one reporting service provider record and converts it to and from a single delimited
 * string. getString trims each text value and writes a null string or a DateTime.MinValue
 * timestamp as an empty value. It encrypts each value on its own through DtoEncryptDecrypt and
 * appends '##' after each of the 16 values. setObject passes such a string to stringDecryption
 * with a count of 16 and assigns the results by position, so both methods depend on the same field
 * order. equals compares the provider id and the thirteen other text fields, leaving out the two
 * last-update fields.
 */
using GenUtil.Util;
using System;
namespace GenUtil.Dto.OO
{
	public class IfReportingServiceDto
	{
		private int srvcProviderId;
		private string compName;
		private string contactName;
		private string internetAddr;
		private string rspPhone;
		private string rspPhoneExt;
		private string rspFax;
		private string rspAddrLine1;
		private string rspAddrLine2;
		private string rspCity;
		private string rspZip;
		private string rspJur;
		private string rspCounty;
		private string rspCountry;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		public int getSrvcProvId()
		{
			return this.srvcProviderId;
		}
		public void setSrvcProvId(int srvcProviderId)
		{
			this.srvcProviderId = srvcProviderId;
		}
		/// <summary>
		/// The getter joins the provider id and company name with a hyphen, so id 42 and name Acme
		/// give '42-Acme', and the setter discards whatever is assigned. A null company name yields
		/// '42-' because string concatenation treats null as empty.
		/// </summary>
		public string ProviderDet
		{
			get
			{
				return this.getSrvcProvId().ToString() + "-" + this.getCompName();
			}
			set
			{
			}
		}
		/// <summary>
		/// Shares srvcProviderId with getSrvcProvId and setSrvcProvId, so the id can be read or
		/// written through either route.
		/// </summary>
		public int ServProviderId
		{
			get
			{
				return this.srvcProviderId;
			}
			set
			{
				this.srvcProviderId = value;
			}
		}
		public string CompName
		{
			get
			{
				return this.compName;
			}
			set
			{
				this.compName = value;
			}
		}
		public string getCompName()
		{
			return this.compName;
		}
		public void setCompName(string compName)
		{
			this.compName = compName;
		}
		public string ContactName
		{
			get
			{
				return this.contactName;
			}
			set
			{
				this.contactName = value;
			}
		}
		public string getContactName()
		{
			return this.contactName;
		}
		public void setContactName(string contactName)
		{
			this.contactName = contactName;
		}
		public string InternetAddr
		{
			get
			{
				return this.internetAddr;
			}
			set
			{
				this.internetAddr = value;
			}
		}
		public string getInternetAddr()
		{
			return this.internetAddr;
		}
		public void setInternetAddr(string internetAddr)
		{
			this.internetAddr = internetAddr;
		}
		public DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}
		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}
		public void setLastUpdTs(DateTime lastUpdTs)
		{
			this.lastUpdTs = lastUpdTs;
		}
		public string LastUpdUserid
		{
			get
			{
				return this.lastUpdUserid;
			}
			set
			{
				this.lastUpdUserid = value;
			}
		}
		public string getLastUpdUserid()
		{
			return this.lastUpdUserid;
		}
		public void setLastUpdUserid(string lastUpdUserid)
		{
			this.lastUpdUserid = lastUpdUserid;
		}
		public string RspFax
		{
			get
			{
				return this.rspFax;
			}
			set
			{
				this.rspFax = value;
			}
		}
		public string getRspFax()
		{
			return this.rspFax;
		}
		public void setRspFax(string rspFax)
		{
			this.rspFax = rspFax;
		}
		public string RspPhone
		{
			get
			{
				return this.rspPhone;
			}
			set
			{
				this.rspPhone = value;
			}
		}
		public string getRspPhone()
		{
			return this.rspPhone;
		}
		public void setRspPhone(string rspPhone)
		{
			this.rspPhone = rspPhone;
		}
		public string RspPhoneExt
		{
			get
			{
				return this.rspPhoneExt;
			}
			set
			{
				this.rspPhoneExt = value;
			}
		}
		public string getRspPhoneExt()
		{
			return this.rspPhoneExt;
		}
		public void setRspPhoneExt(string rspPhoneExt)
		{
			this.rspPhoneExt = rspPhoneExt;
		}
		public string RspAddrLine1
		{
			get
			{
				return this.rspAddrLine1;
			}
			set
			{
				this.rspAddrLine1 = value;
			}
		}
		public string getRspAddrLine1()
		{
			return this.rspAddrLine1;
		}
		public void setRspAddrLine1(string rspAddrLine1)
		{
			this.rspAddrLine1 = rspAddrLine1;
		}
		public string RspAddrLine2
		{
			get
			{
				return this.rspAddrLine2;
			}
			set
			{
				this.rspAddrLine2 = value;
			}
		}
		public string getRspAddrLine2()
		{
			return this.rspAddrLine2;
		}
		public void setRspAddrLine2(string rspAddrLine2)
		{
			this.rspAddrLine2 = rspAddrLine2;
		}
		public string RspCity
		{
			get
			{
				return this.rspCity;
			}
			set
			{
				this.rspCity = value;
			}
		}
		public string getRspCity()
		{
			return this.rspCity;
		}
		public void setRspCity(string rspCity)
		{
			this.rspCity = rspCity;
		}
		public string RspJur
		{
			get
			{
				return this.rspJur;
			}
			set
			{
				this.rspJur = value;
			}
		}
		public string getRspJur()
		{
			return this.rspJur;
		}
		public void setRspJur(string rspJur)
		{
			this.rspJur = rspJur;
		}
		public string RspZip
		{
			get
			{
				return this.rspZip;
			}
			set
			{
				this.rspZip = value;
			}
		}
		public string getRspZip()
		{
			return this.rspZip;
		}
		public void setRspZip(string rspZip)
		{
			this.rspZip = rspZip;
		}
		public string RspCounty
		{
			get
			{
				return this.rspCounty;
			}
			set
			{
				this.rspCounty = value;
			}
		}
		public string getRspCounty()
		{
			return this.rspCounty;
		}
		public void setRspCounty(string rspCounty)
		{
			this.rspCounty = rspCounty;
		}
		public string RspCountry
		{
			get
			{
				return this.rspCountry;
			}
			set
			{
				this.rspCountry = value;
			}
		}
		public string getRspCountry()
		{
			return this.rspCountry;
		}
		public void setRspCountry(string rspCountry)
		{
			this.rspCountry = rspCountry;
		}
		/// <summary>
		/// Output order is id, company, contact, internet address, fax, phone, extension, address
		/// lines one and two, city, zip, country, jurisdiction, county, timestamp and user id. The
		/// fax comes before the phone here, unlike in the field declarations, and setObject reads
		/// the values back in exactly this order.
		/// </summary>
		public string getString()
		{
			int co = 10;
			string a = "";
			string[] array = new string[co];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// The int id is always written as its decimal text, so it is never empty and
				// int.Parse in setObject can read it back.
				a = a + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getSrvcProvId())) + "##";
				// Null becomes an empty string before encryption, so a null field and an empty
				// field produce the same output, and setObject restores both as an empty string
				// rather than null.
				a = a + dtoEncryptDecrypt.stringEncryption((this.getCompName() == null) ? "" : this.getCompName().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getContactName() == null) ? "" : this.getContactName().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getInternetAddr() == null) ? "" : this.getInternetAddr().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspFax() == null) ? "" : this.getRspFax().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspPhone() == null) ? "" : this.getRspPhone().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspPhoneExt() == null) ? "" : this.getRspPhoneExt().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspAddrLine1() == null) ? "" : this.getRspAddrLine1().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspAddrLine2() == null) ? "" : this.getRspAddrLine2().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspCity() == null) ? "" : this.getRspCity().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspZip() == null) ? "" : this.getRspZip().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspCountry() == null) ? "" : this.getRspCountry().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspJur() == null) ? "" : this.getRspJur().Trim()) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getRspCounty() == null) ? "" : this.getRspCounty().Trim()) + "##";
				// An unset timestamp, DateTime.MinValue, is written as an empty value, and
				// setObject maps an empty value back to MinValue, so the unset state survives the
				// round trip.
				a = a + dtoEncryptDecrypt.stringEncryption((this.getLastUpdTs() == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
				a = a + dtoEncryptDecrypt.stringEncryption((this.getLastUpdUserid() == null) ? "" : this.getLastUpdUserid().Trim()) + "##";
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return a;
		}
		/// <summary>
		/// Rebuilds every field from a string produced by getString. fields[i] must be the i-th
		/// value that getString wrote, so any change to the write order has to be mirrored here.
		/// </summary>
		public void setObject(string accString)
		{
			int fieldCount = 16;
			string[] fields = new string[fieldCount];
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				fields = dtoEncryptDecrypt.stringDecryption(accString, fieldCount);
				// int.Parse throws FormatException if the first value is empty or not a whole
				// number; because it runs first, a malformed id leaves every field of this object
				// unchanged.
				this.setSrvcProvId(int.Parse(fields[0]));
				// Text values are assigned as decoded, with no trimming and no mapping of empty to
				// null; getString already trimmed them on the way out.
				this.setCompName(fields[1]);
				this.setContactName(fields[2]);
				this.setInternetAddr(fields[3]);
				this.setRspFax(fields[4]);
				this.setRspPhone(fields[5]);
				this.setRspPhoneExt(fields[6]);
				this.setRspAddrLine1(fields[7]);
				this.setRspAddrLine2(fields[8]);
				this.setRspCity(fields[9]);
				this.setRspZip(fields[10]);
				this.setRspCountry(fields[11]);
				this.setRspJur(fields[12]);
				this.setRspCounty(fields[13]);
				// An empty value becomes DateTime.MinValue; any other value is handed to
				// StringUtil.ConvertToDateTime, while getString formats it with
				// StringUtil.DateTimeToString.
				this.setLastUpdTs(string.Equals(fields[14], "") ? DateTime.MinValue : StringUtil.ConvertToDateTime(fields[14]));
				this.setLastUpdUserid(fields[15]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// The argument must not be null, and each of the thirteen text fields must be non-null on
		/// both objects, because the getters and Trim are called on them directly. Each of those
		/// fields is trimmed on both sides before StringUtil.equals compares them, so 'Acme ' and
		/// 'Acme' count as equal. lastUpdTs and lastUpdUserid are not compared, so two records that
		/// differ only in when or by whom they were last changed are equal.
		/// </summary>
		public bool equals(IfReportingServiceDto reportSerDto)
		{
			bool result = false;
			if (this.srvcProviderId == reportSerDto.getSrvcProvId() && StringUtil.equals(this.compName.Trim(), reportSerDto.getCompName().Trim()) && StringUtil.equals(this.contactName.Trim(), reportSerDto.getContactName().Trim()) && StringUtil.equals(this.internetAddr.Trim(), reportSerDto.getInternetAddr().Trim()) && StringUtil.equals(this.rspPhone.Trim(), reportSerDto.getRspPhone().Trim()) && StringUtil.equals(this.rspPhoneExt.Trim(), reportSerDto.getRspPhoneExt().Trim()) && StringUtil.equals(this.rspFax.Trim(), reportSerDto.getRspFax().Trim()) && StringUtil.equals(this.rspAddrLine1.Trim(), reportSerDto.getRspAddrLine1().Trim()) && StringUtil.equals(this.rspAddrLine2.Trim(), reportSerDto.getRspAddrLine2().Trim()) && StringUtil.equals(this.rspCity.Trim(), reportSerDto.getRspCity().Trim()) && StringUtil.equals(this.rspZip.Trim(), reportSerDto.getRspZip().Trim()) && StringUtil.equals(this.rspCountry.Trim(), reportSerDto.getRspCountry().Trim()) && StringUtil.equals(this.rspJur.Trim(), reportSerDto.getRspJur().Trim()) && StringUtil.equals(this.rspCounty.Trim(), reportSerDto.getRspCounty().Trim()))
			{
				result = true;
			}
			return result;
		}
	}
}
