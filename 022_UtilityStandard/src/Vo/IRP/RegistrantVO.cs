/*
 * Holds one registrant's purchase date, OwnerRin, name, address and control type in private
 * fields, each exposed through a matching property. The class is marked both [DataContract] and
 * [Serializable]. Under the data contract only the nine [DataMember] properties are written, so
 * the logger field is left out.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.IRP
{
    [DataContract]
	[Serializable]
	public class RegistrantVO
    {
        /// <summary>
        /// Not a DataMember. DataContractSerializer creates objects without running field
        /// initializers, so after that kind of deserialization this field is null.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(RegistrantVO));

        /// <summary>
        /// Starts as default(DateTime), the minimum date, because the type has no null state.
        /// </summary>
        private DateTime purDt;
        private int ownerRin;
        /// <summary>
        /// Starts as an empty string, so a new object's OwnerLName is not null while the other
        /// strings are. Data-contract deserialization skips this initializer, so a stream with no
        /// OwnerLName leaves it null.
        /// </summary>
        private string ownerLName = string.Empty;
        private string ownerAddrLine1;
        private string ownerAddrLine2;
        private string ownerCity;
        private string ownerJur;
        private string ownerZip;
        private string cntrlType;

        [DataMember]
        public DateTime PurchaseDt
        {
            set { purDt = value; }
            get { return purDt; }
        }

        [DataMember]
        public int OwnerRin
        {
            set { ownerRin = value; }
            get { return ownerRin; }
        }

        [DataMember]
        public string OwnerLName
        {
            set { ownerLName = value; }
            get { return ownerLName; }
        }

        [DataMember]
        public string AddrLine1
        {
            set { ownerAddrLine1 = value; }
            get { return ownerAddrLine1; }
        }

        [DataMember]
        public string AddrLine2
        {
            set { ownerAddrLine2 = value; }
            get { return ownerAddrLine2; }
        }

        [DataMember]
        public string City
        {
            set { ownerCity = value; }
            get { return ownerCity; }
        }

        [DataMember]
        public string Jur
        {
            set { ownerJur = value; }
            get { return ownerJur; }
        }

        [DataMember]
        public string Zip
        {
            set { ownerZip = value; }
            get { return ownerZip; }
        }

        [DataMember]
        public string ControlType
        {
            set { cntrlType = value; }
            get { return cntrlType; }
        }
    }
}
