/*
 * Declares audit scheduling reads and one insert. getAuditSelectionFinalVO is overloaded,
 * returning a list by sample id or a sorted, paged DataSet with a ref total.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IAuditSchedulingProcessQueryService
    {
        List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId);
        List<AuditSchedulingFinalDataVO> getAuditedAccounts(int sampleId);
        McsAuditSelectionCalcDtlsDto getAuditSelectionCalcDtlsDto(int analysisId, string appl, int criteriaId, int detailId, int sampleId);
        AuditReportVO[] getVehicleDetailForAuditReport(int SampleId, int L_limit, int M_limit, int S_limit, int noOfSampleVehicle);
        System.Data.DataSet getAuditSelectionFinalVO(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage);
        /// <summary>
        /// fleetExpMonth comes before fleetExpYear here, the reverse of the other signatures in
        /// these services; both are short, so swapped arguments still compile.
        /// </summary>
        decimal getJurAssessmentFee(Int32 accountNbr, short fleetNbr, short fleetExpMonth, short fleetExpYear, short supNbr, int corUid, string baseJuris);
        /// <summary>
        /// batchResponse is ref, so the implementation can replace the caller's BatchResponse, and
        /// the int return value is separate from it.
        /// </summary>
        int insertAuditTransmittalRecord(List<int> auditId, ref BatchResponse batchResponse, BatchLogger logger, OnlineBatchProcessDto onlineBatchProcessDto);
    }
}
