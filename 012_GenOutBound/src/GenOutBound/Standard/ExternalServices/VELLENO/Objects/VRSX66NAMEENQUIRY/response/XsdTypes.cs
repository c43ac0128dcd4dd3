namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX66NAMEENQUIRY.response {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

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
    [System.Xml.Serialization.XmlRootAttribute("VRSX66NAMEENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX66NAMEENQUIRY {
        public LCSMSGS MSGS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG")]
        public LCSREG[] REG { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSREG {
        [System.Xml.Serialization.XmlElementAttribute("MAIL-RESIDENT-ADDRESS-SAME-IND")]
        public LCSREGMAILRESIDENTADDRESSSAMEIND MAILRESIDENTADDRESSSAMEIND { get; set; }
        public string MERGEDDATE { get; set; }
        public string MUNICIPALITYCODE { get; set; }
        public string NAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("NSF-DENIAL-IND")]
        public LCSREGNSFDENIALIND NSFDENIALIND { get; set; }
        public LCSREGOFFICERIND OFFICERIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ONT-ADDR-IND")]
        public LCSREGONTADDRIND ONTADDRIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ONT-MAIL-ADDR-IND")]
        public LCSREGONTMAILADDRIND ONTMAILADDRIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME { get; set; }
        public int PARENTRIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PLT-REG-DATE")]
        public string PLTREGDATE { get; set; }
        public string POSTCODE { get; set; }
        public string PRORATEPERCENT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG-CARRIER-IND")]
        public LCSREGREGCARRIERIND REGCARRIERIND { get; set; }
        public LCSREGRESTRICTIND RESTRICTIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public int RIN { get; set; }
        public LCSREGSECURITYIND SECURITYIND { get; set; }
        public string SEX { get; set; }
        public int SURVIVINGRIN { get; set; }
        public string VEHICLECOUNT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH-REG-DATE")]
        public string VEHREGDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public LCSREGXDCDENIALIND XDCDENIALIND { get; set; }
        public string ADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CARRIER-IND")]
        public LCSREGCARRIERIND CARRIERIND { get; set; }
        public string CITY { get; set; }
        public LCSREGCOMPHOLDERIND COMPHOLDERIND { get; set; }
        public string COUNTYCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DENIAL-IND")]
        public LCSREGDENIALIND DENIALIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DENIAL-OVERRIDE-DATE")]
        public string DENIALOVERRIDEDATE { get; set; }
        public string BIRTHDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("FLEET-OWNER-IND")]
        public LCSREGFLEETOWNERIND FLEETOWNERIND { get; set; }
        public LCSREGJOINTPARTICIPANTIND JOINTPARTICIPANTIND { get; set; }
        public string JUR { get; set; }
        public LCSREGLICENSEEIND LICENSEEIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }
        public string TYPE { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGMAILRESIDENTADDRESSSAMEIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGNSFDENIALIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGOFFICERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGONTADDRIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGONTMAILADDRIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGREGCARRIERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGRESTRICTIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGSECURITYIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGXDCDENIALIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGCARRIERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGCOMPHOLDERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGDENIALIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGFLEETOWNERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGJOINTPARTICIPANTIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSREGLICENSEEIND {
        Y,
        N,
    }

}
