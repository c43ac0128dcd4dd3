/*
 * Holds a tax lookup result: a numeric return code with its description, a confirmation number, an
 * event timestamp kept as text, and an array of RecordList entries. Each property passes straight
 * through to a private field, and the properties carry the data member markings.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.UIC
{
    [Serializable]
    [DataContract]
    public class SalesTaxDto
    {
        private int returnCode;
        private string returnDesc;
        private string confirmNo;
        private string eventTimestamp;
        /// <summary>
        /// Stays null until assigned; nothing here creates an empty array.
        /// </summary>
        private RecordList[] recordList;

        [DataMember]
        public int ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }

        [DataMember]
        public string ReturnDesc
        {
            get { return returnDesc; }
            set { returnDesc = value; }
        }

        [DataMember]
        public string ConfirmNo
        {
            get { return confirmNo; }
            set { confirmNo = value; }
        }

        [DataMember]
        public string EventTimestamp
        {
            get { return eventTimestamp; }
            set { eventTimestamp = value; }
        }

      
        [DataMember]
        public RecordList[] RecordList
        {
            get { return recordList; }
            set { recordList = value; }
        }
    }
}
