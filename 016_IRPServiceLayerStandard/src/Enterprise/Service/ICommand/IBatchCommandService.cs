/*
 * Declares the commands that run one batch: updating its job status, inserting its record and
 * performing billing, each under the caller's SessionContext.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public  interface IBatchCommandService
    {
        int updateBatchJobStatusByBatchId(BatchDto batchDto, SessionContext context);
        void insertBatchRecord(BatchDto batchDto, SessionContext context);
        /// <summary>
        /// performBilling returns an AppErrors and takes detailForAccount by ref, so an
        /// implementation may replace the caller's list as well as add to it.
        /// </summary>
        AppErrors performBilling(BatchDto batchDto, AppErrors errors, BatchResponse batchResponse,
            ref List<Tuple<string, string, string, string, string, string, string>> detailForAccount,
            SessionDocumentVo sessionDocumentVo,
            SessionContext context);

    }
}
