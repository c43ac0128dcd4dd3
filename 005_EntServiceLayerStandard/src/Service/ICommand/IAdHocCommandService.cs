/*
 * Declares insert and update of an AdHocDto, plus deletion keyed by nick name and user id.
 */
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IAdHocCommandService
    {
        void insertAdHocDto(AdHocDto adHocDto);
        void updateAdHocDto(AdHocDto adHocDto);
        void DeleteAdhoc(string nickName, string userId);
    }
}
