using System;

namespace GenUtil.Dto.OO.Vo
{   
    /// <summary>
    /// XmlValBase is a class which has ExecutionType as property  
    /// </summary>
    public class XmlValBase
    {
        private string executionTypeField;
        
        /// <summary>
        /// Id is nullable so that a missing id stays null instead of reading as zero.
        /// </summary>
        private System.Nullable<int> _id;

        private string _refCode;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExecutionType
        {
            get { return executionTypeField; }
            set { executionTypeField = value; }
        }
        
        /// <summary>
        /// Id and RefCode each carry both attribute and element mappings; the serializer rejects
        /// that mix when it builds a serializer for this type, so changes here need a serialization
        /// test.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> Id
        {
            get { return _id; }
            set { _id = value; }
        }

        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string RefCode
        {
            get { return _refCode; }
            set { _refCode = value; }
        }
    }
}
