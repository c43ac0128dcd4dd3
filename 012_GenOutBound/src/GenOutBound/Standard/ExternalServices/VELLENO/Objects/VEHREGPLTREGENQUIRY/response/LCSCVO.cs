namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VEHREGPLTREGENQUIRY.response
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-CVO")]
    public class LCSCVO
    {

        private string vERSIONNUMField;

        private int rINCARRIERField;

        private bool rINCARRIERFieldSpecified;

        private string dESCSAFETYRATINGField;

        private string dESCSTATUSCVORField;

        private string dESCSANCTIONField;

        private string dESCTYPEOPERATORField;

        private FLAGELEMENT iNDMVISField;

        private bool iNDMVISFieldSpecified;

        private FLAGELEMENT iNDRECAUTHField;

        private bool iNDRECAUTHFieldSpecified;

        private FLAGELEMENT iNDDANGGOODSField;

        private bool iNDDANGGOODSFieldSpecified;

        private string dATEINITIALCERTField;

        private FLAGELEMENT iNDAVIONField;

        private bool iNDAVIONFieldSpecified;

        private FLAGELEMENT iNDNOLTAField;

        private bool iNDNOLTAFieldSpecified;

        private FLAGELEMENT iNDMTOCONTRACTSField;

        private bool iNDMTOCONTRACTSFieldSpecified;

        private FLAGELEMENT iNDSPECCONTRACTSField;

        private bool iNDSPECCONTRACTSFieldSpecified;

        private string sAFETYRATINGField;

        private string sAFETYPENDINGField;

        private string sAFETYPENDINGDATEField;

        private string sTATUSCVORField;

        private string tYPEOPERATORField;

        private string dATEOPERATORSTARTField;

        private string tYPESANCTIONField;

        private string sTATUSSANCTIONField;

        private string eXPIRYDATESANCTIONField;

        private string eXPIRYTIMESANCTIONField;

        private string mVISNUMBERField;

        private FLAGELEMENT iNDINTERCORPEXEMField;

        private bool iNDINTERCORPEXEMFieldSpecified;

        private string cODEDISTRICTField;

        private string iSSUINGOFFICEField;

        private string iSSUINGOPERATORIDField;

        private FLAGELEMENT iNDNOTICECONTRACTSField;

        private bool iNDNOTICECONTRACTSFieldSpecified;

        private string nUMBEROFMVISField;

        private string dANGEROUSGOODSCLASSField;

        private string iFTAJURISField;

        private string iFTANUMBERField;

        private string uPDATEDUEDATEField;

        private FLAGELEMENT mONITOREDField;

        private bool mONITOREDFieldSpecified;

        private FLAGELEMENT rEFUSEDField;

        private bool rEFUSEDFieldSpecified;

        private string lASTCERTISSUEDATEField;

        private string cERTEXPIRYDATEField;

        private string cERTSERIALNUMBERField;

        private string cVORREENTRYDATEField;

        private string tERMSANDCONDITIONField;

        private string elreRiaTRAVELOLDField;

        private FLAGELEMENT cOMMERCIALVEHINDField;

        private bool cOMMERCIALVEHINDFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM", DataType = "integer")]
        public string VERSIONNUM
        {
            get
            {
                return this.vERSIONNUMField;
            }
            set
            {
                this.vERSIONNUMField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RIN-CARRIER")]
        public int RINCARRIER
        {
            get
            {
                return this.rINCARRIERField;
            }
            set
            {
                this.rINCARRIERField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RINCARRIERSpecified
        {
            get
            {
                return this.rINCARRIERFieldSpecified;
            }
            set
            {
                this.rINCARRIERFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DESC-SAFETY-RATING")]
        public string DESCSAFETYRATING
        {
            get
            {
                return this.dESCSAFETYRATINGField;
            }
            set
            {
                this.dESCSAFETYRATINGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DESC-STATUS-CVOR")]
        public string DESCSTATUSCVOR
        {
            get
            {
                return this.dESCSTATUSCVORField;
            }
            set
            {
                this.dESCSTATUSCVORField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DESC-SANCTION")]
        public string DESCSANCTION
        {
            get
            {
                return this.dESCSANCTIONField;
            }
            set
            {
                this.dESCSANCTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DESC-TYPE-OPERATOR")]
        public string DESCTYPEOPERATOR
        {
            get
            {
                return this.dESCTYPEOPERATORField;
            }
            set
            {
                this.dESCTYPEOPERATORField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-MVIS")]
        public FLAGELEMENT INDMVIS
        {
            get
            {
                return this.iNDMVISField;
            }
            set
            {
                this.iNDMVISField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDMVISSpecified
        {
            get
            {
                return this.iNDMVISFieldSpecified;
            }
            set
            {
                this.iNDMVISFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-REC-AUTH")]
        public FLAGELEMENT INDRECAUTH
        {
            get
            {
                return this.iNDRECAUTHField;
            }
            set
            {
                this.iNDRECAUTHField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDRECAUTHSpecified
        {
            get
            {
                return this.iNDRECAUTHFieldSpecified;
            }
            set
            {
                this.iNDRECAUTHFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-DANG-GOODS")]
        public FLAGELEMENT INDDANGGOODS
        {
            get
            {
                return this.iNDDANGGOODSField;
            }
            set
            {
                this.iNDDANGGOODSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDDANGGOODSSpecified
        {
            get
            {
                return this.iNDDANGGOODSFieldSpecified;
            }
            set
            {
                this.iNDDANGGOODSFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DATE-INITIAL-CERT", DataType = "integer")]
        public string DATEINITIALCERT
        {
            get
            {
                return this.dATEINITIALCERTField;
            }
            set
            {
                this.dATEINITIALCERTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-AVION")]
        public FLAGELEMENT INDAVION
        {
            get
            {
                return this.iNDAVIONField;
            }
            set
            {
                this.iNDAVIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDAVIONSpecified
        {
            get
            {
                return this.iNDAVIONFieldSpecified;
            }
            set
            {
                this.iNDAVIONFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-NOLTA")]
        public FLAGELEMENT INDNOLTA
        {
            get
            {
                return this.iNDNOLTAField;
            }
            set
            {
                this.iNDNOLTAField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDNOLTASpecified
        {
            get
            {
                return this.iNDNOLTAFieldSpecified;
            }
            set
            {
                this.iNDNOLTAFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-MTO-CONTRACTS")]
        public FLAGELEMENT INDMTOCONTRACTS
        {
            get
            {
                return this.iNDMTOCONTRACTSField;
            }
            set
            {
                this.iNDMTOCONTRACTSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDMTOCONTRACTSSpecified
        {
            get
            {
                return this.iNDMTOCONTRACTSFieldSpecified;
            }
            set
            {
                this.iNDMTOCONTRACTSFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-SPEC-CONTRACTS")]
        public FLAGELEMENT INDSPECCONTRACTS
        {
            get
            {
                return this.iNDSPECCONTRACTSField;
            }
            set
            {
                this.iNDSPECCONTRACTSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDSPECCONTRACTSSpecified
        {
            get
            {
                return this.iNDSPECCONTRACTSFieldSpecified;
            }
            set
            {
                this.iNDSPECCONTRACTSFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SAFETY-RATING")]
        public string SAFETYRATING
        {
            get
            {
                return this.sAFETYRATINGField;
            }
            set
            {
                this.sAFETYRATINGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SAFETY-PENDING")]
        public string SAFETYPENDING
        {
            get
            {
                return this.sAFETYPENDINGField;
            }
            set
            {
                this.sAFETYPENDINGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SAFETY-PENDING-DATE", DataType = "integer")]
        public string SAFETYPENDINGDATE
        {
            get
            {
                return this.sAFETYPENDINGDATEField;
            }
            set
            {
                this.sAFETYPENDINGDATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("STATUS-CVOR")]
        public string STATUSCVOR
        {
            get
            {
                return this.sTATUSCVORField;
            }
            set
            {
                this.sTATUSCVORField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TYPE-OPERATOR")]
        public string TYPEOPERATOR
        {
            get
            {
                return this.tYPEOPERATORField;
            }
            set
            {
                this.tYPEOPERATORField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DATE-OPERATOR-START", DataType = "integer")]
        public string DATEOPERATORSTART
        {
            get
            {
                return this.dATEOPERATORSTARTField;
            }
            set
            {
                this.dATEOPERATORSTARTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TYPE-SANCTION")]
        public string TYPESANCTION
        {
            get
            {
                return this.tYPESANCTIONField;
            }
            set
            {
                this.tYPESANCTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("STATUS-SANCTION")]
        public string STATUSSANCTION
        {
            get
            {
                return this.sTATUSSANCTIONField;
            }
            set
            {
                this.sTATUSSANCTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EXPIRY-DATE-SANCTION", DataType = "integer")]
        public string EXPIRYDATESANCTION
        {
            get
            {
                return this.eXPIRYDATESANCTIONField;
            }
            set
            {
                this.eXPIRYDATESANCTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EXPIRY-TIME-SANCTION")]
        public string EXPIRYTIMESANCTION
        {
            get
            {
                return this.eXPIRYTIMESANCTIONField;
            }
            set
            {
                this.eXPIRYTIMESANCTIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MVIS-NUMBER")]
        public string MVISNUMBER
        {
            get
            {
                return this.mVISNUMBERField;
            }
            set
            {
                this.mVISNUMBERField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-INTERCORP-EXEM")]
        public FLAGELEMENT INDINTERCORPEXEM
        {
            get
            {
                return this.iNDINTERCORPEXEMField;
            }
            set
            {
                this.iNDINTERCORPEXEMField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDINTERCORPEXEMSpecified
        {
            get
            {
                return this.iNDINTERCORPEXEMFieldSpecified;
            }
            set
            {
                this.iNDINTERCORPEXEMFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CODE-DISTRICT")]
        public string CODEDISTRICT
        {
            get
            {
                return this.cODEDISTRICTField;
            }
            set
            {
                this.cODEDISTRICTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ISSUING-OFFICE")]
        public string ISSUINGOFFICE
        {
            get
            {
                return this.iSSUINGOFFICEField;
            }
            set
            {
                this.iSSUINGOFFICEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ISSUING-OPERATOR-ID")]
        public string ISSUINGOPERATORID
        {
            get
            {
                return this.iSSUINGOPERATORIDField;
            }
            set
            {
                this.iSSUINGOPERATORIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IND-NOTICE-CONTRACTS")]
        public FLAGELEMENT INDNOTICECONTRACTS
        {
            get
            {
                return this.iNDNOTICECONTRACTSField;
            }
            set
            {
                this.iNDNOTICECONTRACTSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INDNOTICECONTRACTSSpecified
        {
            get
            {
                return this.iNDNOTICECONTRACTSFieldSpecified;
            }
            set
            {
                this.iNDNOTICECONTRACTSFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NUMBER-OF-MVIS")]
        public string NUMBEROFMVIS
        {
            get
            {
                return this.nUMBEROFMVISField;
            }
            set
            {
                this.nUMBEROFMVISField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DANGEROUS-GOODS-CLASS")]
        public string DANGEROUSGOODSCLASS
        {
            get
            {
                return this.dANGEROUSGOODSCLASSField;
            }
            set
            {
                this.dANGEROUSGOODSCLASSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IFTA-JURIS")]
        public string IFTAJURIS
        {
            get
            {
                return this.iFTAJURISField;
            }
            set
            {
                this.iFTAJURISField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IFTA-NUMBER")]
        public string IFTANUMBER
        {
            get
            {
                return this.iFTANUMBERField;
            }
            set
            {
                this.iFTANUMBERField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UPDATE-DUE-DATE", DataType = "integer")]
        public string UPDATEDUEDATE
        {
            get
            {
                return this.uPDATEDUEDATEField;
            }
            set
            {
                this.uPDATEDUEDATEField = value;
            }
        }

        /// <remarks/>
        public FLAGELEMENT MONITORED
        {
            get
            {
                return this.mONITOREDField;
            }
            set
            {
                this.mONITOREDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MONITOREDSpecified
        {
            get
            {
                return this.mONITOREDFieldSpecified;
            }
            set
            {
                this.mONITOREDFieldSpecified = value;
            }
        }

        /// <remarks/>
        public FLAGELEMENT REFUSED
        {
            get
            {
                return this.rEFUSEDField;
            }
            set
            {
                this.rEFUSEDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REFUSEDSpecified
        {
            get
            {
                return this.rEFUSEDFieldSpecified;
            }
            set
            {
                this.rEFUSEDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LAST-CERT-ISSUE-DATE", DataType = "integer")]
        public string LASTCERTISSUEDATE
        {
            get
            {
                return this.lASTCERTISSUEDATEField;
            }
            set
            {
                this.lASTCERTISSUEDATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CERT-EXPIRY-DATE", DataType = "integer")]
        public string CERTEXPIRYDATE
        {
            get
            {
                return this.cERTEXPIRYDATEField;
            }
            set
            {
                this.cERTEXPIRYDATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CERT-SERIAL-NUMBER")]
        public string CERTSERIALNUMBER
        {
            get
            {
                return this.cERTSERIALNUMBERField;
            }
            set
            {
                this.cERTSERIALNUMBERField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CVOR-REENTRY-DATE", DataType = "integer")]
        public string CVORREENTRYDATE
        {
            get
            {
                return this.cVORREENTRYDATEField;
            }
            set
            {
                this.cVORREENTRYDATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TERMS-AND-CONDITION")]
        public string TERMSANDCONDITION
        {
            get
            {
                return this.tERMSANDCONDITIONField;
            }
            set
            {
                this.tERMSANDCONDITIONField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ELRERIA-TRAVEL-OLD")]
        public string ELRERIATRAVELOLD
        {
            get
            {
                return this.elreRiaTRAVELOLDField;
            }
            set
            {
                this.elreRiaTRAVELOLDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("COMMERCIAL-VEH-IND")]
        public FLAGELEMENT COMMERCIALVEHIND
        {
            get
            {
                return this.cOMMERCIALVEHINDField;
            }
            set
            {
                this.cOMMERCIALVEHINDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMMERCIALVEHINDSpecified
        {
            get
            {
                return this.cOMMERCIALVEHINDFieldSpecified;
            }
            set
            {
                this.cOMMERCIALVEHINDFieldSpecified = value;
            }
        }
    }
}
