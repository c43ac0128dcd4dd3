using System;
using System.Collections.Generic;

using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Dto.OO.Vo;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This service covers MCS_DOCUMENT records, their links to accounts and permits, document
    /// search and conversion to view objects.
    /// </summary>
    public interface DocumentService
    {
        /// <summary>
        /// Inserts MCS_DOCUMENT record into database
        /// </summary>
        /// <param name="mcsDocumentDto"></param>
        void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        /// <summary>
        /// Updates MCS_DOCUMENT
        /// </summary>
        /// <param name="mcsDocumentDto"></param>
        void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        /// <summary>
        /// Gets MCS_DOCUMENT
        /// </summary>
        /// <param name="docNbr"></param>
        /// <returns></returns>
        McsDocumentDto getMcsDocumentDto(int docNbr);

        /// <summary>
        /// Deletes the McsDocumentDto with given docNo.
        /// </summary>
        /// <param name="docNo"></param>
        void deleteMcsDocumentDto(int docNo);

        //<summary>
        //This method returns attached documents list for the given account in the 
        //form of List mcsDocumentRelCparsDtos.
        //</summary>
        //<param name="accountNbr"></param>
        //<returns>List</returns>
        //<exception cref="ServiceLayerException"></exception>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListForAccount(int accountNbr, string moduleName);

        //<summary>
        //This method returns attached documents list for the given permit in the 
        //form of List mcsDocumentRelCparsDtos.
        //<param name="accountNbr"></param>
        //<param name="year"></param>
        //<param name="permitCd"></param>
        //<param name="seqNbr"></param>
        //<param name="suppNbr"></param>
        //<param name="permitNo"></param>
        /// <returns>List</returns>
        //<exception cref="ServiceLayerException"></exception>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, int year, string permitCd,
                int seqNbr, int suppNbr, string permitNo, short permitMm, string moduleName);

        //<summary>
        //This method returns data set for document update search in the 
        //form of DataSet containing legalName, applicationNumber, accountNumber, 
        //status in permit search and the number of records and time. 
        //<param name="accountNbr"></param>
        //<param name="permitCd"></param>
        //<param name="applicationNbr"></param>
        //<param name="legalName"></param>
        //<param name="totalCount"></param>
        //<param name="CurrentIndex"></param>
        //<param name="SortExpression"></param>
        //<param name="count"></param>
        //<param name="sortDirection"></param>
        /// <returns>DataSet</returns>
        //<exception cref="ServiceLayerException"></exception>
        System.Data.DataSet getDataSetForDocumentUpdateSearch(int accountNbr, string permitCd,
            int applicationNbr, string legalName, ref int totalCount,
            int CurrentIndex, string SortExpression, int count,
            System.Web.UI.WebControls.SortDirection sortDirection, string languagePreferences,
            string baseJur, out bool isTimeOut);

        //<summary>
        //This method converts the List of Dtos in the form of Vo. 
        /// </summary>
        /// <param name="mcsDocumentDtoList"></param>
        /// <param name="mcsDocRelCparsDtoList"></param>
        /// <param name="UserLanguagePref"></param>
        /// <returns>List&lt;DocumentsVo&gt;</returns>
        //<exception cref="ApplicationException"></exception>
        List<DocumentsVo> convertToDocumentsVo(List<McsDocumentDto> mcsDocumentDtoList,
                List<McsDocumentRelCparsDto> mcsDocRelCparsDtoList, string UserLanguagePref);

        /// <summary>
        /// This method converts the List of Dtos in the form of Vo
        /// </summary>
        /// <param name="mcsPermitDefDocDtoVos"></param>
        /// <param name="mcsDocRelCparseDtoList"></param>
        /// <returns>List&lt;DocumentsVo&gt;</returns>
        //<exception cref="ApplicationException"></exception>
        List<DocumentsVo> convertToDocumentsVo(List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVos,
            List<McsDocumentRelCparsDto> mcsDocRelCparseDtoList);
    }
}
