/*
 * Contract for inserting and updating CdLocationDto records; each call carries the caller's
 * SessionContext.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICdLocationCommandService
    {
        void insertCdLocationDto(CdLocationDto cdLocationDto, SessionContext context);
        void updateCdLocationDto(CdLocationDto cdLocationDto, SessionContext context);
    }
}
