/*
 * Data access for MvTransFeeDistDto rows keyed by financial transaction id, GL code and service
 * fee type, plus list queries that take several session ids at once.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvTransFeeDistDao
    {
        void insertMvTransFeeDistDto(MvTransFeeDistDto mvTransFeeDistDto);
        MvTransFeeDistDto getMvTransFeeDistDto(int finTransId, String glCd, String srvcFeeType);
        void updateMvTransFeeDistDto(MvTransFeeDistDto mvTransFeeDistDto);
        void deleteMvTransFeeDistDto(int finTransId, String glCd, String srvcFeeType);
        List<MvTransFeeDistDto> getMvTransFeeDtobySessionIds(List<int> sessionIds);
        /// <summary>
        /// Same List&lt;int&gt; session-id input and DTO result type as the method above.
        /// </summary>
        List<MvTransFeeDistDto> getMvTransFeeDistDtobySessionIdsRUS(List<int> sessionIds);
        /// <summary>
        /// Returns FeeCodeDistibutionVO view objects, not DTOs, for one financial transaction.
        /// </summary>
        List<FeeCodeDistibutionVO> getFeeTypeListFromFinancialTrans(int finTransId);
    }
}
