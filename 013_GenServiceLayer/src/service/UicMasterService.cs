using GenUtil.Dto;
namespace GenServiceLayer.service
{
    /// <summary>
    /// This is the contract for inserting and updating UICMaster records.
    /// </summary>
    public interface UicMasterService
    {
        /// <summary>
        /// This method is use to insert record in UICMaster table
        /// </summary>
        /// <param name="uicMasterDto"></param>
        void InsertIntoUicMaster(UICMasterDto uicMasterDto);
        /// <summary>
        /// This method is used to update UICMaster table
        /// </summary>
        /// <param name="uicMasterDto"></param>
        void UpdateUicMaster(UICMasterDto uicMasterDto);
    }
}
