using System;
using System.Data;

using Utility.Standard.Dto.IRP;

using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsIrAuditHdrDto
    /// </summary>
    public interface McsIrAuditHdrDao
    {
        /// <summary>
        /// Supplies the next uid, which must be set on the header before it is inserted.
        /// </summary>
        int getMcsIrAuditHdrUidSeq();
        /// <summary>
        /// Inserts a record into the MCS_IR_AUDIT_HDR table.
        ///<param name="mcsIrAuditHdrDto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsIrAuditHdrDto(McsIrAuditHdrDto mcsIrAuditHdrDto);

        /// <summary>
        /// Gets a record from the MCS_IR_AUDIT_HDR table using the primary key.
        ///<param name="uid">Primary key to identify the record</param>
        /// </summary>
        McsIrAuditHdrDto getMcsIrAuditHdrDto(int uid);

        /// <summary>
        /// Updates a record from the MCS_IR_AUDIT_HDR table using the primary key.
        ///<param name="mcsIrAuditHdrDto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsIrAuditHdrDto(McsIrAuditHdrDto mcsIrAuditHdrDto);

        /// <summary>
        /// Deletes a record from the MCS_IR_AUDIT_HDR table using the primary key.
        /// <param name="uid">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsIrAuditHdrDto(int uid);

        /// <summary>
        /// Lists the headers within the date range for transmittal.
        /// </summary>
        McsIrAuditHdrDto[] getAuditHdrDetailForTransmittal(DateTime fromDt, DateTime toDt);


        /// <summary>
        /// Paged search; totalCount is written back with the full match count.
        /// </summary>
        DataSet getMcsIrAuditHdrDS(int account_nbr, short fleet_no, DateTime uploadDate, int currentindex, string sortExpression
                                                        , Utility.Standard.Vo.Enterprise.SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Takes no upload date, so it works from the account and fleet alone.
        /// </summary>
        McsIrAuditHdrDto getMcsIrAuditHdrDtoforcheck(int account_nbr, short fleet_no);

        /// <summary>
        /// Writes the summary header; insert it before the summary detail rows that go with it.
        /// </summary>
        void insertMcsIrAuditSummaryHeaderDto(McsIrAuditSummaryHeaderDto mcsIrAuditSummaryHeaderDto); // (Audit Enhancement, 2012)

        /// <summary>
        /// Writes one summary detail row.
        /// </summary>
        void insertMcsIrAuditSummaryDetailDto(McsIrAuditSummaryDetailDto mcsIrAuditSummaryDetailDto); // (Audit Enhancement, 2012)
    }
}
