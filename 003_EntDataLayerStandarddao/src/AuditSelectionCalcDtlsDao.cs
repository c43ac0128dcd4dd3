/*
 * Declares access to the calculation detail rows of an audit selection: single and bulk insert,
 * lookup by a five-part key, final-result lists for a sample, report variants, and delete by
 * sample id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSelectionCalcDtlsDao
    {
        void insertMcsAuditSelectionCalcDtlsDto(McsAuditSelectionCalcDtlsDto mcsAuditSelectionCalcDtlsDto);

        McsAuditSelectionCalcDtlsDto getMcsAuditSelectionCalcDtlsDto(int analysisId, string application, int criteriaId, int detailId, int sampleId);

        List<AuditSchedulingFinalDataVO> getAuditSelectionFinalVO(int sampleId);


        /// <summary>
        /// This overload of getAuditSelectionFinalVO returns a sorted, paged DataSet instead of a
        /// list, and totalpage is passed by ref so a value can come back with the page.
        /// </summary>
        DataSet getAuditSelectionFinalVO(string SortExpression, SortDirection SortDirection, int sampleId,
            Int32 pageNbr, Int32 pageSize, ref  Int32 totalpage);



        /// <summary>
        /// The bulk insert takes the criteria list together with the sampling DTO, user id and
        /// workstation id rather than ready calc DTOs.
        /// </summary>
        void insertMcsAuditSelectionCalcDtlsDtos(List<McsAuditSelectionCriteriaDto> criteriadtos, McsAuditSamplingDto mcsAuditSamplingDto,
            string UserId, string WorkstationId);

        List<AuditSchedulingFinalDataVO> getAuditSelectionVOforDetailReport(int SampleId, int L_limit, int M_limit,
            int S_limit);

        void deleteMcsAuditSelectionCalcDtlsDto(int sampleId);
        
        List<AuditSchedulingFinalDataVO> getAuditSelectionVOforStratificationExcelReport(int SampleId);
    }
}
