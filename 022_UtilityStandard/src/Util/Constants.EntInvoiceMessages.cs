namespace Utility.Standard.Util
{
    /// <summary>
    /// Message codes 004's IRPPermit controller reads from Constants and no other part declares.
    /// </summary>
    public partial class Constants
    {
        public static partial class ErrorMessages
        {
            public const string ENTINV46 = "ENTINV46";
            public const string ENTINV48 = "ENTINV48";
            public const string ENTINV49 = "ENTINV49";
        }
    }
}
