/*
 * Declares the data-access contract for audit request records: insert, fetch, update and delete of
 * one record by an int uid, a lookup by account, fleet and expiry year and month plus a case
 * number, and a run of parameterless getters that each return one int.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.dao
{
    /// <summary>
    /// McsIrOnaudRequestDao
    /// </summary>
    public interface McsIrOnaudRequestDao
    {
        /// <summary>
        /// insert McsIrOnaudRequestDto
        /// </summary>
        ///
        /// <param name=" mcsIrOnaudRequestDto">mcsIrOnaudRequestDto</param>
        void insertMcsIrOnaudRequestDto(McsIrOnaudRequestDto mcsIrOnaudRequestDto);
        /// <summary>
        /// Returns McsIrOnaudRequestDto
        /// </summary>
        ///
        /// <param name=" uid">uid</param>
        McsIrOnaudRequestDto getMcsIrOnaudRequestDto(int uid);
        /// <summary>
        /// update McsIrOnaudRequestDto
        /// </summary>
        ///
        /// <param name=" mcsIrOnaudRequestDto">mcsIrOnaudRequestDto</param>
        void updateMcsIrOnaudRequestDto(McsIrOnaudRequestDto mcsIrOnaudRequestDto);
        /// <summary>
        /// delete McsIrOnaudRequestDto
        /// </summary>
        ///
        /// <param name=" uid">uid</param>
        void deleteMcsIrOnaudRequestDto(int uid);

        /// <summary>
        /// These getters take no key, so the int each returns cannot depend on any record the
        /// caller passes.
        /// </summary>
        int getAuditResultCaseIdSeq();

        int getAuditResultFileIdSeq();

        int getAuditApplicationVehId();

        int getAuditApplicationId();

        int getAuditRegistrantId();

        int getAuditweightId();

        int getAuditVRSRegId();

        int getAuditJurishWgtGroupId();

        int getAuditRegJurId();

        int getAuditAppJurId();

        int getAuditAppJurFeeId();

        int getAuditGenerateRunNbr();

        /// <summary>
        /// Unlike the audit fee lookups, the case number here is a string, while the expiry year
        /// and month stay ints.
        /// </summary>
        McsIrOnaudRequestDto getMcsIrOnaudRequestDtobyACFLFLYY(int accountNo, int fleetNo, int flyr, int flMn, String caseNbr);

    }
}
