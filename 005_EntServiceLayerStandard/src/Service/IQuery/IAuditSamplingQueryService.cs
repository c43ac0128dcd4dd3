/*
 * Declares audit sample queries: one by id, a paged and sorted DataSet search with ref totalcount,
 * and a string overload of the same name that returns a bool instead of a DTO.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IAuditSamplingQueryService
    {
        McsAuditSamplingDto getMcsAuditSamplingDto(int sampleId);

        DataSet getAuditSampling(McsAuditSamplingDto mcsAuditSamplingDto, String sortingText, SortDirection dir, int pageNbr, int pageSize, ref int totalcount);
       
        Boolean getMcsAuditSamplingDto(string sampleName);
    }
}
