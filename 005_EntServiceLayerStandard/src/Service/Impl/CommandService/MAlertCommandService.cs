using System;
using System.Collections.Generic;
using System.Transactions;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Write side of the mobile alert catalogue (MCS_MBL_ALERT, its history) and of the mobile
    /// users' alert subscriptions (MCS_MBL_USER_ALERT), over MAlertDao. Each method rethrows any
    /// failure as a plain Exception naming the method, with the original kept as InnerException.
    /// </summary>
    public class MAlertCommandService : IMAlertCommandService
    {
        private AppLogger logger = new AppLogger(typeof(MAlertCommandService));
        private readonly MAlertDao _mAlertDao;

        public MAlertCommandService(MAlertDao mAlertDao)
        {
            this._mAlertDao = mAlertDao;
        }

        /// <summary>
        /// Saves the changed catalogue rows and writes the history rows in one transaction.
        /// </summary>
        public void updateMAlertsDto(List<MAlertsDto> mAlertsDtoList, List<MAlertsDto> mAlertsDtoListHist)
        {
            logger.info("Entering into MAlertCommandService.updateMAlertsDto()");
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    if (mAlertsDtoList != null && mAlertsDtoList.Count > 0)
                    {
                        _mAlertDao.updateMAlertsDto(mAlertsDtoList);
                    }
                    if (mAlertsDtoListHist != null && mAlertsDtoListHist.Count > 0)
                    {
                        _mAlertDao.insertMAlertsHistDto(mAlertsDtoListHist);
                    }
                    ts.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MAlertCommandService.updateMAlertsDto():" + ex);
                throw new Exception("Exception in MAlertCommandService.updateMAlertsDto():" + ex.Message, ex);
            }
            logger.info("Exiting from MAlertCommandService.updateMAlertsDto()");
        }

        /// <summary>
        /// Alert batch for the run date: every catalogue alert that is allowed and marked for mobile
        /// notification counts as one record. Delivery to the devices is an outside push service
        /// that this system has no client for, so each such alert is reported in existingErrors as
        /// not sent and the success count stays as it was.
        /// </summary>
        public void callBatchAlertService(DateTime rundate, BatchResponse batchResponse, ref int successfulRecordCount, ref int totalRecords,
          ref AppErrors existingErrors, SessionContext sessionContext)
        {
            logger.info("Entering into MAlertCommandService.callBatchAlertService()");
            try
            {
                List<MAlertsDto> mAlertsDtos = _mAlertDao.getMAlertDto();
                foreach (MAlertsDto mAlertsDto in mAlertsDtos)
                {
                    if (!StringUtil.equalsIgnoreCase(mAlertsDto.ALLOW, "Y") || !StringUtil.equalsIgnoreCase(mAlertsDto.MOBILE_NOTIFICATION, "Y"))
                    {
                        continue;
                    }
                    totalRecords++;
                    existingErrors.addAppError(new AppError(mAlertsDto.NAME + " (" + mAlertsDto.TYPE + ") for " + StringUtil.DateToString(rundate) + ": no mobile notification service is configured.", true));
                }
                batchResponse.Info.AppendLine("Mobile alerts due on " + StringUtil.DateToString(rundate) + ": " + totalRecords);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MAlertCommandService.callBatchAlertService():" + ex);
                throw new Exception("Exception in MAlertCommandService.callBatchAlertService():" + ex.Message, ex);
            }
            logger.info("Exiting from MAlertCommandService.callBatchAlertService()");
        }

        /// <summary>
        /// Saves the alert choices a mobile user sent; returns the DAO's count of updated rows.
        /// </summary>
        public int updateAlertsMobileUserDto(MAlertStatusDtoList mdAlertStatusDto, SessionContext sessionContext)
        {
            logger.info("Entering into MAlertCommandService.updateAlertsMobileUserDto()");
            int updatedCount = 0;
            try
            {
                updatedCount = _mAlertDao.updateAlertsMobileUserDto(mdAlertStatusDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MAlertCommandService.updateAlertsMobileUserDto():" + ex);
                throw new Exception("Exception in MAlertCommandService.updateAlertsMobileUserDto():" + ex.Message, ex);
            }
            logger.info("Exiting from MAlertCommandService.updateAlertsMobileUserDto()");
            return updatedCount;
        }
    }
}
