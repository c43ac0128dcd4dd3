using System;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
 public   interface IInternetCashDrawerCommandService
    {
        /// <summary>
        /// Closes the InternetCashDrawer
        /// </summary>
        AppErrors executeInternetCashDrawerBatchProcess(string[] modes, DateTime openBusDt, BatchResponse batchresponse, SessionContext context);

        /// <summary>
        /// Open the open open business period
        /// </summary>
        AppErrors executeOpenBusinessPeriodbatchProcess(string[] locations, string[] Selectedmodes, DateTime openBusDt, BatchResponse batchresponse, SessionContext context);

    }
}
