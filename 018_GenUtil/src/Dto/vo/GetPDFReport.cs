/*
 * Defines a data-contract request that names a file and a document locator, and a response that
 * carries an error code, an error message and the file content as a Base64 string.
 */
using System.Runtime.Serialization;

namespace GenUtil.Dto.vo
{
    [DataContract]
    public class GetPDFRequest
    {
        private string fileNameAndType;
        private string docLocator;
        /// <summary>
        /// DataMember is placed on the properties rather than the private fields, so the contract
        /// uses the names FileNameAndType and DocLocator.
        /// </summary>
        [DataMember]
        public string FileNameAndType
        {
            get { return fileNameAndType; }
            set { fileNameAndType = value; }
        }
        [DataMember]
        public string DocLocator
        {
            get { return docLocator; }
            set { docLocator = value; }
        }

    }

    [DataContract]
    public class GetPDFResponse
    {
        private int errorCode;
        private string errorMessage;
        /// <summary>
        /// The file content is held as Base64 text, not as bytes.
        /// </summary>
        private string fileBase64;
        [DataMember]
        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        [DataMember]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        [DataMember]
        public string FileBase64
        {
            get { return fileBase64; }
            set { fileBase64 = value; }
        }

    }
}
