/*
 * Data-contract request carrying a file name with type and a document locator string. Only the two
 * properties marked DataMember are serialized; the private backing fields are not.
 */
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    [DataContract]
    public class GetPDFRequest
    {

        private string fileNameAndType;

        private string docLocator;

        [DataMember]
        public string FileNameAndType
        {
            get
            {
                return fileNameAndType;
            }
            set
            {
                this.fileNameAndType = value;
            }
        }

        [DataMember]
        public string DocLocator
        {
            get
            {
                return docLocator;
            }
            set
            {
                this.docLocator = value;
            }
        }
    }
}
