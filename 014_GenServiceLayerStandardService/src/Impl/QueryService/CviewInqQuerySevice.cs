/*
 * Two read-only CVIEW inquiry lookups that forward to an injected CviewInqDao: one fetches a
 * single record by several keys, the other fetches records within a date range. Both use the same
 * pattern of debug logs around one DAO call, with any failure logged as fatal and rethrown as a
 * plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.OO;
using Utility.Standard.Util;
using static Utility.Standard.Util.StringUtil;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CviewInqQuerySevice : ICviewInqQuerySevice
    {
        private static AppLogger Applogger = new AppLogger(typeof(CviewInqQuerySevice));
        /// <summary>
        /// Supplied once through the constructor and never reassigned.
        /// </summary>
        private readonly CviewInqDao _CviewInqDao;

        public CviewInqQuerySevice(CviewInqDao cviewInqDao)
        {
            _CviewInqDao = cviewInqDao;
        }
        /// <summary>
        /// All six arguments go to the DAO in the same order, unchanged; the Int16 parameters limit
        /// callers to values from -32768 to 32767.
        /// </summary>
        public CviewInqDto fetchCviewInqDto(int accountNbr, Int16 flNbr, Int16 flExpYeat, Int16 flExpMm, string VIN, string oprType)
        {

            Applogger.debug("Entering CviewInqSeviceImpl.fetchCviewInqDto()");
            // Stays null only if the DAO returns null; a failure throws instead of returning it.
            CviewInqDto dto = null;
            try
            {
                dto = _CviewInqDao.fetchCviewInqDto(accountNbr, flNbr, flExpYeat, flExpMm, VIN, oprType);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CviewInqSeviceImpl.fetchCviewInqDto():" + ex);
                throw new Exception("Exception in CviewInqSeviceImpl.fetchCviewInqDto():" + ex.Message, ex);
            }
            finally
            {
            }
            Applogger.debug("Exiting CviewInqSeviceImpl.fetchCviewInqDto()");
            return dto;
        }
        /// <summary>
        /// The range bounds are passed as given, so whether they are inclusive, and what happens
        /// when fromDate is later than toDate, is decided by the DAO.
        /// </summary>
        public List<CviewInqDto> fetchCviewInqDtos(DateTime fromDate, DateTime toDate)
        {
            Applogger.debug("Entering CviewInqSeviceImpl.fetchCviewInqDtos()");
            List<CviewInqDto> ListDto = null;
            try
            {
                ListDto =  _CviewInqDao.fetchCviewInqDtos(fromDate, toDate);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CviewInqSeviceImpl.fetchCviewInqDtos():" + ex);
                // The new exception keeps the original as InnerException, so the DAO's stack trace
                // is preserved.
                throw new Exception("Exception in CviewInqSeviceImpl.fetchCviewInqDtos():" + ex.Message, ex);
            }
            finally
            {
            }
            Applogger.debug("Exiting CviewInqSeviceImpl.fetchCviewInqDtos()");
            return ListDto;
        }

    }
}
