using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.MCS_IR_AUDIT_DTLDto
    /// </summary>
    public interface McsIrAuditDtlDao
    {

        /// <summary>
        /// Inserts a record into the MCS_IR_AUDIT_DTL table.
        ///<param name="mcsIrAuditDtlDto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsIrAuditDtlDto(McsIrAuditDtlDto mcsIrAuditDtlDto);

        /// <summary>
        /// Gets a record from the MCS_IR_AUDIT_DTL table using the primary key.
        ///<param name="uid">Primary key to identify the record</param>
        /// </summary>
        McsIrAuditDtlDto[] getMcsIrAuditDtlDtos(int uid);

        /// <summary>
        /// Updates a record from the MCS_IR_AUDIT_DTL table using the primary key.
        ///<param name="mcsIrAuditDtlDto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsIrAuditDtlDto(McsIrAuditDtlDto mcsIrAuditDtlDto);

        /// <summary>
        /// Deletes a record from the MCS_IR_AUDIT_DTL table using the primary key.
        /// <param name="uid">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsIrAuditDtlDto(int uid);

        /// <summary>
        /// Returns one detail row for the account, fleet and jurisdiction, while the uid lookup
        /// returns an array.
        /// </summary>
        McsIrAuditDtlDto getMcsIrAuditDtlDto(int accountNBR, short flNBR, string JUR);
    }
}
