/*
 * Declares insert, get, update and delete for one session record per user, with a string user id
 * as the only key.
 */
using System;

using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvUserSessionDao
    {
        void insertMvUserSessionDto(MvUserSessionDto mvUserSessionDto);

        MvUserSessionDto getMvUserSessionDto(String userId);

        void updateMvUserSessionDto(MvUserSessionDto mvUserSessionDto);

        void deleteMvUserSessionDto(string userId);
    }
}
