/*
 * Holds the descriptive data of a jurisdiction: name and code, a base-jurisdiction flag, a maximum
 * gross weight, address and contact details, a service timestamp and a clearing house flag. Every
 * value is a string except the timestamp. Each value is exposed as a property and as a
 * getter/setter pair over the same field, though the method names vary in casing. The class does
 * no serialization or validation.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class ODJurisdictionDto
	{
		 private string jurisdiction;
		 private string juriCode;
		 /// <summary>
		 /// Flags are kept as strings, and no allowed values are enforced here.
		 /// </summary>
		 private string baseJuriFlag;
		 /// <summary>
		 /// The maximum gross weight is text, not a number, so any arithmetic needs a parse by the
		 /// caller, and a malformed value is not caught here.
		 /// </summary>
		 private string jurisMaxGrossWeight;
         private string countryCode;
         private string addressLine1;
         private string addressLine2;
         private string jurCity;
         private string jurZip;
         /// <summary>
         /// The only non-string value; it stays at DateTime.MinValue until set.
         /// </summary>
         private DateTime jurSrvcTimeStamp;
         private string jurContactName;
         private string jurFax;
         private string jurPhone;
         private string clearingHouseFlag;

         private AppLogger logger = new AppLogger(typeof(ODAccountDto));
		 
		 public string Jurisdiction{ get{return this.jurisdiction;} set{this.jurisdiction=value;}}
		 public string getJurisdiction() {return this.jurisdiction;}
		 public void setJurisdiction(string value) {this.jurisdiction=value;}	
		 
		 public string JuriCode{ get{return this.juriCode;} set{this.juriCode=value;}}
		 public string getJuriCode() {return this.juriCode;}
		 public void setJuriCode(string value) {this.juriCode=value;}	
		 
		 public string BaseJuriFlag{ get{return this.baseJuriFlag;} set{this.baseJuriFlag=value;}}
		 public string getBaseJuriFlag() {return this.baseJuriFlag;}
		 public void setBaseJuriFlag(string value) {this.baseJuriFlag=value;}	
		 
		 public string JurisMaxGrossWeight{ get{return this.jurisMaxGrossWeight;} set{this.jurisMaxGrossWeight=value;}}
		 public string getJurisMaxGrossWeight() {return this.jurisMaxGrossWeight;}
		 public void setJurisMaxGrossWeight(string value) {this.jurisMaxGrossWeight=value;}

         /// <summary>
         /// From here on, method names start in lower case, such as getaddressLine1 and setjurCity.
         /// Calls must match that casing exactly, since C# names are case-sensitive.
         /// </summary>
         public string CountryCode { get { return this.countryCode; } set { this.countryCode = value; } }
         public string getCountryCode()
         {
             return countryCode;
         }
         /// <summary>
         /// The parameter shadows the field, so this.countryCode is needed to reach the field;
         /// without it the assignment would only change the parameter.
         /// </summary>
         public void setCountryCode(string countryCode)
         {
             this.countryCode = countryCode;
         }

         public string AddressLine1
         {
             get { return this.addressLine1;}
             set {this.addressLine1 = value;}
         }
         public String getaddressLine1()
         {
             return this.addressLine1;
         }
         public void setaddressLine1(String addLine1)
         {
             this.addressLine1 = addLine1;
         }

         public string AddressLine2
         {
             get { return this.addressLine2; }
             set { this.addressLine2 = value; }
         }
         public String getaddressLine2()
         {
             return this.addressLine2;
         }
         public void setaddressLine2(String addLine2)
         {
             this.addressLine2 = addLine2;
         }

        public string JurCity
        {
            get { return this.jurCity; }
            set { this.jurCity = value; }
        }
         public String getjurCity()
         {
             return this.jurCity;
         }
         /// <summary>
         /// The same shadowing as in setCountryCode: this.jurCity names the field.
         /// </summary>
         public void setjurCity(String jurCity)
         {
             this.jurCity = jurCity;
         }

         public string JurZip
         {
             get { return this.jurZip; }
             set { this.jurZip = value; }
         }
         public String getjurZip()
         {
             return this.jurZip;
         }
         public void setjurZip(String jurZip)
         {
             this.jurZip = jurZip;
         }

         public DateTime JurSrvcTimeStamp
         {
             get { return this.jurSrvcTimeStamp; }
             set { this.jurSrvcTimeStamp = value; }
         }
         public DateTime getjurSrvcTimeStamp()
         {
             return this.jurSrvcTimeStamp;
         }
         /// <summary>
         /// This overload of setjurZip takes a DateTime and writes jurSrvcTimeStamp, leaving jurZip
         /// untouched. A call with a DateTime argument resolves here, and a string argument
         /// resolves to the setter above. The JurSrvcTimeStamp property is the other way to set the
         /// timestamp.
         /// </summary>
         public void setjurZip(DateTime jurSrvcTimeStamp)
         {
             this.jurSrvcTimeStamp = jurSrvcTimeStamp;
         }

         public string JurContactName
         {
             get { return this.jurContactName; }
             set { this.jurContactName = value; }
         }
         public String getjurContactName()
         {
             return this.jurContactName;
         }
         public void setjurContactName(String jurContactName)
         {
             this.jurContactName = jurContactName;
         }


         /// <summary>
         /// Fax and phone are free text; no format is checked.
         /// </summary>
         public string JurFax
         {
             get { return this.jurFax; }
             set { this.jurFax = value; }
         }
         public String getjurFax()
         {
             return this.jurFax;
         }
         public void setjurFax(String jurFax)
         {
             this.jurFax = jurFax;
         }


        public string JurPhone
        {
            get { return this.jurPhone; }
            set { this.jurPhone = value; }
        }
        public String getjurPhone()
        {
            return this.jurPhone;
        }
        public void setjurPhone(String jurPhone)
        {
            this.jurPhone = jurPhone;
        }

      
        public string ClearingHouseFlag
        {
            get { return this.clearingHouseFlag; }
            set { this.clearingHouseFlag = value; }
        }
        /// <summary>
        /// Returns the flag text as stored, or null if it was never set.
        /// </summary>
        public String getclearingHouseFlag()
        {
            return this.clearingHouseFlag;
        }
        public void setclearingHouseFlag(String clearingHouseFlag)
        {
            this.clearingHouseFlag = clearingHouseFlag;
        }

	}
}
