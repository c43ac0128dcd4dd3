/*
 * Data access for MvDepositPayTypeDto rows keyed by deposit id and pay type string. It offers list
 * lookups by one deposit or by a string of deposit ids, and three date-range queries for bank
 * deposit control.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvDepositPayTypeDao
    {
        void insertMvDepositPayTypeDto(MvDepositPayTypeDto mvDepositPayTypeDto);
        MvDepositPayTypeDto getMvDepositPayTypeDto(int depId, string payType);
        void updateMvDepositPayTypeDto(MvDepositPayTypeDto mvDepositPayTypeDto);
        void deleteMvDepositPayTypeDto(int depId, string payType);
        List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int Dep_Id);
        /// <summary>
        /// Deposit ids arrive as one string rather than a list, so the caller must build that
        /// string in whatever form the implementation reads.
        /// </summary>
        List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDate(string Dept_Ids);
        /// <summary>
        /// The three bank deposit control queries share a signature of two dates and a location id.
        /// Month-to-date calls its first date startDate, while the daily and correction versions
        /// call it currDate.
        /// </summary>
        List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForMonthToDate(DateTime startDate, DateTime endDate, String locId);
        List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForDaily(DateTime currDate, DateTime endDate, String locId);
        List<MvDepositPayTypeDto> getDepoPaytypeDtoForBankDepositcontrolForCorrection(DateTime currDate, DateTime endDate, String locId);
    }
}
