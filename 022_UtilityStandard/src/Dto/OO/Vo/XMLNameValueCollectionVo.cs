/*
 * Holds one key and value pair; with XmlAttribute on both, XmlSerializer writes them as Key and
 * Value attributes of a single element rather than as child elements.
 */
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
  public class XMLNameValueCollectionVo
    {
        private string key;
        private string val;

        [XmlAttribute()]
        public string Key
        {
            get { return this.key; }
            set { this.key = value; }
        }

        [XmlAttribute()]
        public string Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
