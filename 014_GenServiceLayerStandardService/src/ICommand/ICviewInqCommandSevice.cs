/*
 * Declares an insert and an update for CviewInqDto records.
 */
using Utility.Standard.Dto.CVIEW;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ICviewInqCommandSevice
    {
        void insertIntoCviewInq(CviewInqDto cviewInqDto);
        void updateMcsIrCviewInqDto(CviewInqDto mcsIrCviewInqDto);
    }
}
