using IRPDataLayer.Standard.Dao;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.dao
{
    /// <summary>
    /// McsIrAuditcontrolDao
    /// </summary>
    public interface McsIrAuditcontrolDao
    {
        /// <summary>
        /// insert McsIrAuditcontrolDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditcontrolDto">mcsIrAuditcontrolDto</param>
        void insertMcsIrAuditcontrolDto(McsIrAuditcontrolDto mcsIrAuditcontrolDto);
        /// <summary>
        /// Returns McsIrAuditcontrolDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        McsIrAuditcontrolDto getMcsIrAuditcontrolDto(int id);
        /// <summary>
        /// update McsIrAuditcontrolDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditcontrolDto">mcsIrAuditcontrolDto</param>
        void updateMcsIrAuditcontrolDto(McsIrAuditcontrolDto mcsIrAuditcontrolDto);
        /// <summary>
        /// delete McsIrAuditcontrolDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        void deleteMcsIrAuditcontrolDto(int id);
    }
}
