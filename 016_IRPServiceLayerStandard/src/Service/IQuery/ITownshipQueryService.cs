///===========================================================================
///THIS CLASS IS STRICTLY RESERVED FOR IMPLEMENTING QUERIES AGAINST THE ENTERPRISE BACK END(SP'S, PRIMARY QUERY SOURCES) OTHER THAN THE ORMs SINCE THEY DO NOT EXPOSE SCALAR FUNCTIONS.
///ENSURE THIS CLASS DOES NOT CONTAIN OR EVEN INVOKE ANY QUERY RELATED TO ENTERPRISE TABLES INSIDE THIS APPLICATION
///IF SO, PERFORM THE NECESSARY REFACTORING BEFORE COMMITTING THIS
///USE ONLY FOR RELATIVELY COMPLEX QUERIES SUPPORTING REPORTS, VIEWS
///===========================================================================
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// Query contract for township reference data.
    /// </summary>
    public interface ITownshipQueryService
    {
        /// <summary>
        /// Get List of TownshipDto for which is_expired is N
        /// </summary>
        /// <returns></returns>
        List<TownshipDto> getCdTownshipDtos();
    }
}
