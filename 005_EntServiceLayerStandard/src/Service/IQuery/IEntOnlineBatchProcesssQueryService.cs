using System;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using Unity;

namespace EntServiceLayer.Standard.Service.IQuery
{

    /// <summary>
    /// Represents the IQuery of EntOnlineBatchProcessQueryService.
    /// </summary>
    public interface IEntOnlineBatchProcesssQueryService
    {
        /// <summary>
        /// Check for the existance of the OfficeId.
        /// </summary>
        /// <param name="officeId">officeId.</param>
        /// <returns>The result of the check.</returns>
        String checkOfficeId(String officeId);

        /// <summary>
        /// This method is used for the searching the Batch Process Dto records from the database.
        /// </summary>
        /// <param name="batchProcessDto">The batchProcessDto(EntOnlineBatchProcessDto).</param>
        /// <param name="appType">The appType.</param>
        /// <param name="currentIndex">The currentIndex.</param>
        /// <param name="SortExpression">The SortExpression.</param>
        /// <param name="SortDirection">The SortDirection.</param>
        /// <param name="count">The count.</param>
        /// <param name="totalcount">The totalCount.</param>
        /// <returns>The DataSet.</returns>
        DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, String appType, int currentIndex,
            string SortExpression, SortDirection SortDirection, int count, ref int totalcount);

        /// <summary>
        /// This method is used for fetching the Online Batch Process DTO records from the database.
        /// </summary>
        /// <param name="batchCd">The batchCd.</param>
        /// <param name="processStat">The processStat.</param>
        /// <returns>String.</returns>
        String getAllProcessingBatchProcessDtos(String batchCd, String processStat);

        /// <summary>
        /// This method calls the business method to return the list of Batch Process Details DTO
        /// </summary>
        /// <param name="batchId">The batchId</param>
        /// <returns>If found, a list of types EntOnlineBatchProcessDetailDTO</returns>
        List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(Int32 batchId);

        /// <summary>
        /// Get the Batch Process Dtos with the given Batch Process Dto as input parameter.
        /// </summary>
        /// <param name="batchProcessDto">batchProcessDto</param>
        /// <returns>List<EntOnlineBatchProcessDto> </returns>
        List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto);

        /// <summary>
        /// Looks up one batch by both its batch code and its batch id. The batch id alone is not
        /// used here as the key.
        /// </summary>
        OnlineBatchProcessDto getbatchDetailByBatchID(String BatchCD, Int32 BatchID);
    }
}
