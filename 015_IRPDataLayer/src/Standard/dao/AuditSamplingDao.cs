/*
 * Declares operations on McsAuditSamplingDto samples identified by an int sample id, which
 * getNewSampleId also returns as an int. It also declares a sorted, paged DataSet search.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface AuditSamplingDao
    {
        int getNewSampleId();
        void insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto);
        /// <summary>
        /// The DTO acts as the filter, and pageNbr and pageSize pick the page. totalcount is ref,
        /// so the caller's variable can receive the overall count.
        /// </summary>
        DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, String sortingText, SortDirection dir, int pageNbr
            , int pageSize, ref int totalcount);
        McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId);
        void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto);
    }
}
