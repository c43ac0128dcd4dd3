namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// XMLNameValueCollectionVo is a class which has the properties needed to Process XML File for XMLNameValue collection  
    /// </summary>
    public class XMLNameValueCollectionVo
    {
        private string key;
        private string val;

        /// <summary>
        /// Both properties serialize as XML attributes, so an entry reads as one element carrying
        /// Key and Value attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
