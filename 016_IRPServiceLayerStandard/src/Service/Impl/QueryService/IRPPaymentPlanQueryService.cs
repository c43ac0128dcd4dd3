/*
 * Implements the payment plan query interface with a public batch method that returns a fresh
 * BatchResponse and a private helper that returns a new empty payment plan list.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPPaymentPlanQueryService : Service.IQuery.IIRPPaymentPlanQueryService
    {
        private AppLogger logger = new AppLogger(typeof(IRPPaymentPlanQueryService));

        public IRPPaymentPlanQueryService()
        {
        }

        /// <summary>
        /// Builds a new BatchResponse on every call; runDt is never read, so any date gives the
        /// same default response.
        /// </summary>
        public BatchResponse executeQuaterPaymentNotification(DateTime runDt)
        {
            BatchResponse batchResponse = new BatchResponse();
            return batchResponse;
        }

        /// <summary>
        /// Returns a new empty list on each call regardless of runDt, so a caller gets an empty
        /// modifiable collection rather than null.
        /// </summary>
        private List<McsPaymentPlanDto> fetchPaymentPlansForNotification(DateTime runDt)
        {
            List<McsPaymentPlanDto> paymentPlanList = new List<McsPaymentPlanDto>();
            return paymentPlanList;
        }
    }
}
