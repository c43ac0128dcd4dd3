using Utility.Standard.Dto.Enterprise;


namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for cash drawer history rows keyed by drawer id and uid.
    /// </summary>
    public interface MvCashDrHistDao
    {

        /// <summary>
        /// Method to insert mvCashDrHist
        /// </summary>
        /// <param name="mvCashDrHistDto"></param>
        void insertMvCashDrHistDto(MvCashDrHistDto mvCashDrHistDto);

        /// <summary>
        /// Method to get mvCashDrHist with given input
        /// </summary>
        /// <param name="cashDrId"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        MvCashDrHistDto getMvCashDrHistDto(int cashDrId, int uid);
        /// <summary>
        /// Method to update mvCashDrHist to the given input
        /// </summary>
        /// <param name="mvCashDrHistDto"></param>
        void updateMvCashDrHistDto(MvCashDrHistDto mvCashDrHistDto);

        /// <summary>
        /// Method to delete mvCashDrHist
        /// </summary>
        /// <param name="cashDrId"></param>
        /// <param name="uid"></param>
        void deleteMvCashDrHistDto(int cashDrId, int uid);
    }
}
