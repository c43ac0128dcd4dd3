/*
 * Holds lien and security interest values as a data contract. Each value is kept in a private
 * field behind a plain get and set property with no checks.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, so the logger field at the
    /// end is left out. With no Name or Order given, each member is written under its property name
    /// in alphabetical order, so renaming a property changes the serialized form.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LienDetails
    {
        /// <summary>
        /// SecurityIntDate is a non-nullable DateTime, so an unset date reads DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime securityIntDate;
        [DataMember]
        public DateTime SecurityIntDate
        {
            get { return securityIntDate; }
            set { securityIntDate = value; }
        }
        private string securityIntName;
        [DataMember]
        public string SecurityIntName
        {
            get { return securityIntName; }
            set { securityIntName = value; }
        }

        private string securityIntAdd1;
        [DataMember]
        public string SecurityIntAdd1
        {
            get { return securityIntAdd1; }
            set { securityIntAdd1 = value; }
        }

        private string interestType;
        [DataMember]
        public string InterestType
        {
            get { return interestType; }
            set { interestType = value; }
        }

        private string lienOwner;
        [DataMember]
        public string LienOwner
        {
            get { return lienOwner; }
            set { lienOwner = value; }
        }


        private string titleStatus;
        [DataMember]
        public string TitleStatus
        {
            get { return titleStatus; }
            set { titleStatus = value; }
        }

        private string securityIntAdd2;
        [DataMember]
        public string SecurityIntAdd2
        {
            get { return securityIntAdd2; }
            set { securityIntAdd2 = value; }
        }
        private string securityInterestTrackingNumber;
        [DataMember]
        public string SecurityInterestTrackingNumber
        {
            get { return securityInterestTrackingNumber; }
            set { securityInterestTrackingNumber = value; }
        }
        private string securityIntCity;
        [DataMember]
        public string SecurityIntCity
        {
            get { return securityIntCity; }
            set { securityIntCity = value; }
        }
        private string securityIntState;
        [DataMember]
        public string SecurityIntState
        {
            get { return securityIntState; }
            set { securityIntState = value; }
        }
        private string securityIntZip;
        [DataMember]
        public string SecurityIntZip
        {
            get { return securityIntZip; }
            set { securityIntZip = value; }
        }

        /// <summary>
        /// The logger is created by a field initializer on each normal construction. The data
        /// contract serializer does not run constructors or initializers when it rebuilds an
        /// object, so on such an object this field stays null.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(LienDetails));
    }
}
