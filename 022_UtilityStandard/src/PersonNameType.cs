namespace Utility.Standard.Arts {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.it.ojp.gov/jxdm/3.0")]
    [System.Xml.Serialization.XmlRootAttribute("PersonName", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
    public class PersonNameType : SuperType {

        private PersonNameTextType[] personGivenNameField;

        private PersonNameTextType[] personMiddleNameField;

        private PersonNameTextType[] personSurNameField;

        private PersonNameTextType[] personFullNameField;

        [System.Xml.Serialization.XmlElementAttribute("PersonGivenName", IsNullable=true)]
        public PersonNameTextType[] PersonGivenName {
            get {
                return this.personGivenNameField;
            }
            set {
                this.personGivenNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PersonMiddleName", IsNullable=true)]
        public PersonNameTextType[] PersonMiddleName {
            get {
                return this.personMiddleNameField;
            }
            set {
                this.personMiddleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PersonSurName", IsNullable=true)]
        public PersonNameTextType[] PersonSurName {
            get {
                return this.personSurNameField;
            }
            set {
                this.personSurNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PersonFullName", IsNullable=true)]
        public PersonNameTextType[] PersonFullName {
            get {
                return this.personFullNameField;
            }
            set {
                this.personFullNameField = value;
            }
        }
    }
}
