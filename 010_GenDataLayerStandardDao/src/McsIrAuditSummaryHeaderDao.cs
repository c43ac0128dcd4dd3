/*
 * Declares insert, fetch, update and delete for McsIrAuditSummaryHeaderDto records. Fetch and
 * delete identify a header by its int runNbr, while insert and update take the whole dto.
 */
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao
{
   public interface McsIrAuditSummaryHeaderDao
    {      
       void insertMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto);
       McsIrAuditSummaryHeaderDto getMcsIrAuditSummaryHeaderDto(int runNbr);
       void updateMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto);
       void deleteMcsIrAuditSummaryHeaderDto(int runNbr);
    } 
}
