/*
 * Declares the data-access contract for audit fee records: insert, fetch, update and delete of one
 * record keyed by an int id, lookups keyed by account, fleet, fleet expiry year and month and case
 * number, and list lookups by audit id or by a start and end date.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.dao
{
    /// <summary>
    /// McsIrAuditfeesDao
    /// </summary>
    public interface McsIrAuditfeesDao
    {
        /// <summary>
        /// insert McsIrAuditfeesDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditfeesDto">mcsIrAuditfeesDto</param>
        void insertMcsIrAuditfeesDto(McsIrAuditfeesDto mcsIrAuditfeesDto);
        /// <summary>
        /// Returns McsIrAuditfeesDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        McsIrAuditfeesDto getMcsIrAuditfeesDto(int id);
        /// <summary>
        /// update McsIrAuditfeesDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditfeesDto">mcsIrAuditfeesDto</param>
        void updateMcsIrAuditfeesDto(McsIrAuditfeesDto mcsIrAuditfeesDto);
        /// <summary>
        /// delete McsIrAuditfeesDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        void deleteMcsIrAuditfeesDto(int id);
        /// <summary>
        /// Returns nothing, so any records found can reach the caller only through the list it
        /// passes in.
        /// </summary>
        void getMcsIrAuditfeesDtoForReOpenRecord(List<McsIrAuditfeesDto> mcsIrAuditfeesDtos, int accountNbr, int fleetNbr, int fleetExpyr, int fleetExpMnth, int caseNbr, string auditAction);
        /// <summary>
        /// The dto is passed by ref, so an implementation can replace the caller's reference as
        /// well as fill it, and the int result comes back beside it.
        /// </summary>
        int getMcsIrAuditfeesDtoAndAuditRecord(ref McsIrAuditfeesDto mcsIrAuditfeesDto, int accountNbr, int fleetNbr, int fleetExpyr, int fleetExpMnth, int caseNbr);
        List<McsIrAuditfeesDto> getMcsIrAuditFeeList(int auditId);
        /// <summary>
        /// Both date-range lookups take a start and an end date and return a list rather than a
        /// single record.
        /// </summary>
        List<McsIrAuditfeesDto> getMcsIrAuditfeesDtoOFAUDITIDforTransmittal(DateTime startDate, DateTime endDate);
        List<McsIrAuditfeesDto> getMcsIrAuditfeesDtosforRMS(DateTime startDate, DateTime endDate);

    }
}
