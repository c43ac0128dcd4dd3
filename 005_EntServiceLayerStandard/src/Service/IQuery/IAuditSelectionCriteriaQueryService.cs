using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Unity;
namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This class represents the IQuery of AuditSelectionCriteriaQueryService class.
    /// </summary>
    ///  The AuditSelectionCriteriaQueryService class is a  Service class
    ///  class  which contains the method for getting the criteria fields.
    public interface IAuditSelectionCriteriaQueryService
    {
        /// <summary>
        /// This method returns the criteria dto for the given criteriaId
        /// </summary>
        /// <param name="criteriaId">The contains the criteriaId , which is used to do fetch the details from the database</param>
        /// <returns>McsAuditSelectionCriteriaDto.</returns>
        McsAuditSelectionCriteriaDto getMcsAuditSelectionCriteriaDto(int criteriaId);

        /// <summary>
        /// This method returns the List of N item from McsAuditSelectionCriteriaDto for the given application type.
        /// </summary>
        /// <param name="Application">The Application,will contain ApplType.</param>
        /// <returns> If matching records are found then it returns the List of N item from McsAuditSelectionCriteriaDto.
        /// If matching records are not found then it returns null reference</returns>
        List<McsAuditSelectionCriteriaDto> getMcsAuditSelectionCriteriaDtos(System.String Application);
    }
}
