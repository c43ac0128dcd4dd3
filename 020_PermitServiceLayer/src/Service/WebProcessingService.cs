/*
 * Declares operations on web-processed permit records: fetching one by permit key, updating one
 * with comments, inserting one, and searching by account, year, type, supplement, status, date
 * range and application number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;
using PermitGenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Dto.vo;

namespace PermitServiceLayer.Service
{
    public interface WebProcessingService
    {
        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
        void updateMcsPermitWebProcessDto(SessionContext context, PermitWebProcessDto mcsPermitWebProcessDto, List<CommentDtoVO> commentVOList);
        /// <summary>
        /// Paged, sorted search that returns a DataSet and also reports a count through the ref
        /// totalCount argument.
        /// </summary>
        DataSet searchWebInformation(SortDirection direction, string sortexpression, Int32 pagesize, Int32 pageindex,
            int accountNo, int permitYear, String permitType, short suppno,
            String status, DateTime fromDt, DateTime toDt, int applicationNo, ref int totalCount,
            string ServiceLocation, string Priority);
        bool checkWebInformation(String status, string ServiceLocation);
        /// <summary>
        /// Count-only counterpart that takes its dates as strings, unlike the DateTime range of the
        /// paged search.
        /// </summary>
        int searchWebInformationCount(int accountNo, int permitYear, String permitType, short suppno,
           String status, String fromDt, String toDt, int applicationNo);
        PermitWebProcessDto fetchRecordForUpdate(int accountNo, string status, short permitYear, short suppNo, string permitType, int seqNo);
        void insertMcsPermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcessDto);

    }
}
