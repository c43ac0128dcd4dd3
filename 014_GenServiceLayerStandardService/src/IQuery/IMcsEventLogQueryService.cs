/*
 * Declares an event log DataSet read filtered by user, date range, location and app type, and an
 * int getMaxUid.
 */
using System;
using System.Data;
namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsEventLogQueryService
    {
        DataSet getEventLogAdminOverrideDetails(string userId, DateTime fromDt, DateTime toDt, string locId, String appType);
        int getMaxUid();
    }
}
