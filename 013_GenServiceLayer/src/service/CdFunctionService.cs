using System;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    /// <summary>
    /// This interface defines services that service CD_FUNCTION_TYPE table.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public interface CdFunctionService
    {
        /// <summary>
        /// This method returns function description based on function.
        /// </summary>
        /// <param name="function">Function</param>
        /// <returns>CdFunctionDto</returns>
        /// <exception cref="Exception">Exception</exception>
        CdFunctionDto getCdFunctionDto(string function);
    }
}
