/*
 * Holds one vehicle record as a mutable data object: identifiers, descriptive attributes,
 * indicator flags and three nested objects for registration, sales tax and plate details, plus a
 * second registration object for the seller. Every property reads and writes its private field
 * directly, with no validation, conversion or change notification. Callers fill the object through
 * the setters and read it back through the getters. Any field not set keeps its default: null for
 * strings and nested objects, 0 for SystemVin, and DateTime.MinValue for SscDate.
 */
using System;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class LcsVehicleDto
    {
        /// <summary>
        /// An int, so an unset record reads 0 here while Vin reads null; code telling set from
        /// unset records must test each one its own way.
        /// </summary>
        private int systemVin;
        private string vin;
        private string rin;
        private string status;
        private string make;
        private string model;
        private string bodyType;
        /// <summary>
        /// Cylinders, axles, empty weight and year are kept as text, so nothing here parses them or
        /// checks their range; a value such as "abc" is stored as given.
        /// </summary>
        private string cylinders;
        private string colour;
        private string axles;
        private string brand;
        private string emptyWeight;
        private string permitNbr;
        private string year;
        private string vehicleType;
        private string fuelType;
        /// <summary>
        /// Registration, sales tax and plate details are held as separate objects and are not
        /// created here, so each stays null until a caller assigns it.
        /// </summary>
        private LcsRegDto regInfo;
        private LcsSalesTaxDto salesTaxInfo;
        private LcsPlateDto lcsPlateInfo;
        private string versionNum;
        private string sscNbr;
        /// <summary>
        /// DateTime is a value type, so this field can never be null; a record with no date reads
        /// as DateTime.MinValue.
        /// </summary>
        private DateTime sscDate;
        private string vicn;
        private string pmi;
        private string vicnSecurityCode;
        private string operatorId;
        private string vehClass;
        /// <summary>
        /// The lease, VICN-required and PMI-required indicators are plain strings, and no set of
        /// allowed values is enforced.
        /// </summary>
        private string leaseInd;
        private LcsRegDto sellerRegInfo;
        private string vicnRequiredInd;
        /// <summary>
        /// Kept as a string, unlike sscDate, so no date format is checked or converted.
        /// </summary>
        private string serviceTimestamp;
        private string pmiRequiredInd;

        public int SystemVin
        {
            get { return systemVin; }
            set { systemVin = value; }
        }

        public string Vin
        {
            get { return vin; }
            set { vin = value; }
        }

        public string Rin
        {
            get { return rin; }
            set { rin = value; }
        }

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public string Make
        {
            get
            {
                return make;
            }
            set
            {
                make = value;
            }
        }

        public string Model
        {
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        /// <summary>
        /// The public name is BodtType while the field is bodyType; callers and any name-based
        /// mapping must use BodtType exactly.
        /// </summary>
        public string BodtType
        {
            get
            {
                return bodyType;
            }
            set
            {
                bodyType = value;
            }
        }

        public string Cylinders
        {
            get
            {
                return cylinders;
            }
            set
            {
                cylinders = value;
            }
        }

        public string Colour
        {
            get
            {
                return colour;
            }
            set
            {
                colour = value;
            }
        }

        public string Axles
        {
            get
            {
                return axles;
            }
            set
            {
                axles = value;
            }
        }

        public string Brand
        {
            get
            {
                return brand;
            }
            set
            {
                brand = value;
            }
        }

        public string EmptyWeight
        {
            get
            {
                return emptyWeight;
            }
            set
            {
                emptyWeight = value;
            }
        }

        public string PermitNbr
        {
            get
            {
                return permitNbr;
            }
            set
            {
                permitNbr = value;
            }
        }

        public string Year
        {
            get
            {
                return year;
            }
            set
            {
                year = value;
            }
        }

        public string VehicleType
        {
            get
            {
                return vehicleType;
            }
            set
            {
                vehicleType = value;
            }
        }

        public string FuelType
        {
            get
            {
                return fuelType;
            }
            set
            {
                fuelType = value;
            }
        }

        /// <summary>
        /// Null unless assigned; readers should check for null before reading its members.
        /// </summary>
        public LcsRegDto RegInfo
        {
            get
            {
                return regInfo;
            }
            set
            {
                regInfo = value;
            }
        }

        public LcsSalesTaxDto SalesTaxInfo
        {
            get
            {
                return salesTaxInfo;
            }
            set
            {
                salesTaxInfo = value;
            }
        }

        public LcsPlateDto LcsPlateInfo
        {
            get
            {
                return lcsPlateInfo;
            }
            set
            {
                lcsPlateInfo = value;
            }
        }

        public string VersionNum
        {
            get { return versionNum; }
            set { versionNum = value; }
        }

        public string SscNbr
        {
            get { return sscNbr; }
            set { sscNbr = value; }
        }

        /// <summary>
        /// Returns DateTime.MinValue when never set, not null.
        /// </summary>
        public DateTime SscDate
        {
            get { return sscDate; }
            set { sscDate = value; }
        }

        public string Vicn
        {
            get { return vicn; }
            set { vicn = value; }
        }

        public string Pmi
        {
            get { return pmi; }
            set { pmi = value; }
        }

        public string VicnSecurityCode
        {
            get { return vicnSecurityCode; }
            set { vicnSecurityCode = value; }
        }

        public string OperatorId
        {
            get { return operatorId; }
            set { operatorId = value; }
        }

        public string VehClass
        {
            get { return vehClass; }
            set { vehClass = value; }
        }

        public string LeaseInd
        {
            get { return leaseInd; }
            set { leaseInd = value; }
        }

        /// <summary>
        /// Uses the same LcsRegDto type as RegInfo, but it is a separate field, so setting one
        /// never changes the other.
        /// </summary>
        public LcsRegDto SellerRegInfo
        {
            get { return sellerRegInfo; }
            set { sellerRegInfo = value; }
        }

        /// <summary>
        /// Capitalised as VICNRequiredInd, which differs from the Vicn casing used by the other
        /// properties.
        /// </summary>
        public string VICNRequiredInd
        {
            get { return vicnRequiredInd; }
            set { vicnRequiredInd = value; }
        }

        /// <summary>
        /// Spelled ServiceTimeStamp with a capital S, while the field is serviceTimestamp.
        /// </summary>
        public string ServiceTimeStamp
        {
            get { return serviceTimestamp; }
            set { serviceTimestamp = value; }
        }

        /// <summary>
        /// Capitalised as PMIRequiredInd, which differs from the Pmi property.
        /// </summary>
        public string PMIRequiredInd
        {
            get { return pmiRequiredInd; }
            set { pmiRequiredInd = value; }
        }

    }    
}
