/*
 * Maps a multiLineFormPostRequest XML document for XmlSerializer: the root carries a code, a
 * postback location, customer information and payment line items, and each property is bound to
 * the exact lowercase element name in its XmlElement attribute.
 */
using System.Xml.Serialization;

namespace Utility.Standard.Vo;

[XmlRoot(ElementName = "productLines")]
public class ProductLines
{
	[XmlElement(ElementName = "productAmount")]
	public string ProductAmount { get; set; }
	[XmlElement(ElementName = "lexisNexisProductCode")]
	public string LexisNexisProductCode { get; set; }
	[XmlElement(ElementName = "refField")]
	public string RefField { get; set; }
	[XmlElement(ElementName = "refField1")]
	public string RefField1 { get; set; }
	[XmlElement(ElementName = "refField2")]
	public string RefField2 { get; set; }
	[XmlElement(ElementName = "refField3")]
	public string RefField3 { get; set; }
	[XmlElement(ElementName = "refField4")]
	public string RefField4 { get; set; }
	[XmlElement(ElementName = "refField5")]
	public string RefField5 { get; set; }
}

[XmlRoot(ElementName = "paymentLineItems")]
public class PaymentLineItems
{
	/// <summary>
	/// This is a single object rather than an array or list, so the element maps to one product
	/// line.
	/// </summary>
	[XmlElement(ElementName = "productLines")]
	public ProductLines ProductLines { get; set; }
}

/// <summary>
/// Has no members, so when set it serializes as an empty customerInformation element; a null
/// property is left out of the output.
/// </summary>
[XmlRoot(ElementName = "customerInformation")]
public class CustomerInformation
{

}

[XmlRoot(ElementName = "multiLineFormPostRequest")]
public class MultiLineFormPostRequest
{
	[XmlElement(ElementName = "lexisNexisCode")]
	public string LexisNexisCode { get; set; }
	[XmlElement(ElementName = "postbackToLocation")]
	public string PostbackToLocation { get; set; }
	[XmlElement(ElementName = "customerInformation")]
	public CustomerInformation CustomerInformation { get; set; }
	[XmlElement(ElementName = "paymentLineItems")]
	public PaymentLineItems PaymentLineItems { get; set; }
}
