/*
 * Holds the text fields of a VIN check: a result, an error number and a message, the check and
 * vehicle record values, and vehicle and registration details such as year, make, plate and title
 * numbers, a fee, dates, weight rating and tonnage. Every field is a private string with no
 * parsing or validation, so values are kept exactly as assigned and stay null until set. Each
 * value has a property and a get/set method pair over the same backing field. The later properties
 * are expression-bodied but behave the same as the block-bodied ones.
 */
namespace GenUtil.Dto.OO
{
    /// <summary>
    /// Several members match ones in ODTitleandRegistrationDto under longer names, such as
    /// CountyAnnualRegistrationFee for CntyAnnualRegFee and RegistrationExpirationDate for
    /// RegExpDate. Copying between the two classes therefore needs each name mapped one by one.
    /// </summary>
    public class ODVinCheckDto
    {
        private string vincheckresult;
        private string errornumber;
        private string message;
        private string vincheck;
        private string vehiclerecord;
        private string vin;
        private string year;
        private string make;
        private string numberofaxlesorseats;
        private string bodystyle;
        private string fueltype;
        private string unladenwgt;

        /// <summary>
        /// The registration details start here; like the fields above they are text, so prices,
        /// fees and dates are not converted or checked in this class.
        /// </summary>
        private string purchasePrice;
        private string lessorName;
        private string vehicleStatusCode;
        private string countyAnnualRegistrationFee;
        private string registrationStartDate;
        private string registrationExpirationDate;
        private string registrationDispositionDate;
        private string plateNumber;
        private string titleNumber;
        private string titleState;
        private string gVWR;
        private string tonnage;

        /// <summary>
        /// Sets nothing, so a new instance has every field null until a caller assigns it.
        /// </summary>
        public ODVinCheckDto()
        {
        }

        /// <summary>
        /// The property and the get/set methods below share this field, so a value assigned one way
        /// is visible the other way; every later pair in the class works the same.
        /// </summary>
        public string VinCheckResult
        {
            get { return vincheckresult; }
            set { vincheckresult = value; }
        }
        public string getVincheckresult()
        {
            return vincheckresult;
        }
        public void setVincheckresult(string value)
        {
            vincheckresult = value;
        }
        public string ErrorNumber
        {
            get { return errornumber; }
            set { errornumber = value; }
        }
        public string getErrornumber()
        {
            return errornumber;
        }
        public void setErrornumber(string value)
        {
            errornumber = value;
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        public string getMessage()
        {
            return message;
        }
        public void setMessage(string value)
        {
            message = value;
        }
        public string VinCheck
        {
            get { return vincheck; }
            set { vincheck = value; }
        }
        public string getVincheck()
        {
            return vincheck;
        }
        public void setVincheck(string value)
        {
            vincheck = value;
        }
        public string VehicleRecord
        {
            get { return vehiclerecord; }
            set { vehiclerecord = value; }
        }
        public string getVehiclerecord()
        {
            return vehiclerecord;
        }
        public void setVehiclerecord(string value)
        {
            vehiclerecord = value;
        }
        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }
        public string getVin()
        {
            return vin;
        }
        public void setVin(string value)
        {
            vin = value;
        }
        public string Year
        {
            get { return year; }
            set { year = value; }
        }
        public string getYear()
        {
            return year;
        }
        public void setYear(string value)
        {
            year = value;
        }
        public string Make
        {
            get { return make; }
            set { make = value; }
        }
        public string getMake()
        {
            return make;
        }
        public void setMake(string value)
        {
            make = value;
        }
        public string NumberofAxlesOrSeats
        {
            get { return numberofaxlesorseats; }
            set { numberofaxlesorseats = value; }
        }
        public string getNumberofaxlesorseats()
        {
            return numberofaxlesorseats;
        }
        public void setNumberofaxlesorseats(string value)
        {
            numberofaxlesorseats = value;
        }

        public string Bodystyle
        {
            get { return bodystyle; }
            set { bodystyle = value; }
        }

        public string getBodystyle()
        {
            return bodystyle;
        }

        /// <summary>
        /// Spelled setBodyStyle while the getter and property are getBodystyle and Bodystyle, so
        /// callers of the method pair must use both spellings as they stand.
        /// </summary>
        public void setBodyStyle(string value)
        {
            bodystyle = value;
        }

        public string Fueltype
        {
            get { return fueltype; }
            set { fueltype = value; }
        }

        public string getFueltype()
        {
            return fueltype;
        }

        public void setFueltype(string value)
        {
            fueltype = value;
        }

        public string Unladenwgt
        {
            get { return unladenwgt; }
            set { unladenwgt = value; }
        }

