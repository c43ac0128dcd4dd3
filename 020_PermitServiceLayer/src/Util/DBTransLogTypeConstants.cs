using GenServiceLayer.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>The row image of a trans log row (TransLog.ImageType).</summary>
    public static class DBTransLogTypeConstants
    {
        public const string BEFORE_IMAGE = TransLog.ImageType.Before;
        public const string AFTER_IMAGE = TransLog.ImageType.After;
    }
}
