/*
 * Declares an insert and an update that take an McsWorkQueueReasonsDto and a delete that takes an
 * int reason id; all three are void.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IMcsWorkQueueReasonsCommandService
    {
        void insertMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto);
        void updateMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto);
        void deleteMcsWorkQueueReasonsDto(int reasonId);
    }
}
