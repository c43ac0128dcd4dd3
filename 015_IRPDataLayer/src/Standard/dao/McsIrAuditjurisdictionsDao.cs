using IRPDataLayer.Standard.Dao;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.dao
{
    /// <summary>
    /// McsIrAuditjurisdictionsDao
    /// </summary>
    public interface McsIrAuditjurisdictionsDao
    {
        /// <summary>
        /// insert McsIrAuditjurisdictionsDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditjurisdictionsDto">mcsIrAuditjurisdictionsDto</param>
        void insertMcsIrAuditjurisdictionsDto(McsIrAuditjurisdictionsDto mcsIrAuditjurisdictionsDto);
        /// <summary>
        /// Returns McsIrAuditjurisdictionsDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        McsIrAuditjurisdictionsDto getMcsIrAuditjurisdictionsDto(int id);
        /// <summary>
        /// update McsIrAuditjurisdictionsDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditjurisdictionsDto">mcsIrAuditjurisdictionsDto</param>
        void updateMcsIrAuditjurisdictionsDto(McsIrAuditjurisdictionsDto mcsIrAuditjurisdictionsDto);
        /// <summary>
        /// delete McsIrAuditjurisdictionsDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        void deleteMcsIrAuditjurisdictionsDto(int id);

        /// <summary>
        /// Returns an int for one audit record chosen by the account, fleet, expiry, case number
        /// and jurisdiction.
        /// </summary>
        int getMcsIrAuditfeesDtoAndAuditRecord(int accountNbr, int fleetNbr, int fleetExpyr, int fleetExpMnth, int caseNbr, string jur);
        /// <summary>
        /// All jurisdiction rows linked to one audit fee id.
        /// </summary>
        List<McsIrAuditjurisdictionsDto> getMcsIrAuditjurisdictionsDtobyAuditFeeId(int auditFeeId);
        /// <summary>
        /// All jurisdiction rows linked to one audit id.
        /// </summary>
        List<McsIrAuditjurisdictionsDto> getMcsIrAuditjurisdictionsDtobyAuditId(int auditId);

    }
}
