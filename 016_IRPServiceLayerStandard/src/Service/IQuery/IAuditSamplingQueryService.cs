/*
 * Declares two audit sampling reads: one DTO by sample id, and a sorted, paged DataSet whose total
 * count comes back through the ref totalcount.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IAuditSamplingQueryService
    {
        McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId);
        System.Data.DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, string sortingText, SortDirection dir, int pageNbr, int pageSize, ref int totalcount);
    }
}
