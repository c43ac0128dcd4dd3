/*
 * Declares insert, update and delete for user session records, with the delete identified by user
 * id.
 */
using Utility.Standard.Dto.Enterprise;
using System;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMvUserSessionCommandService
    {
        void insertMvUserSessionDto(MvUserSessionDto mvUserSessionDto);
        void deleteMvUserSessionDto(String userId);
        void updateMvUserSessionDto(MvUserSessionDto mvUserSessionDto);
    }
}
