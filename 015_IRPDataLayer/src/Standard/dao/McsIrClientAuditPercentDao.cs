using System.Collections.Generic;



using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsIrClientAuditPercentDto
    /// </summary>
    public interface McsIrClientAuditPercentDao
    {

        /// <summary>
        /// Inserts a record into the MCS_IR_CLIENT_AUDIT_PERCENT table.
        ///<param name="mcsIrClientAuditPercentDto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsIrClientAuditPercentDto(McsIrClientAuditPercentDto mcsIrClientAuditPercentDto);

        /// <summary>
        /// Gets a record from the MCS_IR_CLIENT_AUDIT_PERCENT table using the primary key.
        ///<param name="accountNbr">Primary key to identify the record</param>
        /// </summary>
        McsIrClientAuditPercentDto getMcsIrClientAuditPercentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr);

        /// <summary>
        /// Updates a record from the MCS_IR_CLIENT_AUDIT_PERCENT table using the primary key.
        ///<param name="mcsIrClientAuditPercentDto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsIrClientAuditPercentDto(McsIrClientAuditPercentDto mcsIrClientAuditPercentDto);

        /// <summary>
        /// Deletes a record from the MCS_IR_CLIENT_AUDIT_PERCENT table using the primary key.
        /// <param name="accountNbr">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsIrClientAuditPercentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr);

        /// <summary>
        /// Returns a list for the full registration key; the single-row getter uses the same five
        /// values.
        /// </summary>
        List<McsIrClientAuditPercentDto> getClientAuditPercentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr);

        /// <summary>
        /// Returns the adjustment reasons as plain strings.
        /// </summary>
        List<string> getAdjustmentReasonList();
        /// <summary>
        /// The rows of one supplement (transaction) of the fleet, as an array.
        /// </summary>
        McsIrClientAuditPercentDto[] getIrClientAuditPercentFor(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int transactionNbr);
    }
}
