namespace Utility.Core.Util
{
    /// <summary>
    /// Grid row arguments: the key values of a selected row travel joined by '#' (the WIP grid
    /// sends account, fleet, expiration year and month, supplement and status so).
    /// </summary>
    public static class GridUtil
    {
        public const char SEPERATOR_HASH = '#';
    }
}
