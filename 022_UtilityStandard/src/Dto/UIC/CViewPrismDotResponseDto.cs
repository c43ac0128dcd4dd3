/*
 * Holds a carrier record from a DOT lookup: the USDOT number and TIN, a safety level, carrier
 * operation flags, name, physical and mailing addresses, status and update dates, VIN, a shipper
 * flag, a DBA name and three string indicators. Almost every property reads and writes its own
 * private field, and those fields are declared together at the end with initial values equal to
 * their type defaults. Nullable types mark values that may be absent, and a ShouldSerialize method
 * lets serializers that follow that naming pattern drop the safety level when it is null.
 */
using System;

namespace Utility.Standard.Dto.UIC
{
    public class CViewPrismDotResponseDto
    {
        public int UsDotNo
        {
            get => usDotNo;
            set => usDotNo = value;
        }

        public int Tin
        {
            get => tin;
            set => tin = value;
        }

        /// <summary>
        /// Nullable so that a missing safety level stays distinct from a level of 0.
        /// </summary>
        public decimal? McsipLevel
        {
            get => mcsipLevel;
            set => mcsipLevel = value;
        }

        /// <summary>
        /// XmlSerializer and Json.NET call ShouldSerialize followed by the property name to decide
        /// whether to write that property. Returning false for a null McsipLevel leaves it out
        /// entirely, while a value such as 2.0 is written as usual.
        /// </summary>
        public Boolean ShouldSerializeMcsipLevel()
        {
            return McsipLevel != null;
        }

        public string CarrierHazmatPlacarded
        {
            get => carrierHazmatPlacarded;
            set => carrierHazmatPlacarded = value;
        }

        public string CarrierInterstate
        {
            get => carrierInterstate;
            set => carrierInterstate = value;
        }

        public string CarrierIntrastateHm
        {
            get => carrierIntrastateHm;
            set => carrierIntrastateHm = value;
        }

        public string CarrierIntrastateNhm
        {
            get => carrierIntrastateNhm;
            set => carrierIntrastateNhm = value;
        }

        public string CarrierName
        {
            get => carrierName;
            set => carrierName = value;
        }

        public string City
        {
            get => city;
            set => city = value;
        }

        public string Country
        {
            get => country;
            set => country = value;
        }

        public string CountyCode
        {
            get => countyCode;
            set => countyCode = value;
        }

        /// <summary>
        /// DateAdded and McmisStatusDate are non-nullable and start at DateTime.MinValue, so an
        /// unset value is written as that minimum date rather than being left out.
        /// </summary>
        public DateTime DateAdded
        {
            get => dateAdded;
            set => dateAdded = value;
        }

        public string EntityType
        {
            get => entityType;
            set => entityType = value;
        }

        /// <summary>
        /// LastUpdateDate and Mcs150UpdateDate are nullable and start null; with no ShouldSerialize
        /// method for them, how a null is written depends on the serializer.
        /// </summary>
        public DateTime? LastUpdateDate
        {
            get => lastUpdateDate;
            set => lastUpdateDate = value;
        }

        public string MailCity
        {
            get => mailCity;
            set => mailCity = value;
        }

        public string MailCountyCode
        {
            get => mailCountyCode;
            set => mailCountyCode = value;
        }

        public string MailState
        {
            get => mailState;
            set => mailState = value;
        }

        public string MailStreet
        {
            get => mailStreet;
            set => mailStreet = value;
        }

        public string MailZipCode
        {
            get => mailZipCode;
            set => mailZipCode = value;
        }

        /// <summary>
        /// MailCountry is backed by a field named mailcountry, all lower case, unlike the
        /// camel-cased fields around it.
        /// </summary>
        public string MailCountry
        {
            get => mailcountry;
            set => mailcountry = value;
        }

        public string McmisStatus
        {
            get => mcmisStatus;
            set => mcmisStatus = value;
        }

        public DateTime McmisStatusDate
        {
            get => mcmisStatusDate;
            set => mcmisStatusDate = value;
        }

        public DateTime? Mcs150UpdateDate
        {
            get => mcs150UpdateDate;
            set => mcs150UpdateDate = value;
        }

        public string State
        {
            get => state;
            set => state = value;
        }

        public string Street
        {
            get => street;
            set => street = value;
        }

        public string TaxIdType
        {
            get => taxIdType;
            set => taxIdType = value;
        }

        public string ZipCode
        {
            get => zipCode;
            set => zipCode = value;
        }

        public string Vin
        {
            get => vin;
            set => vin = value;
        }

        public string ShipperInterstate
        {
            get => shipperInterstate;
            set => shipperInterstate = value;
        }

        public string DbaName
        {
            get => dbaName;
            set => dbaName = value;
        }

        /// <summary>
        /// These three are auto-properties, so they have no entry in the field list below and start
        /// null.
        /// </summary>
        public string IsValidUCR { get; set; }
        public string LiabilityWithDPS { get; set; }
        public string BadCheck { get; set; }
        /// <summary>
        /// Backing fields for the properties above: ints start at 0, and strings and nullables
        /// start at null, the same values an uninitialised field would have.
        /// </summary>
        private int usDotNo = 0;
        private int tin = 0;
        private decimal? mcsipLevel = null;
        private string carrierHazmatPlacarded = null;
        private string carrierInterstate = null;
        private string carrierIntrastateHm = null;
        private string carrierIntrastateNhm = null;
        private string carrierName = null;
        private string city = null;
        private string country = null;
        private string countyCode = null;
        private DateTime dateAdded = DateTime.MinValue;
        private string entityType = null;
        private DateTime? lastUpdateDate = null;
        private string mailCity = null;
        private string mailCountyCode = null;
        private string mailState = null;
        private string mailStreet = null;
        private string mailZipCode = null;
        private string mailcountry = null;
        private string mcmisStatus = null;
        private DateTime mcmisStatusDate = DateTime.MinValue;
        private DateTime? mcs150UpdateDate = null;
        private string state = null;
        private string street = null;
        private string taxIdType = null;
        private string zipCode = null;
        private string vin = null;
        private string shipperInterstate = null;
        private string dbaName = null;
    }
}
