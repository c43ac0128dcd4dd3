/*
 * Holds a single rule as a parameter name, an integer operator, a value and a type. XmlSerializer
 * maps these to elements named after the properties, so the lowercase value and type names appear
 * in lowercase in the XML.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// XMLRuleVO is a class which has the properties needed to Process XML File for Rule
    /// </summary>
    [Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class XMLRuleVO
    {
        private string paramNameField;

        private int operatorField;

        private string valueField;

        private string typeField;

        public string ParamName
        {
            get { return paramNameField; }
            set { paramNameField = value; }
        }

        public int Operator
        {
            get { return operatorField; }
            set { operatorField = value; }
        }

        public string value
        {
            get { return valueField; }
            // Inside this setter, value means the incoming setter argument, not the property of
            // the same name.
            set { valueField = value; }
        }

        public string type
        {
            get { return typeField; }
            set { typeField = value; }
        }
    }
}
