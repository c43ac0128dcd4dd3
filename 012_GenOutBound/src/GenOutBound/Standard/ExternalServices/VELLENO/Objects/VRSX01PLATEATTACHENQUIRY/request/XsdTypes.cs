namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATEATTACHENQUIRY.request {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX01-PLATE-ATTACH-ENQUIRY", Namespace="", IsNullable=false)]
    public partial class VRSX01PLATEATTACHENQUIRY {
        public HEADER HEADER { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("VEH")]
        public VEH VEH { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("PLT")]
        public PLT PLT { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER")]
        public LCSSP SERVICEPROVIDER { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class HEADER {
        
        private HEADERTRAN tRANField;
        
        private HEADERFUNC fUNCField;
        
        private string uSERIDField;
        
        /// <remarks/>
        public HEADERTRAN TRAN {
            get {
                return this.tRANField;
            }
            set {
                this.tRANField = value;
            }
        }
        
        /// <remarks/>
        public HEADERFUNC FUNC {
            get {
                return this.fUNCField;
            }
            set {
                this.fUNCField = value;
            }
        }
        
        /// <remarks/>
        public string USERID {
            get {
                return this.uSERIDField;
            }
            set {
                this.uSERIDField = value;
            }
        }
    }

    public partial class HEADER {
        public IRPCHANNELELEMENT CHANNEL { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("EFF-DATE")]
        public string EFFDATE { get; set; }
    }

	[GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[SerializableAttribute()]
	[DebuggerStepThrough()]
	[DesignerCategoryAttribute("code")]
	[XmlType(AnonymousType = true)]
	[XmlRootAttribute(Namespace = "", IsNullable = false)]
	public partial class VEH {

		private string vERSIONNUMField;

		private int sYSVINField;

		private string sTATUSField;

		private string cLASSField;

		private string mAKEField;

		private string mODELField;

		private string mODELCCYYField;

		private string bODYTYPEField;

		private string mOTIVEPOWERField;

		private string cYLINDERSNUMField;

		private string cOLOURField;

		private string eMPTYWEIGHTNUMField;

		private string aXLESNUMField;

		private string pERMITField;

		private string bRANDField;

		private string dECLARATIONField;

		private string oDOMETERREADINGField;

		private string oDOMETERKMMIField;

		[XmlElementAttribute("VERSION-NUM", DataType = "integer")]
		public string VERSIONNUM {
			get {
				return this.vERSIONNUMField;
			}
			set {
				this.vERSIONNUMField = value;
			}
		}

		public int SYSVIN {
			get {
				return this.sYSVINField;
			}
			set {
				this.sYSVINField = value;
			}
		}

		public string STATUS {
			get {
				return this.sTATUSField;
			}
			set {
				this.sTATUSField = value;
			}
		}

		public string CLASS {
			get {
				return this.cLASSField;
			}
			set {
				this.cLASSField = value;
			}
		}

		public string MAKE {
			get {
				return this.mAKEField;
			}
			set {
				this.mAKEField = value;
			}
		}

		public string MODEL {
			get {
				return this.mODELField;
			}
			set {
				this.mODELField = value;
			}
		}

		[XmlElementAttribute("MODEL-CCYY", DataType = "integer")]
		public string MODELCCYY {
			get {
				return this.mODELCCYYField;
			}
			set {
				this.mODELCCYYField = value;
			}
		}

		[XmlElementAttribute("BODY-TYPE")]
		public string BODYTYPE {
			get {
				return this.bODYTYPEField;
			}
			set {
				this.bODYTYPEField = value;
			}
		}

		[XmlElementAttribute("MOTIVE-POWER")]
		public string MOTIVEPOWER {
			get {
				return this.mOTIVEPOWERField;
			}
			set {
				this.mOTIVEPOWERField = value;
			}
		}

		[XmlElementAttribute("CYLINDERS-NUM", DataType = "integer")]
		public string CYLINDERSNUM {
			get {
				return this.cYLINDERSNUMField;
			}
			set {
				this.cYLINDERSNUMField = value;
			}
		}

		public string COLOUR {
			get {
				return this.cOLOURField;
			}
			set {
				this.cOLOURField = value;
			}
		}

		[XmlElementAttribute("EMPTY-WEIGHT-NUM", DataType = "integer")]
		public string EMPTYWEIGHTNUM {
			get {
				return this.eMPTYWEIGHTNUMField;
			}
			set {
				this.eMPTYWEIGHTNUMField = value;
			}
		}

		[XmlElementAttribute("AXLES-NUM", DataType = "integer")]
		public string AXLESNUM {
			get {
				return this.aXLESNUMField;
			}
			set {
				this.aXLESNUMField = value;
			}
		}

		public string PERMIT {
			get {
				return this.pERMITField;
			}
			set {
				this.pERMITField = value;
			}
		}

		public string BRAND {
			get {
				return this.bRANDField;
			}
			set {
				this.bRANDField = value;
			}
		}

		public string DECLARATION {
			get {
				return this.dECLARATIONField;
			}
			set {
				this.dECLARATIONField = value;
			}
		}

		[XmlElementAttribute("ODOMETER-READING", DataType = "integer")]
		public string ODOMETERREADING {
			get {
				return this.oDOMETERREADINGField;
			}
			set {
				this.oDOMETERREADINGField = value;
			}
		}

		[XmlElementAttribute("ODOMETER-KM-MI")]
		public string ODOMETERKMMI {
			get {
				return this.oDOMETERKMMIField;
			}
			set {
				this.oDOMETERKMMIField = value;
			}
		}
	}

    public partial class VEH {
        [System.Xml.Serialization.XmlElementAttribute("PLATE")]
        public string PLATE { get; set; }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class PLT {
        
        private string vERSIONNUMField;
        
        private string pLATEField;
        
        private string sTATUSField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM", DataType="integer")]
        public string VERSIONNUM {
            get {
                return this.vERSIONNUMField;
            }
            set {
                this.vERSIONNUMField = value;
            }
        }
        
        /// <remarks/>
        public string PLATE {
            get {
                return this.pLATEField;
            }
            set {
                this.pLATEField = value;
            }
        }
        
        /// <remarks/>
        public string STATUS {
            get {
                return this.sTATUSField;
            }
            set {
                this.sTATUSField = value;
            }
        }
    }

    public partial class PLT {
        [System.Xml.Serialization.XmlElementAttribute("SYSVIN")]
        public int SYSVIN { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("NEW-PLATE-IND")]
        public FLAGELEMENT NEWPLATEIND { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NEWPLATEINDSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("RGW-NUM")]
        public string RGWNUM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        public object Item { get; set; }
    }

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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-SP")]
    public partial class LCSSP {
        
        private LCSSPSERVICEPROVIDERID sERVICEPROVIDERIDField;
        
        private string tIMESTAMPField;
        
        private string bUSINESSDATEField;
        
        private string sHOPCARTREFERENCEIDField;
        
        private string tRANSACTIONREFERENCEIDField;
        
        private IRPCHANNELELEMENT cHANNELIDField;
        
        private string aMOUNTField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SERVICE-PROVIDER-ID")]
        public LCSSPSERVICEPROVIDERID SERVICEPROVIDERID {
            get {
                return this.sERVICEPROVIDERIDField;
            }
            set {
                this.sERVICEPROVIDERIDField = value;
            }
        }
        
        /// <remarks/>
        public string TIMESTAMP {
            get {
                return this.tIMESTAMPField;
            }
            set {
                this.tIMESTAMPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BUSINESS-DATE", DataType="integer")]
        public string BUSINESSDATE {
            get {
                return this.bUSINESSDATEField;
            }
            set {
                this.bUSINESSDATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SHOP-CART-REFERENCE-ID")]
        public string SHOPCARTREFERENCEID {
            get {
                return this.sHOPCARTREFERENCEIDField;
            }
            set {
                this.sHOPCARTREFERENCEIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TRANSACTION-REFERENCE-ID")]
        public string TRANSACTIONREFERENCEID {
            get {
                return this.tRANSACTIONREFERENCEIDField;
            }
            set {
                this.tRANSACTIONREFERENCEIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CHANNEL-ID")]
        public IRPCHANNELELEMENT CHANNELID {
            get {
                return this.cHANNELIDField;
            }
            set {
                this.cHANNELIDField = value;
            }
        }
        
        /// <remarks/>
        public string AMOUNT {
            get {
                return this.aMOUNTField;
            }
            set {
                this.aMOUNTField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERTRAN {
        VRSX01,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum HEADERFUNC {
        [System.Xml.Serialization.XmlEnumAttribute("PLATE-ATTACH-ENQUIRY")]
        PLATEATTACHENQUIRY,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum LCSSPSERVICEPROVIDERID {
        IRP,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum IRPCHANNELELEMENT {
        IRPMCS,
    }

}
