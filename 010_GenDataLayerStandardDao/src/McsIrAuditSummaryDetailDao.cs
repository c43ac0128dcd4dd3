/*
 * Declares insert, fetch, update and delete for McsIrAuditSummaryDetailDto records. Fetch and
 * delete identify a record by an int uid, while insert and update take the whole dto.
 */
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIrAuditSummaryDetailDao
    {
       
       void insertMcsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto);
       McsIrAuditSummaryDetailDto getMcsIrAuditSummaryDetailDto(int uid);
        
       void updateMcsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto);

       void deleteMcsIrAuditSummaryDetailDto(int uid);
    } 
}
