using System;
using System.Collections.Generic;

using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// OnlineBatchProcessDaoSql interface.
    /// </summary>
    public interface OnlineBatchProcessDao
    {
        /// <summary>
        /// Retrieves the latest process Id for the process type and status of the batch process
        /// </summary>
        /// <returns>Id of Latest batch process</returns>
        int getBatchIdNo();

        /// <summary>
        /// Retrieves the latest process U Id for the process type and status of the batch process
        /// </summary>
        /// <returns>latest uId</returns>
        int getBatchUIdNo();

        /// <summary>
        /// This method inserts the batch Process Into The Database.
        /// </summary>
        /// <param name="batchProcessDto">batch Process Dto</param>
        void insertBatchProcess(OnlineBatchProcessDto batchProcessDto);

        /// <summary>
        /// This method inserts the batch Process Detail Into The Database.
        /// </summary>
        /// <param name="batchProcessDetailDto">Batch Process Detail Dto</param>
        void insertBatchProcessDetail(OnlineBatchProcessDetailDto batchProcessDetailDto);

        /// <summary>
        /// This Method Updates The Batch Process Dto
        /// </summary>
        /// <param name="batchProcessDto">BatchProcessDto</param>
        void updateBatchProcess(OnlineBatchProcessDto batchProcessDto);

        /// <summary>
        /// This Method Gets The DataSet for the Search Results
        /// </summary>
        /// <param name="batchProcessDto">OnlineBatchProcessDto</param>
        /// <param name="appType">Application Type</param>
        /// <param name="currentIndex">CurrentIndex</param>
        /// <param name="SortExpression">Sort Expression</param>
        /// <param name="SortDirection">sort Direction</param>
        /// <param name="count">Count</param>
        /// <param name="totalcount">total Count</param>
        /// <returns>DataSet</returns>
        DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto,
            string appType, int currentIndex, string SortExpression, SortDirection SortDirection,
            int count, ref int totalcount);


        /// <summary>
        /// This method gets the matching Batch Process Dtos which are yest to be processe.
        /// </summary>
        /// <param name="batchProcessDto">Online Batch Process Dto</param>
        /// <returns>List of OnlineBatchProcessDtos</returns>
        List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto);

        /// <summary>
        /// This method gets the detail for a given batch id
        /// </summary>
        /// <param name="batchId">Batch Id</param>
        /// <returns>List of OnlineBatchProcessDetailDtos</returns>
        List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId);

        /// <summary>
        /// This method gets all the online process with status of processing and a given batch cd.
        /// </summary>
        /// <param name="batchCd">Batch Cd</param>
        /// <param name="processStat">Process Status</param>
        /// <returns>List of OnlineBatchProcessDtos</returns>
        List<OnlineBatchProcessDto> getAllProcessingBatchProcessDtos(string batchCd, string processStat);
    }
}
