/*
 * Holds the security-interest details of one record: holder name and address, interest type, lien
 * owner, title status, tracking number and date. Each value sits in a private field behind a
 * pass-through property marked DataMember, so data-contract serialization writes and reads exactly
 * these eleven properties. Serializable also allows field-based serialization. No property
 * validates or transforms its value.
 */
using Utility.Standard.Util;
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.IRP
{
    [DataContract]
    [Serializable]
    public class LienDetails
    {
        /// <summary>
        /// The logger is not a DataMember, so it is left out of the data contract.
        /// DataContractSerializer does not run field initializers, so on a deserialized instance
        /// this field is null.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(LienDetails));
        private DateTime securityIntDate;
        private string securityIntName;
        private string securityIntAdd1;
        private string interestType;
        private string lienOwner;
        private string titleStatus;
        private string securityIntAdd2;
        private string securityInterestTrackingNumber;
        private string securityIntCity;
        private string securityIntState;
        private string securityIntZip;

        /// <summary>
        /// This is a non-nullable DateTime, so an unset date is written as DateTime.MinValue rather
        /// than omitted.
        /// </summary>
        [DataMember]
        public DateTime SecurityIntDate
        {
            get { return securityIntDate; }
            set { securityIntDate = value; }
        }

        [DataMember]
        public string SecurityIntName
        {
            get { return securityIntName; }
            set { securityIntName = value; }
        }

        [DataMember]
        public string SecurityIntAdd1
        {
            get { return securityIntAdd1; }
            set { securityIntAdd1 = value; }
        }

        [DataMember]
        public string InterestType
        {
            get { return interestType; }
            set { interestType = value; }
        }

        [DataMember]
        public string LienOwner
        {
            get { return lienOwner; }
            set { lienOwner = value; }
        }

        [DataMember]
        public string TitleStatus
        {
            get { return titleStatus; }
            set { titleStatus = value; }
        }

        [DataMember]
        public string SecurityIntAdd2
        {
            get { return securityIntAdd2; }
            set { securityIntAdd2 = value; }
        }

        [DataMember]
        public string SecurityInterestTrackingNumber
        {
            get { return securityInterestTrackingNumber; }
            set { securityInterestTrackingNumber = value; }
        }

        [DataMember]
        public string SecurityIntCity
        {
            get { return securityIntCity; }
            set { securityIntCity = value; }
        }

        [DataMember]
        public string SecurityIntState
        {
            get { return securityIntState; }
            set { securityIntState = value; }
        }
        /// <summary>
        /// The zip is kept as a string, so leading zeros and any extended format pass through
        /// untouched.
        /// </summary>
        [DataMember]
        public string SecurityIntZip
        {
            get { return securityIntZip; }
            set { securityIntZip = value; }
        }

    }
}
