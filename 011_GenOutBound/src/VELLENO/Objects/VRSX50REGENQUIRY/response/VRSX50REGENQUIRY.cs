using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50REGENQUIRY.response
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-REG-ENQUIRY", Namespace = "", IsNullable = false)]
    public class VRSX50REGENQUIRY
    {
        public LCSRESPONSEHEADER HEADER { get; set; }

        public LCSREG REG { get; set; }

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
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-REG")]
    public class LCSREG
    {
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM", DataType = "integer")]
        public string VERSIONNUM { get; set; }

        public int RIN { get; set; }

        public string TYPE { get; set; }

        public string NAME { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OPER-NAME")]
        public string OPERNAME { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BIRTH-DATE")]
        public string BIRTHDATE { get; set; }

        public string SEX { get; set; }

        public string ADDR { get; set; }

        public string CITY { get; set; }

        public string JUR { get; set; }

        public string POSTCODE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-STATUS")]
        public string POSTCODESTATUS { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MAIL-ADDR")]
        public string MAILADDR { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MAIL-CITY")]
        public string MAILCITY { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MAIL-JUR")]
        public string MAILJUR { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MAIL-POSTCODE")]
        public string MAILPOSTCODE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("POSTCODE-MAIL-STATUS")]
        public string POSTCODEMAILSTATUS { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("STAGGER-MMDD")]
        public string STAGGERMMDD { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("COUNTY-CODE")]
        public string COUNTYCODE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MUNICIPALITY-CODE")]
        public string MUNICIPALITYCODE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DENIAL-OVERRIDE-DATE")]
        public string DENIALOVERRIDEDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MERGED-DATE")]
        public string MERGEDDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PARENT-RIN", DataType = "integer")]
        public string PARENTRIN { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SURVIVING-RIN", DataType = "integer")]
        public string SURVIVINGRIN { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PLT-REG-DATE")]
        public string PLTREGDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VEH-REG-DATE")]
        public string VEHREGDATE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VEHICLE-COUNT", DataType = "integer")]
        public string VEHICLECOUNT { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PRORATE-PERCENT")]
        public string PRORATEPERCENT { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CARRIER-IND")]
        public RegenqResponseREGCARRIERIND CARRIERIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CARRIERINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("COMP-HOLDER-IND")]
        public RegenqResponseREGCOMPHOLDERIND COMPHOLDERIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMPHOLDERINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DENIAL-IND")]
        public RegenqResponseREGDENIALIND DENIALIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DENIALINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FLEET-OWNER-IND")]
        public RegenqResponseREGFLEETOWNERIND FLEETOWNERIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FLEETOWNERINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("JOINT-PARTICIPANT-IND")]
        public RegenqResponseREGJOINTPARTICIPANTIND JOINTPARTICIPANTIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JOINTPARTICIPANTINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("LICENSEE-IND")]
        public RegenqResponseREGLICENSEEIND LICENSEEIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LICENSEEINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("MAIL-RESIDENT-ADDRESS-SAME-IND")]
        public RegenqResponseREGMAILRESIDENTADDRESSSAMEIND MAILRESIDENTADDRESSSAMEIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAILRESIDENTADDRESSSAMEINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("NSF-DENIAL-IND")]
        public RegenqResponseREGNSFDENIALIND NSFDENIALIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSFDENIALINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OFFICER-IND")]
        public RegenqResponseREGOFFICERIND OFFICERIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OFFICERINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ONT-ADDR-IND")]
        public RegenqResponseREGONTADDRIND ONTADDRIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ONTADDRINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ONT-MAIL-ADDR-IND")]
        public RegenqResponseREGONTMAILADDRIND ONTMAILADDRIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ONTMAILADDRINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("REG-CARRIER-IND")]
        public RegenqResponseREGREGCARRIERIND REGCARRIERIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REGCARRIERINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RESTRICT-IND")]
        public RegenqResponseREGRESTRICTIND RESTRICTIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RESTRICTINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SECURITY-IND")]
        public RegenqResponseREGSECURITYIND SECURITYIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECURITYINDSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public RegenqResponseREGXDCDENIALIND XDCDENIALIND { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XDCDENIALINDSpecified { get; set; }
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
        public RegenqResponseCOMMVEHOPINDMVIS INDMVIS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDMVISSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-REC-AUTH")]
        public RegenqResponseCOMMVEHOPINDRECAUTH INDRECAUTH { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDRECAUTHSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-DANG-GOODS")]
        public RegenqResponseCOMMVEHOPINDDANGGOODS INDDANGGOODS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDDANGGOODSSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-AVION")]
        public RegenqResponseCOMMVEHOPINDAVION INDAVION { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDAVIONSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-NOLTA")]
        public RegenqResponseCOMMVEHOPINDNOLTA INDNOLTA { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDNOLTASpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-MTO-CONTRACTS")]
        public RegenqResponseCOMMVEHOPINDMTOCONTRACTS INDMTOCONTRACTS { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDMTOCONTRACTSSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("IND-SPEC-CONTRACTS")]
        public RegenqResponseCOMMVEHOPINDSPECCONTRACTS INDSPECCONTRACTS { get; set; }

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
    public enum RegenqResponseREGCARRIERIND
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
    public enum RegenqResponseREGCOMPHOLDERIND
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
    public enum RegenqResponseREGDENIALIND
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
    public enum RegenqResponseREGFLEETOWNERIND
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
    public enum RegenqResponseREGJOINTPARTICIPANTIND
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
    public enum RegenqResponseREGLICENSEEIND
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
    public enum RegenqResponseREGMAILRESIDENTADDRESSSAMEIND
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
    public enum RegenqResponseREGNSFDENIALIND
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
    public enum RegenqResponseREGOFFICERIND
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
    public enum RegenqResponseREGONTADDRIND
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
    public enum RegenqResponseREGONTMAILADDRIND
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
    public enum RegenqResponseREGREGCARRIERIND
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
    public enum RegenqResponseREGRESTRICTIND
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
    public enum RegenqResponseREGSECURITYIND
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
    public enum RegenqResponseREGXDCDENIALIND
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
    public enum RegenqResponseCOMMVEHOPINDMVIS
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
    public enum RegenqResponseCOMMVEHOPINDRECAUTH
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
    public enum RegenqResponseCOMMVEHOPINDDANGGOODS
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
    public enum RegenqResponseCOMMVEHOPINDAVION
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
    public enum RegenqResponseCOMMVEHOPINDNOLTA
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
    public enum RegenqResponseCOMMVEHOPINDMTOCONTRACTS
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
    public enum RegenqResponseCOMMVEHOPINDSPECCONTRACTS
    {
        Y,

        N,

        [System.Xml.Serialization.XmlEnumAttribute("[ ]")]
        Item,

        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item1,
    }
}
