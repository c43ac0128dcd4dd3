/*
 * Returns an error code and message, a BatchResponse and a scan number as properties; errorCode
 * and scanNbr are zero and the references null until set.
 */
using System;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Dto.Rms
{
    public class RMSResponseDto
    {
        private int errorCode;
        private String errorMsg;
        private BatchResponse rmsBatchResponse;
        private int scanNbr;

        public int ErrorCode { get => errorCode; set => errorCode = value; }
        public string ErrorMsg { get => errorMsg; set => errorMsg = value; }
        public BatchResponse RmsBatchResponse { get => rmsBatchResponse; set => rmsBatchResponse = value; }
        public int ScanNbr { get => scanNbr; set => scanNbr = value; }
    }
}
