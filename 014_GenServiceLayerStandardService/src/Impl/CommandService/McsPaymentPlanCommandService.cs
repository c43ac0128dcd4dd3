/*
 * Forwards payment plan inserts, updates and deletes to the injected McsPaymentPlanDao, with no
 * checks or changes of its own. Each call is bracketed by entry and exit debug logging. Any DAO
 * failure is logged at fatal level, then rethrown as a plain Exception that keeps the original as
 * InnerException. The exit log is written only when the DAO call succeeded.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsPaymentPlanCommandService : IMcsPaymentPlanCommandService
    {
        /// <summary>
        /// Instance field rather than static, so each service object creates its own logger.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsPaymentPlanCommandService));
        private readonly McsPaymentPlanDao _McsPaymentPlanDao;

        public McsPaymentPlanCommandService(McsPaymentPlanDao mcsPaymentPlanDao)
        {
            // No null check is made, so a missing DAO only fails on the first call, inside the
            // try, and comes back wrapped.
            _McsPaymentPlanDao = mcsPaymentPlanDao;
        }

        /// <summary>
        /// The DTO is passed through unchanged, with no validation here.
        /// </summary>
        public void insertMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto)
        {
            logger.debug("Entering McsPaymentPlanServiceImpl.insertMcsPaymentPlanDto()");
            try
            {
                _McsPaymentPlanDao.insertMcsPaymentPlanDto(mcsPaymentPlanDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.insertMcsPaymentPlanDto():" + ex);
                // Callers see only Exception. The DAO's own exception type can still be reached
                // through InnerException.
                throw new Exception("Exception in McsPaymentPlanServiceImpl.insertMcsPaymentPlanDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.insertMcsPaymentPlanDto()");
        }

        /// <summary>
        /// Same pass-through as the insert, using the DAO's update call.
        /// </summary>
        public void updateMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto)
        {
            logger.debug("Entering McsPaymentPlanServiceImpl.updateMcsPaymentPlanDto()");
            try
            {
                _McsPaymentPlanDao.updateMcsPaymentPlanDto(mcsPaymentPlanDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.updateMcsPaymentPlanDto():" + ex);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.updateMcsPaymentPlanDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.updateMcsPaymentPlanDto()");
        }

        /// <summary>
        /// The six key values, including the plan number, are forwarded in the order they arrive.
        /// There are no range checks, so zero or negative values reach the DAO as given.
        /// </summary>
        public void deleteMcsPaymentPlanDto(int accountNbr,
                                           short flExpCcyy,
                                           short flExpMm,
                                           short flNbr,
                                           short planNo,
                                           short supNbr)
        {
            logger.debug("Entering McsPaymentPlanServiceImpl.deleteMcsPaymentPlanDto()");
            try
            {
                _McsPaymentPlanDao.deleteMcsPaymentPlanDto(accountNbr,
                                           flExpCcyy,
                                           flExpMm,
                                           flNbr,
                                           planNo,
                                           supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPaymentPlanServiceImpl.deleteMcsPaymentPlanDto():" + ex);
                throw new Exception("Exception in McsPaymentPlanServiceImpl.deleteMcsPaymentPlanDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPaymentPlanServiceImpl.deleteMcsPaymentPlanDto()");
        }

    }
}
