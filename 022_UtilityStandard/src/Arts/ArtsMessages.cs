using System;
using System.Xml;
using System.Xml.Serialization;

namespace Utility.Standard.Arts
{
    /// <summary>The transaction id of a CJIN request, echoed in the response.</summary>
    [Serializable]
    [XmlType(Namespace = "http://ct.gov/DOJ/IJIS/ARTS")]
    public partial class TranIDType
    {
        [XmlText]
        public string Value { get; set; }

        [XmlAnyAttribute, SoapIgnore]
        public XmlAttribute[] AnyAttr { get; set; }
    }

    /// <summary>The requesting organization of a CJIN request, echoed in the response as it came.</summary>
    [Serializable]
    [XmlType(Namespace = "http://www.it.ojp.gov/jxdm/3.0")]
    public class OrganizationType
    {
        [XmlAnyElement, SoapIgnore]
        public XmlElement[] Any { get; set; }

        [XmlAnyAttribute, SoapIgnore]
        public XmlAttribute[] AnyAttr { get; set; }
    }

    /// <summary>Header of a CJIN request: the kind of inquiry, the transaction id and the requesting organization.</summary>
    [Serializable]
    [XmlType(Namespace = "http://ct.gov/DOJ/IJIS/ARTS")]
    public class RequestHeaderType
    {
        [XmlElement("CJINRequestKey")]
        public KeyType CJINRequestKey { get; set; }

        [XmlElement("CJINTranID")]
        public TranIDType CJINTranID { get; set; }

        [XmlElement("Organization")]
        public OrganizationType Organization { get; set; }
    }

    /// <summary>What a CJIN request asks about: a vehicle (VIN, plate, decal) or a person (employer).</summary>
    [Serializable]
    [XmlType(Namespace = "http://ct.gov/DOJ/IJIS/ARTS")]
    public class RequestInquiryType
    {
        [XmlElement("Vehicle")]
        public VehicleType Vehicle { get; set; }

        [XmlElement("Person")]
        public PersonType Person { get; set; }
    }

    /// <summary>A CJIN inquiry request.</summary>
    [Serializable]
    [XmlType(Namespace = "http://ct.gov/DOJ/IJIS/ARTS")]
    [XmlRoot("CJINRequest", Namespace = "http://ct.gov/DOJ/IJIS/ARTS", IsNullable = false)]
    public class RequestType
    {
        [XmlElement("CJINRequestHeader")]
        public RequestHeaderType CJINRequestHeader { get; set; }

        [XmlElement("CJINRequestInquiry")]
        public RequestInquiryType CJINRequestInquiry { get; set; }
    }

    /// <summary>Header of a CJIN response, echoing the request's.</summary>
    [Serializable]
    [XmlType(Namespace = "http://ct.gov/DOJ/IJIS/ARTS")]
    public class ResponseHeaderType
    {
        [XmlElement("CJINTranID")]
        public TranIDType CJINTranID { get; set; }

        [XmlElement("Organization")]
        public OrganizationType Organization { get; set; }
    }

    /// <summary>A CJIN inquiry response: header, the query parameters, the return code and message, and one result per record found.</summary>
    [Serializable]
    [XmlType(Namespace = "http://ct.gov/DOJ/IJIS/ARTS")]
    [XmlRoot("CJINResponse", Namespace = "http://ct.gov/DOJ/IJIS/ARTS", IsNullable = false)]
    public class ResponseType
    {
        [XmlElement("CJINResponseHeader")]
        public ResponseHeaderType CJINResponseHeader { get; set; }

        [XmlArray("CJINQueryParameters")]
        [XmlArrayItem("CJINRequestParameter", IsNullable = false)]
        public QueryParametersTypeCJINRequestParameter[] CJINQueryParameters { get; set; }

        [XmlElement("ReturnCode")]
        public string ReturnCode { get; set; }

        [XmlElement("Message")]
        public string Message { get; set; }

        [XmlElement("CJINResponseResults", typeof(ResultsType))]
        public object[] Items { get; set; }
    }
}
