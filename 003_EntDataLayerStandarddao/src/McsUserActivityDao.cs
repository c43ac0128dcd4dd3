/*
 * Declares data access for user activity records, keyed by user ID plus timestamp, with a paged
 * change-log query and a lookup by activity code and invoice number.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
   public interface McsUserActivityDao
    {
        void insertMcsUserActivityDto(McsUserActivityDto mcsUserActivityDto);

        McsUserActivityDto getMcsUserActivityDto(string userId, DateTime userTs);

        void updateMcsUserActivityDto(McsUserActivityDto mcsUserActivityDto);

        void deleteMcsUserActivityDto(string userId, DateTime userTs);


        /// <summary>
        /// The ref totalCount lets the implementation return the full row count along with one
        /// page.
        /// </summary>
        DataSet getDatabaseChangeLog(int currentindex, string sortExpression, SortDirection SortDirection,
                                             int count, string DatabaseType,
                                             ref int totalCount);
       
        McsUserActivityDto getMcsUserActivity(string activityCode, int invoiceNo);
        
    }
}
