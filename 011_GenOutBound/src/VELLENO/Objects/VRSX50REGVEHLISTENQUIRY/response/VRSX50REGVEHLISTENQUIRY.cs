using System.Xml.Serialization;
using VELLENO.Objects.VRSX50REGENQUIRY.response;

namespace VELLENO.Objects.VRSX50REGVEHLISTENQUIRY.response
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-REG-VEH-LIST-ENQUIRY", Namespace = "", IsNullable = false)]
    public class VRSX50REGVEHLISTENQUIRY
    {
        public LCSRESPONSEHEADER HEADER { get; set; }

        public LCSREG REG { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VEH-PLT")]
        public VEHPLT[] VEHPLT { get; set; }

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
}
