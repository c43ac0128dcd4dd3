/*
 * Wraps the insurance data access object in service methods that log entry and exit, call one DAO
 * operation, and on failure log the error at fatal level with the call's parameters before
 * rethrowing it wrapped. Every method works through the single DAO instance fetched in the
 * constructor; no other state is shared between calls. The update method reads the current record
 * through the service locator, copies it into a history row, and only then updates the live
 * record. The inquiry methods add timeout handling, reporting a timeout through an out flag or a
 * -1 count instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using GenUtil;

/// <summary>
/// This file is used to create database operation service methods for the InsuranceDomain.
/// </summary>

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// This class provide a service implement of InsuranceService used to get data access from the InsuranceDomain.
    /// </summary>
    public class ODInsuranceServiceImpl : ODInsuranceService
    {
        //Insurance data access object.
        private ODInsuranceDao aDao;
        /// <summary>
        /// Default Constructor. Instantiate the aDao.
        /// </summary>
        public ODInsuranceServiceImpl()
        {
            // The DAO is fetched once per service instance and reused by every method below, so
            // each call on this instance goes through the same DAO object.
            aDao = odowDaoFactory.getODInsuranceDao();
        }


        #region ODInsuranceService Members
        /// <summary>
        /// This function is to get the information of the InsuranceDomain.
        /// </summary>
        /// <param name="policyno">Fuzzy policy no to query the InsuranceDomain</param>
        /// <returns>Policy no</returns>
        public ODInsuranceDto getPolicyNo(string policyno)
        {
            logger.debug("Entering ODInsuranceServiceImpl.getPolicyNo()");

            // The parameters are collected before the try block only so that the catch block can
            // include them in the fatal log entry; they are not passed to the DAO.
            Dictionary<string, object> aFlds = new Dictionary<string, object>();
            aFlds.Add("policyno", policyno);
            ODInsuranceDto aPolicyNose = null;
            try
            {
                aPolicyNose = aDao.getPolicyNo(policyno);
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception in fetching ODInsuranceServiceImpl.getPolicyNo()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + daoEx.Message, daoEx);
                // The DAO failure is kept as the inner exception, so callers that catch
                // BusinessException can still reach the original error and its stack trace.
                throw new BusinessException("Exception while ODInsuranceServiceImpl.getPolicyNo() from database." + daoEx.Message, daoEx);
            }
            logger.debug("Ending ODInsuranceServiceImpl.getPolicyNo()");
            return aPolicyNose;
        }

        /// <summary>
        /// This function is to get the information of the InsuranceDomain.
        /// </summary>
        /// <param name="accountno">AccountNbr to query the InsuranceDomain</param>
        /// <returns>Policy no</returns>
        public ODInsuranceDto getInsuranceInfo(int accountno, string policyno, string insType)
        {
            logger.debug("Entering ODInsuranceServiceImpl.getInsuranceInfo()");

            Dictionary<string, object> aFlds = new Dictionary<string, object>();
            aFlds.Add("accountno", accountno);
            aFlds.Add("policyno", policyno);
            aFlds.Add("insType", insType);
            ODInsuranceDto aPolicyNose = null;
            try
            {
                // The result is returned exactly as the DAO gives it; when the DAO throws, nothing
                // is returned because the catch block always rethrows.
                aPolicyNose = aDao.getInsuranceInfo(accountno, policyno, insType);
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception in fetching ODInsuranceServiceImpl.getInsuranceInfo()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + daoEx.Message, daoEx);
                throw new BusinessException("Exception while ODInsuranceServiceImpl.getInsuranceInfo() from database." + daoEx.Message, daoEx);
            }
            logger.debug("Ending ODInsuranceServiceImpl.getInsuranceInfo()");
            return aPolicyNose;
        }

        /// <summary>
        /// This function is to get the information of the InsuranceDomain from INSURANCE table
        /// </summary>
        /// <param name="accountno">AccountNbr to query the InsuranceDomain</param>
        /// <param name="insType">Insurance type</param>
        /// <returns>Policy no</returns>
        public ODInsuranceDto getInsuranceDetail(int accountno, string insType)
        {
            logger.debug("Entering ODInsuranceServiceImpl.getInsuranceDetail()");

            Dictionary<string, object> aFlds = new Dictionary<string, object>();
            aFlds.Add("accountno", accountno);
            aFlds.Add("insType", insType);
            ODInsuranceDto aPolicyNose = null;
            try
            {
                // Unlike getInsuranceInfo, this query takes no policy number, only the account and
                // insurance type.
                aPolicyNose = aDao.getInsuranceDetail(accountno, insType);
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception in fetching ODInsuranceServiceImpl.getInsuranceDetail()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + daoEx.Message, daoEx);
                throw new BusinessException("Exception while ODInsuranceServiceImpl.getInsuranceDetail() from database." + daoEx.Message, daoEx);
            }
            logger.debug("Ending ODInsuranceServiceImpl.getInsuranceDetail()");
            return aPolicyNose;
        }

        /// <summary>
        /// This function is to get the information of the InsuranceDomain.
        /// </summary>
        /// <param name="accountno">AccountNbr to query the InsuranceDomain</param>
        /// <returns>Policy no</returns>
        public ODInsuranceDto[] getInsuranceInfo(int accountno, string policyno)
        {
            logger.debug("Entering ODInsuranceServiceImpl.getInsuranceInfo()");

            Dictionary<string, object> aFlds = new Dictionary<string, object>();
            aFlds.Add("accountno", accountno);
            aFlds.Add("policyno", policyno);            
            ODInsuranceDto[] aPolicyNose = null;
            try
            {
                // This overload drops the insurance type and returns the DAO's array as is.
                aPolicyNose = aDao.getInsuranceInfo(accountno, policyno);
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception in fetching ODInsuranceServiceImpl.getInsuranceInfo()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + daoEx.Message, daoEx);
                throw new BusinessException("Exception while ODInsuranceServiceImpl.getInsuranceInfo() from database." + daoEx.Message, daoEx);
            }
            logger.debug("Ending ODInsuranceServiceImpl.getInsuranceInfo()");
            return aPolicyNose;
        }

        /// <summary>
        /// Archives the currently stored insurance record into the history table before overwriting
        /// it with NewInsuranceDto. No exceptions are caught here, so DAO or lookup failures reach
        /// the caller unwrapped and unlogged.
        /// </summary>
        public void UpdateInsuranceDetails(ODInsuranceDto NewInsuranceDto)
        {
            // The lookup goes through the service locator rather than this instance, keyed by the
            // new DTO's account number and insurance type with an empty policy number argument.
            ODInsuranceDto OldInsuranceDto = odowServiceLocator.getInsuranceService().getInsuranceInfo(
                                                                                                        NewInsuranceDto.getAccountNbr(),
                                                                                                        "",
                                                                                                        NewInsuranceDto.getInsType());
            // When no current record is found, no history row is written and the update below
            // still runs.
            if (OldInsuranceDto != null)
            {
                ODInsuranceHistDto odInsuranceHistDto = null;
                odInsuranceHistDto = new ODInsuranceHistDto();
                odInsuranceHistDto.setAccountNbr(OldInsuranceDto.getAccountNbr());
                odInsuranceHistDto.setAgentTelNo(OldInsuranceDto.getAgentTelNo());
                odInsuranceHistDto.setCertificateM(OldInsuranceDto.getCertificateM());
                odInsuranceHistDto.setComment(OldInsuranceDto.getComment());
                odInsuranceHistDto.setCreateTs(OldInsuranceDto.getCreateTs());
                odInsuranceHistDto.setCreateUserId(OldInsuranceDto.getCreateUserId());
                odInsuranceHistDto.setInsCompany(OldInsuranceDto.getInsCompany());
                odInsuranceHistDto.setInsDueDate(OldInsuranceDto.getInsDueDate());
                odInsuranceHistDto.setInsEffDate(OldInsuranceDto.getInsEffDate());
                odInsuranceHistDto.setInsExpDate(OldInsuranceDto.getInsExpDate());
                odInsuranceHistDto.setInsM(OldInsuranceDto.getInsM());
                odInsuranceHistDto.setInsType(OldInsuranceDto.getInsType());
                odInsuranceHistDto.setLastUpdTs(OldInsuranceDto.getLastUpdTs());
                odInsuranceHistDto.setLastUpdUserId(OldInsuranceDto.getLastUpdUserId());
                odInsuranceHistDto.setPolicyNo(OldInsuranceDto.getPolicyNo());
                odInsuranceHistDto.setPremiumM(OldInsuranceDto.getPremiumM());
                // The history row gets its own id from the DAO instead of reusing the old record's
                // id; all other fields are copied field by field from the current record.
                odInsuranceHistDto.setUid(aDao.getInsuranceUId());

                // The history insert must come before UpdateInsRecord, because after the update
                // the old values are no longer in the live record.
                aDao.insertInsuranceHist(odInsuranceHistDto);
            }
            aDao.UpdateInsRecord(NewInsuranceDto);

        }

        /// <summary>
        /// Inserts a new insurance record; on failure the whole DTO is written to the log through
        /// StringUtil.InvokeMethods instead of through a parameter dictionary.
        /// </summary>
        public void insertInsurance(ODInsuranceDto oDInsuranceDto)
        {
            logger.debug("Entering ODInsuranceServiceImpl.insertInsurance()");
            try
            {
                aDao.insertInsurance(oDInsuranceDto);
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception in ODInsuranceServiceImpl.insertInsurance()" + "-Data[" + StringUtil.InvokeMethods(oDInsuranceDto) + "]" + daoEx.Message, daoEx);
                // This path throws a plain Exception rather than BusinessException, so a caller
                // that catches only BusinessException does not handle it.
                throw new Exception("Exception in ODInsuranceServiceImpl.insertInsurance()" + daoEx.Message, daoEx);
            }
            logger.debug("Exiting ODInsuranceServiceImpl.insertInsurance()");
        }


        /// <summary>
        /// Returns one page of insurance inquiry rows. totalCount is passed by ref so the total is
        /// counted once and carried across page requests, and isTimeOut tells the caller that a
        /// database timeout happened instead of an exception being thrown.
        /// </summary>
        public DataSet getDsDtosForInsuranceInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordsinQueue, List<string> availableQTypes)
        {
            logger.debug("Entering ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry()");

            Dictionary<String, object> aFlds = new Dictionary<String, object>();
            aFlds.Add("pageindex", pageindex);
            aFlds.Add("pagesize", pagesize);
            aFlds.Add("sortexpression", sortexpression);
            aFlds.Add("direction", direction);
            aFlds.Add("can", can);
            aFlds.Add("tin", tin);
            aFlds.Add("usdot", usdot);
            aFlds.Add("invoiceno", invoiceno);
            aFlds.Add("accname", accname);
            aFlds.Add("suppno", suppno);
            aFlds.Add("dba", dba);
            aFlds.Add("Vinid", Vinid);
            aFlds.Add("platenbr", platenbr);
            aFlds.Add("titlenbr", titlenbr);
            aFlds.Add("qType", qType);
            aFlds.Add("vehstatus", vehstatus);
            aFlds.Add("totalCount", totalCount);
            aFlds.Add("isFirstTime", isFirstTime);
            aFlds.Add("viewallrecordsinQueue", viewallrecordsinQueue);
            aFlds.Add("availableQTypes", availableQTypes);
            DataSet aDataSet = null;
            // isTimeOut must be assigned on every path because it is an out parameter, so it
            // starts false and only the timeout branch sets it true.
            isTimeOut = false;
            try
            {
                // Example: the first request passes totalCount 0, so the count query runs and
                // fills it, say with 250; later page requests pass 250 back and skip the count
                // query.
                if (totalCount == 0)
                    totalCount = aDao.getDsDtosForInsuranceCountInquiry(can, accname, dba, Vinid);
                // The page query gets the same four filter values as the count query, plus sort
                // expression, direction, page size and page index.
                aDataSet = aDao.getDsDtosForInsuranceInquiry(can, accname, dba, Vinid, 
                                                             sortexpression, direction, pagesize, 
                                                             pageindex);
            }
            catch (DaoException tEx)
            {
                // The DaoException clause must stay before the general Exception clause; a
                // BusinessException thrown inside it is not caught by the clause that follows.
                if (tEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry() -Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + tEx.Message, tEx);
                    // On timeout the method returns normally with a null DataSet, while totalCount
                    // may already hold a fresh value if the count query succeeded before the page
                    // query timed out.
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry() -Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + tEx.Message, tEx);
                    throw new BusinessException("Exception at ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry() from database : " + tEx.Message, tEx);
                }
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception while fetching ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + daoEx.Message, daoEx);
                // GetBaseException returns the innermost exception, and its ToString adds the type
                // and stack trace to the message, so this text is fuller than the Message used
                // elsewhere in this class.
                throw new BusinessException("Exception while fetching ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry() from database." + daoEx.GetBaseException()?.ToString(), daoEx);
            }
            logger.debug("Exiting ODInsuranceServiceImpl.getDsDtosForInsuranceInquiry()");
            return aDataSet;
        }


        /// <summary>
        /// Counts the inquiry rows for the given filters; a timeout is reported by returning -1
        /// instead of throwing.
        /// </summary>
        public int getDsDtosForInsuranceCountInquiry(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes)
        {
            logger.debug("Entering ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry()");
            Dictionary<String, object> aFlds = new Dictionary<String, object>();
            aFlds.Add("can", can);
            aFlds.Add("tin", tin);
            aFlds.Add("usdot", usdot);
            aFlds.Add("accname", accname);
            aFlds.Add("suppno", suppno);
            aFlds.Add("dba", dba);
            aFlds.Add("Vinid", Vinid);
            aFlds.Add("platenbr", platenbr);
            aFlds.Add("titlenbr", titlenbr);
            aFlds.Add("vehstatus", vehstatus);
            aFlds.Add("invoiceno", invoiceno);
            aFlds.Add("viewallrecordinQueue", viewallrecordinQueue);
            aFlds.Add("availableQTypes", availableQTypes);

            int dtosCount = 0;
            try
            {
                // Only the account number, name, doing business as name and Vinid filters reach
                // the DAO; the remaining parameters appear only in the logged data.
                dtosCount = aDao.getDsDtosForInsuranceCountInquiry(can, accname, dba, Vinid);
            }
            catch (DaoException tEx)
            {
                if (tEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + tEx.Message, tEx);
                    // -1 cannot be a real row count, so callers must check for it before treating
                    // the result as a count.
                    dtosCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + tEx.Message, tEx);
                    throw new BusinessException("Exception at ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry() : " + tEx.Message, tEx);
                }
            }
            catch (Exception daoEx)
            {
                logger.fatal("Exception while fetching ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry()-Data[" + StringUtil.GiveStringOfParas(aFlds) + "]" + daoEx.Message, daoEx);
                // As in the page query, the innermost exception's full text is appended to the
                // message.
                throw new BusinessException("Exception while fetching ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry() from database." + daoEx.GetBaseException()?.ToString(), daoEx);
            }
            logger.debug("Exiting ODInsuranceServiceImpl.getDsDtosForInsuranceCountInquiry()");
            // Returns the DAO's count, or -1 after a timeout.
            return dtosCount;
        }
        #endregion

        /// <summary>
        /// Using AppLogger class to implement the logging function. 
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODInsuranceService));
    }

}
