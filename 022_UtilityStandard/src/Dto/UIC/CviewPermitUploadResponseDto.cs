/*
 * Reports an upload result: an overall IsSuccess flag and a list with one entry per permit number,
 * each with its own success flag and failure reason; nothing in the code links the overall flag to
 * the per-permit flags.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.UIC
{
    public class CviewPermitUploadResponseDto
    {
        public Boolean IsSuccess { get; set; }
        public List<ProcessedPermitDetail> ProcessedPermitDetails { get; set; }

        public class ProcessedPermitDetail
        {
            public string PermitNbr { get; set; }
            public string FailureReason { get; set; }
            public Boolean IsSuccess { get; set; }
        }
    }
}
