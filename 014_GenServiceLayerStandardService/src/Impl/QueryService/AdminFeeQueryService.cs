/*
 * Serves fee-related reads through two DAOs: service fee types, fee availability, exchange rates,
 * admin and service fee records, and a client lookup by TIN. Only getCdSrvcFeeTypeDtoList uses
 * CdSrvcFeeTypeDao, and every other method goes to AdminFeeDao. Each method logs entry, makes
 * exactly one DAO call, logs exit and returns the DAO's result untouched, including null. Failures
 * are logged as fatal and rethrown as a new Exception whose message adds a prefix to the inner
 * message and whose InnerException holds the original.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
   public class AdminFeeQueryService : IAdminFeeQueryService
    {
        #region Objects of Interfaces

        #endregion
        #region Object Of Dao Instatnces
        private readonly AdminFeeDao _AdminFeeDao;
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        /// <summary>
        /// Both DAOs come from the caller and are never replaced, and neither is checked for null,
        /// so a missing one fails only when a method that uses it runs.
        /// </summary>
        public AdminFeeQueryService(AdminFeeDao adminFeeDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao)
        {
            _AdminFeeDao = adminFeeDao;
            _CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
        }
        #endregion
        /// <summary>
        /// Static, so one logger serves every instance, and the entry, exit and fatal lines here
        /// use the AdminFeeServiceImpl or IfFeeServiceImpl labels rather than this class name,
        /// which matters when searching logs.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(AdminFeeQueryService));

        public List<CdSrvcFeeTypeDto> getCdSrvcFeeTypeDtoList()
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.getCdSrvcFeeTypeDtoList()");
            // The empty list is overwritten by the DAO result on success and never returned on
            // failure, so a null from the DAO reaches the caller as null, not as an empty list.
            List<CdSrvcFeeTypeDto> cdSrvcFeeTypeList = new List<CdSrvcFeeTypeDto>();
            try
            {
                cdSrvcFeeTypeList = _CdSrvcFeeTypeDao.getCdSrvcFeeTypeDtoList();
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().getCdSrvcFeeTypeDtoList() from database." + ex.Message, ex);
                throw new Exception("Exception while AdminFeeServiceImpl.getCdSrvcFeeTypeDtoList() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.getCdSrvcFeeTypeDtoList()");
            return cdSrvcFeeTypeList;
        }

        public int CheckAvailibility(AdminFeeDto adminFeeDto)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.CheckAvailibility()");
            // The compiler accepts this without an initial value because the catch always throws,
            // so the return is reached only after the DAO has assigned it.
            int IsAvailable;
            try
            {
                // The integer is passed through as is, and the meaning of its values is decided by
                // AdminFeeDao, not here.
                IsAvailable = _AdminFeeDao.CheckAvailibility(adminFeeDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().CheckAvailibility() from database." + ex.Message, ex);
                throw new Exception("Exception while AdminFeeServiceImpl.CheckAvailibility() from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.CheckAvailibility()");
            return IsAvailable;
        }

        /// <summary>
        /// This method will fetch Exchange rates info from database
        /// </summary>
        /// <returns></returns>
        public ExchRateDto[] fetchExchRate()
        {
            Applogger.debug("Entering in IfFeeServiceImpl.fetchExchRate()");
            ExchRateDto[] exchRateDtoArr = null;
            try
            {
                exchRateDtoArr = _AdminFeeDao.fetchExchRate();
            }
            catch (Exception e)
            {
                // Unlike most methods here, the fatal message omits e.Message, but the exception
                // itself is passed to the logger, and the rethrown message still appends the inner
                // message.
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.fetchExchRate() from database.", e);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.fetchExchRate() from database." + e.Message, e);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.fetchExchRate()");
            return exchRateDtoArr;
        }

        /// <summary>
        /// Fetch Admin fee details
        /// </summary>
        /// <param name="feeType"></param>
        /// <returns></returns>
        public ServiceFeeDto[] fetchAdminFees(List<string> feeType)
        {
            Applogger.debug("Entering in IfFeeServiceImpl.fetchAdminFees()");
            ServiceFeeDto[] adminFeesDtoArr = null;
            try
            {
                // The fee type list goes to the DAO as is, so behaviour for a null or empty list
                // is up to AdminFeeDao.
                adminFeesDtoArr = _AdminFeeDao.fetchAdminFees(feeType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.fetchAdminFees() from database.", e);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.fetchAdminFees() from database." + e.Message, e);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.fetchAdminFees()");
            return adminFeesDtoArr;
        }

        public AdminFeeDto FeatchRecordByFeeType(string feetype)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.FeatchRecordByFeeType()");
            AdminFeeDto adminFeeDto = null;
            try
            {
                // Returns a single record for the fee type, while FeatchRecordByFeeTypeForInquiry
                // below returns an array for the same kind of argument.
                adminFeeDto = _AdminFeeDao.FeatchRecordByFeeType(feetype);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().FeatchRecordByFeeType() from database." + ex.Message, ex);
                throw new Exception("Exception while AdminFeeServiceImpl.FeatchRecordByFeeType from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.FeatchRecordByFeeType()");
            return adminFeeDto;
        }

        #region  ::: Inquiry :::
        /// <summary>
        /// Array counterpart used for inquiry, and a null from the DAO is returned as null, so
        /// callers should check before iterating.
        /// </summary>
        public AdminFeeDto[] FeatchRecordByFeeTypeForInquiry(string feetype)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.FeatchRecordByFeeTypeForInquiry()");
            AdminFeeDto[] arrAdminFeeDto = null;
            try
            {
                arrAdminFeeDto = _AdminFeeDao.FeatchRecordByFeeTypeForInquiry(feetype);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().FeatchRecordByFeeTypeForInquiry() from database." + ex.Message, ex);
                throw new Exception("Exception while AdminFeeServiceImpl.FeatchRecordByFeeTypeForInquiry from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.FeatchRecordByFeeTypeForInquiry()");
            return arrAdminFeeDto;
        }

        /// <summary>
        /// The name is spelled Fetch here but Featch in its neighbours, so callers must match the
        /// exact name, and it calls its own DAO method.
        /// </summary>
        public AdminFeeDto FetchRecordByAdminFeeType(string feetype)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.FetchRecordByAdminFeeType()");
            AdminFeeDto adminFeeDto = null;
            try
            {
                adminFeeDto = _AdminFeeDao.FetchRecordByAdminFeeType(feetype);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().FetchRecordByAdminFeeType() from database." + ex.Message, ex);
                throw new Exception("Exception while AdminFeeServiceImpl.FetchRecordByAdminFeeType from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.FetchRecordByAdminFeeType()");
            return adminFeeDto;
        }

        public AdminFeeDto[] FeatchRecordByFeeTypeForIRPInquiry(string feetype)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.FeatchRecordByFeeTypeForIRPInquiry()");
            AdminFeeDto[] arrAdminFeeDto = null;
            try
            {
                // Same shape as FeatchRecordByFeeTypeForInquiry but backed by a separate DAO
                // method, FeatchRecordByFeeTypeForIRPInquiry.
                arrAdminFeeDto = _AdminFeeDao.FeatchRecordByFeeTypeForIRPInquiry(feetype);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching AdminFeeServiceImpl().FeatchRecordByFeeTypeForIRPInquiry() from database." + ex.Message, ex);
                throw new Exception("Exception while AdminFeeServiceImpl.FeatchRecordByFeeTypeForIRPInquiry from database." + ex.Message, ex);
            }
            Applogger.debug("Ending AdminFeeServiceImpl.FeatchRecordByFeeTypeForIRPInquiry()");
            return arrAdminFeeDto;
        }

        /// <summary>
        /// Fetch Service fee details
        /// </summary>
        /// <param name="feeType"></param>
        /// <returns></returns>
        public ServiceFeeDto FeatchRecordByFeeTypeSrviceDto(string feeType)
        {
            Applogger.debug("Entering in IfFeeServiceImpl.FeatchRecordByFeeTypeSrviceDto()");
            ServiceFeeDto adminFeesDto = null;
            try
            {
                // Returns a ServiceFeeDto rather than an AdminFeeDto, matching fetchAdminFees,
                // whose array holds the same type.
                adminFeesDto = _AdminFeeDao.FeatchRecordByFeeTypeSrviceDto(feeType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching IfFeeServiceImpl.FeatchRecordByFeeTypeSrviceDto() from database.", e);
                throw new Exception("Exception while Fetching IfFeeServiceImpl.FeatchRecordByFeeTypeSrviceDto() from database." + e.Message, e);
            }
            Applogger.debug("Ending of IfFeeServiceImpl.FeatchRecordByFeeTypeSrviceDto()");
            return adminFeesDto;
        }
        #endregion

        public EntClientDto fetchCanwithTin(int tin)
        {
            Applogger.debug("Entering in AdminFeeServiceImpl.fetchCanwithTin()");
            // This new EntClientDto is replaced by whatever the DAO returns, so the caller can
            // still receive null, and the instance is only a default that the success path
            // overwrites.
            EntClientDto fetchEntClientDto = new EntClientDto();
            try
            {
                 // The TIN is passed as an int, so leading zeros of a textual TIN are not kept;
                 // for example, 012345678 arrives as 12345678.
                 fetchEntClientDto = _AdminFeeDao.fetchCanwithTin(tin);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching AdminFeeServiceImpl.fetchCanwithTin()from database.", e);
                throw new Exception("Exception while Fetching AdminFeeServiceImpl.fetchCanwithTin()from database." + e.Message, e);
            }
            Applogger.debug("Exiting of AdminFeeServiceImpl.fetchCanwithTin()");
            return fetchEntClientDto;
        }
    }
}
