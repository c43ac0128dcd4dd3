/*
 * Declares data access for audit samples: issuing a new sample id, inserting, reading, updating
 * and deleting a sample, and fetching a sorted, paged DataSet of samples that match a filter DTO.
 */
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface AuditSamplingDao
    {
        int getNewSampleId();

        void insertMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto);

        /// <summary>
        /// totalcount is passed by ref, so an implementation can hand a total back along with the
        /// page.
        /// </summary>
        DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, string sortingText, SortDirection dir, int pageNbr, int pageSize, ref int totalcount);

        McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId);
        /// <summary>
        /// Unlike the id overload, the lookup by sample name yields only a bool.
        /// </summary>
        bool getMcsAuditSamplingDto(string sampleName);

        void updateMcsAuditSamplingDto(McsAuditSamplingDto mcsAuditSamplingDto);

        void deleteMcsAuditSamplingDto(int sampleId);
    }
}
