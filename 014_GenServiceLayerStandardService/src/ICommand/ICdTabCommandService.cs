/*
 * Contract for inserting, updating and deleting CdTabDto records; all three operations take the
 * caller's SessionContext.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICdTabCommandService
    {
        void insertCdTabDto(CdTabDto cdTabDto, SessionContext context);
        void updateCdTabDto(CdTabDto cdTabDto, SessionContext context);
        void DeleteTab(CdTabDto cdTabDto, SessionContext context);
    }
}
