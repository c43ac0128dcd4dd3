using Utility.Standard.Dto.Enterprise;


namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for reconciliation history rows keyed by reconId and uid.
    /// </summary>
    public interface MvCdReconHistDao
    {

        /// <summary>
        /// Method to insert mvCdReconHist
        /// </summary>
        /// <param name="mvCdReconHistDto"></param>
        void insertMvCdReconHistDto(MvCdReconHistDto mvCdReconHistDto);

        /// <summary>
        /// Method to get mvCdReconHist with given input
        /// </summary>
        /// <param name="reconId"></param>
        /// <param name="uid"></param>
        /// <returns></returns>
        MvCdReconHistDto getMvCdReconHistDto(int reconId, int uid);
        /// <summary>
        /// Method to update mvCdReconHist to the given input
        /// </summary>
        /// <param name="mvCdReconHistDto"></param>
        void updateMvCdReconHistDto(MvCdReconHistDto mvCdReconHistDto);

        /// <summary>
        /// Method to delete mvCdReconHist
        /// </summary>
        /// <param name="reconId"></param>
        /// <param name="uid"></param>
        void deleteMvCdReconHistDto(int reconId, int uid);
    }
}
