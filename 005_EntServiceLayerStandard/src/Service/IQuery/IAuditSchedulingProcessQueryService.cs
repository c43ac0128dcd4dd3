using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Unity;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    ///  Represents the IQuery of AuditSchedulingProcessQueryService class.
    /// </summary>
    ///  The AuditSchedulingProcessQueryService class is a Service 
    ///  class  which contains the method for getting the list of Audit Scheduling.
    public interface IAuditSchedulingProcessQueryService
    {
        /// <summary>
        /// This method sets the values into the viewObject.
        /// </summary>
        /// <param name="sampleId">the sampleId.</param>
        /// <returns>list of AuditSchedulingfinalVO</returns>
        List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId);

        /// <summary>
        /// Gets the audited accounts for the given sample id
        /// </summary>
        /// <param name="sampleId">the sampleId.</param>
        /// <returns>list of AuditSchedulingfinalVO</returns>
        List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId);

        /// <summary>
            /// This method fetches the data from the database and sets it into McsAuditSelectionCalcDtlsDto.
            /// </summary>
            /// <param name="analysisId">The analysisId, will contain McsAuditSchedulingResultDto.</param>
            /// <param name="appl">The appl,will contain McsAuditSelectionCalcDtlsDto.</param>
            /// <param name="criteriaId">The criteria,will contain Criteria_Id.</param>
            /// <param name="detailId">The detailId.</param>
            /// <param name="sampleId">The sampleId,will contain McsAuditSampling.</param>
            /// <returns>  McsAuditSelectionCalcDtlsDto.</returns>
        McsAuditSelectionCalcDtlsDto getAuditSelectionCalcDtlsDto(int analysisId, System.String appl,
                                                                     int criteriaId, int detailId, int sampleId);

        /// <summary>
        /// for the use of calling from initializeAuditReport() in AuditSchedulingProcessCommandService
        /// </summary>
        /// <param name="SampleId">The sample id.</param>
        /// <param name="detailIdList">The detail ids.</param>
        /// <param name="noOfSampleVehicle">The number of sample vehicles.</param>
        AuditReportVO[] getVehicleDetailForAuditReport(int SampleId, List<int> detailIdList, int noOfSampleVehicle);

        /// <summary>
        /// This method - The util calls this method with sortexpression,sortdirection,sample id ,pageNbr ,pagesize and totalpage as a parameter .
        /// Query string contains the collection of values which is used to retrieve the data from the database and binded it to the ViewObject . 
        /// </summary>
        /// <param name="SortExpression">The SortExpression.</param>
        /// <param name="SortDirection">The SortDirection.</param>
        /// <param name="sampleId">The sampleId.</param>
        /// <param name="pageNbr">The pageNbr (Current index).</param>
        /// <param name="pageSize">The pageSize  ( No. of rows per page).</param>
        /// <param name="totalpage">The totalpage.</param>
        /// <returns>it returns the Dataset set with AuditSchedulingfinalVO Object.</returns>
        DataSet getAuditSelectionFinalVO(System.String SortExpression,
                                                        SortDirection SortDirection, int sampleId,
                                                        int pageNbr, int pageSize, ref int totalpage);
        
        /// <summary>
        /// sets the auditSelectionIrpDtlsVO vlaues based on the sample Id and detailid  by calling the AuditReportVO
        /// </summary>
        /// <param name="sampleid">the sampleId.</param>
        /// <returns>a list auditFinalselectionVO</returns>
        List<KeyValuePair<AuditSelectionIrpDtlsVO, List<AuditselectionCriteriadetaildto>>> getFinalRangewiseweightagelist(int sampleid);
    }
}
