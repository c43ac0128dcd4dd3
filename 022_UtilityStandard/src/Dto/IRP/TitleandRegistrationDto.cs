/*
 * Carries one vehicle title-and-registration record, plus a result, error number and message, as a
 * flat bag of strings with no behaviour of its own. Each value lives in one private field and is
 * reachable two ways: a C# property and a matching get/set method pair, both reading and writing
 * that same field, so a value written through one is seen through the other. Nothing is validated,
 * trimmed or converted, so dates, weights, fees and prices pass through exactly as supplied, and
 * every field stays null until something assigns it. No call order is required.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// The attribute lets formatters that honour SerializableAttribute persist the instance by
    /// copying its fields, including the private ones, so renaming a field can change the
    /// serialized shape even when the property names stay the same.
    /// </summary>
    [Serializable]
    public class TitleandRegistrationDto
    {
        /// <summary>
        /// Backing fields for every property below; all are strings, so numeric and date values
        /// carry no type checks and default to null rather than zero or a minimum date.
        /// </summary>
        private string titleandregistrationresult;
        private string errornumber;
        private string message;
        private string titleandregistration;
        private string titleandregistrationrecord;
        private string vin;
        private string year;
        private string make;
        private string numberofaxlesorseats;
        private string bodystyle;
        private string fueltype;
        private string unladenwgt;
        private string purchaseprice;
        private string lessorname;
        private string vehicleStatusCode;
        private string cntyAnnualRegFee;
        private string regStartDate;
        public string regExpDate;
        private string registrationDispositionDate;
        private string plateNumber;
        private string titleNumber;
        private string titleState;
        private String gVWR;
        private String tonnage;

        /// <summary>
        /// The property and the getTitleandregistrationresult/setTitleandregistrationresult pair
        /// below read and write the same field; either style of caller sees the same value.
        /// </summary>
        public string TitleAndRegistrationResult
        {
            get => titleandregistrationresult;
            set => titleandregistrationresult = value;
        }
       
        public string getTitleandregistrationresult()
        {
            return titleandregistrationresult;
        }

        public void setTitleandregistrationresult(string value)
        {
            this.titleandregistrationresult = value;

        }

        /// <summary>
        /// Held as text, so "0", "" and null are three different values here, and any caller that
        /// treats this as a number has to parse it and decide what a missing value means.
        /// </summary>
        public string ErrorNumber
        {
            get => errornumber;
            set => errornumber = value;
        }


        public string getErrornumber()
        {
            return errornumber;
        }

        public void setErrornumber(string value)
        {
            this.errornumber = value;

        }

        public string Message
        {
            get => message;
            set => message = value;
        }


        public string getMessage()
        {
            return message;
        }

        public void setMessage(string value)
        {
            this.message = value;

        }

        public string TitleAndRegistration
        {
            get => titleandregistration;
            set => titleandregistration = value;
        }


        public string getTitleandregistration()
        {
            return titleandregistration;
        }

        public void setTitleandregistration(string value)
        {
            this.titleandregistration = value;

        }

        /// <summary>
        /// Stored verbatim with no parsing; whatever structure the record text has is left for the
        /// consumer to interpret.
        /// </summary>
        public string TitleAndRegistrationRecord
        {
            get => titleandregistrationrecord;
            set => titleandregistrationrecord = value;
        }

        public string getTitleandregistrationrecord()
        {
            return titleandregistrationrecord;
        }

        public void setTitleandregistrationrecord(string value)
        {
            this.titleandregistrationrecord = value;

        }

        public string Vin
        {
            get => vin;
            set => vin = value;
        }


        public string getVin()
        {
            return vin;
        }

        public void setVin(string value)
        {
            this.vin = value;

        }

        public string Year
        {
            get => year;
            set => year = value;
        }


        public string getYear()
        {
            return year;
        }

        public void setYear(string value)
        {
            this.year = value;

        }

        public string Make
        {
            get => make;
            set => make = value;
        }


        public string getMake()
        {
            return make;
        }

        public void setMake(string value)
        {
            this.make = value;

        }

        /// <summary>
        /// A single string holds whichever count the source supplied; nothing in this class records
        /// whether the value is axles or seats.
        /// </summary>
        public string NumberofAxlesOrSeats
        {
            get => numberofaxlesorseats;
            set => numberofaxlesorseats = value;
        }


        public string getNumberofaxlesorseats()
        {
            return numberofaxlesorseats;
        }

        public void setNumberofaxlesorseats(string value)
        {
            this.numberofaxlesorseats = value;

        }

        public string Bodystyle
        {
            get => bodystyle;
            set => bodystyle = value;
        }


        public string getBodystyle()
        {
            return bodystyle;
        }

        public void setBodyStyle(string value)
        {
            this.bodystyle = value;

        }

        public string Fueltype
        {
            get => fueltype;
            set => fueltype = value;
        }


        public string getFueltype()
        {
            return fueltype;
        }

        public void setFueltype(string value)
        {
            this.fueltype = value;

        }

        /// <summary>
        /// No unit or numeric range is enforced; a value such as "12000" stays the string "12000"
        /// until a consumer parses it.
        /// </summary>
        public string Unladenwgt
        {
            get => unladenwgt;
            set => unladenwgt = value;
        }


        public string getUnladenwgt()
        {
            return unladenwgt;
        }

        public void setUnladenwgt(string value)
        {
            this.unladenwgt = value;

        }

        /// <summary>
        /// Kept as supplied text, so separators and currency formatting survive unchanged, and a
        /// caller converting it to decimal must handle the culture of that text itself.
        /// </summary>
        public string Purchaseprice
        {
            get => purchaseprice;
            set => purchaseprice = value;
        }


        public string getPurchaseprice()
        {
            return purchaseprice;
        }

        public void setPurchaseprice(string value)
        {
            this.purchaseprice = value;

        }

        public string Lessorname
        {
            get => lessorname;
            set => lessorname = value;
        }


        public string getLessorname()
        {
            return lessorname;
        }

        public void setLessorname(string value)
        {
            this.lessorname = value;

        }

        public string VehicleStatusCode
        {
            get => vehicleStatusCode;
            set => vehicleStatusCode = value;
        }


        public string getVehicleStatusCode()
        {
            return vehicleStatusCode;
        }

        /// <summary>
        /// The parameter has the same name as the field, so the this. qualifier is what makes the
        /// assignment reach the field; without it the parameter would be assigned to itself and the
        /// field would keep its old value.
        /// </summary>
        public void setVehicleStatusCode(string vehicleStatusCode)
        {
            this.vehicleStatusCode = vehicleStatusCode;
        }

        public string CntyAnnualRegFee
        {
            get => cntyAnnualRegFee;
            set => cntyAnnualRegFee = value;
        }


        public string getCntyAnnualRegFee()
        {
           
            return cntyAnnualRegFee;
        }

        /// <summary>
        /// Same shadowing as above: this. selects the field over the parameter of the same name.
        /// </summary>
        public void setCntyAnnualRegFee(string cntyAnnualRegFee)
        {
            this.cntyAnnualRegFee = cntyAnnualRegFee;
        }

        /// <summary>
        /// Dates are plain strings with no enforced format, so comparing two of them as strings
        /// only orders them correctly if both use one fixed, zero-padded layout.
        /// </summary>
        public string RegStartDate
        {
            get => regStartDate;
            set => regStartDate = value;
        }


        public string getRegStartDate()
        {
            return regStartDate;
        }

        /// <summary>
        /// this. again separates the field from the same-named parameter.
        /// </summary>
        public void setRegStartDate(string regStartDate)
        {
            this.regStartDate = regStartDate;
        }

        /// <summary>
        /// The property, getRegExpDate and setRegExpDate all go through the regExpDate field.
        /// </summary>
        public string RegExpDate
        {
            get => regExpDate;
            set => regExpDate = value;
        }


        public string getRegExpDate()
        {
            return regExpDate;
        }

        public void setRegExpDate(string regExpDate)
        {
            this.regExpDate = regExpDate;
        }


        public string RegistrationDispositionDate
        {
            get => registrationDispositionDate;
            set => registrationDispositionDate = value;
        }


        public string getRegistrationDispositionDate()
        {
            return registrationDispositionDate;
        }

        /// <summary>
        /// The parameter shadows the field, so this. is needed for the value to be stored.
        /// </summary>
        public void setRegistrationDispositionDate(string registrationDispositionDate)
        {
            this.registrationDispositionDate = registrationDispositionDate;
        }

        public string PlateNumber
        {
            get => plateNumber;
            set => plateNumber = value;
        }


        public string getPlateNumber()
        {
            return plateNumber;
        }

        /// <summary>
        /// this. directs the assignment to the field rather than to the same-named parameter.
        /// </summary>
        public void setPlateNumber(string plateNumber)
        {
            this.plateNumber = plateNumber;
        }

        public string TitleNumber
        {
            get => titleNumber;
            set => titleNumber = value;
        }


        public string getTitleNumber()
        {
            return titleNumber;
        }

        /// <summary>
        /// Same-named parameter, so the field is reached through this.
        /// </summary>
        public void setTitleNumber(string titleNumber)
        {
            this.titleNumber = titleNumber;
        }

        public string TitleState
        {
            get => titleState;
            set => titleState = value;
        }


        public string getTitleState()
        {
            return titleState;
        }

        /// <summary>
        /// this. makes the assignment reach the field instead of the same-named parameter.
        /// </summary>
        public void setTitleState(string titleState)
        {
            this.titleState = titleState;
        }

        public string GVWR
        {
            get => gVWR;
            set => gVWR = value;
        }


        public string getGVWR()
        {
            return gVWR;
        }

        /// <summary>
        /// String here and string elsewhere are the same System.String type, so the parameter
        /// matches the property type exactly.
        /// </summary>
        public void setGVWR(String gVWR)
        {
            this.gVWR = gVWR;
        }

        /// <summary>
        /// Tonnage is read and written only through this property; unlike the other values it has
        /// no get/set method pair.
        /// </summary>
        public string Tonnage
        {
            get => tonnage;
            set => tonnage = value;
        }
    }
}
