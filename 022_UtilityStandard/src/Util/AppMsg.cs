using System;

namespace Utility.Standard.Util
{
    /// <summary>
    /// One entry of the application message files: its code (e.g. GEN1355), its text with {0}
    /// placeholders, and its type (E error, O overridable, H error for external users only,
    /// W warning, I information).
    /// </summary>
    [Serializable]
    public class AppMsg
    {
        public AppMsg()
        {
        }

        public AppMsg(string msgCode, string message, string msgType)
        {
            MsgCode = msgCode;
            Message = message;
            MsgType = msgType;
        }

        public string MsgCode { get; set; }

        public string Message { get; set; }

        public string MsgType { get; set; }
    }
}
