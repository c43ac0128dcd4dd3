using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// The Dao is used to fetch TempFormData data from the database
    /// </summary>
    /// 

    public interface TempFormDataDao
    {

        /// <summary>
        /// This method is used create the temp form data
        /// </summary>
        void insertTempData(TempFormDataDto tempDataDto);

        /// <summary>
        /// This method is used get the temp form data
        /// </summary>
        TempFormDataDto fetchTempData(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string formName, string lastUpdUserId);

        /// <summary>
        /// This method is used delete the temp form data
        /// </summary>
        void deleteTempData(string id);
    }
}
