/*
 * Forwards admin-fee, service-fee and exchange-rate writes to AdminFeeDao. The two inserts that
 * take a session context first overwrite the DTO's office id with the session's. Several methods
 * skip the DAO silently when given a null DTO, while the deletes and the two bool methods pass
 * their argument through unchecked. Every method logs a failure at fatal level and rethrows it as
 * a plain Exception that wraps the original.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class AdminFeeCommandService : IAdminFeeCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(AdminFeeCommandService));
        private readonly AdminFeeDao _AdminFeeDao;
        private readonly IUtilSettings utilSettings;
        public AdminFeeCommandService(AdminFeeDao adminFeeDao, IUtilSettings utilSettings)
        {
            _AdminFeeDao = adminFeeDao;
            this.utilSettings = utilSettings;
        }

        /// <summary>
        /// Returns the DAO's boolean unchanged, with no added meaning.
        /// </summary>
        public bool InsertAdminFee(AdminFeeDto adminFeeDto)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.InsertAdminFee()");

            // Left unassigned on purpose: the catch block always throws, so the return below is
            // reached only after the DAO call has set it.
            bool result;
            try
            {
                result = _AdminFeeDao.InsertAdminFee(adminFeeDto);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().InsertAdminFee() from database." + e.Message, e);
                throw new Exception("Exception while AdminFeeServiceImpl.InsertAdminFee() from database." + e.Message, e);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.InsertAdminFee()");

            return result;
        }

        /// <summary>
        /// Same pass-through as InsertAdminFee; the DTO is not stamped with any session data.
        /// </summary>
        public bool UpdateAdminFee(AdminFeeDto adminFeeDto)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.UpdateAdminFee()");

            bool result;
            try
            {
                result = _AdminFeeDao.UpdateAdminFee(adminFeeDto);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().UpdateAdminFee() from database." + e.Message, e);
                throw new Exception("Exception while AdminFeeServiceImpl.UpdateAdminFee() from database." + e.Message, e);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.UpdateAdminFee()");

            return result;
        }

        /// <summary>
        /// A null DTO makes this a no-op, and no exception is raised. For a non-null DTO the
        /// context must also be non-null, because its office id is read.
        /// </summary>
        public void insertAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto, SessionContext context)
        {
            Applogger.debug("Entering in IfFeeServiceImpl.insertAdminFeesForServiceFee()");
            try
            {
                if (serviceFeeDto != null)
                {
                    // Replaces any office id the caller set, so the row is always written under
                    // the session's office.
                    serviceFeeDto.OfficeId = context.getOfficeId();
                    _AdminFeeDao.insertAdminFeesForServiceFee(serviceFeeDto);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.insertAdminFeesForServiceFee() from database.", ex);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.insertAdminFeesForServiceFee() from database." + ex.Message, ex);
            }
            finally
            {
            }
            Applogger.debug("Ending of IfFeeServiceImpl.insertAdminFeesForServiceFee()");
        }

        /// <summary>
        /// Takes no session context, so the DTO's office id is left as the caller set it.
        /// </summary>
        public void updateAdminFeesForServiceFee(ServiceFeeDto serviceFeeDto) 
        {
            Applogger.debug("Entering in IfFeeServiceImpl.updateAdminFeesForServiceFee()");
            try
            {
                if (serviceFeeDto != null)
                {
                    // The DAO always receives a null sequence number from this method; what it
                    // does with that is up to the DAO.
                    string seqNo = null;
                    _AdminFeeDao.updateAdminFeesForServiceFee(serviceFeeDto, seqNo);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.updateAdminFeesForServiceFee() from database.", ex);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.updateAdminFeesForServiceFee() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.updateAdminFeesForServiceFee()");
        }

        /// <summary>
        /// Follows the same rules as insertAdminFeesForServiceFee: null is ignored, and the
        /// session's office id overwrites the DTO's before the insert.
        /// </summary>
        public void insertExchRate(ExchRateDto exchRateDto, SessionContext context) 
        {
            Applogger.debug("Entering IfFeeServiceImpl.insertExchRate()");
            try
            {
                if (exchRateDto != null)
                {
                    exchRateDto.OfficeId = context.getOfficeId();
                    _AdminFeeDao.insertExchRate(exchRateDto);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while inserting IfFeeServiceImpl.insertExchRate() from database.", ex);
                throw new Exception("Exception while inserting IfFeeServiceImpl.insertExchRate() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.insertExchRate()");
        }

        /// <summary>
        /// Unlike the insert, this does not touch the office id.
        /// </summary>
        public void updateExchRate(ExchRateDto exchRateDto)
        {
            Applogger.debug("Entering in IfFeeServiceImpl.updateExchRate()");
            try
            {
                if (exchRateDto != null)
                {
                    _AdminFeeDao.updateExchRate(exchRateDto);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.updateExchRate() from database.", ex);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.updateExchRate() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.updateExchRate()");
        }

        /// <summary>
        /// Has no null guard, so a null DTO goes straight to the DAO, and any resulting exception
        /// is wrapped like the others.
        /// </summary>
        public void deleteExchRate(ExchRateDto exchRateDto) 
        {
            Applogger.debug("Entering in IfFeeServiceImpl.deleteExchRate()");
            try
            {
                _AdminFeeDao.deleteExchRate(exchRateDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while deleting IfFeeServiceImpl.deleteExchRate() from database.", ex);
                throw new Exception("Exception while deleting IfFeeServiceImpl.deleteExchRate() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.deleteExchRate()");
        }

        /// <summary>
        /// Also unguarded; the DTO reaches the DAO exactly as given.
        /// </summary>
        public void deleteServiceFee(ServiceFeeDto serviceFeeDto)
        {
            Applogger.debug("Entering in IfFeeServiceImpl.deleteServiceFee()");
            try
            {
                _AdminFeeDao.deleteServiceFee(serviceFeeDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while deleting IfFeeServiceImpl.deleteServiceFee() from database.", ex);
                throw new Exception("Exception while deleting IfFeeServiceImpl.deleteServiceFee() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.deleteServiceFee()");
        }

        /// <summary>
        /// The expiry date is forwarded unchanged alongside the DTO; only the DTO is checked for
        /// null.
        /// </summary>
        public void updateAdminFeesForServiceFeebySrviceExpDate(ServiceFeeDto serviceFeeDto, DateTime srvcExpDt) 
        {
            Applogger.debug("Entering in IfFeeServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate()");
            try
            {
                if (serviceFeeDto != null)
                {
                    _AdminFeeDao.updateAdminFeesForServiceFeebySrviceExpDate(serviceFeeDto, srvcExpDt);
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate() from database.", ex);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.updateAdminFeesForServiceFeebySrviceExpDate()");
        }


    }
}
