/*
 * Exposes four dashboard day-count settings, each as a read-only string that callers must parse
 * before using it as a number.
 */
namespace Utility.Standard.Interface
{
    public interface IUtilSettings_Dashboard
    {
        string ActivityLogDayCount { get; }
        string InventoryDayCount { get; }
        string PendingTransDayCount { get; }
        string TransStatDayCount { get; }
    }
}
