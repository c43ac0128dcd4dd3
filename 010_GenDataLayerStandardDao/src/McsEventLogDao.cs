/*
 * Declares insert, fetch, update and delete by uid for McsEventLogDto records, a maximum-uid
 * query, and a DataSet search by user, dates, event types, location and application type.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_EVENT_LOG' that has to be implemented.
    /// </summary>
    public interface McsEventLogDao
    {
        void insertMcsEventLogDto(McsEventLogDto mcsEventLogDto);

        McsEventLogDto getMcsEventLogDto(int uid);

        void updateMcsEventLogDto(McsEventLogDto mcsEventLogDto);

        void deleteMcsEventLogDto(int uid);

        int getMaxUid();
        /// <summary>
        /// Event types come as a string array, and there are no paging arguments.
        /// </summary>
        DataSet getEventLogAdminOverrideDetails(string userId, DateTime fromDt, DateTime toDt, string[] eventTypes, string locId, string appType);
    }
}
