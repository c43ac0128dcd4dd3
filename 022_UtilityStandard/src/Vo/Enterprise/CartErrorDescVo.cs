/*
 * Holds one failed cart item's id, error code and description, serialized as XML elements with no
 * namespace prefix, in the sequence the Order values fix.
 */
using System.Xml.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>One record of PaymentServiceResponseVo.failedRecordList: the cart item that failed and why.</summary>
    public class CartErrorDescVo
    {
        /// <summary>
        /// XmlSerializer needs Order on every element or on none of them, so a new element needs
        /// the next Order value.
        /// </summary>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string cartId { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string errorCode { get; set; }

        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public string errorDescription { get; set; }
    }
}
