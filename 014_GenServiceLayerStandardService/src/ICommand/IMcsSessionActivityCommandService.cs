/*
 * Declares session activity operations: insert, update, delete by session number, an update by
 * user, a status check on quit, and adding activity for a supplement or an account. One member
 * reads a record by batch id.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.License;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSessionActivityCommandService
    {
        void insertMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto);
        void updateMcsSessionActivityDto(McsSessionActivityDto mcsSessionActivityDto);
        void deleteMcsSessionActivityDto(int sessionNbr);
        void updateSessionActivityToDeleteByUser(string lastUpdUserId);
        /// <summary>
        /// isBackOut is passed with the session number and user id.
        /// </summary>
        void checkAndUpdateStatusOnQuit(int sessionNbr, string userId, bool isBackOut);
        /// <summary>
        /// Three overloads accept IRP, permit or license supplements; only the IRP overload has
        /// BatchID, which defaults to 0.
        /// </summary>
        void addSessionActivityForSupplement(SupplementDto supplementDto, SessionContext Context, int BatchID = 0);
        void addSessionActivityForSupplement(PermitSuppDto permitSuppDto, SessionContext Context);
        void addSessionActivityForSupplement(McsLicSupDto licSuppDto, SessionContext Context);
        void addSessionActivity(int accountNbr, String appType, SessionContext context);
        /// <summary>
        /// This is the only member here that returns data, a McsSessionActivityDto.
        /// </summary>
        McsSessionActivityDto getMcsSessionActivityDtoByBatchID(int BatchID);
    }
}
