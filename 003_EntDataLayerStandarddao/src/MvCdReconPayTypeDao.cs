using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access contract for pay-type lines of a reconciliation, keyed by pay type, reconId and
    /// update count.
    /// </summary>
    public interface MvCdReconPayTypeDao
    {
        /// <summary>
        /// Method to insert mvCdReconPayType
        /// </summary>
        /// <param name="mvCdReconPayTypeDto"></param>
        void insertMvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayTypeDto);

        /// <summary>
        /// Method to get mvCdReconPayType with given input
        /// </summary>
        /// <param name="payType"></param>
        /// <param name="reconId"></param>
        /// <param name="updCnt"></param>
        /// <returns></returns>
        MvCdReconPayTypeDto getMvCdReconPayTypeDto(string payType, int reconId, short updCnt);
        /// <summary>
        /// Method to update mvCdReconPayType to the given input
        /// </summary>
        /// <param name="mvCdReconPayTypeDto"></param>
        void updateMvCdReconPayTypeDto(MvCdReconPayTypeDto mvCdReconPayTypeDto);

        /// <summary>
        /// Method to delete mvCdReconPayType
        /// </summary>
        /// <param name="payType"></param>
        /// <param name="reconId"></param>
        /// <param name="updCnt"></param>
        void deleteMvCdReconPayTypeDto(string payType, int reconId, short updCnt);

        /// <summary>
        /// call method to sp MVCD0005  
        /// </summary>
        /// <param name="reconId"></param>
        /// <returns></returns>
        short getMaxPaySeqNbr(int reconId);

        /// <summary>
        /// The overload with currencyType narrows the total to one currency.
        /// </summary>
        decimal getTotalWithAmt(int reconId, string payType,string currencyType);

        decimal getTotalWithAmt(int reconId, string payType);

        List<MvCdReconPayTypeDto> searchByKeyReconId(int reconID, string payType);

        MvCdReconPayTypeDto getByReconIdPayType(int reconId, string payType, string txnType);

        /// <summary>
        /// Returns the update counts for one reconciliation and transaction type, for use with the
        /// updCnt keys.
        /// </summary>
        int[] getUpdCntArrayByReconIdTxnType(int reconId, string txntype);

        int[] getUpdCntArrayForDenomination(int reconId);

        List<MvCdReconPayTypeDto> getMvCdreconPayTypebyReconId(int reconID, string status);

        /// <summary>
        /// Overloads that take one status or a status array.
        /// </summary>
        List<MvCdReconPayTypeDto> getMvCdreconPayTypebyReconId(int reconID, string[] statusary);

        List<MvCdReconPayTypeDto> getReconPayTypesUsingCashDrawerIdAndTransactionType(int cashDrawerId, string transactionType);

        List<MvCdReconPayTypeDto> searchByKeyReconIdWthPayType(int reconID, string payType);
        
    }
}
