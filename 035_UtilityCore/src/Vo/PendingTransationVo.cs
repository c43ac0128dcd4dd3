/*
 * Carries one pending transaction's customer, details, status and error fields; even the
 * last-updated time is kept as a string.
 */
namespace Utility.Core.Vo
{
    public class PendingTransationVo
    {
        public string CustomerName { get; set; }
        public string TransactionDetails { get; set; }
        public string Status { get; set; }
        public string LastUpdatedOn { get; set; }
        public string CustomerId { get; set; }
        public string ApplicationType { get; set; }
        public string ErrorMessage { get; set; }
        public string ErrorCode { get; set; }
    }
}
