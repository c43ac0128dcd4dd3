/*
 * Declares insert and update for McsDocumentRelIftaDto records, a fetch and a delete by document
 * number, list lookups by tax return or by supplement, and a paged DataSet search by supplement.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using System.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Utility.Standard.Vo.Enterprise;
using System.Data;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_DOCUMENT_REL_IFTA' that has to be implemented.
    /// </summary>
    public interface McsDocumentRelIftaDao
    {
        void insertMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto);

        void updateMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto);

        /// <summary>
        /// Returns int, unlike the void deletes in the other document interfaces.
        /// </summary>
        int deleteMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr);
        McsDocumentRelIftaDto getMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr);

        List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoByTaxReturn(int can, int fleetNbr, int returnYear, int returnQtr, int amendmentNbr, string FuelType, string moduleName);

        List<McsDocumentRelIftaDto> getMcsDocumentRelIftaDtoBySupplement(int can, int fleetNbr, int flExpCCyy, int supplementNbr, string moduleName);

         /// <summary>
         /// Takes supNo before flExpCcyy, the reverse of getMcsDocumentRelIftaDtoBySupplement. Both
         /// are int, so swapped arguments compile.
         /// </summary>
         DataSet getDataSetForDocumentUpdateSearchBySupplement(int can, int fleetNo, int supNo, int flExpCcyy, int tin, string outstandingOnlyF,
            String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount);
    }
}
