/*
 * Declares the contract for storing, listing, finding by nick name, updating and deleting ad hoc
 * entries, running a query text into a DataSet, and reading the highest id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;

namespace EntDataLayer.Standard.Dao
{
    public interface AdHocDao
    {
        void insertAdHocDto(AdHocDto adHocDto);

        List<AdHocDto> fetchAdHocDtos(string userId, bool isSupperUser);

        DataSet fetchUserQuery(string query, Int32 count);

        AdHocDto fetchAdHocDtoByNickName(string nickName, string userId, bool isSupperUser);

        void updateAdHocDto(AdHocDto adHocDto);

        void DeleteAdhoc(String nickName, string userId);

        int getMaxId();
    }
}
