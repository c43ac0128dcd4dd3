/*
 * Declares the data contracts carried inside the scan queue upload messages: one file per request,
 * the upload result, and a fault type that holds only a message.
 */
namespace DMSScanQueueProxy {

    /// <summary>
    /// One file for a scan queue entry.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    public partial class ScanQueueFileUploadRequest {
        /// <summary>
        /// No member sets Order, so the data contract serializer writes them alphabetically by name
        /// (fileContent, fileName, fileNbr, linkQueueId, queueId, totalFiles, userId), not in
        /// declaration order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userId { get; set; }

        /// <summary>
        /// queueId and linkQueueId are longs with no null state, so leaving one unset sends 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long queueId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long linkQueueId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fileName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fileContent { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int fileNbr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int totalFiles { get; set; }

    }

    /// <summary>
    /// The upload result: success 0 when stored, with the file id and reference.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    public partial class ScanQueueFileUploadResponse {
        /// <summary>
        /// No member is IsRequired, so a reply missing an element leaves the default: 0 for
        /// success, null for the strings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int success { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fileId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fileRefId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string errorMessage { get; set; }

    }

    /// <summary>
    /// Fault the service raises when it refuses an upload.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://scanQueueFileUpload.service.web.celtic.dms")]
    public partial class BusinessException {
        /// <summary>
        /// This is the only member carried by the fault.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string message { get; set; }

    }


}