        public string getUnladenwgt()
        {
            return unladenwgt;
        }

        public void setUnladenwgt(string value)
        {
            unladenwgt = value;
        }

        /// <summary>
        /// The expression-bodied get and set read and write purchasePrice directly, just as the
        /// block-bodied properties above do for their fields.
        /// </summary>
        public string PurchasePrice { get => purchasePrice; set => purchasePrice = value; }

        public string getPurchasePrice()
        {
            return purchasePrice;
        }

        /// <summary>
        /// The parameter has the same name as the field, so "this." is what makes the assignment
        /// reach the field rather than the parameter. The other one-argument setters from here on
        /// rely on the same rule.
        /// </summary>
        public void setPurchasePrice(string purchasePrice)
        {
            this.purchasePrice = purchasePrice;
        }

        public string LessorName { get => lessorName; set => lessorName = value; }

        public string getLessorName()
        {
            return lessorName;
        }

        public void setLessorName(string lessorName)
        {
            this.lessorName = lessorName;
        }

        public string VehicleStatusCode { get => vehicleStatusCode; set => vehicleStatusCode = value; }

        public string getVehicleStatusCode()
        {
            return vehicleStatusCode;
        }

        public void setVehicleStatusCode(string vehicleStatusCode)
        {
            this.vehicleStatusCode = vehicleStatusCode;
        }

        /// <summary>
        /// The fee is text, so any number format or currency symbol is whatever the caller stored.
        /// Nothing here checks that it is numeric.
        /// </summary>
        public string CountyAnnualRegistrationFee { get => countyAnnualRegistrationFee; set => countyAnnualRegistrationFee = value; }

        public string getCountyAnnualRegistrationFee()
        {
            return countyAnnualRegistrationFee;
        }

        public void setCountyAnnualRegistrationFee(string countyAnnualRegistrationFee)
        {
            this.countyAnnualRegistrationFee = countyAnnualRegistrationFee;
        }

        /// <summary>
        /// The start and expiration dates are set separately and never parsed or compared here, so
        /// nothing checks their order or format.
        /// </summary>
        public string RegistrationStartDate { get => registrationStartDate; set => registrationStartDate = value; }

        public string getRegistrationStartDate()
        {
            return registrationStartDate;
        }

        public void setRegistrationStartDate(string registrationStartDate)
        {
            this.registrationStartDate = registrationStartDate;
        }

        public string RegistrationExpirationDate { get => registrationExpirationDate; set => registrationExpirationDate = value; }

        public string getRegistrationExpirationDate()
        {
            return registrationExpirationDate;
        }

        public void setRegistrationExpirationDate(string registrationExpirationDate)
        {
            this.registrationExpirationDate = registrationExpirationDate;
        }

        /// <summary>
        /// Kept as text like the other dates, with no format imposed here.
        /// </summary>
        public string RegistrationDispositionDate { get => registrationDispositionDate; set => registrationDispositionDate = value; }

        public string getRegistrationDispositionDate()
        {
            return registrationDispositionDate;
        }

        public void setRegistrationDispositionDate(string registrationDispositionDate)
        {
            this.registrationDispositionDate = registrationDispositionDate;
        }

        public string PlateNumber { get => plateNumber; set => plateNumber = value; }

        public string getPlateNumber()
        {
            return plateNumber;
        }

        public void setPlateNumber(string plateNumber)
        {
            this.plateNumber = plateNumber;
        }

        public string TitleNumber { get => titleNumber; set => titleNumber = value; }

        public string getTitleNumber()
        {
            return titleNumber;
        }

        public void setTitleNumber(string titleNumber)
        {
            this.titleNumber = titleNumber;
        }

        public string TitleState { get => titleState; set => titleState = value; }

        public string getTitleState()
        {
            return titleState;
        }

        public void setTitleState(string titleState)
        {
            this.titleState = titleState;
        }

        /// <summary>
        /// The weight rating is a string, so units or separators are kept exactly as supplied.
        /// </summary>
        public string GVWR { get => gVWR; set => gVWR = value; }

        public string getGVWR()
        {
            return gVWR;
        }

        public void setGVWR(string gVWR)
        {
            this.gVWR = gVWR;
        }

        /// <summary>
        /// Unlike Tonnage in ODTitleandRegistrationDto, this one also has a getTonnage and
        /// setTonnage pair, so every value in this class can be reached either way.
        /// </summary>
        public string Tonnage { get => tonnage; set => tonnage = value; }

        public string getTonnage()
        {
            return tonnage;
        }

        public void setTonnage(string tonnage)
        {
            this.tonnage = tonnage;
        }
    }
}
