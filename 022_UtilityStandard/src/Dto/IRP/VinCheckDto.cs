/*
 * Holds one vehicle lookup record entirely as strings and does nothing beyond storing and
 * returning them. Each field is reachable two ways: through a C# property and through a get/set
 * method pair. Both reach the same private field, so a value written one way is read back the
 * other way. All fields start as null, and the class never fills, checks or converts any of them.
 * Marking the class serializable lets runtime serializers that honour the attribute copy its
 * private fields along with the object.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public class VinCheckDto
    {
        /// <summary>
        /// These three fields form their own group ahead of the vehicle data. The error number is a
        /// string, so codes compare as text: "7" and "07" are different values here.
        /// </summary>
        private String vincheckresult;
        private String errornumber;
        private String message;

        /// <summary>
        /// Numbers such as year, axle or seat count and weight are kept as text and never parsed. A
        /// value like "2015" or " 12000" is returned exactly as stored, spaces and leading zeros
        /// included.
        /// </summary>
        private String vincheck;
        private String vehiclerecord;
        private String vin;
        private String year;
        private String make;
        private String numberofaxlesorseats;
        private String bodystyle;
        private String fueltype;
        private String unladenwgt;



        /// <summary>
        /// Money, dates and codes in this group are strings as well. No date format or currency
        /// precision is enforced, so two records can hold the same date written differently, and
        /// any comparison on these fields is a text comparison.
        /// </summary>
        private String purchasePrice;
        private String lessorName;
        private String vehicleStatusCode;
        private String countyAnnualRegistrationFee;
        private String registrationStartDate;
        private String registrationExpirationDate;
        private String registrationDispositionDate;
        private String plateNumber;
        private String titleNumber;
        private String titleState;
        private String gVWR;
        private String tonnage;

        /// <summary>
        /// The property and the method pair are interchangeable. Setting VinCheckResult to "Y"
        /// makes getVincheckresult() return "Y", because both use vincheckresult.
        /// </summary>
        public String VinCheckResult
        {
            get { return vincheckresult; }
            set { vincheckresult = value; }
        }
        public String getVincheckresult()
        {
            return vincheckresult;
        }

        /// <summary>
        /// Null is accepted and stored without a check, which puts the field back in the same state
        /// as a new object.
        /// </summary>
        public void setVincheckresult(String value)
        {
            vincheckresult = value;
        }

        public String ErrorNumber
        {
            get { return errornumber; }
            set { errornumber = value; }
        }
        public String getErrornumber()
        {
            return errornumber;
        }

        public void setErrornumber(String value)
        {
            errornumber = value;
        }

        public String Message
        {
            get { return message; }
            set { message = value; }
        }
        public String getMessage()
        {
            return message;
        }

        public void setMessage(String value)
        {
            message = value;
        }


        public String VinCheck
        {
            get { return vincheck; }
            set { vincheck = value; }
        }
        public String getVincheck()
        {
            return vincheck;
        }

        public void setVincheck(String value)
        {
            vincheck = value;
        }

        public String VehicleRecord
        {
            get { return vehiclerecord; }
            set { vehiclerecord = value; }
        }
        public String getVehiclerecord()
        {
            return vehiclerecord;
        }

        public void setVehiclerecord(String value)
        {
            vehiclerecord = value;
        }

        public String Vin
        {
            get { return vin; }
            set { vin = value; }
        }
        public String getVin()
        {
            return vin;
        }

        public void setVin(String value)
        {
            vin = value;
        }

        public String Year
        {
            get { return year; }
            set { year = value; }
        }
        public String getYear()
        {
            return year;
        }

        public void setYear(String value)
        {
            year = value;
        }

        public String Make
        {
            get { return make; }
            set { make = value; }
        }
        public String getMake()
        {
            return make;
        }

        public void setMake(String value)
        {
            make = value;
        }

        /// <summary>
        /// One field backs NumberofAxlesOrSeats, getNumberofaxlesorseats and
        /// setNumberofaxlesorseats, and their casing differs. A search for usages needs to cover
        /// both spellings.
        /// </summary>
        public String NumberofAxlesOrSeats
        {
            get { return numberofaxlesorseats; }
            set { numberofaxlesorseats = value; }
        }
        public String getNumberofaxlesorseats()
        {
            return numberofaxlesorseats;
        }

        public void setNumberofaxlesorseats(String value)
        {
            numberofaxlesorseats = value;
        }

        public String Bodystyle
        {
            get { return bodystyle; }
            set { bodystyle = value; }
        }
        public String getBodystyle()
        {
            return bodystyle;
        }

        /// <summary>
        /// Code that looks members up by name must use setBodyStyle here, with a capital S in
        /// Style, but Bodystyle for the property and the getter.
        /// </summary>
        public void setBodyStyle(String value)
        {
            bodystyle = value;
        }

        public String Fueltype
        {
            get { return fueltype; }
            set { fueltype = value; }
        }
        public String getFueltype()
        {
            return fueltype;
        }

        public void setFueltype(String value)
        {
            fueltype = value;
        }

        /// <summary>
        /// The weight is stored as whatever text was given, and no unit travels with it. The reader
        /// has to know which unit the source used.
        /// </summary>
        public String Unladenwgt
        {
            get { return unladenwgt; }
            set { unladenwgt = value; }
        }
        public String getUnladenwgt()
        {
            return unladenwgt;
        }

        public void setUnladenwgt(String value)
        {
            unladenwgt = value;
        }

        public String PurchasePrice
        {
            get { return purchasePrice; }
            set { purchasePrice = value; }
        }

        public String getPurchasePrice()
        {
            return purchasePrice;
        }

        /// <summary>
        /// From here on each setter's parameter has the same name as its field, so "this." is what
        /// makes the assignment reach the field. Without it the parameter would be assigned to
        /// itself and the field would stay unchanged.
        /// </summary>
        public void setPurchasePrice(String purchasePrice)
        {
            this.purchasePrice = purchasePrice;
        }

        public String LessorName
        {
            get { return lessorName; }
            set { lessorName = value; }
        }

        public String getLessorName()
        {
            return lessorName;
        }

        public void setLessorName(String lessorName)
        {
            this.lessorName = lessorName;
        }

        public String VehicleStatusCode
        {
            get { return vehicleStatusCode; }
            set { vehicleStatusCode = value; }
        }

        public String getVehicleStatusCode()
        {
            return vehicleStatusCode;
        }

        public void setVehicleStatusCode(String vehicleStatusCode)
        {
            this.vehicleStatusCode = vehicleStatusCode;
        }

        public String CountyAnnualRegistrationFee
        {
            get { return countyAnnualRegistrationFee; }
            set { countyAnnualRegistrationFee = value; }
        }

        public String getCountyAnnualRegistrationFee()
        {
            return countyAnnualRegistrationFee;
        }

        public void setCountyAnnualRegistrationFee(String countyAnnualRegistrationFee)
        {
            this.countyAnnualRegistrationFee = countyAnnualRegistrationFee;
        }

        /// <summary>
        /// The start, expiration and disposition dates are independent strings with no ordering
        /// check. An expiration earlier than its start is stored without complaint.
        /// </summary>
        public String RegistrationStartDate
        {
            get { return registrationStartDate; }
            set { registrationStartDate = value; }
        }

        public String getRegistrationStartDate()
        {
            return registrationStartDate;
        }

        public void setRegistrationStartDate(String registrationStartDate)
        {
            this.registrationStartDate = registrationStartDate;
        }

        public String RegistrationExpirationDate
        {
            get { return registrationExpirationDate; }
            set { registrationExpirationDate = value; }
        }

        public String getRegistrationExpirationDate()
        {
            return registrationExpirationDate;
        }

        public void setRegistrationExpirationDate(String registrationExpirationDate)
        {
            this.registrationExpirationDate = registrationExpirationDate;
        }

        public String RegistrationDispositionDate
        {
            get { return registrationDispositionDate; }
            set { registrationDispositionDate = value; }
        }

        public String getRegistrationDispositionDate()
        {
            return registrationDispositionDate;
        }

        public void setRegistrationDispositionDate(String registrationDispositionDate)
        {
            this.registrationDispositionDate = registrationDispositionDate;
        }

        public String PlateNumber
        {
            get { return plateNumber; }
            set { plateNumber = value; }
        }

        public String getPlateNumber()
        {
            return plateNumber;
        }

        public void setPlateNumber(String plateNumber)
        {
            this.plateNumber = plateNumber;
        }

        public String TitleNumber
        {
            get { return titleNumber; }
            set { titleNumber = value; }
        }

        public String getTitleNumber()
        {
            return titleNumber;
        }

        public void setTitleNumber(String titleNumber)
        {
            this.titleNumber = titleNumber;
        }

        public String TitleState
        {
            get { return titleState; }
            set { titleState = value; }
        }

        public String getTitleState()
        {
            return titleState;
        }

        public void setTitleState(String titleState)
        {
            this.titleState = titleState;
        }

        /// <summary>
        /// The property GVWR and the field gVWR differ only in the case of the first letter. The
        /// setter's parameter shares the field's name, which is why the setter writes this.gVWR.
        /// </summary>
        public String GVWR
        {
            get { return gVWR; }
            set { gVWR = value; }
        }

        public String getGVWR()
        {
            return gVWR;
        }

        public void setGVWR(String gVWR)
        {
            this.gVWR = gVWR;
        }

        /// <summary>
        /// Tonnage and GVWR are both plain text, so nothing here ties one value to the other.
        /// </summary>
        public String Tonnage
        {
            get { return tonnage; }
            set { tonnage = value; }
        }

        public String getTonnage()
        {
            return tonnage;
        }

        public void setTonnage(String tonnage)
        {
            this.tonnage = tonnage;
        }
    }
}
