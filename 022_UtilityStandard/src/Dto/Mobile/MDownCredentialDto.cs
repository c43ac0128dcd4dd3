/*
 * Downloaded credential returned as Base64 text in PDFFileBase64, plus a bar code string and error
 * and problem details.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MDownCredentialDto
    {
        [System.Runtime.Serialization.DataMember]
        public string PDFFileBase64 { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string BarCodeString { get; set; }
        [System.Runtime.Serialization.DataMember]
        public MErrorDto ErrorDetails { get; set; }
        [System.Runtime.Serialization.DataMember]
        public MProblemDtos ProblemDto { get; set; }
    }
}
