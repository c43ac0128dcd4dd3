/*
 * Describes one rule as a parameter name, an integer operator code, and value and type strings,
 * shaped for XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo {
    
    /// <summary>
    /// AnonymousType keeps this class from getting its own named type in generated schema, and
    /// DebuggerStepThrough makes the debugger skip these accessors.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class XMLRuleVO {
        
        private string paramNameField;
        
        private int operatorField;
        
        private string valueField;

        private string typeField;

        public string ParamName {
            get {
                return this.paramNameField;
            }
            set {
                this.paramNameField = value;
            }
        }

        public int Operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }

        /// <summary>
        /// XmlSerializer names elements after members by default, so this maps to a lowercase value
        /// element.
        /// </summary>
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
