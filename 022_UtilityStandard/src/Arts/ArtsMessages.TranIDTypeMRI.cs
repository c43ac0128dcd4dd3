using System.Xml.Serialization;

namespace Utility.Standard.Arts
{
    public partial class TranIDType
    {
        /// <summary>The transaction id text, as 019's CJIN request reads it.</summary>
        [XmlIgnore]
        public string MRI => Value;
    }
}
