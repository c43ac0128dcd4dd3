using IRPDataLayer.Standard.Dao;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.dao
{
    /// <summary>
    /// McsIrAuditsDao
    /// </summary>
    public interface McsIrAuditsDao
    {
        /// <summary>
        /// insert McsIrAuditsDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditsDto">mcsIrAuditsDto</param>
        void insertMcsIrAuditsDto(McsIrAuditsDto mcsIrAuditsDto);
        /// <summary>
        /// Returns McsIrAuditsDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        McsIrAuditsDto getMcsIrAuditsDto(int id);
        /// <summary>
        /// update McsIrAuditsDto
        /// </summary>
        ///
        /// <param name=" mcsIrAuditsDto">mcsIrAuditsDto</param>
        void updateMcsIrAuditsDto(McsIrAuditsDto mcsIrAuditsDto);
        /// <summary>
        /// delete McsIrAuditsDto
        /// </summary>
        ///
        /// <param name=" id">id</param>
        void deleteMcsIrAuditsDto(int id);

        /// <summary>
        /// Returns void and adds matches to the caller's list, so the list must be allocated before
        /// the call.
        /// </summary>
        void getMcsIrAuditsDtobyAccNbrFlnbrFlExpmtnyrCashNbr(List<McsIrAuditsDto> mcsIrAuditsDto, int accountNbr, int flNbr, int flExpYr, int flExpMn, int cashNbr);
        /// <summary>
        /// Loads audits for the given ids; an empty id list is valid input.
        /// </summary>
        List<McsIrAuditsDto> getMcsIrAuditDtoListFromIds(List<int> auditIds);
        /// <summary>
        /// Unlike the id overload, this one takes no argument and returns an int.
        /// </summary>
        int getMcsIrAuditsDto();

    }
}
