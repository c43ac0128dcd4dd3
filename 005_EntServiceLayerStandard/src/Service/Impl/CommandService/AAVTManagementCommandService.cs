/*
 * Stamps audit and location fields onto a deposit record and passes it to the deposit data-access
 * object for insertion. The caller supplies the user, office and workstation ids. The same user id
 * is used as both creator and last updater, and both timestamps come from the current local time.
 * Any failure is logged and rethrown as a new Exception that keeps the original as its inner
 * exception.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AAVTManagementCommandService : EntServiceLayer.Standard.Service.ICommand.IAAVTManagementCommandService
    {
        private AppLogger logger = new AppLogger(typeof(AAVTManagementCommandService));
        private readonly EntDataLayer.Standard.Dao.McsAavtDepositDao _McsAavtDepositDao;

        public AAVTManagementCommandService(EntDataLayer.Standard.Dao.McsAavtDepositDao mcsAavtDepositDao)
        {
            _McsAavtDepositDao = mcsAavtDepositDao;
        }

        /// <summary>
        /// The passed DTO is changed in place before the insert, so the caller's object still holds
        /// the stamped values when the method returns.
        /// </summary>
        public void insertMcsAavtDepositDto(McsAavtDepositDto mcsAavtDepositDto,string UserId, string OfficeId,string WorkstationId)
        {
            logger.debug("Entering AAVTManagementServiceImpl.insertMcsAavtDepositDto()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // DateTime.Now is read twice, so CreateTs and LastUpdTs can differ by a few ticks.
                // Both are local time, not UTC.
                mcsAavtDepositDto.CreateTs = DateTime.Now;
                mcsAavtDepositDto.CreateUserid = UserId;
                mcsAavtDepositDto.LastUpdTs = DateTime.Now;
                mcsAavtDepositDto.LastUpdUserid = UserId;
                mcsAavtDepositDto.OfficeId = OfficeId;
                mcsAavtDepositDto.WorkstationId = WorkstationId;
                _McsAavtDepositDao.insertMcsAavtDepositDto(mcsAavtDepositDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in AAVTManagementServiceImpl.insertMcsAavtDepositDto():" + e);
                AppError appError = new AppError(e.Message);
                appErrors.addAppError(appError);
                throw new Exception("Exception in AAVTManagementServiceImpl.insertMcsAavtDepositDto():" + e.Message, e);
            }
            finally
            {
 
            }
            // Reached only on success, because the catch block always rethrows.
            logger.debug("Exiting AAVTManagementServiceImpl.insertMcsAavtDepositDto()");
        }

    }
}
