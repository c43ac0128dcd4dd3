using System.Xml.Serialization;

namespace VELLENO.Objects.VRSX50CVORENQUIRY.request
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("VRSX50-CVOR-ENQUIRY", Namespace = "", IsNullable = false)]
    public class VRSX50CVORENQUIRY
    {
        public HEADER HEADER { get; set; }

        public REG REG { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class HEADER
    {
        public HEADERTRAN TRAN { get; set; }

        public HEADERFUNC FUNC { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class REG
    {
        // The registrant is looked up by RIN (an int) or by driver's licence (a string); the
        // runtime type of Item decides which element is written.
        [System.Xml.Serialization.XmlElementAttribute("RIN", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("DL", typeof(string))]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum HEADERFUNC
    {
        [System.Xml.Serialization.XmlEnumAttribute("REG-ENQUIRY")]
        REGENQUIRY,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public enum HEADERTRAN
    {
        VRSX50,
    }
}
