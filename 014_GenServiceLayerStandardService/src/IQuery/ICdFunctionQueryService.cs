using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>
    /// This interface is designed to set up a contract to interact with database for Functions.
    /// </summary>
    public interface ICdFunctionQueryService
    {
        /// <summary>
        /// This method fetches the CdFunctionDto from database based on the
        /// functionname and Fee Related Flag.
        /// </summary>
        /// <param name="functionName"> String functionName</param>
        /// <param name="feeRelated"> String feeRelated</param>
        /// <returns>cdFunctionDtos</returns>
        List<CdFunctionDto> getCdFunctionDtoList(string functionName, string feeRelated);

        /// <summary>
        /// This method fetches the CdFunctionDto by FunctionId.
        /// </summary>
        /// <param name="functionId"> Integer FunctionId</param>
        /// <returns> CdFunctionDto Object </returns>

        CdFunctionDto getCdFunctionDto(int functionId);

        /// <summary>
        /// This method fetches the CdFunctionDto by FunctionName to check the duplication of the Functions.
        /// </summary>
        /// <param name="function"> String FunctionName</param>
        /// <returns> CdFunctionDto Object </returns>

        CdFunctionDto getCdFunctionDto(string function);

        /// <summary>
        /// This method gets the list of functions assigned to the role that is passed in as parameter.
        /// </summary>
        /// <param name="roleId"> roleId</param>
        /// <returns> List of CdFunctionDto Objects </returns>

        List<CdFunctionDto> getAllowedFunctionsForRole(int roleId);

        /// <summary>
        /// True when any role of the user includes the named function.
        /// </summary>
        bool IsFunctionAssignedToUser(string userId, string functionTxt);
    }
}
