/*
 * Inserts and updates event log records, stamping audit fields from the caller's session before
 * writing through the injected DAO. Insert also assigns the key itself by reading the table's
 * current maximum uid and adding one. That read and the insert run under one static lock. Both
 * methods silently skip a null DTO. Both log any failure as fatal and rethrow it wrapped with the
 * original as inner exception.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsEventLogCommandService : IMcsEventLogCommandService
    {
        private readonly McsEventLogDao _McsEventLogDao;
        private readonly IUtilSettings utilSettings;
        private static AppLogger Applogger = new AppLogger(typeof(McsEventLogCommandService));
        /// <summary>
        /// Static, so it is shared by every instance of this service in the process. It serializes
        /// the read-maximum-then-insert sequence across all of them.
        /// </summary>
        private static readonly object UidLock = new object();

        public McsEventLogCommandService(McsEventLogDao mcsEventLogDao, IUtilSettings utilSettings)
        {
            _McsEventLogDao = mcsEventLogDao;
            this.utilSettings = utilSettings;
        }

        public void insertMcsEventLogDto(McsEventLogDto mcsEventLogDto, SessionContext context)
        {
            Applogger.debug("Entering in McsEventLogServiceImpl.insertMcsEventLogDto()");

            try
            {
                // A null DTO is not an error: nothing is written, and the method still logs its
                // exit and returns normally.
                if (mcsEventLogDto != null)
                {
                    lock (UidLock)
                    {
                    // The key is the current maximum plus one, so a maximum of 41 gives 42.
                    // Reading and inserting inside the lock stops two callers in this process from
                    // taking the same number. The lock has no effect on writers outside this
                    // process.
                    int seq = _McsEventLogDao.getMaxUid();

                    mcsEventLogDto.Uid = seq + 1;
                    // Audit fields come from the session context and overwrite any values set on
                    // the DTO. A null context throws here and is wrapped like a DAO failure.
                    mcsEventLogDto.OfficeId = context.OfficeId;
                    mcsEventLogDto.CreateTs = DateTime.Now;
                    mcsEventLogDto.CreateUserid = context.UserId;
                    mcsEventLogDto.WorkStationId = context.WorkstationId;
                    _McsEventLogDao.insertMcsEventLogDto(mcsEventLogDto);
                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching McsEventLogServiceImpl.insertMcsEventLogDto() from database.", e);
                throw new Exception("Exception while Fetching McsEventLogServiceImpl.insertMcsEventLogDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of McsEventLogServiceImpl.insertMcsEventLogDto()");
        }

        public void updateMcsEventLogDto(McsEventLogDto mcsEventLogDto, SessionContext context)
        {
            Applogger.debug("Entering in McsEventLogServiceImpl.updateMcsEventLogDto()");

            try
            {
                if (mcsEventLogDto != null)
                {
                    // Update restamps CreateTs and CreateUserid with the current time and session
                    // user. After an update these fields show the latest writer, not the original
                    // creator. The DTO's Uid is left as passed.
                    mcsEventLogDto.OfficeId = context.OfficeId;
                    mcsEventLogDto.CreateTs = DateTime.Now;
                    mcsEventLogDto.CreateUserid = context.UserId;
                    mcsEventLogDto.WorkStationId = context.WorkstationId;
                    _McsEventLogDao.updateMcsEventLogDto(mcsEventLogDto);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching McsEventLogServiceImpl.updateMcsEventLogDto() from database.", e);
                throw new Exception("Exception while Fetching McsEventLogServiceImpl.updateMcsEventLogDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of McsEventLogServiceImpl.updateMcsEventLogDto()");

        }

    }
}
