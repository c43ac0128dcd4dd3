/*
 * Data-access contract for mobile tokens and error logs. Token DTOs are inserted, read back by a
 * string token id, and passed whole to ToExprieMCSMDTokenDto, while each log member inserts one
 * DTO.
 */
using System;
using Utility.Standard.Dto.Mobile;

namespace GenDataLayer.Standard.Dao
{
    public interface MobileDao
    {
        void InsertMCSMDTokenDto(MTokenDto tokenDto);
        MTokenDto FetchTokenDetails(String tokenID);
        void InsertIntoMobileErrorLog(MobileErrorLogDto mblErrorLogDto);
        void InsertIntoMobileUserFacedErrorLog(MobileUserErrorLogDto mblErrorLogDto);
        void ToExprieMCSMDTokenDto(MTokenDto tokenDto);
    }
}
