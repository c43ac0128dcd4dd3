/*
 * Declares insert and update operations for UIC master records.
 */
using Utility.Standard.Dto.UIC;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IUICMasterCommandService
    {
        void InsertUICMaster(UICMasterDto uicMaster);
        void UpdateUICMaster(UICMasterDto uicMaster);
    }
}
