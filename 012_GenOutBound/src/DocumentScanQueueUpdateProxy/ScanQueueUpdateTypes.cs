/*
 * Data contracts for the scan-queue call. The request names an account, a fleet, a supplement and
 * the calling user. Both the request and the response carry a list of queue-detail rows. No member
 * has an Order or Name, so DataContractSerializer writes them in ordinal name order, not
 * declaration order: the request goes out starting accountName, accountNo, fleetNo, fleetRegYr and
 * ends userId, userLoc, userPref. The XmlType attribute gives the same namespace if the types go
 * through XmlSerializer.
 */
namespace DocumentScanQueueUpdateProxy {

    /// <summary>
    /// The account, fleet and supplement whose documents go in the scan queue, with the signed-in user.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    public partial class ScanQueueUpdateRequest {
        /// <summary>
        /// These members keep the default EmitDefaultValue=true, so a null string is still written,
        /// as an element marked nil, unlike the request field of the message body.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string password { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userLoc { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userPref { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tokenId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string packageType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string module { get; set; }

        /// <summary>
        /// A value type, so an account number that is never set goes out as 0 rather than being
        /// left out; fleetNo behaves the same way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int accountNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string accountName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fleetNo { get; set; }

        /// <summary>
        /// short caps the year at 32767, and supplementNo likewise; a larger int only fits through
        /// an unchecked cast that wraps, so (short)40000 gives -25536.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short fleetRegYr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string jurisdiction { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mvNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string mvType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string suppFuelType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short supplementNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string taxpayerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string usdotNo { get; set; }

        /// <summary>
        /// Carries the queue rows to the service; if left null it is sent as a nil element, and an
        /// empty list sends the element with no QueueDetailsVO children.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArrayOfQueueDetailsVO queueDetails { get; set; }

    }

    /// <summary>
    /// The queued documents, or an error code and message.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    public partial class ScanQueueUpdateResponse {
        /// <summary>
        /// An int, so a reply without this element reads as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int errorCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string errorMsg { get; set; }

        /// <summary>
        /// The rows the service returns; null when the reply omits the element or marks it nil, so
        /// callers must check before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ArrayOfQueueDetailsVO queueDetails { get; set; }

    }

    /// <summary>
    /// One document of the queue: type, number, whether it is required, and its queue id.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms")]
    public partial class QueueDetailsVO {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string docType { get; set; }

        /// <summary>
        /// A long, so document numbers above int.MaxValue (2,147,483,647) fit; queueId is held the
        /// same way.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long documentNo { get; set; }

        /// <summary>
        /// A string rather than a bool, so it holds whatever text the service sends and has to be
        /// compared as text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string requiredF { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long queueId { get; set; }

    }

    /// <summary>
    /// The queue details list of a request or response.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Namespace="http://scanqueueupdate.service.web.celtic.dms", ItemName="QueueDetailsVO")]
    public class ArrayOfQueueDetailsVO : System.Collections.Generic.List<QueueDetailsVO> {
    }

}
