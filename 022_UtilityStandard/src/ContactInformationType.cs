    using System.Xml.Serialization;
namespace Utility.Standard.Arts {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.it.ojp.gov/jxdm/3.0")]
    [System.Xml.Serialization.XmlRootAttribute("PrimaryContactInformation", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
    public class ContactInformationType : SuperType {
        
        private TelephoneNumberType[] contactTelephoneNumberField;

        private AddressType[] contactMailingAddressField;

        [System.Xml.Serialization.XmlElementAttribute("ContactTelephoneNumber", IsNullable=true)]
        public TelephoneNumberType[] ContactTelephoneNumber {
            get {
                return this.contactTelephoneNumberField;
            }
            set {
                this.contactTelephoneNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ContactMailingAddress", IsNullable=true)]
        public AddressType[] ContactMailingAddress {
            get {
                return this.contactMailingAddressField;
            }
            set {
                this.contactMailingAddressField = value;
            }
        }
    }
}
