/*
 * Service reply with a message, response text and type, an int status code and a version flag that
 * defaults to false.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MDResponseDto
    {
        public string SRVC_MSG { get; set; }
        public string SRVC_RESP { get; set; } 
        public string SRVC_TYPE { get; set; } 
        public int STATUS_CODE { get; set; } 
        public bool isVersionCompatible { get; set; } 
    }
}
