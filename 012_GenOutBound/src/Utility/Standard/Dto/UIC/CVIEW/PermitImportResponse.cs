using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC.CVIEW
{
    /// <summary>
    /// The result of a permit import into CVIEW, with the outcome of each permit.
    /// </summary>
    public class PermitImportResponse
    {
        public bool IsSuccess { get; set; }
        public List<ProcessedPermitDetail> ProcessedPermitDetails { get; set; }

        public class ProcessedPermitDetail
        {
            public string PermitNbr { get; set; }
            public string FailureReason { get; set; }
            public bool IsSuccess { get; set; }
        }
    }
}
