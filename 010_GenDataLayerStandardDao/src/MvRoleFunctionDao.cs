/*
 * Data-access contract for role-to-function rows keyed by function id and role id, with a history
 * insert, an int sequence and a bool access check.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvRoleFunctionDao
    {
        void insertMvRoleFunctionDto(MvRoleFunctionDto mvRoleFunctionDto);
        MvRoleFunctionDto getMvRoleFunctionDto(int functionId, int roleId);
        void updateMvRoleFunctionDto(MvRoleFunctionDto mvRoleFunctionDto);
        void deleteMvRoleFunctionDto(int functionId, int roleId);
        List<MvRoleFunctionDto> getMvRoleFunctionDtoList(int roleId);
        void insertMvRoleFunctionHistDto(MvRoleFunctionHistDto mvRoleFunctionDto);
        int getMvRoleFunctionUidSeq();
        /// <summary>
        /// Answers a yes-or-no check for a user id and function text, without taking a role id.
        /// </summary>
        bool isFunctionAssignedToUser(string userId, string functionTxt);
    }
}
