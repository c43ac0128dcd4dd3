/*
 * Flat permit detail record that combines account identity (number, legal and DBA names, USDOT)
 * with one permit's number, code, year, month, sequence, supplement, status, dates and
 * descriptions. Every property is a DataMember over a private backing field with no extra logic,
 * so getting and setting behave like auto-properties.
 */
using System;
using System.Runtime.CompilerServices;

namespace Utility.Standard.Dto.OO.Smart360
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class Smart360DetailsDto
    {
        private int accountNbr;
        private string legalName;
        private string dbaName;
        /// <summary>
        /// usdot is an int here, while Account in PRMTINQ keeps USDOT as a string. Moving data
        /// between them needs a conversion, and that conversion can fail on non-numeric text.
        /// </summary>
        private int usdot;
        private string permitNo;
        private string permitCd;
        /// <summary>
        /// Int16 and short are the same type, so the fields and properties match. Their range is
        /// -32,768 to 32,767, which fits a four-digit year, but a checked conversion from a larger
        /// int outside that range throws OverflowException.
        /// </summary>
        private Int16 permitYear;
        private Int16 permitMonth;
        private Int16 permitSeqNo;
        private Int16 suppNo;
        private string suppType;
        private string permitStatus;
        /// <summary>
        /// The two permit dates are non-nullable DateTime, so an unset date is DateTime.MinValue,
        /// unlike the string dates in Permit.
        /// </summary>
        private DateTime permitEffDT1;
        private DateTime permitExpDT1;
        private string permitDescription;
        private string permitName;
        private string permitSubType;
        [System.Runtime.Serialization.DataMember]
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        [System.Runtime.Serialization.DataMember]
        public string LegalName { get => legalName; set => legalName = value; }
        [System.Runtime.Serialization.DataMember]
        public string DbaName { get => dbaName; set => dbaName = value; }
        [System.Runtime.Serialization.DataMember]
        public int USDOT { get => usdot; set => usdot = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitNo { get => permitNo; set => permitNo = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitCd { get => permitCd; set => permitCd = value; }
        [System.Runtime.Serialization.DataMember]
        public short PermitYear { get => permitYear; set => permitYear = value; }
        [System.Runtime.Serialization.DataMember]
        public short PermitMonth { get => permitMonth; set => permitMonth = value; }
        [System.Runtime.Serialization.DataMember]
        public short PermitSeqNo { get => permitSeqNo; set => permitSeqNo = value; }
        [System.Runtime.Serialization.DataMember]
        public short SuppNo { get => suppNo; set => suppNo = value; }
        [System.Runtime.Serialization.DataMember]
        public string SuppType { get => suppType; set => suppType = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitStatus { get => permitStatus; set => permitStatus = value; }
        [System.Runtime.Serialization.DataMember]
        public DateTime PermitEffDT1 { get => permitEffDT1; set => permitEffDT1 = value; }
        [System.Runtime.Serialization.DataMember]
        public DateTime PermitExpDT1 { get => permitExpDT1; set => permitExpDT1 = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitDescription { get => permitDescription; set => permitDescription = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitName { get => permitName; set => permitName = value; }
        [System.Runtime.Serialization.DataMember]
        public string PermitSubType { get => permitSubType; set => permitSubType = value; }
    }
}
