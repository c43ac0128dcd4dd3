/*
 * Holds one jurisdiction's codes, flags, maximum gross weight, address, contact details and
 * service timestamp as plain values. Most fields are reachable both through a property and through
 * a get/set method pair that touch the same field, so the two styles can be mixed freely. Nothing
 * is validated, converted or defaulted beyond the field types' own defaults.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// Every instance field is part of the serialized state, the logger included, since none is
	/// marked NonSerialized.
	/// </summary>
	[Serializable]
	public class JurisdictionDto
	{
		private string jurisdiction;
		private string juriCode;
		private string baseJuriFlag;
        /// <summary>
        /// Kept as a string; no numeric parsing or range check happens in this class.
        /// </summary>
        private string jurisMaxGrossWeight;

		private string countryCode;
		private string addressLine1;
		private string addressLine2;
		private string jurCity;
		private string jurZip;
		/// <summary>
		/// Stays DateTime.MinValue until a value is assigned.
		/// </summary>
		private DateTime jurSrvcTimeStamp;
		private string jurContactName;
		private string jurFax;
		private string jurPhone;
		private string clearingHouseFlag;

        Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(JurisdictionDto));

		public string Jurisdiction
		{
			get { return jurisdiction; }
			set { jurisdiction = value; }
		}

		public string getJurisdiction()
		{
			return jurisdiction;
		}

		public void setJurisdiction(string value)
		{
			jurisdiction = value;
		}

		public string JuriCode
		{
			get { return juriCode; }
			set { juriCode = value; }
		}

		public string getJuriCode()
		{
			return juriCode;
		}

		public void setJuriCode(string value)
		{
			juriCode = value;
		}

		public string BaseJuriFlag
		{
			get { return baseJuriFlag; }
			set { baseJuriFlag = value; }
		}

		public string getBaseJuriFlag()
		{
			return baseJuriFlag;
		}

		public void setBaseJuriFlag(string value)
		{
			baseJuriFlag = value;
		}

        public string JurisMaxGrossWeight
        {
            get { return jurisMaxGrossWeight; }
            set { jurisMaxGrossWeight = value; }
        }

        public string getJurisMaxGrossWeight()
        {
            return jurisMaxGrossWeight;
        }

        public void setJurisMaxGrossWeight(string value)
        {
            jurisMaxGrossWeight = value;
        }


		public string CountryCode
		{
			get { return countryCode; }
			set { countryCode = value; }
		}

		/// <summary>
		/// Unlike the other get methods, this one starts with a capital letter, so callers must use
		/// exactly this casing.
		/// </summary>
		public string GetCountryCode()
		{
			return countryCode;
		}

		public void setCountryCode(string countryCode)
		{
			this.countryCode = countryCode;
		}

		public string AddressLine1
		{
			get { return addressLine1; }
			set { addressLine1 = value; }
		}

		public string getaddressLine1()
		{
			return addressLine1;
		}

		public void setaddressLine1(string addLine1)
		{
			addressLine1 = addLine1;
		}

		public string AddressLine2
		{
			get { return addressLine2; }
			set { addressLine2 = value; }
		}

		public string getaddressLine2()
		{
			return addressLine2;
		}

		public void setaddressLine2(string addLine2)
		{
			addressLine2 = addLine2;
		}

		public string JurCity
		{
			get { return jurCity; }
			set { jurCity = value; }
		}

		public string getjurCity()
		{
			return jurCity;
		}

		public void setjurCity(string jurCity)
		{
			this.jurCity = jurCity;
		}

		public string JurZip
		{
			get { return jurZip; }
			set { jurZip = value; }
		}

		public string getjurZip()
		{
			return jurZip;
		}

		public void setjurZip(string jurZip)
		{
			this.jurZip = jurZip;
		}

		public DateTime JurSrvcTimeStamp
		{
			get { return jurSrvcTimeStamp; }
			set { jurSrvcTimeStamp = value; }
		}

		public DateTime getjurSrvcTimeStamp()
		{
			return jurSrvcTimeStamp;
		}

		/// <summary>
		/// This overload of setjurZip takes a DateTime and writes jurSrvcTimeStamp, not jurZip. The
		/// string overload above is the one that sets jurZip.
		/// </summary>
		public void setjurZip(DateTime jurSrvcTimeStamp)
		{
			this.jurSrvcTimeStamp = jurSrvcTimeStamp;
		}

		public string JurContactName
		{
			get { return jurContactName; }
			set { jurContactName = value; }
		}

		public string getjurContactName()
		{
			return jurContactName;
		}

		public void setjurContactName(string jurContactName)
		{
			this.jurContactName = jurContactName;
		}

		public string JurFax
		{
			get { return jurFax; }
			set { jurFax = value; }
		}

		public string getjurFax()
		{
			return jurFax;
		}

		public void setjurFax(string jurFax)
		{
			this.jurFax = jurFax;
		}

		public string JurPhone
		{
			get { return jurPhone; }
			set { jurPhone = value; }
		}

		public string getjurPhone()
		{
			return jurPhone;
		}

		public void setjurPhone(string jurPhone)
		{
			this.jurPhone = jurPhone;
		}

		public string ClearingHouseFlag
		{
			get { return clearingHouseFlag; }
			set { clearingHouseFlag = value; }
		}

		public string getclearingHouseFlag()
		{
			return clearingHouseFlag;
		}

		public void setclearingHouseFlag(string clearingHouseFlag)
		{
			this.clearingHouseFlag = clearingHouseFlag;
		}
	}
}
