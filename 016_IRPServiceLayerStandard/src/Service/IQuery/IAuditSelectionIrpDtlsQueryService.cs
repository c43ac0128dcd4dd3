/*
 * Declares reads of AuditSelectionIrpDtlsVO by detail id or sample id, with list overloads
 * filtered by a string or a short, and one sorted, paged DataSet overload.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IAuditSelectionIrpDtlsQueryService
    {
        AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId);
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId);
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF);
        /// <summary>
        /// A second argument that is an int constant within short range, such as 7, binds here by
        /// constant conversion, but an int variable matches no overload and needs a cast to
        /// compile.
        /// </summary>
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, short year);
        DataSet getMcsAuditSelectionIrpDtlsDtos(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage);
    }
}
