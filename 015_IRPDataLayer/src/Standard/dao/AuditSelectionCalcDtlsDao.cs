/*
 * Declares operations on McsAuditSelectionCalcDtlsDto rows and reads of the final selection as
 * AuditSchedulingFinalDataVO. Rows are keyed by analysis id, application, criteria id, detail id
 * and sample id. A bulk insert builds rows from a criteria list and a sampling DTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSelectionCalcDtlsDao
    {
        void insertMcsAuditSelectionCalcDtlsDto(
            McsAuditSelectionCalcDtlsDto mcsAuditSelectionCalcDtlsDto);
        McsAuditSelectionCalcDtlsDto getMcsAuditSelectionCalcDtlsDto(int analysisId, String application,
                                                                                 int criteriaId, int detailId,
                                                                                 int sampleId);
        /// <summary>
        /// This overload returns a typed list for one sample. The overload below returns a sorted,
        /// paged DataSet with totalpage passed by ref.
        /// </summary>
        List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId);
        DataSet getAuditSelectionFinalVO(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage);
        /// <summary>
        /// Takes a list of criteria DTOs and the sampling DTO, with workstation and user id strings
        /// alongside.
        /// </summary>
        void insertMcsAuditSelectionCalcDtlsDtos(List<McsAuditSelectionCriteriaDto> criteriadtos, McsAuditSamplingDto mcsAuditSamplingDto, string workstationId, string userId);
        /// <summary>
        /// Takes three int limits named L_limit, M_limit and S_limit besides the sample id.
        /// </summary>
        List<AuditSchedulingFinalDataVO> getAuditSelectionVOforDetailReport(int SampleId, int L_limit, int M_limit, int S_limit);
    }
}
