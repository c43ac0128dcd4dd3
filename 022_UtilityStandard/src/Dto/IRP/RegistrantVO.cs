/*
 * Holds one registrant's purchase date, OwnerRin, owner last name and address, Jur, Zip and
 * ControlType as a plain data carrier with no logic of its own. Each public property is marked
 * DataMember inside a DataContract class, so DataContractSerializer writes and reads exactly these
 * eight properties. The private fields behind them and the logger are not data members.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// IRF Master Class to store Registrant Details
    /// </summary>
    [Serializable]
    [DataContract]
    public class RegistrantVO
    {
        // To write in log file
        private readonly AppLogger logger = new AppLogger(typeof(RegistrantVO));

        #region DataMember<PropertyDescription>

        /// <summary>
        /// Left unset, this reads as DateTime.MinValue, the default of a DateTime field.
        /// </summary>
        [DataMember]
        public DateTime PurchaseDt
        {
            get { return purDt; }
            set { purDt = value; }
        }

        [DataMember]
        public int OwnerRin
        {
            get { return ownerRin; }
            set { ownerRin = value; }
        }
        private DateTime purDt;
        private int ownerRin;
        /// <summary>
        /// Starts as an empty string, so OwnerLName reads "" before it is set. The address, City,
        /// Jur, Zip and ControlType fields have no initializer and read null until set.
        /// </summary>
        private string ownerLName = string.Empty;
        private string ownerAddrLine1;
        private string ownerAddrLine2;
        private string ownerCity;
        private string ownerJur;
        private string ownerZip;
        private string cntrlType;

        [DataMember]
        public string OwnerLName
        {
            get { return ownerLName; }
            set { ownerLName = value; }
        }
        [DataMember]
        public string AddrLine1
        {
            get { return ownerAddrLine1; }
            set { ownerAddrLine1 = value; }
        }
        [DataMember]
        public string AddrLine2
        {
            get { return ownerAddrLine2; }
            set { ownerAddrLine2 = value; }
        }
        [DataMember]
        public string City
        {
            get { return ownerCity; }
            set { ownerCity = value; }
        }
        [DataMember]
        public string Jur
        {
            get { return ownerJur; }
            set { ownerJur = value; }
        }
        [DataMember]
        public string Zip
        {
            get { return ownerZip; }
            set { ownerZip = value; }
        }

        [DataMember]
        public string ControlType
        {
            get { return cntrlType; }
            set { cntrlType = value; }
        }
        #endregion
    }
}
