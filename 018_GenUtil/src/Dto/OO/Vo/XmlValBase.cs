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
        /// Id is mapped to an element, as the serializer takes no nullable attribute; RefCode is an
        /// attribute, as the rules files write it. Changes here need a serialization test.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> Id
        {
            get { return _id; }
            set { _id = value; }
        }

        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RefCode
        {
            get { return _refCode; }
            set { _refCode = value; }
        }
    }
}
