using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Unity;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This class represents the IQuery of AuditSelectionCriteriaDtlsQueryService class.
    /// </summary>
    ///  The AuditSelectionCriteriaDtlsQueryService class is a  Service class
    ///  class  which contains the method for getting the details about the
    /// criteria.
    public interface IAuditSelectionCriteriaDtlsQueryService
    {
        /// <summary>
        /// This method - Method by analysis id 
        /// The util calls this method to fetch all the details corresponding to analysis id.
        /// Query string contains the collection of values which is used to retrieve the data from the database and binded it to the Entity Dto . 
        /// </summary>
        /// <param name="analysisId">analysis Id</param>
        /// <returns>McsAuditSelectionCriteriaDtlsDto object</returns>
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int analysisId);

        ///<summary>
        /// This method - Method by sample id & criteria id 
        /// The util calls this method to fetch all the details corresponding to sample & criteria id.
        /// Query string contains the collection of values which is used to retrieve the data from the database and binded it to the Entity Dto . 
        /// </summary>
        /// <param name="sampleId">sample Id</param>
        /// <param name="criteriaId">criteria Id</param>
        /// <returns>McsAuditSelectionCriteriaDtlsDto object</returns>
        McsAuditSelectionCriteriaDtlsDto getMcsAuditSelectionCriteriaDtlsDto(int sampleId, int criteriaId);


        /// <summary>
        /// This method fetches the necessary details for the given sampleId.
        /// </summary>
        /// <param name="sampleId">The sampleId</param>
        /// <returns>The list of McsAuditSelectionCriteriaDtlsDto objects.</returns>
        List<McsAuditSelectionCriteriaDtlsDto> getMcsAuditSelectionCriteriaDtlsDtos(int sampleId);
    }
}
