/*
 * Contract for inserting and updating MvCartDto records.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICartCommandService
    {
        void insertMvCartDto(MvCartDto mvCartDto);
        void updateMvCartDto(MvCartDto mvcartDto);
    }
}
