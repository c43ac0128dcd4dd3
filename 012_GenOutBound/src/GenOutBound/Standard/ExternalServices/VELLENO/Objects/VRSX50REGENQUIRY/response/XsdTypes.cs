namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50REGENQUIRY.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSREG {
        public string CITY { get; set; }
        public string JUR { get; set; }
        public FLAGELEMENT LICENSEEIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LICENSEEINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-RESIDENT-ADDRESS-SAME-IND")]
        public FLAGELEMENT MAILRESIDENTADDRESSSAMEIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAILRESIDENTADDRESSSAMEINDSpecified { get; set; }
        public string MERGEDDATE { get; set; }
        public string MUNICIPALITYCODE { get; set; }
        public string NAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("NSF-DENIAL-IND")]
        public FLAGELEMENT NSFDENIALIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSFDENIALINDSpecified { get; set; }
        public FLAGELEMENT OFFICERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OFFICERINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ONT-ADDR-IND")]
        public FLAGELEMENT ONTADDRIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ONTADDRINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ONT-MAIL-ADDR-IND")]
        public FLAGELEMENT ONTMAILADDRIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ONTMAILADDRINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME { get; set; }
        public string PARENTRIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PLT-REG-DATE")]
        public string PLTREGDATE { get; set; }
        public string POSTCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-MAIL-STATUS")]
        public string POSTCODEMAILSTATUS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-STATUS")]
        public string POSTCODESTATUS { get; set; }
        public string PRORATEPERCENT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG-CARRIER-IND")]
        public FLAGELEMENT REGCARRIERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REGCARRIERINDSpecified { get; set; }
        public string TYPE { get; set; }
        public FLAGELEMENT RESTRICTIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RESTRICTINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public string RIN { get; set; }
        public FLAGELEMENT SECURITYIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECURITYINDSpecified { get; set; }
        public string SEX { get; set; }
        public string SURVIVINGRIN { get; set; }
        public string VEHICLECOUNT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH-REG-DATE")]
        public string VEHREGDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM")]
        public string VERSIONNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public FLAGELEMENT XDCDENIALIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XDCDENIALINDSpecified { get; set; }
        public string ADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CARRIER-IND")]
        public FLAGELEMENT CARRIERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CARRIERINDSpecified { get; set; }
        public FLAGELEMENT COMPHOLDERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMPHOLDERINDSpecified { get; set; }
        public string COUNTYCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DENIAL-IND")]
        public FLAGELEMENT DENIALIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DENIALINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DENIAL-OVERRIDE-DATE")]
        public string DENIALOVERRIDEDATE { get; set; }
        public string BIRTHDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("FLEET-OWNER-IND")]
        public FLAGELEMENT FLEETOWNERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FLEETOWNERINDSpecified { get; set; }
        public FLAGELEMENT JOINTPARTICIPANTIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JOINTPARTICIPANTINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("STAGGER-MMDD")]
        public string STAGGERMMDD { get; set; }
    }

}
