using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// McsDocumentRelCparsDaoSql interface.
    /// </summary>	
    public interface McsDocumentRelCparsDao
    {
        //inserts McsDocumentRelCparsDto
        void insertMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCparsDto);

        // gets McsDocumentRelCparsDto
        McsDocumentRelCparsDto getMcsDocumentRelCparsDto(int docNbr);

        // updates McsDocumentRelCparsDto
        void updateMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocumentRelCparsDto);

        // deletes McsDocumentRelCparsDto
        void deleteMcsDocumentRelCparsDto(int docNbr);

        // gets the list of mcs documents associated with for account inquiry.
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, int year, string permitCd, int seqNbr, int suppNbr, 
            string permitNo, Int16 permitMm, string moduleName);

        // gets the list of mcs documents associated with for account inquiry.
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName);


        // gets Dataset for Search results
        DataSet getDataSetForDocumentUpdateSearch(int accountNbr, string permitCd, int applicationNbr, string legalName,
            ref int totalCount, int CurrentIndex, string SortExpression, int count,
            SortDirection sortDirection, string languagePreferences, string baseJur);
    }
}
