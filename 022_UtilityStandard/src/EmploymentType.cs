    using System.Xml.Serialization;
namespace Utility.Standard.Arts {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.it.ojp.gov/jxdm/3.0")]
    [System.Xml.Serialization.XmlRootAttribute("Employment", Namespace="http://www.it.ojp.gov/jxdm/3.0", IsNullable=true)]
    public class EmploymentType : SuperType {
        
        private TextType[] employmentEmployerNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("EmploymentEmployerName", IsNullable=true)]
        public TextType[] EmploymentEmployerName {
            get {
                return this.employmentEmployerNameField;
            }
            set {
                this.employmentEmployerNameField = value;
            }
        }
    }
}
