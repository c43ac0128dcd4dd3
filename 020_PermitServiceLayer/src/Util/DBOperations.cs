using GenServiceLayer.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>The table action of a trans log row (TransLog.Action).</summary>
    public static class DBOperations
    {
        public const string INSERT = TransLog.Action.Insert;
        public const string UPDATE = TransLog.Action.Update;
    }
}
