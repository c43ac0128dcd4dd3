namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.response
{
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LCS-HISTORY")]
    public partial class LCSHISTORY
    {
        private string eFFECTIVEDATEField;

        private string sEQUENCENUMBERField;

        private string tIMEField;

        private string oFFICEField;

        private string oPERATORField;

        private FLAGELEMENT cORRECTIONINDICATORField;

        private bool cORRECTIONINDICATORFieldSpecified;

        private string bUSINESSDATEField;

        private string tRANCODEField;

        private object[] itemsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EFFECTIVE-DATE", DataType = "integer")]
        public string EFFECTIVEDATE
        {
            get
            {
                return this.eFFECTIVEDATEField;
            }
            set
            {
                this.eFFECTIVEDATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SEQUENCE-NUMBER", DataType = "integer")]
        public string SEQUENCENUMBER
        {
            get
            {
                return this.sEQUENCENUMBERField;
            }
            set
            {
                this.sEQUENCENUMBERField = value;
            }
        }

        /// <remarks/>
        public string TIME
        {
            get
            {
                return this.tIMEField;
            }
            set
            {
                this.tIMEField = value;
            }
        }

        /// <remarks/>
        public string OFFICE
        {
            get
            {
                return this.oFFICEField;
            }
            set
            {
                this.oFFICEField = value;
            }
        }

        /// <remarks/>
        public string OPERATOR
        {
            get
            {
                return this.oPERATORField;
            }
            set
            {
                this.oPERATORField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CORRECTION-INDICATOR")]
        public FLAGELEMENT CORRECTIONINDICATOR
        {
            get
            {
                return this.cORRECTIONINDICATORField;
            }
            set
            {
                this.cORRECTIONINDICATORField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CORRECTIONINDICATORSpecified
        {
            get
            {
                return this.cORRECTIONINDICATORFieldSpecified;
            }
            set
            {
                this.cORRECTIONINDICATORFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUSINESS-DATE", DataType = "integer")]
        public string BUSINESSDATE
        {
            get
            {
                return this.bUSINESSDATEField;
            }
            set
            {
                this.bUSINESSDATEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string TRANCODE
        {
            get
            {
                return this.tRANCODEField;
            }
            set
            {
                this.tRANCODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NV", typeof(LCSNAMEVALUE))]
        [System.Xml.Serialization.XmlElementAttribute("PLT", typeof(LCSPLT))]
        [System.Xml.Serialization.XmlElementAttribute("REG", typeof(LCSREG))]
        [System.Xml.Serialization.XmlElementAttribute("VEH", typeof(LCSVEH))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }
}
