/*
 * Maps a routing output XML document for XmlSerializer: a ROUTING_OUTPUT root carries header
 * values and one RESULTS element, which holds repeated ROW elements, one per result line. Every
 * leaf value is a string, so text is read and written as is and any numeric parsing is left to the
 * caller.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.Core.Models.OO.BRRBridgeAnalysis
{
    /// <summary>
    /// XML names are case-sensitive, so XmlSerializer rejects a document whose root element is not
    /// exactly ROUTING_OUTPUT when deserializing into this type.
    /// </summary>
    [XmlRoot(ElementName = "ROUTING_OUTPUT")]
    public class BRRBridgeAnalysisOutPut
    {
        [XmlElement(ElementName = "FILE_VERSION")]
        public string FILE_VERSION { get; set; }
        [XmlElement(ElementName = "PERMIT_APPLICATION_NUMBER")]
        public string PERMIT_APPLICATION_NUMBER { get; set; }
        [XmlElement(ElementName = "REQUESTED_BY")]
        public string REQUESTED_BY { get; set; }
        [XmlElement(ElementName = "APPLICATION_TIMESTAMP")]
        public string APPLICATION_TIMESTAMP { get; set; }
        [XmlElement(ElementName = "PROCESS_TIMESTAMP")]
        public string PROCESS_TIMESTAMP { get; set; }
        [XmlElement(ElementName = "PROCESSED_BY")]
        public string PROCESSED_BY { get; set; }
        [XmlElement(ElementName = "MIN_ALLOWABLE_RATING_FACTOR")]
        public string MIN_ALLOWABLE_RATING_FACTOR { get; set; }
        /// <summary>
        /// Left null when the document has no RESULTS element.
        /// </summary>
        [XmlElement(ElementName = "RESULTS")]
        public RESULTS RESULTS { get; set; }
    }
    /// <summary>
    /// ROW's own root name applies only when a ROW is serialized alone; inside RESULTS the element
    /// name comes from the XmlElement on RESULTS.ROW.
    /// </summary>
    [XmlRoot(ElementName = "ROW")]
    public class ROW
    {
        [XmlElement(ElementName = "CONTROLS")]
        public string CONTROLS { get; set; }
        [XmlElement(ElementName = "VEHICLE")]
        public string VEHICLE { get; set; }
        [XmlElement(ElementName = "RATING_LEVEL")]
        public string RATING_LEVEL { get; set; }
        [XmlElement(ElementName = "BID")]
        public string BID { get; set; }
        [XmlElement(ElementName = "BRIDGE_ID")]
        public string BRIDGE_ID { get; set; }
        [XmlElement(ElementName = "CODE")]
        public string CODE { get; set; }
        [XmlElement(ElementName = "DESCRIPTION")]
        public string DESCRIPTION { get; set; }
        [XmlElement(ElementName = "OPER_RF")]
        public string OPER_RF { get; set; }
        [XmlElement(ElementName = "INV_RF")]
        public string INV_RF { get; set; }
        [XmlElement(ElementName = "ERROR_MESSAGES")]
        public string ERROR_MESSAGES { get; set; }
        [XmlElement(ElementName = "IMPACT")]
        public string IMPACT { get; set; }
    }
    [XmlRoot(ElementName = "RESULTS")]
    public class RESULTS
    {
        /// <summary>
        /// XmlElement on a list makes each ROW a direct child of RESULTS with no extra wrapper
        /// element, and list order follows document order.
        /// </summary>
        [XmlElement(ElementName = "ROW")]
        public List<ROW> ROW { get; set; }
    }

}
