/*
 * Holds the details of one jurisdiction as plain values with no logic of their own: codes, flags,
 * address, contact numbers and timestamps. Most fields are reachable both through a property and
 * through a get/set method pair that share one private field, so a value set one way is read back
 * the other. The class is marked Serializable, so its instance fields take part in .NET runtime
 * serialization.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto{
[Serializable]
 public class JurisdictionDto
 {
		GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(JurisdictionDto));
		/// <summary>
		/// An auto-property with its own hidden field, separate from jurSrvcTimeStamp, and with no
		/// get/set method pair.
		/// </summary>
		public DateTime wgtSrvcTs {get; set;}
	private String	jurisdiction;
	private String	juriCode;
	private String 	baseJuriFlag;
	/// <summary>
	/// The maximum gross weight is held as a String rather than a number, so any parsing or range
	/// check is left to callers.
	/// </summary>
	private String jurisMaxGrossWeight;
	private String countryCode;
	private String addressLine1;
	private String addressLine2;
	private String jurCity;
	private String jurZip;
	/// <summary>
	/// Holds DateTime.MinValue until set through JurSrvcTimeStamp or the DateTime overload of
	/// setjurZip.
	/// </summary>
	private DateTime jurSrvcTimeStamp;
	

	private String jurContactName;
	private String jurFax;
	private String jurPhone;
	private String clearingHouseFlag;

 


		public JurisdictionDto()
		{
			
			}
		

		public String  Jurisdiction
		{
			get
			{
				return jurisdiction; 
			}
			set
			{
				jurisdiction = value;
			}
		}
		public String getJurisdiction()
		{
			return jurisdiction;
		}

		public void  setJurisdiction ( String value  )
		{
			jurisdiction = value;
		}
		public String  JuriCode
		{
			get
			{
				return juriCode; 
			}
			set
			{
				juriCode = value;
			}
		}
		public String getJuriCode()
		{
			return juriCode;
		}

		public void  setJuriCode ( String value  )
		{
			juriCode = value;
		}
		public String  BaseJuriFlag
		{
			get
			{
				return baseJuriFlag; 
			}
			set
			{
				baseJuriFlag = value;
			}
		}
		public String getBaseJuriFlag()
		{
			return baseJuriFlag;
		}

		public void  setBaseJuriFlag ( String value  )
		{
			baseJuriFlag = value;
		}

		public String  JurisMaxGrossWeight
		{
			get
			{
				return jurisMaxGrossWeight; 
			}
			set
			{
				jurisMaxGrossWeight = value;
			}
		}
		public String getJurisMaxGrossWeight()
		{
			return jurisMaxGrossWeight;
		}

		public void  setJurisMaxGrossWeight ( String value  )
		{
			jurisMaxGrossWeight= value;
		}


		
		/// <summary>
		/// Besides the property, CountryCode has GetCountryCode and setCountryCode, whose getter
		/// starts with a capital G, unlike the other get methods here.
		/// </summary>
		public String CountryCode
		{
			get{return countryCode;}
			set{countryCode = value;}
		}

		/**
		 * Gets country code for jurisdiction.
		 */
		public String GetCountryCode()
		{
			return (countryCode);
		} //GetCountryCode

		/**
		 * Sets country code for Jurisdiction.
		 */
		public void setCountryCode(String countryCode)
		{
			this.countryCode = countryCode;
		} //setCountryCode
		public String  AddressLine1
		{
			get
			{
				return addressLine1; 
			}
			set
			{
				addressLine1 = value;
			}
		}
		/// <summary>
		/// The get/set method names for the address, city, zip and contact fields use a lower-case
		/// field name after the prefix, e.g. getaddressLine1, while the properties use Pascal case.
		/// </summary>
		public String getaddressLine1()
		{
			return addressLine1;
		}

		public void setaddressLine1( String addLine1)
		{
			addressLine1 = addLine1;
		}


		public String  AddressLine2
		{
			get
			{
				return addressLine2; 
			}
			set
			{
				addressLine2 = value;
			}
		}
		public String getaddressLine2()
		{
			return addressLine2;
		}

		public void setaddressLine2(String addLine2)
		{
			addressLine2 = addLine2;
		}

		
		public String  JurCity
		{
			get
			{
				return jurCity; 
			}
			set
			{
				jurCity = value;
			}
		}
		public String getjurCity()
		{
			return jurCity;
		}

		public void setjurCity(String jurCity)
		{
			this.jurCity =jurCity;
		}
		public String  JurZip
		{
			get
			{
				return jurZip; 
			}
			set
			{
				jurZip = value;
			}
		}
		public String getjurZip()
		{
			return jurZip;
		}

		public void setjurZip(String jurZip)
		{
			this.jurZip  =jurZip;
		}
		public DateTime  JurSrvcTimeStamp
		{
			get
			{
				return jurSrvcTimeStamp; 
			}
			set
			{
				jurSrvcTimeStamp = value;
			}
		}
		public DateTime getjurSrvcTimeStamp()
		{
			return jurSrvcTimeStamp;
		}

		/// <summary>
		/// This overload of setjurZip takes a DateTime and writes jurSrvcTimeStamp, while the
		/// String overload writes jurZip. The argument's type decides which field changes.
		/// </summary>
		public void setjurZip(DateTime jurSrvcTimeStamp)
		{
			this.jurSrvcTimeStamp  =jurSrvcTimeStamp;
		}
		public String  JurContactName
		{
			get
			{
				return jurContactName; 
			}
			set
			{
				jurContactName = value;
			}
		}
		public String getjurContactName()
		{
			return jurContactName;
		}

		public void setjurContactName(String jurContactName)
		{
			this.jurContactName =jurContactName;
		}
		public String  JurFax
		{
			get
			{
				return jurFax; 
			}
			set
			{
				jurFax = value;
			}
		}
		public String getjurFax()
		{
			return jurFax;
		}

		public void setjurFax(String jurFax)
		{
			this.jurFax =jurFax;
		}
		public String  JurPhone
		{
			get
			{
				return jurPhone; 
			}
			set
			{
				jurPhone = value;
			}
		}
		public String getjurPhone()
		{
			return jurPhone;
		}

		public void setjurPhone(String jurPhone)
		{
			this.jurPhone =jurPhone;
		}
		/// <summary>
		/// Like BaseJuriFlag, this flag is a String, so this class places no limit on the values it
		/// accepts.
		/// </summary>
		public String  ClearingHouseFlag
		{
			get
			{
				return clearingHouseFlag; 
			}
			set
			{
				clearingHouseFlag = value;
			}
		}
		public String getclearingHouseFlag()
		{
			return clearingHouseFlag;
		}

		public void setclearingHouseFlag(String clearingHouseFlag)
		{
			this.clearingHouseFlag =clearingHouseFlag;
		}

  
 }// end of class
}
