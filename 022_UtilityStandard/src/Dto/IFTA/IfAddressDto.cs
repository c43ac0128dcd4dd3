/*
 * Carries one address record for an account: street lines, city, county, jurisdiction and ZIP,
 * plus service, fleet-expiry and audit fields. Each field is reachable through a get/set method
 * pair and a property that read and write the same private field, so the two views never differ.
 * getString packs 18 fields into one string, encrypting each separately with DtoEncryptDecrypt and
 * ending each with "##". setObject reads such a string back by position in the same order, and
 * equals compares only the address parts.
 */
#region

using System;
using System.Globalization;
using Utility.Standard.Util;
#endregion


namespace Utility.Standard.Dto.IFTA
{
	/// <summary>
	/// Summary description for IfAddressDto.
	/// </summary>
	public class IfAddressDto : IftaBaseDto
	{
		public string getCountry()
		{
			return country;
		}
		public void setCountry(string country)
		{
			this.country = country;
		}

		public string Country
		{
			get
			{
				return country;
			}
			set
			{
				country = value;
			}
		}
    
		/// <summary>
		/// Property of accountNbr
		/// </summary>
		private int accountNbr ;

		/// <summary>
		/// Property of appInd
		/// </summary>
		private string appInd ;

		/// <summary>
		/// Property of typeInd
		/// </summary>
		private string typeInd ;

		/// <summary>
		/// Property of serviceTs
		/// </summary>
		private DateTime serviceTs ;

		/// <summary>
		/// Property of fltExpYear
		/// </summary>
		private short fltExpYear ;

		/// <summary>
		/// Property of fltExpMnth
		/// </summary>
		private short fltExpMnth ;

		/// <summary>
		/// Property of lineOne
		/// </summary>
		private string lineOne ;

		/// <summary>
		/// Property of lineTwo
		/// </summary>
		private string lineTwo ;

		/// <summary>
		/// Property of cityCd
		/// </summary>
		private string cityCd ;
        
		/// <summary>
		/// Property of cityDesc
		/// </summary>
		private string cityDesc ;

		/// <summary>
		/// Property of juris
		/// </summary>
		private string juris ;

		/// <summary>
		/// Property of zip
		/// </summary>
		private string zip ;

		/// <summary>
		/// Property of fltNbr
		/// </summary>
		private short fltNbr ;

		

		/// <summary>
		/// Property of countyCode
		/// </summary>
		private string countyCode ;

		/// <summary>
		/// Property of CountyDesc
		/// </summary>
		private string  countyDesc ;

		/// <summary>
		/// Property of lastUpdTs
		/// </summary>
		private DateTime lastUpdTs ;

		/// <summary>
		/// Property of lastUpdUserId
		/// </summary>
		private string  lastUpdUserId ;
 
		
		/// <summary>
		/// country and countyDesc are not among the fields getString writes, so an object rebuilt
		/// by setObject keeps whatever values these held before the call.
		/// </summary>
		private string  country ;

		// added to include ValidAddress Field in this class
		private string  validAddressInd ;
    		
		/// <summary>
		/// The empty constructor leaves strings null, numbers zero and dates at DateTime.MinValue.
		/// getString turns those null strings into empty text, but equals throws on them.
		/// </summary>
		public IfAddressDto() 
		{
		}


		//..CityDesc
		public string getCityDesc()
		{
			return cityDesc;
		}

		public void setCityDesc(string	value)
		{
			cityDesc =value;
		}

		public string CityDesc
		{
			get
			{
				return cityDesc;
			}
			set
			{
				cityDesc = value;
			}
		}
        
        //..LineOne
		public string getLineOne()
		{
			return lineOne;
		}

		public void setLineOne(string	value)
		{
			lineOne =value;
		}

		/// <summary>
		/// Line1 is the property name for lineOne, beside getLineOne and setLineOne; Line2, ZIP,
		/// FltExpMonth and JUR below are named differently from their fields in the same way.
		/// </summary>
		public string Line1
		{
			get
			{
				return lineOne;
			}
			set
			{
				lineOne = value;
			}
		}

