using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsIrAuditjursummaryDto
    /// </summary>
    public interface McsIrAuditjursummaryDao
    {

        /// <summary>
        /// Inserts a record into the MCS_IR_AUDITJURSUMMARY table.
        ///<param name="mcsIrAuditjursummaryDto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsIrAuditjursummaryDto(McsIrAuditjursummaryDto mcsIrAuditjursummaryDto);

        /// <summary>
        /// Gets a record from the MCS_IR_AUDITJURSUMMARY table using the primary key.
        ///<param name="id">Primary key to identify the record</param>
        /// </summary>
        McsIrAuditjursummaryDto getMcsIrAuditjursummaryDto(int id);

        /// <summary>
        /// Updates a record from the MCS_IR_AUDITJURSUMMARY table using the primary key.
        ///<param name="mcsIrAuditjursummaryDto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsIrAuditjursummaryDto(McsIrAuditjursummaryDto mcsIrAuditjursummaryDto);

        /// <summary>
        /// Deletes a record from the MCS_IR_AUDITJURSUMMARY table using the primary key.
        /// <param name="id">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsIrAuditjursummaryDto(int id);
    }
}
