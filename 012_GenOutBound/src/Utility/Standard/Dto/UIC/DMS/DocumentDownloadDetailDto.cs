namespace Utility.Standard.Dto.UIC.DMS
{
    /// <summary>
    /// One downloaded file: its format, its content in Base64 and the document it belongs to.
    /// </summary>
    public class DocumentDownloadDetailDto
    {
        public string FileFormate { get; set; }
        public string FileContent { get; set; }
        public string DocumentNbr { get; set; }
    }
}
