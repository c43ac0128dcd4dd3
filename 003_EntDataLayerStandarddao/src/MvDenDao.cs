using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;


namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for bill and coin denominations, keyed by bill or coin, pay type,
    /// reconId and update count.
    /// </summary>
    public interface MvDenDao
    {

        /// <summary>
        /// Method to insert mvDen
        /// </summary>
        /// <param name="mvDenDto"></param>
        void insertMvDenDto(MvDenDto mvDenDto);

        /// <summary>
        /// Method to get mvDen with given input
        /// </summary>
        /// <param name="billCoin"></param>
        /// <param name="payType"></param>
        /// <param name="reconId"></param>
        /// <param name="updCnt"></param>
        /// <returns></returns>
        MvDenDto getMvDenDto(string billCoin, string payType, int reconId, short updCnt);
        /// <summary>
        /// Method to update mvDen to the given input
        /// </summary>
        /// <param name="mvDenDto"></param>
        void updateMvDenDto(MvDenDto mvDenDto);

        /// <summary>
        /// Method to delete mvDen
        /// </summary>
        /// <param name="billCoin"></param>
        /// <param name="payType"></param>
        /// <param name="reconId"></param>
        /// <param name="updCnt"></param>
        void deleteMvDenDto(string billCoin, string payType, int reconId, short updCnt);

        /// <summary>
        /// Takes the update counts as one string, unlike the short updCnt key used by the
        /// single-row methods.
        /// </summary>
        List<MvDenDto> getDenominationForReconcile(int reconid, string updCntStr, string payType);

    }
}
