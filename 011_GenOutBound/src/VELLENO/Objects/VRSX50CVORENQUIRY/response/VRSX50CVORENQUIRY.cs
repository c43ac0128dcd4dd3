using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50CVORENQUIRY.response
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-CVOR-ENQUIRY", Namespace = "", IsNullable = false)]
    public class VRSX50CVORENQUIRY
    {
        public LCSRESPONSEHEADER HEADER { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("COMMERCIAL-VEHICLE-OPERATOR")]
        public LCSCVO COMMERCIALVEHICLEOPERATOR { get; set; }

        public LCSMSGS MSGS { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-RESPONSE-HEADER")]
    public class LCSRESPONSEHEADER
    {
        public string TRAN { get; set; }

        public string FUNC { get; set; }

        public string USERID { get; set; }

        public string OFF { get; set; }

        public string OPR { get; set; }

        public string TIMESTAMP { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("EFF-DATE", DataType = "integer")]
        public string EFFDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BUS-DATE", DataType = "integer")]
        public string BUSDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ROLLBACK-IND")]
        public FLAGELEMENT ROLLBACKIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ROLLBACKINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("START-DATE", DataType = "integer")]
        public string STARTDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("END-DATE", DataType = "integer")]
        public string ENDDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NUMBER-RECORDS", DataType = "integer")]
        public string NUMBERRECORDS { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("REPOSITION-KEY")]
        public string REPOSITIONKEY { get; set; }

        public string CHANNEL { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-CVO")]
    public class LCSCVO
    {
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM", DataType = "integer")]
        public string VERSIONNUM { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RIN-CARRIER")]
        public int RINCARRIER { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DESC-SAFETY-RATING")]
        public string DESCSAFETYRATING { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DESC-STATUS-CVOR")]
        public string DESCSTATUSCVOR { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DESC-SANCTION")]
        public string DESCSANCTION { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DESC-TYPE-OPERATOR")]
        public string DESCTYPEOPERATOR { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-MVIS")]
        public INDMVIS INDMVIS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDMVISSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-REC-AUTH")]
        public INDRECAUTH INDRECAUTH { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDRECAUTHSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-DANG-GOODS")]
        public INDDANGGOODS INDDANGGOODS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDDANGGOODSSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-AVION")]
        public INDAVION INDAVION { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDAVIONSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-NOLTA")]
        public INDNOLTA INDNOLTA { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDNOLTASpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-MTO-CONTRACTS")]
        public INDMTOCONTRACTS INDMTOCONTRACTS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDMTOCONTRACTSSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-SPEC-CONTRACTS")]
        public INDSPECCONTRACTS INDSPECCONTRACTS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDSPECCONTRACTSSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DATE-INITIAL-CERT")]
        public string DATEINITIALCERT { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SAFETY-RATING")]
        public string SAFETYRATING { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SAFETY-PENDING")]
        public string SAFETYPENDING { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SAFETY-PENDING-DATE")]
        public string SAFETYPENDINGDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("STATUS-CVOR")]
        public string STATUSCVOR { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("STATUS-SANCTION")]
        public string STATUSSANCTION { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("LAST-CERT-ISSUE-DATE")]
        public string LASTCERTISSUEDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CERT-EXPIRY-DATE")]
        public string CERTEXPIRYDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CERT-SERIAL-NUMBER")]
        public string CERTSERIALNUMBER { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-MSGS")]
    public class LCSMSGS
    {
        public string STATUS { get; set; }

        public string MSGNUM { get; set; }

        public string MSGTXT { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BACKOUT-KEY")]
        public string BACKOUTKEY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("REPOSITION-KEY")]
        public string REPOSITIONKEY { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "FLAG-ELEMENT")]
    public enum FLAGELEMENT
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDMVIS
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDRECAUTH
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDDANGGOODS
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDAVION
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDNOLTA
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDMTOCONTRACTS
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum INDSPECCONTRACTS
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }
}
