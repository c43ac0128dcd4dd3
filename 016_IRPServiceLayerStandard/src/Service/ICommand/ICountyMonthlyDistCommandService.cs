/*
 * Declares county distribution operations that each return an int and take a BatchResponse
 * alongside the SessionContext. insertCountyDistributionFees and executeCountyDistributionProcess
 * take the same three decimal amounts and a year. They differ in the type of month: Int16 for the
 * first, string for the second.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;


namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface ICountyMonthlyDistCommandService
    {
        int insertCountyDistributionFees
                  (SessionContext context, Int16 month, Int16 year, decimal distAmt, decimal remAmt, decimal addAmt, BatchResponse batchResponse);

        int executeCountyDistributionProcess
                   (SessionContext context, string month, Int16 year, decimal distAmt, decimal remAmt, decimal addAmt, BatchResponse batchResponse);

        /// <summary>
        /// Takes a from and to date range instead of a month and year. Each tuple pairs a
        /// SupplementDto with four decimal amounts.
        /// </summary>
        int insertSamrtCountyDistributionFees(SessionContext context, DateTime fromDate, DateTime toDate,
                                         List<Tuple<SupplementDto, decimal, decimal, decimal, decimal>> smartTuples, BatchResponse batchResponse);
    }


}
