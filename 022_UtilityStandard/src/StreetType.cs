    using System.Xml.Serialization;
namespace Utility.Standard.Arts {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.it.ojp.gov/jxdm/3.0")]
    [System.Xml.Serialization.XmlRootAttribute("LocationStreet", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
    public class StreetType : SuperType {
        
        private TextType[] streetFullTextField;
        
        [System.Xml.Serialization.XmlElementAttribute("StreetFullText", IsNullable=true)]
        public TextType[] StreetFullText {
            get {
                return this.streetFullTextField;
            }
            set {
                this.streetFullTextField = value;
            }
        }
    }
}
