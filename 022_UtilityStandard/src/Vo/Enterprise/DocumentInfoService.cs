using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// Request to the document information service. DataContractSerializer writes only the members
    /// marked DataMember.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    public class DocumentInfoServiceRequest
    {
        /// <summary>
        /// Use to pass Document Detail list
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        [System.Xml.Serialization.XmlArray(IsNullable = true, ElementName = ""), System.Xml.Serialization.XmlArrayItem("")]
        public List<DocumentDetailRequest> DocumentDetailsList { get; set; }
    }

    /// <summary>
    /// DataMember has no Name, so the property names become the element names on the wire. Renaming
    /// a property changes the contract.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    public class DocumentDetailRequest
    {
        /// <summary>
        /// Use to pass Queue ID
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public long QUEUE_ID { get; set; }

        /// <summary>
        /// Use to pass Document No
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string DOCUMENT_NO { get; set; }
    }

    /// <summary>
    /// Nothing here initialises the list, so it is null when the message leaves it out.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    public class DocumentInfoServiceResponse
    {
        /// <summary>
        /// Use to receive Document detail list
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public List<DocumentDetailResponse> DocumentResponseList { get; set; }   
    }
    /// <summary>
    /// QUEUE_ID is a long, the same type as in DocumentDetailRequest, so each result can be paired
    /// with a request entry.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    public class DocumentDetailResponse
    {
        /// <summary>
        /// Use to receive Queue ID
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public long QUEUE_ID { get; set; }

        /// <summary>
        /// Use to receive ErrorCode
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string ERROR_CODE { get; set; }

        /// <summary>
        /// Use to receive ErrorMessage
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string ERROR_MESSAGE { get; set; }

    }
}
