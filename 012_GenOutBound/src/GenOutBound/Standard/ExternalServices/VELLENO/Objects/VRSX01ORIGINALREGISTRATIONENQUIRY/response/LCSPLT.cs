namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01ORIGINALREGISTRATIONENQUIRY.response {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LCS-PLT")]
    public partial class LCSPLT {
        
        private string vERSIONNUMField;
        
        private string pLATEField;

        private object itemField;

        private int sYSVINField;

        private bool sYSVINFieldSpecified;
        
        private string rGWNUMField;
        
        private string vALSTARTDATEField;
        
        private string vALENDDATEField;

        private FLAGELEMENT vALEXTENDINDField;

        private bool vALEXTENDINDFieldSpecified;
        
        private string vALTAGField;
        
        private string pERMITField;
        
        private string oLDPLATEDISPField;

        private FLAGELEMENT tRANSFERPLTVEHINDField;

        private bool tRANSFERPLTVEHINDFieldSpecified;
        
        private string sTATUSField;
        
        private string cLASSField;

        private FLAGELEMENT dETACHPLATEField;

        private bool dETACHPLATEFieldSpecified;
        
        private string iSSUEOFFField;
        
        private string iSSUEOPRField;
        
        private string iSSUEDATEField;

        private FLAGELEMENT pRINTPERMITINDField;

        private bool pRINTPERMITINDFieldSpecified;
        
        private string pERMITISSUEDATEField;
        
        private string dECLARATIONField;
        
        private string gRAPHICField;
        
        private string sLOGANField;
        
        private string gRAPHICDESCRIPTIONField;
        
        private string sLOGANDESCRIPTIONField;
        
        private string pLATEFORMATField;
        
        private string dFCCAMTField;
        
        private string nSFAMTField;
        
        private string nSFADMINAMTField;
        
        private string tOLLAMTField;
        
        private string sTOCKREPLACEREASONField;
        
        private string yEARPLATEField;
        
        private string nSFNONNEGOTAMTField;
        
        private string xDCAMTField;

        private FLAGELEMENT nSFDENIALINDField;

        private bool nSFDENIALINDFieldSpecified;

        private FLAGELEMENT xDCDENIALINDField;

        private bool xDCDENIALINDFieldSpecified;

        private FLAGELEMENT rEFUNDINDField;

        private bool rEFUNDINDFieldSpecified;

        private FLAGELEMENT cREDITINDField;

        private bool cREDITINDFieldSpecified;

        private FLAGELEMENT hISTPURGEINDField;

        private bool hISTPURGEINDFieldSpecified;

        private FLAGELEMENT wITHOLDREPLYINDField;

        private bool wITHOLDREPLYINDFieldSpecified;

        private FLAGELEMENT dUMMYPLTINDField;

        private bool dUMMYPLTINDFieldSpecified;

        private FLAGELEMENT cODEATTACHINDField;

        private bool cODEATTACHINDFieldSpecified;

        private FLAGELEMENT dATEBUSINDField;

        private bool dATEBUSINDFieldSpecified;

        private FLAGELEMENT oCPORDERINDField;

        private bool oCPORDERINDFieldSpecified;
        
        private string iSSUETIMEField;
        
        private string iSSUEBUSDATEField;
        
        private string rEFUNDAMTField;
        
        private string cREDITAMTField;
        
        private string rGWDATEField;
        
        private string oCPACTIONDATEField;
        
        private string oCPRESERVETIMEField;
        
        private string oCPCLASSField;
        
        private string oCPTYPEField;
        
        private string rEJECTCODEField;
        
        private string cOMVALIDATIONCODEField;
        
        private string rINREGDATEField;
        
        private string aTTACHDATEField;
        
        private string rEMOVEDATEField;
        
        private string cURRENTOWNERISSUEDATEField;

        private FLAGELEMENT nEWPLATEINDField;

        private bool nEWPLATEINDFieldSpecified;
        
        private string oLDVALENDDATEField;
        
        private LCSREGSTATUS rEGSTATUSField;
        
        [System.Xml.Serialization.XmlElementAttribute("VERSION-NUM", DataType="integer")]
        public string VERSIONNUM {
            get {
                return this.vERSIONNUMField;
            }
            set {
                this.vERSIONNUMField = value;
            }
        }
        
        public string PLATE {
            get {
                return this.pLATEField;
            }
            set {
                this.pLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SYSVINSpecified {
            get {
                return this.sYSVINFieldSpecified;
            }
            set {
                this.sYSVINFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RGW-NUM", DataType="integer")]
        public string RGWNUM {
            get {
                return this.rGWNUMField;
            }
            set {
                this.rGWNUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VAL-START-DATE", DataType="integer")]
        public string VALSTARTDATE {
            get {
                return this.vALSTARTDATEField;
            }
            set {
                this.vALSTARTDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VAL-END-DATE", DataType="integer")]
        public string VALENDDATE {
            get {
                return this.vALENDDATEField;
            }
            set {
                this.vALENDDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VAL-EXTEND-IND")]
        public FLAGELEMENT VALEXTENDIND {
            get {
                return this.vALEXTENDINDField;
            }
            set {
                this.vALEXTENDINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VALEXTENDINDSpecified {
            get {
                return this.vALEXTENDINDFieldSpecified;
            }
            set {
                this.vALEXTENDINDFieldSpecified = value;
            }
        }
        
        public string VALTAG {
            get {
                return this.vALTAGField;
            }
            set {
                this.vALTAGField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("OLD-PLATE-DISP")]
        public string OLDPLATEDISP {
            get {
                return this.oLDPLATEDISPField;
            }
            set {
                this.oLDPLATEDISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TRANSFER-PLT-VEH-IND")]
        public FLAGELEMENT TRANSFERPLTVEHIND {
            get {
                return this.tRANSFERPLTVEHINDField;
            }
            set {
                this.tRANSFERPLTVEHINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TRANSFERPLTVEHINDSpecified {
            get {
                return this.tRANSFERPLTVEHINDFieldSpecified;
            }
            set {
                this.tRANSFERPLTVEHINDFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("DETACH-PLATE")]
        public FLAGELEMENT DETACHPLATE {
            get {
                return this.dETACHPLATEField;
            }
            set {
                this.dETACHPLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DETACHPLATESpecified {
            get {
                return this.dETACHPLATEFieldSpecified;
            }
            set {
                this.dETACHPLATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-OFF")]
        public string ISSUEOFF {
            get {
                return this.iSSUEOFFField;
            }
            set {
                this.iSSUEOFFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-OPR")]
        public string ISSUEOPR {
            get {
                return this.iSSUEOPRField;
            }
            set {
                this.iSSUEOPRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-DATE", DataType="integer")]
        public string ISSUEDATE {
            get {
                return this.iSSUEDATEField;
            }
            set {
                this.iSSUEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PRINT-PERMIT-IND")]
        public FLAGELEMENT PRINTPERMITIND {
            get {
                return this.pRINTPERMITINDField;
            }
            set {
                this.pRINTPERMITINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRINTPERMITINDSpecified {
            get {
                return this.pRINTPERMITINDFieldSpecified;
            }
            set {
                this.pRINTPERMITINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PERMIT-ISSUE-DATE", DataType="integer")]
        public string PERMITISSUEDATE {
            get {
                return this.pERMITISSUEDATEField;
            }
            set {
                this.pERMITISSUEDATEField = value;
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
        
        public string GRAPHIC {
            get {
                return this.gRAPHICField;
            }
            set {
                this.gRAPHICField = value;
            }
        }
        
        public string SLOGAN {
            get {
                return this.sLOGANField;
            }
            set {
                this.sLOGANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GRAPHIC-DESCRIPTION")]
        public string GRAPHICDESCRIPTION {
            get {
                return this.gRAPHICDESCRIPTIONField;
            }
            set {
                this.gRAPHICDESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SLOGAN-DESCRIPTION")]
        public string SLOGANDESCRIPTION {
            get {
                return this.sLOGANDESCRIPTIONField;
            }
            set {
                this.sLOGANDESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PLATE-FORMAT")]
        public string PLATEFORMAT {
            get {
                return this.pLATEFORMATField;
            }
            set {
                this.pLATEFORMATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DFCC-AMT")]
        public string DFCCAMT {
            get {
                return this.dFCCAMTField;
            }
            set {
                this.dFCCAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-AMT")]
        public string NSFAMT {
            get {
                return this.nSFAMTField;
            }
            set {
                this.nSFAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-ADMIN-AMT")]
        public string NSFADMINAMT {
            get {
                return this.nSFADMINAMTField;
            }
            set {
                this.nSFADMINAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TOLL-AMT")]
        public string TOLLAMT {
            get {
                return this.tOLLAMTField;
            }
            set {
                this.tOLLAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("STOCK-REPLACE-REASON")]
        public string STOCKREPLACEREASON {
            get {
                return this.sTOCKREPLACEREASONField;
            }
            set {
                this.sTOCKREPLACEREASONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("YEAR-PLATE")]
        public string YEARPLATE {
            get {
                return this.yEARPLATEField;
            }
            set {
                this.yEARPLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-NON-NEGOT-AMT")]
        public string NSFNONNEGOTAMT {
            get {
                return this.nSFNONNEGOTAMTField;
            }
            set {
                this.nSFNONNEGOTAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("XDC-AMT")]
        public string XDCAMT {
            get {
                return this.xDCAMTField;
            }
            set {
                this.xDCAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-DENIAL-IND")]
        public FLAGELEMENT NSFDENIALIND {
            get {
                return this.nSFDENIALINDField;
            }
            set {
                this.nSFDENIALINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSFDENIALINDSpecified {
            get {
                return this.nSFDENIALINDFieldSpecified;
            }
            set {
                this.nSFDENIALINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public FLAGELEMENT XDCDENIALIND {
            get {
                return this.xDCDENIALINDField;
            }
            set {
                this.xDCDENIALINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XDCDENIALINDSpecified {
            get {
                return this.xDCDENIALINDFieldSpecified;
            }
            set {
                this.xDCDENIALINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REFUND-IND")]
        public FLAGELEMENT REFUNDIND {
            get {
                return this.rEFUNDINDField;
            }
            set {
                this.rEFUNDINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REFUNDINDSpecified {
            get {
                return this.rEFUNDINDFieldSpecified;
            }
            set {
                this.rEFUNDINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CREDIT-IND")]
        public FLAGELEMENT CREDITIND {
            get {
                return this.cREDITINDField;
            }
            set {
                this.cREDITINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREDITINDSpecified {
            get {
                return this.cREDITINDFieldSpecified;
            }
            set {
                this.cREDITINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HIST-PURGE-IND")]
        public FLAGELEMENT HISTPURGEIND {
            get {
                return this.hISTPURGEINDField;
            }
            set {
                this.hISTPURGEINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HISTPURGEINDSpecified {
            get {
                return this.hISTPURGEINDFieldSpecified;
            }
            set {
                this.hISTPURGEINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("WITHOLD-REPLY-IND")]
        public FLAGELEMENT WITHOLDREPLYIND {
            get {
                return this.wITHOLDREPLYINDField;
            }
            set {
                this.wITHOLDREPLYINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WITHOLDREPLYINDSpecified {
            get {
                return this.wITHOLDREPLYINDFieldSpecified;
            }
            set {
                this.wITHOLDREPLYINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DUMMY-PLT-IND")]
        public FLAGELEMENT DUMMYPLTIND {
            get {
                return this.dUMMYPLTINDField;
            }
            set {
                this.dUMMYPLTINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DUMMYPLTINDSpecified {
            get {
                return this.dUMMYPLTINDFieldSpecified;
            }
            set {
                this.dUMMYPLTINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CODE-ATTACH-IND")]
        public FLAGELEMENT CODEATTACHIND {
            get {
                return this.cODEATTACHINDField;
            }
            set {
                this.cODEATTACHINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CODEATTACHINDSpecified {
            get {
                return this.cODEATTACHINDFieldSpecified;
            }
            set {
                this.cODEATTACHINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DATE-BUS-IND")]
        public FLAGELEMENT DATEBUSIND {
            get {
                return this.dATEBUSINDField;
            }
            set {
                this.dATEBUSINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DATEBUSINDSpecified {
            get {
                return this.dATEBUSINDFieldSpecified;
            }
            set {
                this.dATEBUSINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-ORDER-IND")]
        public FLAGELEMENT OCPORDERIND {
            get {
                return this.oCPORDERINDField;
            }
            set {
                this.oCPORDERINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OCPORDERINDSpecified {
            get {
                return this.oCPORDERINDFieldSpecified;
            }
            set {
                this.oCPORDERINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-TIME")]
        public string ISSUETIME {
            get {
                return this.iSSUETIMEField;
            }
            set {
                this.iSSUETIMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-BUS-DATE", DataType="integer")]
        public string ISSUEBUSDATE {
            get {
                return this.iSSUEBUSDATEField;
            }
            set {
                this.iSSUEBUSDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REFUND-AMT")]
        public string REFUNDAMT {
            get {
                return this.rEFUNDAMTField;
            }
            set {
                this.rEFUNDAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CREDIT-AMT")]
        public string CREDITAMT {
            get {
                return this.cREDITAMTField;
            }
            set {
                this.cREDITAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RGW-DATE", DataType="integer")]
        public string RGWDATE {
            get {
                return this.rGWDATEField;
            }
            set {
                this.rGWDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-ACTION-DATE", DataType="integer")]
        public string OCPACTIONDATE {
            get {
                return this.oCPACTIONDATEField;
            }
            set {
                this.oCPACTIONDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-RESERVE-TIME")]
        public string OCPRESERVETIME {
            get {
                return this.oCPRESERVETIMEField;
            }
            set {
                this.oCPRESERVETIMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-CLASS")]
        public string OCPCLASS {
            get {
                return this.oCPCLASSField;
            }
            set {
                this.oCPCLASSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-TYPE")]
        public string OCPTYPE {
            get {
                return this.oCPTYPEField;
            }
            set {
                this.oCPTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REJECT-CODE")]
        public string REJECTCODE {
            get {
                return this.rEJECTCODEField;
            }
            set {
                this.rEJECTCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("COM-VALIDATION-CODE")]
        public string COMVALIDATIONCODE {
            get {
                return this.cOMVALIDATIONCODEField;
            }
            set {
                this.cOMVALIDATIONCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RIN-REG-DATE", DataType="integer")]
        public string RINREGDATE {
            get {
                return this.rINREGDATEField;
            }
            set {
                this.rINREGDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ATTACH-DATE", DataType="integer")]
        public string ATTACHDATE {
            get {
                return this.aTTACHDATEField;
            }
            set {
                this.aTTACHDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REMOVE-DATE", DataType="integer")]
        public string REMOVEDATE {
            get {
                return this.rEMOVEDATEField;
            }
            set {
                this.rEMOVEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CURRENT-OWNER-ISSUE-DATE", DataType="integer")]
        public string CURRENTOWNERISSUEDATE {
            get {
                return this.cURRENTOWNERISSUEDATEField;
            }
            set {
                this.cURRENTOWNERISSUEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NEW-PLATE-IND")]
        public FLAGELEMENT NEWPLATEIND {
            get {
                return this.nEWPLATEINDField;
            }
            set {
                this.nEWPLATEINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NEWPLATEINDSpecified {
            get {
                return this.nEWPLATEINDFieldSpecified;
            }
            set {
                this.nEWPLATEINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OLD-VAL-END-DATE", DataType="integer")]
        public string OLDVALENDDATE {
            get {
                return this.oLDVALENDDATEField;
            }
            set {
                this.oLDVALENDDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REG-STATUS")]
        public LCSREGSTATUS REGSTATUS {
            get {
                return this.rEGSTATUSField;
            }
            set {
                this.rEGSTATUSField = value;
            }
        }
    }
}
