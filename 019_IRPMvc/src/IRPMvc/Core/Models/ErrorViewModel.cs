/*
 * Holds the request id for the error view, shown only when it is not empty.
 */
namespace IRPMvc.Core.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
