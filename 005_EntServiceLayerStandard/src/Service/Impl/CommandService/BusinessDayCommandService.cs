/*
 * Records business days through an injected DAO and writes an activity-log entry after each
 * successful write. The session context supplies user, office and workstation stamps, and
 * timestamps come from DateTime.Now. The insert and update methods wrap failures, and update
 * writes only when a stored record exists and differs. The two web-user variants write without any
 * existence check or exception handling, and they return the stamped DTO.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class BusinessDayCommandService : IBusinessDayCommandService
    {
        /// <summary>
        /// Unlike the other services, the logger here is a per-instance field rather than a static
        /// one.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(BusinessDayCommandService));
        private readonly ActivityLog _ActivityLog;
        private readonly MvBusinessDayDao _mvBusinessDayDao;

        /// <summary>
        /// Both collaborators are stored as given, and every method in the class uses both.
        /// </summary>
        public BusinessDayCommandService(MvBusinessDayDao mvBusinessDayDao, ActivityLog activityLog)
        {
            _mvBusinessDayDao = mvBusinessDayDao;
            _ActivityLog = activityLog;
        }

        /// <summary>
        /// Stamps both creation and last-update fields with the session user and the current time,
        /// then sets office and workstation. The DAO insert comes before the activity log, so a
        /// failed insert leaves no log entry.
        /// </summary>
        public AppErrors insert(MvBusinessDayDto mvBusinessDayDto, SessionContext context)
        {
            logger.debug("Entering BusinessDayCommandService.insert()");
            // A successful call returns this collection with nothing added. On failure the catch
            // rethrows, so the caller gets the exception rather than the collection.
            AppErrors appErrors = new AppErrors();
            try
            {
                mvBusinessDayDto.CreateTs = DateTime.Now;
                mvBusinessDayDto.CreateUserid = context.UserId;
                mvBusinessDayDto.LastUpdTs = DateTime.Now;
                mvBusinessDayDto.LastUpdUserid = context.UserId;
                mvBusinessDayDto.OfficeId = context.OfficeId;
                mvBusinessDayDto.WorkStationId = context.WorkstationId;
                _mvBusinessDayDao.insertMvBusinessDayDto(mvBusinessDayDto);
                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "Business Day", 0, context);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayCommandService.insert():" + e);
                AppError appError = new AppError(e.Message);
                appErrors.addAppError(appError);
                throw new Exception("Exception in BusinessDayCommandService.insert():" + e.Message, e);
            }
            logger.debug("Exiting BusinessDayCommandService.insert()");
            return appErrors;
        }

        /// <summary>
        /// Loads the stored record by BusDt and LocId. It writes only when that record exists and
        /// MvBusinessDayDto.Equals reports a difference. If nothing is stored or the record is
        /// unchanged, it skips the update and the activity log and returns an empty collection.
        /// </summary>
        public AppErrors update(MvBusinessDayDto mvBusinessDayDto, SessionContext context)
        {
            logger.debug("Entering BusinessDayCommandService.update()");
            AppErrors appErrors = new AppErrors();
            try
            {
                var mvBusinessDayDao = _mvBusinessDayDao;
                MvBusinessDayDto existingDto = mvBusinessDayDao.getMvBusinessDayDto(mvBusinessDayDto.BusDt, mvBusinessDayDto.LocId);
                if (existingDto != null && !existingDto.Equals(mvBusinessDayDto))
                {
                    // Office comes from the session, overwriting whatever the incoming DTO held.
                    mvBusinessDayDto.OfficeId = context.OfficeId;
                    // Creation stamps come from the stored record, so an update keeps the original
                    // creator and time. Last-update fields are stamped from the session.
                    mvBusinessDayDto.CreateTs = existingDto.CreateTs;
                    mvBusinessDayDto.CreateUserid = existingDto.CreateUserid;
                    // Last-update fields and workstation reflect the current session.
                    mvBusinessDayDto.LastUpdTs = DateTime.Now;
                    mvBusinessDayDto.LastUpdUserid = context.UserId;
                    mvBusinessDayDto.WorkStationId = context.WorkstationId;
                    mvBusinessDayDao.updateMvBusinessDayDto(mvBusinessDayDto);
                    _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "Update Business Day", 0, context);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BusinessDayCommandService.update():" + e);
                AppError appError = new AppError(e.Message);
                appErrors.addAppError(appError);
                throw new Exception("Exception in BusinessDayCommandService.update():" + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting BusinessDayCommandService.update()");
            return appErrors;
        }

        /// <summary>
        /// Writes without loading the stored record, so creation fields and OfficeId are saved as
        /// the DTO carries them. A DAO exception propagates unwrapped. The same instance is
        /// returned after stamping.
        /// </summary>
        public MvBusinessDayDto updateMvBusinesDtoforWebUser(MvBusinessDayDto mvBusinessDayDto, SessionContext context)
        {
            mvBusinessDayDto.LastUpdTs = DateTime.Now;
            mvBusinessDayDto.LastUpdUserid = context.UserId;
            mvBusinessDayDto.WorkStationId = context.WorkstationId;
            _mvBusinessDayDao.updateMvBusinessDayDto(mvBusinessDayDto);
            _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "Update Business Day", 0, context);
            return mvBusinessDayDto;
        }

        /// <summary>
        /// Unlike insert, OfficeId is not taken from the session and stays as supplied. Creation
        /// and last-update stamps come from context.UserId and the current time, and the stamped
        /// DTO is returned.
        /// </summary>
        public MvBusinessDayDto insertMvBusinesDtoForWebUser(MvBusinessDayDto mvBusinessDayDto, string userId, string locationId, SessionContext context)
        {
            mvBusinessDayDto.CreateTs = DateTime.Now;
            mvBusinessDayDto.CreateUserid = context.UserId;
            mvBusinessDayDto.LastUpdTs = DateTime.Now;
            mvBusinessDayDto.LastUpdUserid = context.UserId;
            mvBusinessDayDto.WorkStationId = context.WorkstationId;
            _mvBusinessDayDao.insertMvBusinessDayDto(mvBusinessDayDto);
            _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "Business Day", 0, context);
            return mvBusinessDayDto;
        }
    }
}
