    using System.Xml.Serialization;
namespace Utility.Standard.Arts {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.it.ojp.gov/jxdm/3.0")]
    [System.Xml.Serialization.XmlRootAttribute("ContactMailingAddress", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
    public class AddressType : SuperType {
        
        private TextType[] addressFullTextField;
        
        private StreetType[] locationStreetField;
        
        private TextType[] addressRegionFullTextField;
        private TextType[] locationCityNameField;
        private TextType[] locationStateNameField;

        private USStateCodeType[] locationStateCodeUSPostalServiceField;
        
        private IDType[] locationPostalCodeIDField;


        [System.Xml.Serialization.XmlElementAttribute("AddressFullText", IsNullable=true)]
        public TextType[] AddressFullText {
            get {
                return this.addressFullTextField;
            }
            set {
                this.addressFullTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocationStreet", IsNullable=true)]
        public StreetType[] LocationStreet {
            get {
                return this.locationStreetField;
            }
            set {
                this.locationStreetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AddressRegionFullText", IsNullable=true)]
        public TextType[] AddressRegionFullText {
            get {
                return this.addressRegionFullTextField;
            }
            set {
                this.addressRegionFullTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocationCityName", IsNullable=true)]
        public TextType[] LocationCityName {
            get {
                return this.locationCityNameField;
            }
            set {
                this.locationCityNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("LocationStateCode.USPostalService", IsNullable=true)]
        public USStateCodeType[] LocationStateCodeUSPostalService {
            get {
                return this.locationStateCodeUSPostalServiceField;
            }
            set {
                this.locationStateCodeUSPostalServiceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocationState", IsNullable=true)]
        public TextType[] LocationState {
            get {
                return this.locationStateNameField;
            }
            set {
                this.locationStateNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LocationPostalCodeID", IsNullable=true)]
        public IDType[] LocationPostalCodeID {
            get {
                return this.locationPostalCodeIDField;
            }
            set {
                this.locationPostalCodeIDField = value;
            }
        }
    }
}
