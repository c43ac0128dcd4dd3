/*
 * Declares announcement and alert queries. These include a paged, sorted search by date range and
 * description that returns its total through a ref count, and date-based alert lists with a permit
 * variant. The rest are a single alert by id and DataSets for display by role, at login and for
 * online users.
 */
using System.Collections.Generic;
using System.Data;
using System;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IAlertQueryService
    {
        DataSet getDsForAnnouncementSearch(DateTime effectiveDate, DateTime expirationDate, string description,
                                    int currentindex, string sortExpression, SortDirection sortDirection,int count,
                                            ref int totalCount);
        List<AlertDto> getAlertDtoListByDate(DateTime date);
        List<AlertDto> getAlertDtoListByDateForPermit(DateTime date);
        AlertDto GetAlertByAlertId(int alertID);
        DataSet getAnnouncementsForDisplay(int roleID, bool isInternalUser);
        DataSet getAnnouncementsForLogin();
        DataSet getAnnouncementsOnlineUser();
    }
}
