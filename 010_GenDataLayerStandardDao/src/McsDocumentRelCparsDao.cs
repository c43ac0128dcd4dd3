/*
 * Declares insert, fetch, update and delete by document number for McsDocumentRelCparsDto records.
 * It also declares two list lookups by account and permit values and two DataSet searches for
 * document updates.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.OO;
using System.Data.SqlClient;
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_DOCUMENT_REL_CPARS' that has to be implemented.
    /// </summary>
    public interface McsDocumentRelCparsDao
    {
        void insertMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCparsDto);

        McsDocumentRelCparsDto getMcsDocumentRelCparsDto(int docNbr);

        void updateMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCparsDto);

        void deleteMcsDocumentRelCparsDto(int docNbr);

        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, int year, String permitCd, int seqNbr, int suppNbr, string permitNo, short permitMm, string moduleName);

        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName);
        /// <summary>
        /// accountNbr and applicationNbr are nullable, so callers can pass null for them. The
        /// overload below adds dbaName, paging and a ref totalCount, so a four-argument call can
        /// only select this one.
        /// </summary>
        DataSet getDataSetForDocumentUpdateSearch(int? accountNbr, string permitCd, int? applicationNbr, string legalName);
        DataSet getDataSetForDocumentUpdateSearch(int? accountNbr, string permitCd, int? applicationNbr, string legalName, string dbaName, int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        
    }
}
