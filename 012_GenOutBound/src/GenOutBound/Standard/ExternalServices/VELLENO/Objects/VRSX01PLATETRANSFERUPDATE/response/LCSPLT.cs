namespace GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX01PLATETRANSFERUPDATE.response {
    using System.Xml.Serialization;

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
                return vERSIONNUMField;
            }
            set {
                vERSIONNUMField = value;
            }
        }
        
        public string PLATE {
            get {
                return pLATEField;
            }
            set {
                pLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        public object Item {
            get {
                return itemField;
            }
            set {
                itemField = value;
            }
        }
        
        public int SYSVIN {
            get {
                return sYSVINField;
            }
            set {
                sYSVINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SYSVINSpecified {
            get {
                return sYSVINFieldSpecified;
            }
            set {
                sYSVINFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RGW-NUM", DataType="integer")]
        public string RGWNUM {
            get {
                return rGWNUMField;
            }
            set {
                rGWNUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VAL-START-DATE", DataType="integer")]
        public string VALSTARTDATE {
            get {
                return vALSTARTDATEField;
            }
            set {
                vALSTARTDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VAL-END-DATE", DataType="integer")]
        public string VALENDDATE {
            get {
                return vALENDDATEField;
            }
            set {
                vALENDDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VAL-EXTEND-IND")]
        public FLAGELEMENT VALEXTENDIND {
            get {
                return vALEXTENDINDField;
            }
            set {
                vALEXTENDINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VALEXTENDINDSpecified {
            get {
                return vALEXTENDINDFieldSpecified;
            }
            set {
                vALEXTENDINDFieldSpecified = value;
            }
        }
        
        public string VALTAG {
            get {
                return vALTAGField;
            }
            set {
                vALTAGField = value;
            }
        }
        
        public string PERMIT {
            get {
                return pERMITField;
            }
            set {
                pERMITField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OLD-PLATE-DISP")]
        public string OLDPLATEDISP {
            get {
                return oLDPLATEDISPField;
            }
            set {
                oLDPLATEDISPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TRANSFER-PLT-VEH-IND")]
        public FLAGELEMENT TRANSFERPLTVEHIND {
            get {
                return tRANSFERPLTVEHINDField;
            }
            set {
                tRANSFERPLTVEHINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TRANSFERPLTVEHINDSpecified {
            get {
                return tRANSFERPLTVEHINDFieldSpecified;
            }
            set {
                tRANSFERPLTVEHINDFieldSpecified = value;
            }
        }
        
        public string STATUS {
            get {
                return sTATUSField;
            }
            set {
                sTATUSField = value;
            }
        }
        
        public string CLASS {
            get {
                return cLASSField;
            }
            set {
                cLASSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DETACH-PLATE")]
        public FLAGELEMENT DETACHPLATE {
            get {
                return dETACHPLATEField;
            }
            set {
                dETACHPLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DETACHPLATESpecified {
            get {
                return dETACHPLATEFieldSpecified;
            }
            set {
                dETACHPLATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-OFF")]
        public string ISSUEOFF {
            get {
                return iSSUEOFFField;
            }
            set {
                iSSUEOFFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-OPR")]
        public string ISSUEOPR {
            get {
                return iSSUEOPRField;
            }
            set {
                iSSUEOPRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-DATE", DataType="integer")]
        public string ISSUEDATE {
            get {
                return iSSUEDATEField;
            }
            set {
                iSSUEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PRINT-PERMIT-IND")]
        public FLAGELEMENT PRINTPERMITIND {
            get {
                return pRINTPERMITINDField;
            }
            set {
                pRINTPERMITINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRINTPERMITINDSpecified {
            get {
                return pRINTPERMITINDFieldSpecified;
            }
            set {
                pRINTPERMITINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PERMIT-ISSUE-DATE", DataType="integer")]
        public string PERMITISSUEDATE {
            get {
                return pERMITISSUEDATEField;
            }
            set {
                pERMITISSUEDATEField = value;
            }
        }
        
        public string DECLARATION {
            get {
                return dECLARATIONField;
            }
            set {
                dECLARATIONField = value;
            }
        }
        
        public string GRAPHIC {
            get {
                return gRAPHICField;
            }
            set {
                gRAPHICField = value;
            }
        }
        
        public string SLOGAN {
            get {
                return sLOGANField;
            }
            set {
                sLOGANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GRAPHIC-DESCRIPTION")]
        public string GRAPHICDESCRIPTION {
            get {
                return gRAPHICDESCRIPTIONField;
            }
            set {
                gRAPHICDESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SLOGAN-DESCRIPTION")]
        public string SLOGANDESCRIPTION {
            get {
                return sLOGANDESCRIPTIONField;
            }
            set {
                sLOGANDESCRIPTIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PLATE-FORMAT")]
        public string PLATEFORMAT {
            get {
                return pLATEFORMATField;
            }
            set {
                pLATEFORMATField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DFCC-AMT")]
        public string DFCCAMT {
            get {
                return dFCCAMTField;
            }
            set {
                dFCCAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-AMT")]
        public string NSFAMT {
            get {
                return nSFAMTField;
            }
            set {
                nSFAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-ADMIN-AMT")]
        public string NSFADMINAMT {
            get {
                return nSFADMINAMTField;
            }
            set {
                nSFADMINAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TOLL-AMT")]
        public string TOLLAMT {
            get {
                return tOLLAMTField;
            }
            set {
                tOLLAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("STOCK-REPLACE-REASON")]
        public string STOCKREPLACEREASON {
            get {
                return sTOCKREPLACEREASONField;
            }
            set {
                sTOCKREPLACEREASONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("YEAR-PLATE")]
        public string YEARPLATE {
            get {
                return yEARPLATEField;
            }
            set {
                yEARPLATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-NON-NEGOT-AMT")]
        public string NSFNONNEGOTAMT {
            get {
                return nSFNONNEGOTAMTField;
            }
            set {
                nSFNONNEGOTAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("XDC-AMT")]
        public string XDCAMT {
            get {
                return xDCAMTField;
            }
            set {
                xDCAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NSF-DENIAL-IND")]
        public FLAGELEMENT NSFDENIALIND {
            get {
                return nSFDENIALINDField;
            }
            set {
                nSFDENIALINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NSFDENIALINDSpecified {
            get {
                return nSFDENIALINDFieldSpecified;
            }
            set {
                nSFDENIALINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("XDC-DENIAL-IND")]
        public FLAGELEMENT XDCDENIALIND {
            get {
                return xDCDENIALINDField;
            }
            set {
                xDCDENIALINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XDCDENIALINDSpecified {
            get {
                return xDCDENIALINDFieldSpecified;
            }
            set {
                xDCDENIALINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REFUND-IND")]
        public FLAGELEMENT REFUNDIND {
            get {
                return rEFUNDINDField;
            }
            set {
                rEFUNDINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REFUNDINDSpecified {
            get {
                return rEFUNDINDFieldSpecified;
            }
            set {
                rEFUNDINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CREDIT-IND")]
        public FLAGELEMENT CREDITIND {
            get {
                return cREDITINDField;
            }
            set {
                cREDITINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CREDITINDSpecified {
            get {
                return cREDITINDFieldSpecified;
            }
            set {
                cREDITINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HIST-PURGE-IND")]
        public FLAGELEMENT HISTPURGEIND {
            get {
                return hISTPURGEINDField;
            }
            set {
                hISTPURGEINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HISTPURGEINDSpecified {
            get {
                return hISTPURGEINDFieldSpecified;
            }
            set {
                hISTPURGEINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("WITHOLD-REPLY-IND")]
        public FLAGELEMENT WITHOLDREPLYIND {
            get {
                return wITHOLDREPLYINDField;
            }
            set {
                wITHOLDREPLYINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WITHOLDREPLYINDSpecified {
            get {
                return wITHOLDREPLYINDFieldSpecified;
            }
            set {
                wITHOLDREPLYINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DUMMY-PLT-IND")]
        public FLAGELEMENT DUMMYPLTIND {
            get {
                return dUMMYPLTINDField;
            }
            set {
                dUMMYPLTINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DUMMYPLTINDSpecified {
            get {
                return dUMMYPLTINDFieldSpecified;
            }
            set {
                dUMMYPLTINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CODE-ATTACH-IND")]
        public FLAGELEMENT CODEATTACHIND {
            get {
                return cODEATTACHINDField;
            }
            set {
                cODEATTACHINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CODEATTACHINDSpecified {
            get {
                return cODEATTACHINDFieldSpecified;
            }
            set {
                cODEATTACHINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DATE-BUS-IND")]
        public FLAGELEMENT DATEBUSIND {
            get {
                return dATEBUSINDField;
            }
            set {
                dATEBUSINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DATEBUSINDSpecified {
            get {
                return dATEBUSINDFieldSpecified;
            }
            set {
                dATEBUSINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-ORDER-IND")]
        public FLAGELEMENT OCPORDERIND {
            get {
                return oCPORDERINDField;
            }
            set {
                oCPORDERINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OCPORDERINDSpecified {
            get {
                return oCPORDERINDFieldSpecified;
            }
            set {
                oCPORDERINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-TIME")]
        public string ISSUETIME {
            get {
                return iSSUETIMEField;
            }
            set {
                iSSUETIMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ISSUE-BUS-DATE", DataType="integer")]
        public string ISSUEBUSDATE {
            get {
                return iSSUEBUSDATEField;
            }
            set {
                iSSUEBUSDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REFUND-AMT")]
        public string REFUNDAMT {
            get {
                return rEFUNDAMTField;
            }
            set {
                rEFUNDAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CREDIT-AMT")]
        public string CREDITAMT {
            get {
                return cREDITAMTField;
            }
            set {
                cREDITAMTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RGW-DATE", DataType="integer")]
        public string RGWDATE {
            get {
                return rGWDATEField;
            }
            set {
                rGWDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-ACTION-DATE", DataType="integer")]
        public string OCPACTIONDATE {
            get {
                return oCPACTIONDATEField;
            }
            set {
                oCPACTIONDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-RESERVE-TIME")]
        public string OCPRESERVETIME {
            get {
                return oCPRESERVETIMEField;
            }
            set {
                oCPRESERVETIMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-CLASS")]
        public string OCPCLASS {
            get {
                return oCPCLASSField;
            }
            set {
                oCPCLASSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OCP-TYPE")]
        public string OCPTYPE {
            get {
                return oCPTYPEField;
            }
            set {
                oCPTYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REJECT-CODE")]
        public string REJECTCODE {
            get {
                return rEJECTCODEField;
            }
            set {
                rEJECTCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("COM-VALIDATION-CODE")]
        public string COMVALIDATIONCODE {
            get {
                return cOMVALIDATIONCODEField;
            }
            set {
                cOMVALIDATIONCODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RIN-REG-DATE", DataType="integer")]
        public string RINREGDATE {
            get {
                return rINREGDATEField;
            }
            set {
                rINREGDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ATTACH-DATE", DataType="integer")]
        public string ATTACHDATE {
            get {
                return aTTACHDATEField;
            }
            set {
                aTTACHDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REMOVE-DATE", DataType="integer")]
        public string REMOVEDATE {
            get {
                return rEMOVEDATEField;
            }
            set {
                rEMOVEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CURRENT-OWNER-ISSUE-DATE", DataType="integer")]
        public string CURRENTOWNERISSUEDATE {
            get {
                return cURRENTOWNERISSUEDATEField;
            }
            set {
                cURRENTOWNERISSUEDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NEW-PLATE-IND")]
        public FLAGELEMENT NEWPLATEIND {
            get {
                return nEWPLATEINDField;
            }
            set {
                nEWPLATEINDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NEWPLATEINDSpecified {
            get {
                return nEWPLATEINDFieldSpecified;
            }
            set {
                nEWPLATEINDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OLD-VAL-END-DATE", DataType="integer")]
        public string OLDVALENDDATE {
            get {
                return oLDVALENDDATEField;
            }
            set {
                oLDVALENDDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REG-STATUS")]
        public LCSREGSTATUS REGSTATUS {
            get {
                return rEGSTATUSField;
            }
            set {
                rEGSTATUSField = value;
            }
        }
    }
}
