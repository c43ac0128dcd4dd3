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
    ///     Represents the IQuery of AuditSelectionIrpDtlsQueryService class.
    /// </summary>
    ///     The AuditSelectionIrpDtlsQueryService class is a  Service class
    /// class which contains the method for getting the details about the criteria.
    public interface IAuditSelectionIrpDtlsQueryService
    {
        /// <summary>
        /// This method fetches the detail from AuditSelectionIrpDtls for the given detailId.
        /// </summary>
        /// <param name="detailId">The detailId,will contain AuditSelectionIrpDtls.</param>
        /// <returns>AuditSelectionIrpDtlsVO objects.</returns>
        AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId);

        /// <summary>
        /// This method fetches the audit details for the given SampleId.
        /// </summary>
        /// <param name="sampleId">The sampleId,will contain AccountNbr</param>
        /// <returns>AuditSelectionIrpDtlsVO objects</returns>
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId);

        /// <summary>
        /// This method fetches the audit details for the given SampleId.
        /// </summary>
        /// <param name="sampleId">Sample Id, from the McsAduitSampling obj</param>
        /// <param name="sizeF">Size Falg, from the McsAduitSampling obj</param>
        /// <returns>list of AuditSelectionIrpDtlsVO objects</returns>
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF);

        /// <summary>
        /// Fetches the audit details for the given sample id and year
        /// </summary>
        /// <param name="sampleId">Sample Id</param>
        /// <param name="year">Fleet expy year</param>
        /// <returns>List of AuditSelectionIrpDtlsVO</returns>
        List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, short year);

        /// <summary>
        /// This method calls the query which is used to retrieve the auditIrpSelection details for the given sampleid,page nbr,sortexpression and sortdirection as a parameter and sets the data into the DataSet.  
        /// </summary>
        /// <param name="SortExpression">The SortExpression.</param>
        /// <param name="SortDirection">The SortDirection.</param>
        /// <param name="sampleId">The sampleId.</param>
        /// <param name="pageNbr">The pageNbr (Current index).</param>
        /// <param name="pageSize">The pageSize ( No. of rows per page).</param>
        /// <param name="totalpage">The totalpage.</param>
        /// <returns> If matching records are found then it returns sets the values to PageDataSet         
        ///  else it returns null </returns>
        DataSet getMcsAuditSelectionIrpDtlsDtos(System.String SortExpression,
                                                        SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage);
    }
}
