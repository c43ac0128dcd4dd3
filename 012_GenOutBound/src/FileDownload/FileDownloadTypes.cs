namespace FileDownload {

    /// <summary>
    /// The document to download and the user asking for it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    public partial class FileDownloadRequest {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string docNbr { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string token { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string userId { get; set; }

    }

    /// <summary>
    /// The files of the document (success 1 when found) or an error message.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    public partial class FileDownloadResponse {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int success { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string errorMessage { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FileDownloadContent[] fileDownloadContents { get; set; }

    }

    /// <summary>
    /// One file: its format and its content in Base64.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://FileDownload.service.web.celtic.dms")]
    public partial class FileDownloadContent {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fileFormat { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fileContent { get; set; }

    }


}
