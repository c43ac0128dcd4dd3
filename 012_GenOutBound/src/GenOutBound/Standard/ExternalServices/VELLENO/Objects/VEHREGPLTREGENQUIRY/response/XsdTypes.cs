namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VEHREGPLTREGENQUIRY.response {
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
        public string MAKE { get; set; }
        public string MODEL { get; set; }
        public string PERMIT { get; set; }
        public string STATUS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SYSVIN")]
        public int SYSVIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VIN")]
        public string VIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MODEL-CCYY")]
        public string MODELCCYY { get; set; }
        public string CLASS { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MOTIVE-POWER")]
        public string MOTIVEPOWER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM")]
        public string VERSIONNUM { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class LCSREG {
        public string TYPE { get; set; }
        public string ADDR { get; set; }
        public string CITY { get; set; }
        public string COUNTYCODE { get; set; }
        public string JUR { get; set; }
        public string POSTCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RIN")]
        public int RIN { get; set; }
        public string NAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM")]
        public string VERSIONNUM { get; set; }
    }

}
