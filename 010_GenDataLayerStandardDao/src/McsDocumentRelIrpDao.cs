/*
 * Declares insert, fetch, update and delete by document number for McsDocumentRelIrpDto records.
 * It also declares many list lookups keyed by account, fleet, expiry year and month, most of them
 * also filtering on supplement number and module name. One member returns paged
 * McsDocumentTrackingVO entries instead.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_DOCUMENT_REL_IRP' that has to be implemented.
    /// </summary>
    public interface McsDocumentRelIrpDao
    {
        void insertMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto);

        McsDocumentRelIrpDto getMcsDocumentRelIrpDto(int docNbr);

        void updateMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto);

        void deleteMcsDocumentRelIrpDto(int docNbr);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int accountNbr, int fltNbr, int year, int month, int suppNbr, string moduleName);

        

        /// <summary>
        /// Omits suppNbr; only this and getMcsDocumentRelIrpDtoLastUpdateDtoList lack it.
        /// </summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForFleet(int accountNbr, int fltNbr, int year, int month, string moduleName);


        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int accountNbr, int fltNbr, int year, int month, int suppNbr, int vehId, string moduleName);
        /// <summary>
        /// Has the same parameter list as getMcsDocumentRelIrpDtoListWithVehId, so only the method
        /// name tells them apart.
        /// </summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForDelVeh(int accountNbr, int fltNbr, int year, int month, int suppNbr, int vehId, string moduleName);

        /// <summary>
        /// Pages its result and reports the total through ref totalCount, which the caller must
        /// assign before the call. It takes no moduleName.
        /// </summary>
        List<McsDocumentTrackingVO> getMcsDocumentTrackingVos(int accountNbr, int fltNbr, int year, int month, int suppNbr, int vehId, string documentStatus, String SortExpression, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalCount);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpLastUpdateDtoList(int accountNbr, int fltNbr, int year, int month, int vehicleID, string documentType);

        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithOutstandingstatus(int accountNbr, int fltNbr, int year, int month, int suppNbr, string moduleName);
        /// <summary>
        /// Takes the statuses as a List&lt;string&gt;, unlike the single documentStatus or
        /// DocStatus strings elsewhere.
        /// </summary>
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithStatus(int accountNbr, int fltNbr, int year, int month, int suppNbr, string moduleName, List<string> statusList);
        List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForSeparateDoc(int accountNbr, int fltNbr, int year, int month, int suppNbr, string docType, string DocStatus, string moduleName);
        
    }
}
