/*
 * Declares two permit read operations: permit counts filtered by user, badge number, port location
 * and three dates, and permit details looked up by account number and VIN.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface IEntPermitQueryService
    {
        List<PermitCountDto> getPermitCountListForUserActivityService(string userID, string badgeNumber, string portLocation,
               DateTime ActivityDate, DateTime FromDate, DateTime ToDate);

        List<PermitInfoServiceDto> getPermitDetails(int accountNbr, string vin);
    }
}
