/*
 * Writes tab records. Insert takes the current highest tab id, adds one and stores the new row
 * under a static lock inside a ReadCommitted transaction, so reading the id and inserting the row
 * act as one step. Update stamps the last-update fields and calls the DAO with no lock or
 * transaction. Delete removes the row and records an activity-log entry in one transaction scope,
 * so an exception in either step leaves the scope uncompleted. Insert and update both turn a
 * FunctionId of 0 into null. Failures are logged at fatal level and rethrown wrapped, with the
 * original exception as inner.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using System;
using System.Data;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdTabCommandService : ICdTabCommandService
    {
        private static AppLogger Applogger = new AppLogger(typeof(CdTabCommandService));
        /// <summary>
        /// The lock object is static, so every instance of this service in the process contends on
        /// the same object, not only callers sharing one instance.
        /// </summary>
        private static readonly object TabIdLock = new object();
        private readonly ActivityLog _activityLog;
        private readonly CdTabDao _cdTabDao;
        private readonly IUtilSettings utilSettings;

        public CdTabCommandService(ActivityLog activityLog,
            CdTabDao cdTabDao,
            IUtilSettings utilSettings)
        {
            _activityLog = activityLog;
            _cdTabDao = cdTabDao;
            this.utilSettings = utilSettings;
        }

        public void insertCdTabDto(CdTabDto cdTabDto,SessionContext context)
        {
            Applogger.debug($"Entering CdTabServiceImpl.insertCdTabDto()");
            try
            {
                TransactionOptions transactionOption = new TransactionOptions();
                transactionOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // TimeSpan(hours, minutes, seconds) means the setting is read as minutes; for
                // example, a setting of 5 gives a five-minute transaction timeout.
                transactionOption.Timeout = new TimeSpan(0, utilSettings.TransactionTimeout, 0);

                // The using block sits inside the lock, so the lock is held until the scope is
                // disposed. A second insert therefore waits until the first one's row is committed
                // or rolled back.
                lock (TabIdLock)
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
                {
                    // ReadCommitted does not block another insert from reading the same maximum,
                    // so inserts in this process are serialised until the insert commits.
                    int maxTabId = _cdTabDao.getMaxTabId();
                    // Example: if the highest existing id is 41, the new row gets 42.
                    cdTabDto.TabId = maxTabId + 1;
                    cdTabDto.WorkstationId = context.WorkstationId;
                    cdTabDto.CreateTs = System.DateTime.Now;
                    cdTabDto.CreateUserid = context.getUserId();
                    cdTabDto.LastUpdTs = System.DateTime.Now;
                    cdTabDto.LastUpdUserid = context.getUserId();
                    // The DTO's FunctionId accepts null, and a value of 0 is passed on as null
                    // rather than zero. The update path below applies the same rule.
                    if (cdTabDto.FunctionId == 0) cdTabDto.FunctionId = null;

                    _cdTabDao.insertCdTabDto(cdTabDto);

                    // Complete is the last statement in the scope. If the DAO throws first, the
                    // scope is disposed without Complete and the insert rolls back.
                    transactionScope.Complete();
                }
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CdTabServiceImpl.insertCdTabDto():" + exception);
                throw new Exception($"Exception in CdTabServiceImpl.insertCdTabDto():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug($"Exiting CdTabServiceImpl.insertCdTabDto()");
        }

        /// <summary>
        /// Unlike insert, update opens no transaction and takes no lock, and it leaves the creation
        /// stamps as the caller supplied them.
        /// </summary>
        public void updateCdTabDto(CdTabDto cdTabDto,SessionContext context)
        {
            Applogger.debug($"Entering CdTabServiceImpl.updateCdTabDto()");
            try
            {

                cdTabDto.LastUpdTs = System.DateTime.Now;
                cdTabDto.LastUpdUserid = context.getUserId();
                cdTabDto.WorkstationId = context.WorkstationId;
                if (cdTabDto.FunctionId == 0) cdTabDto.FunctionId = null;

                _cdTabDao.updateCdTabDto(cdTabDto);
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CdTabServiceImpl.updateCdTabDto():" + exception);
                throw new Exception($"Exception in CdTabServiceImpl.updateCdTabDto():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug($"Exiting CdTabServiceImpl.updateCdTabDto()");
        }

        public void DeleteTab(CdTabDto cdTabDto, SessionContext context)
        {
            Applogger.debug($"Entering CdTabServiceImpl.DeleteTab()");
            try
            {
                TransactionOptions transactionOption = new TransactionOptions();
                transactionOption.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // The timeout here comes from Constants.IrpSettings, not from the injected
                // utilSettings that insert uses, so the two paths can run with different limits.
                transactionOption.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
                TransactionScope scope = null;
                using (scope = new TransactionScope(TransactionScopeOption.Required, transactionOption))
                {
                    // Only TabId from the DTO is used for the delete; the other fields are
                    // ignored.
                    _cdTabDao.deleteCdTabDto(cdTabDto.TabId);

                    // The log entry is written inside the same scope as the delete, so an
                    // exception here skips Complete and rolls back the work enlisted in the scope.
                    // The context's fleet and supplement values are cast to int before they are
                    // passed.
                    _activityLog.addActivityToLog(System.Convert.ToChar("E"),
                        context.getUserId(), context.WorkstationId, "DELETE TAB", context.AccountNumber,
                        (int)context.getFleetNumber(), (int)context.getFleetExpCcYy(),
                        (int)context.getFleetExpMm(), (int)context.SupplementNbr, "", 0, context.IsInternal, context);

                    scope.Complete();

                }
            }
            catch (Exception exception)
            {
                Applogger.fatal($"Exception in CdTabServiceImpl.DeleteTab():" + exception);
                throw new Exception($"Exception in CdTabServiceImpl.DeleteTab():" + exception.Message, exception);
            }
            finally
            {

            }
            Applogger.debug($"Exiting CdTabServiceImpl.DeleteTab()");
        }
    }
}
