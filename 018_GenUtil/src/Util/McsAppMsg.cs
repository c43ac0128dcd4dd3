using System;

namespace GenUtil.Util
{
    /// <summary>
    /// One entry of the permit (MCS) application message files; the same shape as AppMsg.
    /// </summary>
    [Serializable]
    public class McsAppMsg : AppMsg
    {
        public McsAppMsg()
        {
        }

        public McsAppMsg(string msgCode, string message, string msgType)
            : base(msgCode, message, msgType)
        {
        }
    }
}
