/*
 * Holds a list of APIResponseDto entries. Each entry has a file name, a success flag, a status
 * code kept as text, a reason phrase and a nested PutFileResponse, whose elapsed time is a long.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.SendFile
{
    public class SendFileResponse
    {
        public List<APIResponseDto> APIResponseDtoList { get; set; } 
    }

    public class APIResponseDto
    {
        public string FileName { get; set; }
        public bool IsSuccessStatusCode { get; set; } 
        public string StatusCode { get; set; }
        public string ReasonPhrase { get; set; }
        public PutFileResponse PutFileResposeDto { get; set; }  
    }

    public class PutFileResponse
    {
        public string  ReturnCode { get; set; }
        public string ReturnMessage { get; set; }
        public long ElapsedMilliseconds { get; set; } 
    }
}
