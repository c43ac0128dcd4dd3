/*
 * Maps one response record onto LCSREG for XmlSerializer, turning each child element into a
 * property and each indicator into one of fifteen two-value enums. Properties with an XmlElement
 * attribute match a hyphenated element name, and the rest match their own property name exactly.
 * Text fields are strings, so dates, codes and counts arrive unparsed, just as sent. The
 * indicators have no Specified companions, so the enum defaults described below decide how an
 * absent element reads.
 */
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
        /// <summary>
        /// LICENSEEIND has no XmlElement attribute, so it binds to an element named LICENSEEIND;
        /// when that element is missing the property keeps its default, OIFLICENSEEIND.Y, and an
        /// absent flag reads the same as a sent Y.
        /// </summary>
        public OIFLICENSEEIND LICENSEEIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }
        /// <summary>
        /// Like every indicator here, only the exact text Y or N deserializes; any other text, an
        /// empty element included, makes XmlSerializer throw InvalidOperationException for the
        /// whole document.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MAIL-RESIDENT-ADDRESS-SAME-IND")]
        public OIFMAILRESIDENTADDRESSSAMEIND MAILRESIDENTADDRESSSAMEIND { get; set; }
        public string MERGEDDATE { get; set; }
        public string MUNICIPALITYCODE { get; set; }
        public string NAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("NSF-DENIAL-IND")]
        public OIFNSFDENIALIND NSFDENIALIND { get; set; }
        public OIFOFFICERIND OFFICERIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ONT-ADDR-IND")]
        public OIFONTADDRIND ONTADDRIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("ONT-MAIL-ADDR-IND")]
        public OIFONTMAILADDRIND ONTMAILADDRIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME { get; set; }
        /// <summary>
        /// PARENTRIN, RIN and SURVIVINGRIN are strings, so blank or padded identifiers deserialize
        /// without a parse error and keep any leading zeros; code that needs numbers must parse
        /// them itself.
        /// </summary>
        public string PARENTRIN { get; set; }
        /// <summary>
        /// PLT-REG-DATE, VEH-REG-DATE, DENIAL-OVERRIDE-DATE and the other date-like fields stay
        /// strings, so no format is checked while reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PLT-REG-DATE")]
        public string PLTREGDATE { get; set; }
        public string POSTCODE { get; set; }
        /// <summary>
        /// POSTCODE-MAIL-STATUS and POSTCODE-STATUS bind to hyphenated names, while POSTCODE and
        /// MUNICIPALITYCODE above use their property names unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-MAIL-STATUS")]
        public string POSTCODEMAILSTATUS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-STATUS")]
        public string POSTCODESTATUS { get; set; }
        public string PRORATEPERCENT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("REG-CARRIER-IND")]
        public OIFREGCARRIERIND REGCARRIERIND { get; set; }
        public string TYPE { get; set; }
        public OIFRESTRICTIND RESTRICTIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public string RIN { get; set; }
        public OIFSECURITYIND SECURITYIND { get; set; }
        public string SEX { get; set; }
        public string SURVIVINGRIN { get; set; }
        public string VEHICLECOUNT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH-REG-DATE")]
        public string VEHREGDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM")]
        public string VERSIONNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public OIFXDCDENIALIND XDCDENIALIND { get; set; }
        public string ADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CARRIER-IND")]
        public OIFCARRIERIND CARRIERIND { get; set; }
        public OIFCOMPHOLDERIND COMPHOLDERIND { get; set; }
        public string COUNTYCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DENIAL-IND")]
        public OIFDENIALIND DENIALIND { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DENIAL-OVERRIDE-DATE")]
        public string DENIALOVERRIDEDATE { get; set; }
        public string BIRTHDATE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("FLEET-OWNER-IND")]
        public OIFFLEETOWNERIND FLEETOWNERIND { get; set; }
        public OIFJOINTPARTICIPANTIND JOINTPARTICIPANTIND { get; set; }
        /// <summary>
        /// STAGGER-MMDD is read as free text; nothing here checks that it has four digits.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("STAGGER-MMDD")]
        public string STAGGERMMDD { get; set; }
    }

    /// <summary>
    /// Each OIF enum is anonymous, so it has no schema type name, and its members serialize as
    /// their names, Y and N.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFLICENSEEIND {
        /// <summary>
        /// Y is member 0, the value that a new LCSREG or an omitted LICENSEEIND element leaves in
        /// the property.
        /// </summary>
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFMAILRESIDENTADDRESSSAMEIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFNSFDENIALIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFOFFICERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFONTADDRIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFONTMAILADDRIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFREGCARRIERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFRESTRICTIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFSECURITYIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFXDCDENIALIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFCARRIERIND {
        /// <summary>
        /// CARRIERIND reads CARRIER-IND, a name that differs from REG-CARRIER-IND, which feeds
        /// OIFREGCARRIERIND instead.
        /// </summary>
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFCOMPHOLDERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFDENIALIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFFLEETOWNERIND {
        Y,
        N,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum OIFJOINTPARTICIPANTIND {
        /// <summary>
        /// Adding a member to any of these enums widens what deserialization accepts, and
        /// reordering Y and N changes the default that an omitted element produces.
        /// </summary>
        Y,
        N,
    }

}
