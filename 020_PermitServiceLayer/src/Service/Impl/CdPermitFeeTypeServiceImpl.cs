/*
 * Serves fee type maintenance through a DAO taken from odowDaoFactory in the constructor: a paged
 * DataSet query with an optional total count, a standalone count, single-record lookup, list,
 * insert, update, delete and two boolean checks. Reads and the insert call the DAO directly, while
 * update, delete and both checks run inside a ReadCommitted TransactionScope with a 30-minute
 * timeout that is completed only after the DAO returns. Failures are logged as fatal with the
 * inputs and rethrown as BusinessException, except DAO timeouts in the two query methods, which
 * reach the caller through isTimeOut or a count of -1 instead of an exception.
 */
using System;
using System.Data;
using System.Web;

using PermitServiceLayer.Service;
using PermitGenUtil;
using GenUtil.Util;

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using PermitDataLayer.Dao;
using GenDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{    
    public class CdPermitFeeTypeServiceImpl : CdPermitFeeTypeService
    {
        // This is a logger for CdPermitFeeTypeServiceImpl
        private static AppLogger logger = new AppLogger(typeof(CdPermitFeeTypeServiceImpl));
        /// <summary>
        /// Created once per service instance and shared by every method.
        /// </summary>
        PermitDataLayer.Dao.CdPermitFeeTypeDao adao;


        public CdPermitFeeTypeServiceImpl()
        {

            adao = PermitDataLayer.Dao.odowDaoFactory.getCdPermitFeeTypeDao();
        }


        /// <summary>
        /// Returns one page of fee type rows and keeps totalCount in step: the caller passes 0 to
        /// request a fresh count and any other value to reuse it. For example, a first call with
        /// totalCount 0 queries the count (say 250) and writes it back through ref, and the next
        /// page passed 250 skips the count query. On a DAO timeout the method returns null with
        /// isTimeOut true rather than throwing.
        /// </summary>
        public System.Data.DataSet getFeeTypeRecordDS(int pageindex, int pagesize,
                                              string sortexpression, SortDirection direction,
                                              int can, int tin, int usdot, string accname, short suppno, string dba,
                                              string Vinid, string platenbr, string titlenbr, string qType, 
                                              string vehstatus, int invoiceno, out bool isTimeOut,
                                             ref int totalCount, bool isFirstTime, bool viewallrecordinQueue,
                                             List<string> availableQTypes)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.getFeeTypeRecords()");

            // Inputs are gathered only so the failure logs can show them through
            // StringUtil.GiveStringOfParas; totalCount is recorded with its incoming value.
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("pageindex", pageindex);
            paramList.Add("pagesize", pagesize);
            paramList.Add("sortexpression", sortexpression);
            paramList.Add("direction", direction);
            paramList.Add("can", can);
            paramList.Add("tin", tin);
            paramList.Add("usdot", usdot);
            paramList.Add("invoiceno", invoiceno);
            paramList.Add("accname", accname);
            paramList.Add("suppno", suppno);
            paramList.Add("dba", dba);
            paramList.Add("Vinid", Vinid);
            paramList.Add("platenbr", platenbr);
            paramList.Add("titlenbr", titlenbr);
            paramList.Add("qType", qType);
            paramList.Add("vehstatus", vehstatus);
            paramList.Add("totalCount", totalCount);
            paramList.Add("isFirstTime", isFirstTime);
            paramList.Add("viewallrecordinQueue", viewallrecordinQueue);
            paramList.Add("availableQTypes", availableQTypes);


            System.Data.DataSet resultQueueDS = null;
            // An out parameter must be assigned on every path, so it starts false and only the
            // timeout branch sets it.
            isTimeOut = false;
            try
            {

                // Zero means the caller has no count yet, so a count that really is zero is
                // queried again on every call.
                if (totalCount == 0)
                {
                    totalCount = adao.getFeeTypeTableRecordDSCount(accname);
                }

                // The page query is driven by the account name, sort expression, direction, page
                // size and page index.
                resultQueueDS = adao.getFeeTypeTableRecordDS(accname,
                     sortexpression, direction, pagesize, pageindex);

            }
            catch (PermitDataLayer.Dao.DaoException aerpde)
            {
                // If the count succeeded but the page query timed out, totalCount already holds
                // the new count while the returned DataSet stays null.
                if (aerpde.isTimedOut())
                {
                    logger.fatal("Time out Exception at CdPermitFeeTypeServiceImpl.getFeeTypeRecords()" + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + aerpde.Message, aerpde);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at CdPermitFeeTypeServiceImpl.getFeeTypeRecords()" + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + aerpde.Message, aerpde);
                    // Thrown from inside a catch clause, this BusinessException is not caught by
                    // the general catch below and goes straight to the caller.
                    throw new BusinessException("Exception at CdPermitFeeTypeServiceImpl.getFeeTypeRecords() from database : " + aerpde.Message, aerpde);
                }
            }
            catch (Exception ex)
            {

                logger.fatal("Exception while fetching CdPermitFeeTypeServiceImpl.getFeeTypeRecords()" + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);
                // GetBaseException().ToString() puts the innermost exception's type, message and
                // stack trace into the new message.
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.getFeeTypeRecords() from database." + ex.GetBaseException().ToString(), ex);

            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.getFeeTypeRecords()");
            return resultQueueDS;
        }//end of function getFeeTypeRecords

        /// <summary>
        /// Counts fee type rows for the account name through the same DAO count call the paged
        /// query uses, so a caller can fetch the total apart from any page.
        /// </summary>
        public int getFeeTypeRecordDSCount(int can, int tin, int usdot, string accname, short suppno, string dba,
                                            string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue,
                                            List<string> availableQTypes)
        {

            logger.debug("Entering in CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount()");
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("can", can);
            paramList.Add("tin", tin);
            paramList.Add("usdot", usdot);
            paramList.Add("accname", accname);
            paramList.Add("suppno", suppno);
            paramList.Add("dba", dba);
            paramList.Add("Vinid", Vinid);
            paramList.Add("platenbr", platenbr);
            paramList.Add("titlenbr", titlenbr);
            paramList.Add("vehstatus", vehstatus);
            paramList.Add("invoiceno", invoiceno);
            paramList.Add("viewallrecordinQueue", viewallrecordinQueue);
            paramList.Add("availableQTypes", availableQTypes);



            // Stays 0 only when the DAO reports 0; the timeout path sets -1 and other failures
            // throw.
            int totalCount = 0;
            try
            {
                totalCount = adao.getFeeTypeTableRecordDSCount(accname);
            }
            catch (PermitDataLayer.Dao.DaoException aerpde)
            {
                if (aerpde.isTimedOut())
                {
                    logger.fatal("Time out Exception at CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount" + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + aerpde.Message, aerpde);
                    // -1 marks a timeout so the caller can tell it from a real count of zero;
                    // other DAO errors and all non-DAO errors are thrown.
                    totalCount = -1;
                }
                else
                {
                    logger.fatal("Exception at CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount " + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + aerpde.Message, aerpde);
                    throw new BusinessException("Exception at CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount : " + aerpde.Message, aerpde);
                }
            }
            catch (Exception ex)
            {

                logger.fatal("Exception while fetching CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount " + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount from database." + ex.GetBaseException().ToString(), ex);
            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.getFeeTypeRecordDSCount"); return totalCount;
        }

        public bool updatePermitFeeType(List<CdPermitFeeTypeDto> dtoList)
        {

            logger.debug("Entering in CdPermitFeeTypeServiceImpl.updatePermitFeeType()");
            bool isSucess = false;
            try
            {
                // ReadCommitted with a 30-minute limit; TransactionScopeOption.Required joins a
                // surrounding transaction if one exists and otherwise starts a new one.
                System.Transactions.TransactionOptions options = new System.Transactions.TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = TimeSpan.FromMinutes(30);
                using (TransactionScope ts = new TransactionScope(
                       TransactionScopeOption.Required, options))
                {
                    // The DAO's bool is returned unchanged; any exception becomes a
                    // BusinessException.
                    isSucess = adao.updatePermitFeeType(dtoList);
                    // Complete is reached only if the DAO returns; if it throws, disposing the
                    // scope without Complete rolls the work back. Exceptions raised while
                    // disposing the scope, such as an aborted transaction, are also caught below
                    // because the using block sits inside the try.
                    ts.Complete();
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.updatePermitFeeType()" + "-Data[" + StringUtil.InvokeMethods(dtoList) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.updatePermitFeeType() from database." + e.Message, e);
            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.updatePermitFeeType()");
            return isSucess;

        }

        /// <summary>
        /// Looks up one fee type by jurisdiction and fee type code and returns the DAO's result
        /// unchanged; a failure throws instead of returning the initial null.
        /// </summary>
        public CdPermitFeeTypeDto getFeeType(string baseJur, string feeType)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.getFeeType()");

            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("basejur", baseJur);
            paramList.Add("feeType", feeType);

            CdPermitFeeTypeDto dto = null;

            try
            {
                dto = adao.getCdPermitFeeTypeDto(baseJur, feeType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.getFeeType() " + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.getFeeType() from database." + e.Message, e);
            }

            logger.debug("Exiting CdPermitFeeTypeServiceImpl.getFeeType()");

            return dto;
        }

        /// <summary>
        /// Returns true once the DAO insert completes; any failure throws a BusinessException, so a
        /// caller sees either true or an exception.
        /// </summary>
        public bool insertIntoFeeType(CdPermitFeeTypeDto permitfeetypedto)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.insertIntoFeeType()");

            bool isTrue = false;
            try
            {
                // Unlike update and delete, no TransactionScope is opened here around the insert.
                adao.insertCdPermitFeeTypeDto(permitfeetypedto);
                isTrue = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.insertIntoFeeType()" + "-Data[" + StringUtil.InvokeMethods(permitfeetypedto) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.insertIntoFeeType() from database." + e.Message, e);
            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.insertIntoFeeType()");

            return isTrue;
        }

        /// <summary>
        /// Deletes one fee type by jurisdiction and code under the same transaction settings as
        /// updatePermitFeeType, returning the DAO's bool.
        /// </summary>
        public bool deleteFromPermitFeeType(string baseJur, string feeType)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.deleteFromFeeType()");

            bool isTrue = false;
            try
            {
                System.Transactions.TransactionOptions options = new System.Transactions.TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = TimeSpan.FromMinutes(30);
                using (TransactionScope ts = new TransactionScope(
                       TransactionScopeOption.Required, options))
                {
                    isTrue = adao.deleteFromPermitFeeType(baseJur, feeType);
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.deleteFromFeeType()" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.deleteFromFeeType() from database." + e.Message, e);
            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.deleteFromFeeType()");

            return isTrue;

        }

        /// <summary>
        /// Runs the DAO check for the jurisdiction and fee type in the same ReadCommitted,
        /// 30-minute scope as update and delete, and returns its bool.
        /// </summary>
        public bool checkIntoPermitDefFee(string baseJur, string feeType)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee()");

            bool isTrue = false;
            try
            {
                System.Transactions.TransactionOptions options = new System.Transactions.TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = TimeSpan.FromMinutes(30);
                using (TransactionScope ts = new TransactionScope(
                       TransactionScopeOption.Required, options))
                {
                    isTrue = adao.checkIntoPermitDefFee(baseJur, feeType);
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee()" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee() from database." + e.Message, e);
            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee()");
            return isTrue;
        }

        /// <summary>
        /// Same shape as checkIntoPermitDefFee, but keyed on a single fee category value passed to
        /// the DAO's checkIntoPermitSupFee.
        /// </summary>
        public bool checkIntoPermitSupFee(string FeeCategory)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee()");

            bool isTrue = false;
            try
            {
                System.Transactions.TransactionOptions options = new System.Transactions.TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = TimeSpan.FromMinutes(30);
                using (TransactionScope ts = new TransactionScope(
                       TransactionScopeOption.Required, options))
                {
                    isTrue = adao.checkIntoPermitSupFee(FeeCategory);
                    ts.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee()" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee() from database." + e.Message, e);
            }

            logger.debug("Ending of CdPermitFeeTypeServiceImpl.checkIntoPermitDefFee()");
            return isTrue;
        }

        /// <summary>
        /// Lists fee types for a jurisdiction; the empty list created first is replaced by the DAO
        /// result on success and never returned on failure, since failure throws.
        /// </summary>
        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList(string baseJur)
        {
            logger.debug("Entering in CdPermitFeeTypeServiceImpl.getCdPermitFeeTypeDtoList()");
            Dictionary<string, object> paramList = new Dictionary<String, object>();
            paramList.Add("basejur", baseJur);
            List<CdPermitFeeTypeDto> cdPermitFeeTypeDtoList = new List<CdPermitFeeTypeDto>();
            try
            {
                cdPermitFeeTypeDtoList = adao.getCdPermitFeeTypeDtoList(baseJur);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching CdPermitFeeTypeServiceImpl.getCdPermitFeeTypeDtoList() " + "-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching CdPermitFeeTypeServiceImpl.getCdPermitFeeTypeDtoList() from database." + e.Message, e);
            }

            logger.debug("Exiting CdPermitFeeTypeServiceImpl.getCdPermitFeeTypeDtoList()");

            return cdPermitFeeTypeDtoList;
        }
    }
}
