    using System.Xml.Serialization;
namespace Utility.Standard.Arts {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.it.ojp.gov/jxdm/3.0")]
    [System.Xml.Serialization.XmlRootAttribute("ContactTelephoneNumber", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
    public class TelephoneNumberType : SuperType {

        
        private @string[] telephoneNumberFullIDField;

        [System.Xml.Serialization.XmlElementAttribute("TelephoneNumberFullID", IsNullable=true)]
        public @string[] TelephoneNumberFullID {
            get {
                return this.telephoneNumberFullIDField;
            }
            set {
                this.telephoneNumberFullIDField = value;
            }
        }
    }
}
