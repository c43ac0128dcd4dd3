/*
 * Contract for inserting and updating CdFunctionDto records; each call carries the caller's
 * SessionContext.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICdFunctionCommandService
    {
        void insertCdFunctionDto(CdFunctionDto cdFunctionDto, SessionContext context);
        void updateCdFunctionDto(CdFunctionDto cdFunctionDto, SessionContext context);
    }
}
