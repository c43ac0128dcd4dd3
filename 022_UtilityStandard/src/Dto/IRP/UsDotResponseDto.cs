/*
 * Holds one carrier record as a flat set of strings plus two lists of class and cargo entries, and
 * does nothing beyond storing and returning what callers assign. Every scalar value is kept as a
 * String, including dates, counts, scores and mileage, so this class does no parsing, format check
 * or range check; any conversion is up to the code that reads the properties. The class inherits
 * CarrierCargoClass and uses two of its nested types as the list element types. A new instance
 * starts with every field null, and each property reads and writes its field directly, so values
 * are never defaulted, trimmed or replaced on the way in or out.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Declared without an access modifier, so the type is internal and visible only inside its own
    /// assembly, even though every property on it is public.
    /// </summary>
    class UsDotResponseDto: CarrierCargoClass
    {

        /// <summary>
        /// The element types are written without the CarrierCargoClass prefix because nested types
        /// of a base class are in scope inside a derived class; they are the same types the
        /// ClassCarrier and CargoCarrier properties name in full.
        /// </summary>
        List<carrierClass> classCarrier;
        /// <summary>
        /// Stays null until CargoCarrier is assigned, and nothing in this class creates an empty
        /// list, so readers must check for null before enumerating either list.
        /// </summary>
        List<carrierCargo> cargoCarrier;

        /// <summary>
        /// The field spells IP in capitals but its property is McsIpLevel, so a rename or a lookup
        /// by name has to use the right spelling for each.
        /// </summary>
        String mcsIPLevel;
        String bus;
        String carrierHazmatPlacarded;
        String carrierIdNubmer;
        String carrierInterstate;
        String carrierIntrastateHM;
        String carrierIntrastateNHM;
        String carrierName;
        String city;
        String country;
        String countyCode;
        /// <summary>
        /// Dates here and in fileCreateDate, issScoreDate, lastUpdateDate, mcmisStatusDate,
        /// mcs150_UpdateDate and safeStatDate are raw strings, so their format is whatever the
        /// producer supplied, and comparing them without parsing first compares text, not time.
        /// </summary>
        String dateAdded;
        String entityType;
        String fileCreateDate;
        String issIndicator;
        String issScore;
        String issScoreDate;
        String lastUpdateDate;
        /// <summary>
        /// The mail fields are a second address set beside street, city, state, zipCode and
        /// countyCode; the class never copies one set into the other, so an empty mailing address
        /// stays empty even when the other address is filled.
        /// </summary>
        String mailCity;
        String mailCountyCode;
        String mailState;
        String mailStreet;
        String mailZipCode;
        String mcmisStatus;
        String mcmisStatusDate;
        /// <summary>
        /// Mileage and its year are two separate strings; nothing checks that they are numeric or
        /// that both are set together.
        /// </summary>
        String mcs150Mileage;
        String mcs150MileageYear;
        String mcs150_UpdateDate;
        String oicNumber;
        /// <summary>
        /// Counts are strings as well: a value such as "12" has to be parsed by the reader, and a
        /// blank or non-numeric value passes through this class unchanged.
        /// </summary>
        String quantityDrivers;
        String quantityPowerUnits;
        String quantityVans;
        String regionCode;
        /// <summary>
        /// Each review field is an independent string; none is derived from or checked against
        /// another.
        /// </summary>
        String reviewCargoTank;
        String reviewDrugAlcohol;
        String reviewHours;
        String reviewLicense;
        String reviewLogs;
        String reviewMedicalCertificate;
        String reviewOther;
        String reviewPapers;
        String reviewPlacards;
        String reviewTraffic;
        String safeStatCategory;
        String safeStatDate;
        String shipperInterState;
        String shipperIntrastateHM;
        String state;
        String street;
        /// <summary>
        /// The tax number and its type are stored separately and never checked against each other,
        /// so either can be set without the other.
        /// </summary>
        String taxIdnumber;
        String taxIdType;
        String telephoneNumber;
        String zipCode;


        #region "ClassCarrier"
        /// <summary>
        /// Returns the stored list reference itself, so adding to or removing from the returned
        /// list changes this object's contents, and assigning null clears it.
        /// </summary>
        public List<CarrierCargoClass.carrierClass> ClassCarrier
        {
            get { return this.classCarrier; }
            set { this.classCarrier = value; }
        }
        #endregion

        #region "CargoCarrier"
        /// <summary>
        /// Behaves like ClassCarrier: the setter keeps the caller's list object rather than a copy,
        /// so later changes the caller makes to that list show through this property.
        /// </summary>
        public List<CarrierCargoClass.carrierCargo> CargoCarrier
        {
            get { return this.cargoCarrier; }
            set { this.cargoCarrier = value; }
        }
        #endregion


        #region "McsIpLevel"
        /// <summary>
        /// Returns mcsIPLevel exactly as stored; null means it was never assigned.
        /// </summary>
        public String McsIpLevel
        {
            get { return this.mcsIPLevel; }
            set { this.mcsIPLevel = value; }
        }
        #endregion

        #region "Bus"
        public String Bus
        {
            get { return this.bus; }
            set { this.bus = value; }
        }
        #endregion

        #region "CarrierHazmatPlacarded"
        public String CarrierHazmatPlacarded
        {
            get { return this.carrierHazmatPlacarded; }
            set { this.carrierHazmatPlacarded = value; }
        }
        #endregion

        #region "CarrierIdNubmer"
        /// <summary>
        /// The property name is spelled CarrierIdNubmer, and any code that binds to it by name has
        /// to use that exact spelling.
        /// </summary>
        public String CarrierIdNubmer
        {
            get { return this.carrierIdNubmer; }
            set { this.carrierIdNubmer = value; }
        }
        #endregion

        #region "CarrierInterstate"
        public String CarrierInterstate
        {
            get { return this.carrierInterstate; }
            set { this.carrierInterstate = value; }
        }
        #endregion

        #region "CarrierIntrastateHM"
        public String CarrierIntrastateHM
        {
            get { return this.carrierIntrastateHM; }
            set { this.carrierIntrastateHM = value; }
        }
        #endregion

        #region "CarrierIntrastateNHM"
        public String CarrierIntrastateNHM
        {
            get { return this.carrierIntrastateNHM; }
            set { this.carrierIntrastateNHM = value; }
        }
        #endregion

        #region "CarrierName"
        public String CarrierName
        {
            get { return this.carrierName; }
            set { this.carrierName = value; }
        }
        #endregion

        #region "City"
        public String City
        {
            get { return this.city; }
            set { this.city = value; }
        }
        #endregion

        #region "Country"
        public String Country
        {
            get { return this.country; }
            set { this.country = value; }
        }
        #endregion

        #region "CountyCode"
        public String CountyCode
        {
            get { return this.countyCode; }
            set { this.countyCode = value; }
        }
        #endregion

        #region "DateAdded"
        /// <summary>
        /// Returns the date text unchanged; converting it to a DateTime, and handling blank or
        /// badly formed values, is up to the caller.
        /// </summary>
        public String DateAdded
        {
            get { return this.dateAdded; }
            set { this.dateAdded = value; }
        }
        #endregion

        #region "EntityType"
        public String EntityType
        {
            get { return this.entityType; }
            set { this.entityType = value; }
        }
        #endregion

        #region "FileCreateDate"
        public String FileCreateDate
        {
            get { return this.fileCreateDate; }
            set { this.fileCreateDate = value; }
        }
        #endregion

        #region "IssIndicator"
        public String IssIndicator
        {
            get { return this.issIndicator; }
            set { this.issIndicator = value; }
        }
        #endregion

        #region "IssScore"
        public String IssScore
        {
            get { return this.issScore; }
            set { this.issScore = value; }
        }
        #endregion

        #region "IssScoreDate"
        public String IssScoreDate
        {
            get { return this.issScoreDate; }
            set { this.issScoreDate = value; }
        }
        #endregion

        #region "LastUpdateDate"
        public String LastUpdateDate
        {
            get { return this.lastUpdateDate; }
            set { this.lastUpdateDate = value; }
        }
        #endregion

        #region "MailCity"
        public String MailCity
        {
            get { return this.mailCity; }
            set { this.mailCity = value; }
        }
        #endregion

        #region "MailCountyCode"
        public String MailCountyCode
        {
            get { return this.mailCountyCode; }
            set { this.mailCountyCode = value; }
        }
        #endregion

        #region "MailState"
        public String MailState
        {
            get { return this.mailState; }
            set { this.mailState = value; }
        }
        #endregion

        #region "MailStreet"
        public String MailStreet
        {
            get { return this.mailStreet; }
            set { this.mailStreet = value; }
        }
        #endregion

        #region "MailZipCode"
        public String MailZipCode
        {
            get { return this.mailZipCode; }
            set { this.mailZipCode = value; }
        }
        #endregion

        #region "MCMISStatus"
        public String MCMISStatus
        {
            get { return this.mcmisStatus; }
            set { this.mcmisStatus = value; }
        }
        #endregion

        #region "MCMISStatusDate"
        public String MCMISStatusDate
        {
            get { return this.mcmisStatusDate; }
            set { this.mcmisStatusDate = value; }
        }
        #endregion

        #region "MCS150Mileage"
        public String MCS150Mileage
        {
            get { return this.mcs150Mileage; }
            set { this.mcs150Mileage = value; }
        }
        #endregion

        #region "MCS150MileageYear"
        public String MCS150MileageYear
        {
            get { return this.mcs150MileageYear; }
            set { this.mcs150MileageYear = value; }
        }
        #endregion

        #region "MCS150_UpdateDate"
        public String MCS150_UpdateDate
        {
            get { return this.mcs150_UpdateDate; }
            set { this.mcs150_UpdateDate = value; }
        }
        #endregion

        #region "OICNumber"
        public String OICNumber
        {
            get { return this.oicNumber; }
            set { this.oicNumber = value; }
        }
        #endregion

        #region "QuantityDrivers"
        /// <summary>
        /// The getter can return null, an empty string or a number as text, and this class treats
        /// all three the same way, so the reader has to tell them apart.
        /// </summary>
        public String QuantityDrivers
        {
            get { return this.quantityDrivers; }
            set { this.quantityDrivers = value; }
        }
        #endregion

        #region "QuantityPowerUnits"
        public String QuantityPowerUnits
        {
            get { return this.quantityPowerUnits; }
            set { this.quantityPowerUnits = value; }
        }
        #endregion

        #region "QuantityVans"
        public String QuantityVans
        {
            get { return this.quantityVans; }
            set { this.quantityVans = value; }
        }
        #endregion

        #region "RegionCode"
        public String RegionCode
        {
            get { return this.regionCode; }
            set { this.regionCode = value; }
        }
        #endregion

        #region "ReviewCargoTank"
        public String ReviewCargoTank
        {
            get { return this.reviewCargoTank; }
            set { this.reviewCargoTank = value; }
        }
        #endregion

        #region "ReviewDrugAlcohol"
        public String ReviewDrugAlcohol
        {
            get { return this.reviewDrugAlcohol; }
            set { this.reviewDrugAlcohol = value; }
        }
        #endregion

        #region "ReviewHours"
        public String ReviewHours
        {
            get { return this.reviewHours; }
            set { this.reviewHours = value; }
        }
        #endregion

        #region "ReviewLicense"
        public String ReviewLicense
        {
            get { return this.reviewLicense; }
            set { this.reviewLicense = value; }
        }
        #endregion

        #region "ReviewLogs"
        public String ReviewLogs
        {
            get { return this.reviewLogs; }
            set { this.reviewLogs = value; }
        }
        #endregion

        #region "ReviewMedicalCertificate"
        public String ReviewMedicalCertificate
        {
            get { return this.reviewMedicalCertificate; }
            set { this.reviewMedicalCertificate = value; }
        }
        #endregion

        #region "ReviewOther"
        public String ReviewOther
        {
            get { return this.reviewOther; }
            set { this.reviewOther = value; }
        }
        #endregion

        #region "ReviewPapers"
        public String ReviewPapers
        {
            get { return this.reviewPapers; }
            set { this.reviewPapers = value; }
        }
        #endregion

        #region "ReviewPlacards"
        public String ReviewPlacards
        {
            get { return this.reviewPlacards; }
            set { this.reviewPlacards = value; }
        }
        #endregion

        #region "ReviewTraffic"
        public String ReviewTraffic
        {
            get { return this.reviewTraffic; }
            set { this.reviewTraffic = value; }
        }
        #endregion

        #region "SafeStatCategory"
        public String SafeStatCategory
        {
            get { return this.safeStatCategory; }
            set { this.safeStatCategory = value; }
        }
        #endregion

        #region "SafeStatDate"
        public String SafeStatDate
        {
            get { return this.safeStatDate; }
            set { this.safeStatDate = value; }
        }
        #endregion

        #region "ShipperInterState"
        public String ShipperInterState
        {
            get { return this.shipperInterState; }
            set { this.shipperInterState = value; }
        }
        #endregion

        #region "ShipperIntrastateHM"
        public String ShipperIntrastateHM
        {
            get { return this.shipperIntrastateHM; }
            set { this.shipperIntrastateHM = value; }
        }
        #endregion

        #region "State"
        public String State
        {
            get { return this.state; }
            set { this.state = value; }
        }
        #endregion

        #region "Street"
        public String Street
        {
            get { return this.street; }
            set { this.street = value; }
        }
        #endregion

        #region "TaxIdnumber"
        /// <summary>
        /// TaxIdnumber keeps a lowercase n, unlike TaxIdType beside it, so name-based access has to
        /// match each spelling.
        /// </summary>
        public String TaxIdnumber
        {
            get { return this.taxIdnumber; }
            set { this.taxIdnumber = value; }
        }
        #endregion

        #region "TaxIdType"
        public String TaxIdType
        {
            get { return this.taxIdType; }
            set { this.taxIdType = value; }
        }
        #endregion

        #region "TelephoneNumber"
        public String TelephoneNumber
        {
            get { return this.telephoneNumber; }
            set { this.telephoneNumber = value; }
        }
        #endregion

        #region "ZipCode"
        public String ZipCode
        {
            get { return this.zipCode; }
            set { this.zipCode = value; }
        }
        #endregion

        /// <summary>
        /// Leaves every field at its default, so all strings and both lists start as null until the
        /// properties are set.
        /// </summary>
        public UsDotResponseDto()
        {
        }
    }
}
