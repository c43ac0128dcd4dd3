/*
 * Holds one permit address record and turns it into a single text string and back. getString trims
 * each of 18 values, passes each through DtoEncryptDecrypt.stringEncryption and appends '##' after
 * each, in a fixed order. setObject hands the whole string and the count 18 to stringDecryption
 * and reads the returned entries back in that same order, so the two methods must change together.
 * Each value can be reached through a get/set method pair and through a property, and both share
 * one backing field. equals compares only the postal parts of two addresses and ignores
 * surrounding blanks.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.OO
{
	public class PermitAddressDto : IftaBaseDto
	{
		private int accountNbr;
		private string appInd;
		/// <summary>
		/// Backs both getTypeInd/setTypeInd and the AddTypeInd property.
		/// </summary>
		private string AddtypeInd;
		/// <summary>
		/// serviceTs is the only value written with its binary form as well as its text, so it
		/// comes back from setObject with the exact same ticks and Kind.
		/// </summary>
		private DateTime serviceTs;
		private short fltExpYear;
		private short fltExpMnth;
		private string lineOne;
		private string lineTwo;
		private string cityCd;
		private string cityDesc;
		private string juris;
		private string zip;
		private short fltNbr;
		private string countyCode;
		private string countyDesc;
		private DateTime lastUpdTs;
		private string lastUpdUserId;
		/// <summary>
		/// state, country and countyDesc are not part of the string built by getString, so
		/// setObject leaves whatever values they already hold.
		/// </summary>
		private string state;
		private string country;
		private string validAddInd;
		private string officeId;

		public string getCountry()
		{
			return this.country;
		}

		public void setCountry(string country)
		{
			this.country = country;
		}

		public string Country
		{
			get
			{
				return this.country;
			}
			set
			{
				this.country = value;
			}
		}

		public string getCityDesc()
		{
			return this.cityDesc;
		}

		public void setCityDesc(string value)
		{
			this.cityDesc = value;

		}
		public string CityDesc
		{
			get
			{
				return this.cityDesc;
			}
			set
			{
				this.cityDesc = value;
			}
		}

		public string getLineOne()
		{
			return this.lineOne;
		}

		public void setLineOne(string value)
		{
			this.lineOne = value;
		}

		/// <summary>
		/// Line1, Line2, ZIP and JUR are property names over lineOne, lineTwo, zip and juris;
		/// setting the property or calling the matching set method changes the same field.
		/// </summary>
		public string Line1
		{

			get
			{
				return this.lineOne;
			}
			set
			{
				this.lineOne = value;
			}

		}


		public string getLineTwo()
		{
			return this.lineTwo;
		}

		public void setLineTwo(string value)
		{
			this.lineTwo = value;
		}

		public string Line2
		{

			get
			{
				return this.lineTwo;
			}
			set
			{
				this.lineTwo = value;
			}

		}

		public string getState()
		{
			return this.state;
		}

		public void setState(string value)
		{
			this.state = value;
		}
		public string State
		{

			get
			{
				return this.state;
			}
			set
			{
				this.state = value;
			}

		}


		public string getZip()
		{
			return this.zip;
		}

		public void setZip(string value)
		{
			this.zip = value;
		}
		public string ZIP
		{

			get
			{
				return this.zip;
			}
			set
			{
				this.zip = value;
			}

		}

		public int getAccountNbr()
		{
			return this.accountNbr;
		}
		public void setAccountNbr(int value)
		{
			this.accountNbr = value;
		}
		public int AccountNbr
		{
			get
			{
				return this.accountNbr;
			}
			set
			{
				this.accountNbr = value;
			}
		}

		public string getAppInd()
		{
			return this.appInd;
		}
		public void setAppInd(string value)
		{
			this.appInd = value;
		}
		public string AppInd
		{
			get
			{
				return this.appInd;
			}
			set
			{
				this.appInd = value;
			}
		}

		public string getCityCd()
		{
			return this.cityCd;
		}

		public void setCityCd(string value)
		{
			this.cityCd = value;
		}
		public string CityCd
		{
			get
			{
				return this.cityCd;
			}
			set
			{
				this.cityCd = value;
			}
		}
		public string getCountyCode()
		{
			return this.countyCode;
		}
		public void setCountyCode(string value)
		{
			this.countyCode = value;
		}
		public string CountyCode
		{
			get
			{
				return this.countyCode;
			}
			set
			{
				this.countyCode = value;
			}
		}

		public string getCountyDesc()
		{
			return this.countyDesc;
		}
		public void setCountyDesc(string CountyDesc)
		{
			this.countyDesc = CountyDesc;
		}
		public string CountyDesc
		{
			get
			{
				return this.countyDesc;
			}
			set
			{
				this.countyDesc = value;
			}
		}

		public short getFltExpMnth()
		{
			return this.fltExpMnth;
		}
		public void setFltExpMnth(short value)
		{
			this.fltExpMnth = value;
		}
		public short FltExpMonth
		{
			get
			{
				return this.fltExpMnth;
			}
			set
			{
				this.fltExpMnth = value;
			}
		}


		public short getFltExpYear()
		{
			return this.fltExpYear;
		}

		public void setFltExpYear(short value)
		{
			this.fltExpYear = value;
		}

		public short FltExpYear
		{
			get
			{
				return this.fltExpYear;
			}
			set
			{
				this.fltExpYear = value;
			}
		}

		public short getFltNbr()
		{
			return this.fltNbr;
		}
		public void setFltNbr(short value)
		{
			this.fltNbr = value;
		}
		public short FltNbr
		{
			get
			{
				return this.fltNbr;
			}
			set
			{
				this.fltNbr = value;
			}
		}

		public string getJuris()
		{
			return this.juris;
		}
		public void setJuris(string value)
		{
			this.juris = value;
		}

		public string JUR
		{
			get
			{
				return this.juris;
			}
			set
			{
				this.juris = value;
			}
		}

		public DateTime getLastUpdTs()
		{
			return this.lastUpdTs;
		}
		public void setLastUpdTs(DateTime date)
		{
			this.lastUpdTs = date;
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

		public string getLastUpdUserId()
		{
			return this.lastUpdUserId;
		}
		public void setLastUpdUserId(string value)
		{
			this.lastUpdUserId = value;
		}
		public string LastUpdUserId
		{
			get
			{
				return this.lastUpdUserId;
			}
			set
			{
				this.lastUpdUserId = value;
			}
		}

		public DateTime getServiceTs()
		{
			return this.serviceTs;
		}
		public void setServiceTs(DateTime date)
		{
			this.serviceTs = date;
		}
		public DateTime ServiceTs
		{
			get
			{
				return this.serviceTs;
			}
			set
			{
				this.serviceTs = value;
			}
		}

		public string getTypeInd()
		{
			return this.AddtypeInd;
		}
		public void setTypeInd(string value)
		{
			this.AddtypeInd = value;
		}
		public string AddTypeInd
		{
			get
			{
				return this.AddtypeInd;
			}
			set
			{
				this.AddtypeInd = value;
			}
		}


		public string ValidAddInd
		{
			get
			{
				return validAddInd;
			}
			set
			{
				validAddInd = value;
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
		/// <summary>
		/// A null string is written as an empty field, and numbers are written with
		/// Convert.ToString. Every field, including the last, is followed by '##'. For example,
		/// accountNbr 42 gives the stringEncryption output for '42' and then '##' at the start of
		/// the result.
		/// </summary>
		public string getString()
		{
			string value = "";
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
			// The order of the appends below is the order setObject reads back. serviceTs is
			// written as its text, then '~', then its ToBinary number. juris is written only when
			// its trimmed value has at least two characters and is cut to its first two, so 'TXA'
			// gives 'TX' and 'T' gives an empty field. A lastUpdTs equal to DateTime.MinValue is
			// written as an empty field.
			try
			{
				//accountNbr (numeric)
				value = encryptDecrypt.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";

				//appInd (String)
				value += encryptDecrypt.stringEncryption(this.getAppInd() == null ? "" : this.getAppInd().Trim()) + "##";
				//AddtypeInd (String)
				value += encryptDecrypt.stringEncryption(this.getTypeInd() == null ? "" : this.getTypeInd().Trim()) + "##";
				//serviceTs (String)
				value += encryptDecrypt.stringEncryption(this.getServiceTs().ToString() + "~" + this.getServiceTs().ToBinary().ToString()) + "##";
				//fltExpYear (String)
				value += encryptDecrypt.stringEncryption(Convert.ToString(this.getFltExpYear())) + "##";
				//fltExpMnth (String)
				value += encryptDecrypt.stringEncryption(Convert.ToString(this.getFltExpMnth())) + "##";
				//lineOne (String)
				value += encryptDecrypt.stringEncryption(this.getLineOne() == null ? "" : this.getLineOne().Trim()) + "##";
				//lineTwo (String)
				value += encryptDecrypt.stringEncryption(this.getLineTwo() == null ? "" : this.getLineTwo().Trim()) + "##";
				//cityCd (String)
				value += encryptDecrypt.stringEncryption(this.getCityCd() == null ? "" : this.getCityCd().Trim()) + "##";
				//cityDesc (String)
				value += encryptDecrypt.stringEncryption(this.getCityDesc() == null ? "" : this.getCityDesc().Trim()) + "##";
				//juris (String)
				value += encryptDecrypt.stringEncryption((this.getJuris() == null || this.getJuris().Trim().Length < 2) ? "" : this.getJuris().Substring(0, 2)) + "##";
				//zip (String)
				value += encryptDecrypt.stringEncryption(this.getZip() == null ? "" : this.getZip().Trim()) + "##";
				//fltNbr (Numeric)
				value += encryptDecrypt.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
				//countyCode (String)
				value += encryptDecrypt.stringEncryption(this.getCountyCode() == null ? "" : this.getCountyCode().Trim()) + "##";
				//lastUpdTs (String)
				value += encryptDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : this.getLastUpdTs().ToString()) + "##";
				//lastUpdUserId (String)
				value += encryptDecrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : this.getLastUpdUserId().Trim()) + "##";
				//validAddInd (String)
				value += encryptDecrypt.stringEncryption(this.ValidAddInd == null ? "" : this.ValidAddInd.Trim()) + "##";
				//officeId (String)
				value += encryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
			}
			catch (Exception gu)
			{
				throw gu;
			}
			return value;
		}


		/// <summary>
		/// Rebuilds this object from a string made by getString and reads the entries with a
		/// running index i in the order they were written. An empty string entry becomes null,
		/// except for ValidAddInd and OfficeId. An empty or non-numeric entry for a number makes
		/// int.Parse or Convert.ToInt16 throw, and the exception propagates with the fields read so
		/// far already set.
		/// </summary>
		public void setObject(string addString)
		{
			int size = 18;
			string[] record = new string[size];
			int i = 0;
			DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
			try
			{
				// The returned array replaces the one allocated above. Reads go up to index 17, so
				// it needs at least 18 entries, or an index past its end throws.
				record = encryptDecrypt.stringDecryption(addString, size);
				//accountNbr (int)
				this.setAccountNbr(int.Parse(record[i++]));
				//appInd (String)
				this.setAppInd(record[i].Equals("") ? null : record[i]);
				// i is advanced on its own line because the conditional above reads record[i]
				// twice.
				i++;
				//AddtypeInd (String)
				this.setTypeInd(record[i].Equals("") ? null : record[i]);
				i++;
				//serviceTs (Datetime)
				if (record[i].Trim() != "")
				{
					// record[3] is the same entry as record[i] here, because i has reached 3. When
					// the entry has the 'text~binary' form from getString, its binary half goes to
					// DateTime.FromBinary. Otherwise the whole entry is parsed as date text with
					// Convert.ToDateTime.
					if (record[3].Split('~').Length == 2)
					{
						this.setServiceTs(DateTime.FromBinary(Convert.ToInt64(record[i].Split('~')[1])));
					}
					else
					{
						this.setServiceTs(Convert.ToDateTime(record[i]));
					}
				}
				else
				{
					// A blank entry maps back to DateTime.MinValue, the value an unset DateTime
					// field holds.
					this.setServiceTs(DateTime.MinValue);
				}
				i++;
				//fltExpYear (short)
				this.setFltExpYear(Convert.ToInt16(record[i++]));
				//fltExpMnth (short)
				this.setFltExpMnth(Convert.ToInt16(record[i++]));
				//lineOne (String)
				this.setLineOne(record[i].Equals("") ? null : record[i]);
				i++;
				//lineTwo (String)
				this.setLineTwo(record[i].Equals("") ? null : record[i]);
				i++;
				//cityCd (String)
				this.setCityCd(record[i].Equals("") ? null : record[i]);
				i++;
				//cityDesc (String)
				this.setCityDesc(record[i].Equals("") ? null : record[i]);
				i++;
				//juris (String)
				this.setJuris(record[i].Equals("") ? null : record[i]);
				// juris comes back as at most the two characters getString kept.
				i++;
				//zip (String)
				this.setZip(record[i].Equals("") ? null : record[i]);
				i++;
				//fltNbr (short)
				this.setFltNbr(Convert.ToInt16(record[i++]));
				//countyCode (String)
				this.setCountyCode(record[i].Equals("") ? null : record[i]);
				i++;
				//lastUpdTs (Datetime)
				this.setLastUpdTs(record[i].Equals("") ? DateTime.MinValue : Convert.ToDateTime(record[i]));
				i++;
				//lastUpdUserId (String)
				this.setLastUpdUserId(record[i].Equals("") ? null : record[i]);
				i++;
				// These two keep an empty entry as empty text rather than null, unlike the string
				// fields above.
				ValidAddInd = record[i++];
				OfficeId = record[i++];
			}
			catch (Exception gr)
			{
				throw gr;
			}
		}

		/// <summary>
		/// Returns true only when o is exactly a PermitAddressDto, so a subclass instance never
		/// matches. Both line fields, the city code and description, the county code, juris and zip
		/// must also match; account, dates, state and country are not compared. Because the name is
		/// lower case, it does not override object.Equals, so collections and == do not use it.
		/// </summary>
		public bool equals(object o)
		{
			bool value = false;
			if (o != null && o.GetType() == typeof(PermitAddressDto))
			{
				PermitAddressDto address = (PermitAddressDto)o;
				// Every compared field is trimmed, and a null field is compared as an empty string.
				if (sameText(this.getLineOne(), address.getLineOne()) &&
					sameText(this.getLineTwo(), address.getLineTwo()) &&
					sameText(this.getCityCd(), address.getCityCd()) &&
					sameText(this.getCityDesc(), address.getCityDesc()) &&
					sameText(this.getCountyCode(), address.getCountyCode()) &&
					sameText(this.getJuris(), address.getJuris()) &&
					sameText(this.getZip(), address.getZip())
				   )
				{
					value = true;
				}
			}
			return value;
		}

		private static bool sameText(string a, string b)
		{
			// Each side is trimmed and null is read as empty, then the two are compared ordinally
			// and case-sensitively. For example, null and '  ' match, but 'Main St' and 'MAIN ST'
			// do not.
			return (a == null ? "" : a.Trim()).Equals(b == null ? "" : b.Trim());
		}
	}




}
