/*
 * Holds a print request and its outcome in one mutable object: caller strings, a list of PrintDoc
 * entries, and return code, message, queued count and elapsed time. Every backing field starts
 * non-null (empty strings, zeros, an empty list), so a fresh instance can be read or appended to
 * at once.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.Print
{
    public class IDPrintRequestDto
    {
        private string _Subsystem = string.Empty;
        public string Subsystem { get { return _Subsystem; } set { _Subsystem = value; } }

        private string _ApplicationUser = string.Empty;
        public string ApplicationUser { get { return _ApplicationUser; } set { _ApplicationUser = value; } }

        private string _ReturnCode = string.Empty;
        public string ReturnCode { get { return _ReturnCode; } set { _ReturnCode = value; } }

        private string _ReturnMessage = string.Empty;
        public string ReturnMessage { get { return _ReturnMessage; } set { _ReturnMessage = value; } }

        private int _QueuedCount = 0;
        public int QueuedCount { get { return _QueuedCount; } set { _QueuedCount = value; } }

        private int _ElapsedMilliseconds = 0;
        public int ElapsedMilliseconds { get { return _ElapsedMilliseconds; } set { _ElapsedMilliseconds = value; } }

        /// <summary>
        /// Starts as an empty list, so callers can Add without a null check; the setter can still
        /// replace it with null.
        /// </summary>
        private List<PrintDoc> _PrintDocList = new List<PrintDoc>();
        public List<PrintDoc> PrintDocList { get { return _PrintDocList; } set { _PrintDocList = value; } }
    }
}
