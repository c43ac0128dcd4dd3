/*
 * Holds "All", the shared value of an all-items drop-down choice.
 */
namespace Utility.Standard.Util
{
    public static class selectedCommonDropDownValues
    {
        public const string All = "All";
    }
}
