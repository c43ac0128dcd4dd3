namespace IRPMvc.Core.Controllers.API
{
    /// <summary>
    /// Reply of api/PrintCredentials: the PDF as Base64 text, or an error code and message.
    /// </summary>
    public class GetPDFResponse
    {
        public int ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string FileBase64 { get; set; }
    }
}
