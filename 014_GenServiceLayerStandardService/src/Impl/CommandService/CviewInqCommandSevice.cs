/*
 * Passes CviewInqDto records to CviewInqDao for insert and update, logging entry and exit at debug
 * level. On any failure it logs the full exception at fatal level and rethrows it wrapped in a
 * plain Exception.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CviewInqCommandSevice : ICviewInqCommandSevice
    {
        readonly CviewInqDao _CviewInqDao;

        public CviewInqCommandSevice(CviewInqDao cviewInqDao)
        {
            _CviewInqDao = cviewInqDao;
        }

        public void insertIntoCviewInq(CviewInqDto cviewInqDto)
        {
            Applogger.debug("Entering CviewInqSeviceImpl.insertIntoCviewInq()");
            // The exit message below is written only on success, because the catch always throws.
            try
            {
                _CviewInqDao.insertIntoCviewInq(cviewInqDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CviewInqSeviceImpl.insertIntoCviewInq():" + ex?.ToString());
                // The original exception survives as InnerException, and callers see only
                // System.Exception. The message names CviewInqSeviceImpl, which is the text to
                // search the logs for.
                throw new Exception("Exception in CviewInqSeviceImpl.insertIntoCviewInq():" + ex.Message, ex);
            }
            finally
            {
            }

            Applogger.debug("Exiting CviewInqSeviceImpl.insertIntoCviewInq()");
        }

        /// <summary>
        /// Uses the same log-and-wrap pattern as the insert and passes the DTO unchanged to the DAO
        /// update.
        /// </summary>
        public void updateMcsIrCviewInqDto(CviewInqDto mcsIrCviewInqDto)
        {
            Applogger.debug("Entering CviewInqSeviceImpl.updateMcsIrCviewInqDto()");
            try
            {
                _CviewInqDao.updateMcsIrCviewInqDto(mcsIrCviewInqDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CviewInqSeviceImpl.updateMcsIrCviewInqDto():" + ex?.ToString());
                throw new Exception("Exception in CviewInqSeviceImpl.updateMcsIrCviewInqDto():" + ex.Message, ex);
            }
            finally
            {
            }

            Applogger.debug("Exiting CviewInqSeviceImpl.updateMcsIrCviewInqDto()");
        }
        static readonly AppLogger Applogger = new AppLogger(typeof(CviewInqCommandSevice));

    }
}
