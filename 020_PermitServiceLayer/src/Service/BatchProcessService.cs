/*
 * Declares the contract for batch jobs and for the records that track their runs. Most job methods
 * take a SessionContext, an AppErrors and an operation code and return a BatchResponse.
 * batchProcessStartTask returns an OnlineBatchProcessDto, which is the type
 * insertBatchProcessDetail takes. batchProcessEndTask takes a success flag and an int batch id.
 * The two Async methods take a single object and return void.
 */
using System;
using System.Collections.Generic;

using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Dto.Routing.VO;


namespace PermitServiceLayer.Service
{
    public interface BatchProcessService
    {
        BatchResponse UpdatePermitExpiredStatus(SessionContext context,AppErrors appErrors,String operationCode, DateTime processDate);
        /// <summary>
        /// totalcount is passed by ref, so the implementation can read the caller's value and
        /// overwrite it. currentIndex, SortExpression, SortDirection and count are taken alongside
        /// the filter DTO and appType.
        /// </summary>
        System.Data.DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, String appType,
                int currentIndex, String SortExpression, System.Web.UI.WebControls.SortDirection SortDirection, int count, ref int totalcount);
        List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto);
        List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId);
        BatchResponse UpdateStaleDatedPermitApplicationStatus(SessionContext context, AppErrors appErrors, String operationCode, DateTime processDate);        
        BatchResponse SendRestrictionNotifications(SessionContext context, AppErrors appErrors, String operationCode
             , DateTime ProcessDate, DateTime restrictionupdatedate, List<RestrictionNotificationVo> restrictionNotificationVos,int jobid);
        BatchResponse UpdateRenewalBatchProcessStatus(SessionContext context,AppErrors appErrors,String operationCode,int month,int year,String appUrl,int accountNo);
        /// <summary>
        /// The object-to-void signature fits the WaitCallback and ParameterizedThreadStart
        /// delegates. The implementation therefore has to cast obj back to whatever the caller
        /// packed into it.
        /// </summary>
        void UpdateRenewalBatchProcessStatusAsync(object obj);
        /// <summary>
        /// Returns a single String rather than a list of DTOs, selected by batch code and process
        /// status.
        /// </summary>
        String getAllProcessingBatchProcessDtos(String batchCd, String processStat);
        BatchResponse ExecuteGPRestrictionNotificationTool(SessionContext context, AppErrors appErrors, String operationCode
        , DateTime restrictionupdatedate);
        BatchResponse ExecuteQueueHoldBatchJob(SessionContext context, AppErrors appErrors, String operationCode, DateTime ValidateDate, DateTime processdate);
        BatchResponse ExecuteUpcomingRestrictionExpirations(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate);
        BatchResponse UpdatePRIncrementalData(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate);
        /// <summary>
        /// The returned OnlineBatchProcessDto is the type that insertBatchProcessDetail accepts.
        /// </summary>
        OnlineBatchProcessDto batchProcessStartTask(SessionContext context, String batchProcessCode);
        void batchProcessEndTask(SessionContext context, Boolean successFlag, String batchProcessCode, int batchId);
        void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, String activity);
        BatchResponse ExecuteExpirationReminderNoticeBatchProcess(SessionContext context, AppErrors appErrors,String operationCode, int month, int year, String appUrl, int accountNo);
        void ExecuteExpirationReminderNoticeAsync(object obj);
    }
}
