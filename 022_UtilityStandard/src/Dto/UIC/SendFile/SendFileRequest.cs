/*
 * Wraps a list of PutFileRequest items, each with a user name, file name, raw bytes and an
 * IsCompressed flag. The list stays null until it is set.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.SendFile
{
    public class SendFileRequest
    {
        public List<PutFileRequest> PutFileRequestList { get; set; }
    }

    public class PutFileRequest
    {
        public string ApplicationUser { get; set; }
        public bool IsCompressed { get; set; }
        public byte[] DataFileBytes { get; set; }
        public string FileName { get; set; }
    }
}
