namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50PLTORVEHENQUIRYBYSEARCHDATE.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FLAG-ELEMENT")]
    public enum FLAGELEMENT {
        
        /// <remarks/>
        Y,
        
        /// <remarks/>
        N,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSVCOTYPE {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-MSGS")]
    public partial class LCSMSGS {
        
        private string sTATUSField;
        
        private string mSGNUMField;
        
        private string mSGTXTField;
        
        private string bACKOUTKEYField;
        
        private string rEPOSITIONKEYField;
        
        /// <remarks/>
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
        
        /// <remarks/>
        public string MSGNUM {
            get {
                return this.mSGNUMField;
            }
            set {
                this.mSGNUMField = value;
            }
        }
        
        /// <remarks/>
        public string MSGTXT {
            get {
                return this.mSGTXTField;
            }
            set {
                this.mSGTXTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BACKOUT-KEY")]
        public string BACKOUTKEY {
            get {
                return this.bACKOUTKEYField;
            }
            set {
                this.bACKOUTKEYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("REPOSITION-KEY")]
        public string REPOSITIONKEY {
            get {
                return this.rEPOSITIONKEYField;
            }
            set {
                this.rEPOSITIONKEYField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-PLT-OR-VEH-ENQUIRY-BY-SEARCH-DATE", Namespace="", IsNullable=false)]
    public partial class VRSX50PLTORVEHENQUIRYBYSEARCHDATE {
        public LCSMSGS MSGS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH")]
        public LCSVEH VEH { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public LCSREG REG { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSVEH {
        [System.Xml.Serialization.XmlElementAttribute("AXLES-NUM")]
        public string AXLESNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("BODY-TYPE")]
        public string BODYTYPE { get; set; }
        public string BRAND { get; set; }
        public string COLOUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CYLINDERS-NUM")]
        public string CYLINDERSNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("EMPTY-WEIGHT-NUM")]
        public string EMPTYWEIGHTNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MOTIVE-POWER")]
        public string MOTIVEPOWER { get; set; }
        public string MAKE { get; set; }
        public string MODEL { get; set; }
        public string PERMIT { get; set; }
        public string STATUS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SYSVIN")]
        public int SYSVIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM")]
        public string VERSIONNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VIN")]
        public string VIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MODEL-CCYY")]
        public string MODELCCYY { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSREG {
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
        public int PARENTRIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PLT-REG-DATE")]
        public string PLTREGDATE { get; set; }
        public string POSTCODE { get; set; }
        public string PRORATEPERCENT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG-CARRIER-IND")]
        public FLAGELEMENT REGCARRIERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REGCARRIERINDSpecified { get; set; }
        public FLAGELEMENT RESTRICTIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RESTRICTINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public int RIN { get; set; }
        public FLAGELEMENT SECURITYIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECURITYINDSpecified { get; set; }
        public string SEX { get; set; }
        public int SURVIVINGRIN { get; set; }
        public string VEHICLECOUNT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH-REG-DATE")]
        public string VEHREGDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public FLAGELEMENT XDCDENIALIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XDCDENIALINDSpecified { get; set; }
        public string ADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CARRIER-IND")]
        public FLAGELEMENT CARRIERIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CARRIERINDSpecified { get; set; }
        public string CITY { get; set; }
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
    }

}
