using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Unity;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    ///  Represents the IQuery of AuditSchedulingResultQueryService class.
    /// </summary>
    ///  The AuditSchedulingResultQueryService class is a Service 
    ///  class  which contains the method for getting the criteria details.
    public interface IAuditSchedulingResultQueryService
    {
        /// <summary>
        ///  Method returns MCS Audit Scheduling Result Dto based on detail id.
        /// </summary>
        /// <param name="criteriaId">The criteriaId. This is used to fetch criteria group.</param>
        /// <param name="detailId">The detailId. This id is used to fetch data from database.</param>
        /// <returns>McsAuditSchedulingResultDto.</returns>
        McsAuditSchedulingResultDto getMcsAuditSchedulingResultDto(int criteriaId, int detailId);

        /// <summary>
        ///  Method returns McsAuditSchedulingResultDto
        /// </summary>
        /// <param name="detailId">The detailId. This id is used to fetch data from database.</param>
        /// <returns>McsAuditSchedulingResultDto</returns>
        McsAuditSchedulingResultDto fetchResultDetail(int detailId);
    }
}
