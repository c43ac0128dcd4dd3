/*
 * Declares a paged database change-log read, returned as a DataSet with its total passed back by
 * ref, and a lookup of one user activity by activity code and invoice number.
 */
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IUserActivityLogQueryService
    {
        DataSet getDatabaseChangeLog(int currentindex, string sortExpression, SortDirection SortDirection, int count, string DatabaseType, ref int totalCount);

        McsUserActivityDto getMcsUserActivity(string activityCode, int invoiceNo);        
    
    }
}
