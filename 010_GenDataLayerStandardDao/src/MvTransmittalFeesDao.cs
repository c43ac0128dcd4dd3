/*
 * Declares data access for transmittal fee records keyed by a single integer. It adds a list
 * lookup of rows whose AbDistDate is null and a single-row lookup by jurisdiction, date range and
 * amount due.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvTransmittalFeesDao
    {
        void insertMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto);

        MvTransmittalFeesDto getMvTransmittalFeesDto(int uid1);

        void updateMvTransmittalFeesDto(MvTransmittalFeesDto mvTransmittalFeesDto);

        void deleteMvTransmittalFeesDto(int uid1);

        List<MvTransmittalFeesDto> getMvTransmittalFeesDtosByAbDistDateIsNull();

        MvTransmittalFeesDto getMvTransmittalFeesDtoByDateJur(string jur, DateTime fromDate, DateTime toDate, decimal amountDue);
    }
}