        //..LineTwo
		public string getLineTwo()
		{
			return lineTwo;
		}

		public void setLineTwo(string	value)
		{
			lineTwo =value;
		}

		public string Line2
		{
			get
			{
				return lineTwo;
			}
			set
			{
				lineTwo = value;
			}
		}

        //..Zip
		public string getZip()
		{
			return zip;
		}

		public void setZip(string	value)
		{
			zip =value;
		}

		public string ZIP
		{
			get
			{
				return zip;
			}
			set
			{
				zip = value;
			}
		}
        
		//..AccountNumber
		public int getAccountNbr()
		{
			return accountNbr;
		}

		public void setAccountNbr(int	value)
		{
			accountNbr =value;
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


		//..AppInd
		public string getAppInd()
		{
			return appInd;
		}

		public void setAppInd(string	value)
		{
			appInd =value;
		}

		public string AppInd
		{
			get
			{
				return appInd;
			}
			set
			{
				appInd = value;
			}
		}

        //..CityCd
		public string getCityCd()
		{
			return cityCd;
		}

		public void setCityCd(string	value)
		{
			cityCd =value;
		}

		public string CityCd
		{
			get
			{
				return cityCd;
			}
			set
			{
				cityCd = value;
			}
		}

        //..CountyCode
		public string getCountyCode()
		{
			return countyCode;
		}

		public void setCountyCode(string	value)
		{
			countyCode =value;
		}

		public string CountyCode
		{
			get
			{
				return countyCode;
			}
			set
			{
				countyCode = value;
			}
		}

        //..CountyDesc
		public string getCountyDesc()
		{
			return countyDesc;
		}

		public void setCountyDesc(string CountyDesc )
		{
			countyDesc =CountyDesc;
		}

		public string CountyDesc
		{
			get
			{
				return countyDesc;
			}
			set
			{
				countyDesc = value;
			}
		}

        //..FltExpMnth
		public short getFltExpMnth()
		{
			return fltExpMnth;
		}

		public void setFltExpMnth(short	value)
		{
			fltExpMnth =value;
		}

		public short FltExpMonth
		{
			get
			{
				return fltExpMnth;
			}
			set
			{
				fltExpMnth = value;
			}
		}

        //..FltExpYear
		public short getFltExpYear()
		{
			return fltExpYear;
		}

		public void setFltExpYear(short	value)
		{
			fltExpYear =value;
		}

		public short FltExpYear
		{
			get
			{
				return fltExpYear;
			}
			set
			{
				fltExpYear = value;
			}
		}

        //..FltNbr
		public short getFltNbr()
		{
			return fltNbr;
		}

		public void setFltNbr(short	value)
		{
			fltNbr =value;
		}

		public short FltNbr
		{
			get
			{
				return fltNbr;
			}
			set
			{
				fltNbr = value;
			}
		}

        //..Jurisdiction
		public string getJuris()
		{
			return juris;
		}

		public void setJuris(string	value)
		{
			juris =value;
		}

		public string JUR
		{
			get
			{
				return juris;
			}
			set
			{
				juris = value;
			}
		}

        //..LastUpdTs
		public DateTime getLastUpdTs()
		{
			return lastUpdTs;
		}

		public void setLastUpdTs(DateTime date )
		{
			lastUpdTs =date;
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

        //..LastUpdUserId
		public string getLastUpdUserId()
		{
			return lastUpdUserId;
		}

		public void setLastUpdUserId(string	value)
		{
			lastUpdUserId =value;
		}

		public string LastUpdUserId
		{
			get
			{
				return lastUpdUserId;
			}
			set
			{
				lastUpdUserId = value;
			}
		}

        //..ServiceTs
		public DateTime getServiceTs()
		{
			return serviceTs;
		}

		public void setServiceTs(DateTime date )
		{
			serviceTs =date;
		}

		public DateTime ServiceTs
		{
			get
			{
				return serviceTs;
			}
			set
			{
				serviceTs = value;
			}
		}
        
		//..TypeInd
		public string getTypeInd()
		{
			return typeInd;
		}

		public void setTypeInd(string	value)
		{
			typeInd =value;
		}

		public string TypeInd
		{
			get
			{
				return typeInd;
			}
			set
			{
				typeInd = value;
			}
		}

		// added to include ValidAddress Field in this class
		public string getValidAddressInd()
		{
			return validAddressInd;
		}
		public void setValidAddressInd(string validAddressInd)
		{
			this.validAddressInd = validAddressInd;
		}	
        
		public string ValidAddressInd
		{
			get
			{
				return validAddressInd;
			}
			set
			{
				validAddressInd = value;
			}
		}
		

		/// <summary>
		/// Property of uid1
		/// </summary>
		private int uid1 ;


		//..Uid1
		public int getUid1()
		{
			return uid1;
		}

		public void setUid1(int uid1)
		{
			this.uid1 = uid1;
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

		//..GetString
		public string getString()
		{
			string addressString	="";

			// Each field is encrypted on its own and the "##" separator is appended outside the
			// encrypted text.
			DtoEncryptDecrypt	crypt = new DtoEncryptDecrypt();
			try
			{
				// Numbers go in as their decimal text, and strings are trimmed with null written
				// as empty, so leading or trailing spaces do not survive a round trip.
				addressString		= crypt.stringEncryption(Convert.ToString(getAccountNbr()))+"##";
				addressString		+= crypt.stringEncryption(getAppInd()==null?"":getAppInd().Trim())+"##";
				addressString		+= crypt.stringEncryption(getTypeInd()==null?"":getTypeInd().Trim())+"##";
				// ServiceTs is written as the Int64 from ToBinary, which keeps both ticks and
				// Kind; this method always writes a number here, never empty text.
				addressString		+= crypt.stringEncryption(getServiceTs().ToBinary().ToString() )+"##";
				addressString		+= crypt.stringEncryption(Convert.ToString(getFltExpYear()))+"##";
				addressString		+= crypt.stringEncryption(Convert.ToString(getFltExpMnth()))+"##";
				addressString		+= crypt.stringEncryption(getLineOne()== null?"":getLineOne().Trim())+"##";
				addressString		+= crypt.stringEncryption(getLineTwo()==null?"":getLineTwo().Trim())+"##";
				addressString		+= crypt.stringEncryption(getCityCd()==null?"":getCityCd().Trim())+"##";
				addressString		+= crypt.stringEncryption(getCityDesc()==null?"":getCityDesc().Trim())+"##";
				// Only the first two characters of the jurisdiction are kept, and a trimmed value
				// shorter than two goes in as empty; both the length test and the Substring use
				// the trimmed value.
				addressString		+= crypt.stringEncryption(getJuris()==null ? "" : getJuris().Trim().Length>=2? getJuris().Trim().Substring(0,2):"")+"##";
				addressString		+= crypt.stringEncryption(getZip()==null?"":getZip().Trim())+"##";
				addressString		+= crypt.stringEncryption(Convert.ToString(getFltNbr()))+"##";
				addressString		+= crypt.stringEncryption(getCountyCode()==null?"":getCountyCode().Trim())+"##";
				// An unset LastUpdTs (DateTime.MinValue) goes in as empty, and setObject turns
				// empty back into MinValue; any other value is written in the round-trip format,
				// so setObject restores its ticks and kind.
				addressString		+= crypt.stringEncryption(getLastUpdTs()== DateTime.MinValue ? "" : getLastUpdTs().ToString("o")   )+"##";
				addressString		+= crypt.stringEncryption(getLastUpdUserId()==null?"":getLastUpdUserId().Trim())+"##";
				addressString		+= crypt.stringEncryption(getValidAddressInd()==null?"":getValidAddressInd().Trim())+"##";
				// Every token, including this last one, ends with "##", so the whole string ends
				// with the separator.
				addressString		+= crypt.stringEncryption(Convert.ToString(getUid1()))+"##";
			}
			catch(Exception e)
			{
				throw e;
			}
			return addressString;		
		}//..End GetString

        //..SetObject
		public void setObject( string addString )
		{
			// The count must equal the 18 fields getString writes, and indexes 0 to 17 follow the
			// same order. Adding a field means changing both methods and this number together.
			int arrLength         = 18;
			string[] tokenData		= new string[arrLength] ;
			DtoEncryptDecrypt		crypt = new DtoEncryptDecrypt();

			try
			{
				// The array returned by stringDecryption replaces the one allocated above.
				tokenData = crypt.stringDecryption( addString , arrLength );

				// Numeric tokens are parsed strictly, so an empty or non-numeric token throws.
				// Because fields are set one by one, a throw part-way leaves the earlier fields
				// already overwritten when the exception is rethrown.
				this.setAccountNbr( Int32.Parse (tokenData	[0]));
				this.setAppInd( 	tokenData	[1]);
				this.setTypeInd( 	tokenData	[2]);
				// FromBinary restores the ticks and kind that getString stored with ToBinary.
				this.setServiceTs(	tokenData	[3].Equals("")?DateTime.MinValue : DateTime.FromBinary(Convert.ToInt64(tokenData	[3])));
				this.setFltExpYear(Convert.ToInt16(tokenData	[4]));
				this.setFltExpMnth(Convert.ToInt16(tokenData	[5]));
				this.setLineOne( 	tokenData	[6]);
				this.setLineTwo( 	tokenData	[7]);
				this.setCityCd( 	tokenData	[8]);
				this.setCityDesc( 	tokenData	[9]);
				// Juris comes back as at most the two characters getString kept.
				this.setJuris( 	tokenData	[10]);
				this.setZip( 	tokenData	[11]);
				this.setFltNbr(Convert.ToInt16(tokenData	[12]));
				this.setCountyCode( 	tokenData	[13]);
				this.setLastUpdTs(		tokenData	[14].Equals("")?DateTime.MinValue : DateTime.Parse(tokenData	[14], null, DateTimeStyles.RoundtripKind));
				this.setLastUpdUserId( 	tokenData	[15]);
				this.setValidAddressInd( tokenData	[16]);
				this.setUid1(Convert.ToInt32(tokenData	[17]));

			}
			catch(Exception e)
			{
				throw e;
			}
		}//..End SetObject

		/// <summary>
		/// This lowercase equals is a separate method, not an override of object.Equals, so
		/// collections and == do not use it. The type test is exact, so an instance of a subclass
		/// never matches.
		/// </summary>
		public bool equals(object o)
		{
			bool flag = false;
			if(o != null && o.GetType() == typeof(IfAddressDto))
			{
				if(o != null)
				{
					// Only lineOne, lineTwo, cityCd, cityDesc, countyCode, juris and zip are
					// compared, trimmed and case-sensitive; account, dates, fleet fields and
					// country are ignored. A null in any of those seven fields on either object
					// throws NullReferenceException instead of returning false.
					if(this.getLineOne().Trim().Equals(((IfAddressDto)o).getLineOne().Trim()) &&
						this.getLineTwo().Trim().Equals(((IfAddressDto)o).getLineTwo().Trim()) &&
						this.getCityCd().Trim().Equals(((IfAddressDto)o).getCityCd().Trim()) &&
						this.getCityDesc().Trim().Equals(((IfAddressDto)o).getCityDesc().Trim()) &&
						this.getCountyCode().Trim().Equals(((IfAddressDto)o).getCountyCode().Trim()) &&
						this.getJuris().Trim().Equals(((IfAddressDto)o).getJuris().Trim()) &&
						this.getZip().Trim().Equals(((IfAddressDto)o).getZip().Trim()))
					{

						flag = true;

					}
				}

			}

			return flag;
		}


	}//..End Class
}//..End Namespace
