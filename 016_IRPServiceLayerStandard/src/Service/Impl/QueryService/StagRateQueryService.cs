/*
 * Passes staggered-rate queries through to the StagRateDao supplied to the constructor, adding
 * logging and uniform error wrapping. Each method logs entry, makes one DAO call with its
 * arguments unchanged, and returns the DAO's result as is, null included, with no caching or
 * reshaping. When the DAO call throws, the method logs it as fatal and throws a new Exception that
 * keeps the original as its inner exception. The only state the methods share is the DAO and the
 * logger.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class StagRateQueryService : IStagRateQueryService
    {
        /// <summary>
        /// One logger per service instance, typed by this class so its entries can be told apart
        /// from those of other services.
        /// </summary>
        AppLogger Applogger = new AppLogger(typeof(StagRateQueryService));
        /// <summary>
        /// Assigned only in the constructor, with no null check; a null DAO shows up on the first
        /// query as a NullReferenceException, which the catch block wraps like any other failure.
        /// </summary>
        private readonly StagRateDao _stagrateDao = null;
        public StagRateQueryService(StagRateDao stagRateDao)
        {
            _stagrateDao = stagRateDao;
        }
        /// <summary>
        /// Filters, sort and paging values go to the DAO untouched, so their ranges and defaults
        /// are whatever the DAO enforces.
        /// </summary>
        public DataSet getstagrateinformation(string feetype, string vehtype, short axlesseats, string carriertype, string commodityclass, 
                                              short yearsinsrvc, string jur, int vehwgt, string feeMonth, string feeYear, int currentindex, 
                                              string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering in StagRateQueryService.getstagrateinformation()");
            DataSet dstagrateinformation = null;
            try
            {
                // totalCount goes to the DAO by ref, so whatever the caller passes in is
                // always overwritten on success. On failure the exception propagates and the
                // caller's value must not be relied on.
                dstagrateinformation = _stagrateDao.getstagrateinformation(feetype, vehtype, axlesseats, carriertype, commodityclass, yearsinsrvc, jur, vehwgt,
                                                                           feeMonth, feeYear, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception se)
            {
                Applogger.fatal("Exception while fetching StagRateQueryService.getstagrateinformation().", se);
                // The original message is appended straight after the closing period with no
                // space, giving text such as "...getstagrateinformation().Timeout". Callers that
                // need the exception type must read InnerException, because the outer type is
                // always plain Exception.
                throw new Exception("Exception while fetching StagRateQueryService.getstagrateinformation()." + se.Message, se);
            }
            Applogger.debug("Exiting StagRateQueryService.getstagrateinformation()");
            return dstagrateinformation;
        }

        /// <summary>
        /// The argument order differs from getstagrateinformation (jur comes first here), so check
        /// the order at call sites when moving code between the two. The fee-effective value is
        /// passed as a string without any parsing or validation.
        /// </summary>
        public StagRateDto getViewdetails(string jur, string irpfeetype, string vehtype, short seats, string carriertype, string commoclass, short year, string feeeffccyymm, int vehwgt)
        {
            Applogger.debug("Entering in StagRateQueryService.getViewdetails()");
            StagRateDto stagratedetails = null;
            try
            {
                stagratedetails = _stagrateDao.getViewdetails(jur, irpfeetype, vehtype, seats, carriertype, commoclass, year, feeeffccyymm, vehwgt);
            }
            catch (Exception se)
            {
                Applogger.fatal("Exception while fetching StagRateQueryService.getViewdetails().", se);
                throw new Exception("Exception while fetching StagRateQueryService.getViewdetails()." + se.Message, se);
            }
            Applogger.debug("Exiting StagRateQueryService.getViewdetails()");
            return stagratedetails;
        }

        /// <summary>
        /// The fee type, carrier type and body type lookups below follow one pattern, each
        /// returning the DAO's list as is, so an empty list and null both reach the caller.
        /// </summary>
        public List<string> getFeeType()
        {
            Applogger.debug("Entering in StagRateQueryService.getFeeType()");
            List<string> strfeetype = null;
            try
            {
                strfeetype = _stagrateDao.getFeeType();
            }
            catch (Exception se)
            {
                Applogger.fatal("Exception while fetching StagRateQueryService.getFeeType().", se);
                throw new Exception("Exception while fetching StagRateQueryService.getFeeType()." + se.Message, se);
            }
            Applogger.debug("Exiting StagRateQueryService.getFeeType()");
            return strfeetype;
        }

        public List<string> getCarrierType()
        {
            Applogger.debug("Entering in StagRateQueryService.getCarrierType()");
            List<string> carriertype = null;
            try
            {
                carriertype = _stagrateDao.getCarrierType();
            }
            catch (Exception se)
            {
                Applogger.fatal("Exception while fetching StagRateQueryService.getCarrierType().", se);
                throw new Exception("Exception while fetching StagRateQueryService.getCarrierType()." + se.Message, se);
            }
            Applogger.debug("Exiting StagRateQueryService.getCarrierType()");
            return carriertype;
        }

        public List<string> getBodyType()
        {
            Applogger.debug("Entering in StagRateQueryService.getBodyType()");
            List<string> vehbodytype = null;
            try
            {
                vehbodytype = _stagrateDao.getBodyType();
            }
            catch (Exception se)
            {
                Applogger.fatal("Exception while fetching StagRateQueryService.getBodyType().", se);
                throw new Exception("Exception while fetching StagRateQueryService.getBodyType()." + se.Message, se);

            }
            Applogger.debug("Exiting StagRateQueryService.getBodyType()");
            return vehbodytype;
        }


        /// <summary>
        /// The log and exception texts here say getLatestStagRateDetails rather than this method's
        /// name, so search for that string when tracing its failures in the logs.
        /// </summary>
        public DataSet getLatestStagRateDetailsForAllJur()
        {
            Applogger.debug("Entering StagRateQueryService.getLatestStagRateDetails()");
            DataSet stagratedetails = null;
            try
            {
                stagratedetails = _stagrateDao.getLatestStagRateDetailsForAllJur();
            }
            catch (Exception e)
            {
                // Unlike the other methods, this one folds the exception into the message string
                // instead of passing it as a separate argument, so the whole exception text, stack
                // trace included, ends up in the log message.
                Applogger.fatal("Exception in  StagRateQueryService.getLatestStagRateDetails():" + e);
                throw new Exception("Exception in  StagRateQueryService.getLatestStagRateDetails():" + e.Message, e);

            }
            Applogger.debug("Exiting  .StagRateQueryServicegetLatestStagRateDetails()");
            return stagratedetails;
        }

    }
}
