/*
 * Returns a cab card both as raw bytes in cabCardData and as text in FileBase64, with format,
 * link, size and the success flag all kept as strings.
 */
namespace Utility.Standard.Dto.UIC
{
    public class IRPCabCardServiceResponse
    {
        public byte[] cabCardData { get; set; }
        public string cabCardFormat { get; set; }
        public string cabCardLink { get; set; }
        public string cabCardSize { get; set; }
        public string successFlag { get; set; }
        public string errorMessage { get; set; }
        public string FileBase64 { get; set; }

    }
}
