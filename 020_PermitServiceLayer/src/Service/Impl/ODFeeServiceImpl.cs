/*
 * Puts a service layer over a fee DAO. It computes fee rates for a permit, reads fee rows by type,
 * inserts, updates and deletes rows, moves service effective and expiry dates, and pages DataSets
 * and counts for add and update screens. The constructor takes the DAO from odowDaoFactory once,
 * and every public method passes its work to that DAO. Each method does the same steps: it logs
 * entry, gathers its arguments into a dictionary used only in the failure log, and calls the DAO
 * inside try. On any exception it logs at fatal level and throws a BusinessException that wraps
 * the original. calculateFee first maps the session's permit code to a fee type through
 * getFeesToBeCalculated, then looks up that type's rate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using GenUtil;

namespace PermitServiceLayer.Service.Impl
{
    public class ODFeeServiceImpl : ODFeeService
    {
        #region
        /// <summary>
        /// Assigned only in the constructor, and every public method goes through this single DAO
        /// reference, so changing the data source means changing the constructor.
        /// </summary>
        private ODFeeDao FeeDao;
        /// <summary>
        /// Static, so all instances share one logger; entry and exit messages go to debug, failures
        /// to fatal.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODFeeServiceImpl));
        #endregion

        #region Constructor
        public ODFeeServiceImpl()
        {
            // There is no null check here: if the factory returned null, construction would still
            // succeed, and the first DAO call would throw a NullReferenceException inside a try
            // block, which is then logged and wrapped as a BusinessException.
            FeeDao = odowDaoFactory.getFeeDao();
        }
        #endregion

        /// <summary>
        /// Returns one DTO per fee type that applies to the session's permit code, each carrying
        /// its fee type and the looked-up rate for the given base jurisdiction and effective date.
        /// </summary>
        public ODFeeDto[] calculateFee(SessionContext irpSessionContext, String baseJuris, DateTime effDate)
        {
            logger.debug("Entering in ODFeeServiceImpl.calculateFee()");
            // Used only to build the fatal log text in the catch block; the DAO never receives it.
            Dictionary<String, object> dictionary = new Dictionary<String, object>();
            dictionary.Add("baseJuris", baseJuris);
            dictionary.Add("effDate", effDate);

            List<ODFeeDto> listFee = new List<ODFeeDto>();
            try
            {
                // Read inside the try block, so a failure while getting the permit code is logged
                // and wrapped the same way as a DAO failure.
                ArrayList feesToBeCalculated = getFeesToBeCalculated(irpSessionContext.getPermitCd());
                // getFeesToBeCalculated yields zero or one fee type, so this loop runs at most
                // once and the result holds zero or one DTO.
                for (int i = 0; i < feesToBeCalculated.Count; i++)
                {
                    ODFeeDto odFeeDto = new ODFeeDto();
                    // The list holds strings, so ToString returns the fee type code unchanged, for
                    // example "AOD".
                    odFeeDto.setAdminFeeType(feesToBeCalculated[i].ToString());
                    // A rate is fetched for every fee type. A failure on any of them aborts the
                    // whole calculation.
                    double resultFee = FeeDao.getFeeRate(Convert.ToString(feesToBeCalculated[i]), baseJuris, effDate);
                    // STP, AOD, AOW, EMT and BEX entries all get their looked-up rate copied onto
                    // the DTO.
                    if (StringUtil.equalsIgnoreCaseOr(odFeeDto.getAdminFeeType(), new string[] { "STP", "AOD", "AOW", "EMT", "BEX" }))
                    {
                        // The DTO stays in the list even when this branch is skipped, but every
                        // type that getFeesToBeCalculated can produce is among the five listed, so
                        // for its output this branch always runs.
                        odFeeDto.setAdminFeeM(resultFee);
                    }
                    // The list reaches the caller only if every rate lookup succeeded; the
                    // exception path returns no partial result.
                    listFee.Add(odFeeDto);
                }
            }
            catch (Exception exception)
            {
                // The failure log records both the session context, rendered through
                // StringUtil.InvokeMethods, and the base jurisdiction and date.
                logger.fatal("Exception in fetching ODFeeServiceImpl().calculateFee()-Data[" + StringUtil.InvokeMethods(irpSessionContext) + "," + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                // Callers see only BusinessException; the DAO's exception stays available as the
                // inner exception.
                throw new BusinessException("Exception while fetching ODFeeService.calculateFee() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl().calculateFee() ");

            // A null or unmatched permit code gives an empty array without any DAO call.
            return listFee.ToArray();
        }

        /// <summary>
        /// Maps a permit code to the fee type codes whose rates must be looked up; the if/else
        /// chain returns at most one code.
        /// </summary>
        private ArrayList getFeesToBeCalculated(string permitCD)
        {
            logger.debug("Entering in ODFeeServiceImpl.getFeesToBeCalculated()");
            ArrayList feesToBeCalculated = new ArrayList();

            // With a null permit code no comparison is made and the empty list is returned.
            if (permitCD != null)
            {
                // Each code is compared through StringUtil.equalsIgnoreCaseOr against a
                // one-element array. For example, "OAOD" gives ["AOD"], "OSST" gives ["STP"],
                // "OSBE" gives ["BEX"], and a code not in the chain gives [].
                if (StringUtil.equalsIgnoreCaseOr(permitCD, new string[] { "OAOD" }))
                {
                    feesToBeCalculated.Add("AOD");
                }
                else if (StringUtil.equalsIgnoreCaseOr(permitCD, new string[] { "OAOW" }))
                {
                    feesToBeCalculated.Add("AOW");
                }
                else if (StringUtil.equalsIgnoreCaseOr(permitCD, new string[] { "OSST" }))
                {
                    feesToBeCalculated.Add("STP");
                }
                else if (StringUtil.equalsIgnoreCaseOr(permitCD, new string[] { "OAMT" }))
                {
                    feesToBeCalculated.Add("EMT");
                }
                else if (StringUtil.equalsIgnoreCaseOr(permitCD, new string[] { "OSBE" }))
                {
                    feesToBeCalculated.Add("BEX");
                }
            }
            logger.debug("Ending ODFeeServiceImpl().getFeesToBeCalculated() ");
            // The caller receives a new ArrayList on every call, so adding to it affects nothing
            // else.
            return feesToBeCalculated;
        }

        /// <summary>
        /// method to get fee rate/admin rate for admin fee type.
        /// </summary>
        public double getFeeRate(String feeType, String baseJuris, DateTime effDt)
        {
            // Performs the same DAO lookup that calculateFee makes per fee type, but for one
            // caller-chosen type and with no permit-code mapping.
            logger.debug("Entering in ODFeeServiceImpl.getFeeRate()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("feeType", feeType);
            dictionary.Add("baseJuris", baseJuris);
            dictionary.Add("effDt", effDt);

            // This starting value is never returned on failure, because the catch rethrows; the
            // caller gets either the DAO's rate or a BusinessException.
            double feeRate = 0.0;
            try
            {
                feeRate = FeeDao.getFeeRate(feeType, baseJuris, effDt);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl.getFeeRate()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while fetching ODFeeService.getFeeRate() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl().getFeeRate() ");
            return feeRate;
        }

        /// <summary>
        /// Returns the DAO's rows for a fee type and base jurisdiction, copied into a list this
        /// method creates.
        /// </summary>
        public List<ODFeeDto> getRecordsByFeeType(String feetype, String baseJuris)
        {
            logger.debug("Entering in ODFeeServiceImpl.getRecordsByFeeType()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("feetype", feetype);
            dictionary.Add("baseJuris", baseJuris);

            List<ODFeeDto> resultList = new List<ODFeeDto>();
            try
            {
                // AddRange copies the DAO's elements into resultList, so the caller does not hold
                // the DAO's own collection. A null from the DAO makes AddRange throw
                // ArgumentNullException, which is then wrapped as a BusinessException.
                resultList.AddRange(FeeDao.getRecordsByFeeType(feetype, baseJuris));
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().getRecordsByFeeType()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.getRecordsByFeeType from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.getRecordsByFeeType()");
            return resultList;
        }

        /// <summary>
        /// A pass-through to the DAO insert; when it fails, the whole DTO is written to the fatal
        /// log through StringUtil.InvokeMethods instead of a parameter dictionary.
        /// </summary>
        public void insert(ODFeeDto mcsSrvcFeeDto)
        {
            logger.debug("Entering in ODFeeServiceImpl.insert()");
            try
            {
                FeeDao.insert(mcsSrvcFeeDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().insert()-Data[" + StringUtil.InvokeMethods(mcsSrvcFeeDto) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.insert from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.insert()");
        }

        /// <summary>
        /// A pass-through to the DAO delete, with the same DTO logging on failure as insert.
        /// </summary>
        public void delete(ODFeeDto mcsSrvcFeeDto)
        {
            logger.debug("Entering in ODFeeServiceImpl.delete()");
            try
            {
                FeeDao.delete(mcsSrvcFeeDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().delete()-Data[" + StringUtil.InvokeMethods(mcsSrvcFeeDto) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.delete from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.delete()");
        }
        /// <summary>
        /// Same lookup as getRecordsByFeeType with an added last-update timestamp passed to the
        /// DAO.
        /// </summary>
        public List<ODFeeDto> getRecordsByFeeTypeForUpdate(String feetype, String baseJuris, DateTime lastUpdTs)
        {
            logger.debug("Entering in ODFeeServiceImpl.getRecordsByFeeTypeForUpdate()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("feetype", feetype);
            dictionary.Add("baseJuris", baseJuris);
            dictionary.Add("lastUpdTs", lastUpdTs);

            List<ODFeeDto> resultList = new List<ODFeeDto>();
            try
            {
                // Unlike getRecordsByFeeType, the DAO's list replaces the empty one outright, so
                // the caller gets the DAO's own object, or null if the DAO returns null.
                resultList = FeeDao.getRecordsByFeeTypeForUpdate(feetype, baseJuris, lastUpdTs);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl.getRecordsByFeeTypeForUpdate()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while fetching ODFeeService.getRecordsByFeeTypeForUpdate() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.getRecordsByFeeTypeForUpdate() ");
            return resultList;
        }

        /// <summary>
        /// A pass-through to the DAO update, with the same DTO logging on failure as insert.
        /// </summary>
        public void update(ODFeeDto odFeeDto)
        {
            logger.debug("Entering in ODFeeServiceImpl.update()");
            try
            {
                FeeDao.update(odFeeDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().update()-Data[" + StringUtil.InvokeMethods(odFeeDto) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.update from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.update()");
        }

        /// <summary>
        /// Hands the DTO and the new service effective date to the DAO together.
        /// </summary>
        public void updateSrvEffectiveDate(ODFeeDto odFeeDto, DateTime newSrvcEffDt)
        {
            logger.debug("Entering in ODFeeServiceImpl.updateSrvEffectiveDate()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            // Only the date goes into the dictionary; the DTO is logged separately through
            // InvokeMethods in the catch block.
            dictionary.Add("newSrvcEffDt", newSrvcEffDt);
            try
            {
                FeeDao.updateSrvEffectiveDate(odFeeDto, newSrvcEffDt);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().updateSrvEffectiveDate()-Data[" + StringUtil.InvokeMethods(odFeeDto) + "," + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.updateSrvEffectiveDate() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.updateSrvEffectiveDate()");
        }

        /// <summary>
        /// Hands the DTO and the new service expiry date to the DAO together, logging both on
        /// failure the same way as updateSrvEffectiveDate.
        /// </summary>
        public void updateSrvExpiryDate(ODFeeDto odFeeDto, DateTime newSrvcExpDt)
        {
            logger.debug("Entering in ODFeeServiceImpl.updateSrvExpiryDate()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("newSrvcExpDt", newSrvcExpDt);
            try
            {
                FeeDao.updateSrvExpiryDate(odFeeDto, newSrvcExpDt);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().updateSrvExpiryDate() -Data[" + StringUtil.InvokeMethods(odFeeDto) + "," + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.updateSrvExpiryDate() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.updateSrvExpiryDate()");
        }

        /// <summary>
        /// Returns one page of rows for the add screen and can also fill in the total row count.
        /// The DAO query receives only the paging values, sort settings, accname and dba; the other
        /// filters appear only in the failure log.
        /// </summary>
        public DataSet getDSRecordsByFeeTypeForAdd(Int32 CurrentIndex, Int32 BlockSize, String SortExpression, SortDirection SortDirection, Int32 can, Int32 tin, Int32 usdot, String accname, Int16 suppno,
            String dba, String Vinid, String platenbr, String unitNbr, String qtype, String vehstatus, Int32 invoiceno, out bool isTimeOut, ref Int32 TotalRecordCount, bool isFirstTime, bool viewallrecord
            , List<string> availableQtypes)
        {
            logger.debug("Entering in ODFeeServiceImpl.getDSRecordsByFeeTypeForAdd()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("CurrentIndex", CurrentIndex);
            dictionary.Add("BlockSize", BlockSize);
            dictionary.Add("SortExpression", SortExpression);
            dictionary.Add("SortDirection", SortDirection);
            dictionary.Add("can", can);
            dictionary.Add("tin", tin);
            dictionary.Add("usdot", usdot);
            dictionary.Add("invoiceno", invoiceno);
            dictionary.Add("accname", accname);
            dictionary.Add("suppno", suppno);
            dictionary.Add("dba", dba);
            dictionary.Add("Vinid", Vinid);
            dictionary.Add("platenbr", platenbr);
            dictionary.Add("unitNbr", unitNbr);
            dictionary.Add("qtype", qtype);
            dictionary.Add("vehstatus", vehstatus);
            // Records the incoming count, before it may be replaced below.
            dictionary.Add("TotalRecordCount", TotalRecordCount);
            dictionary.Add("isFirstTime", isFirstTime);
            dictionary.Add("viewallrecord", viewallrecord);
            dictionary.Add("availableQtypes", availableQtypes);

            DataSet ds = null;
            // An out parameter must be assigned before the method returns normally, so it starts
            // false here.
            isTimeOut = false;
            try
            {
                // Because the count is a ref parameter, the caller can keep it between pages. For
                // example, a first call passes 0, the DAO count returns 250 and writes it back;
                // the next page passes 250 and skips the count query. A real total of 0 causes a
                // new count query on every call, and isFirstTime plays no part in this decision.
                if (TotalRecordCount == 0)
                {
                    TotalRecordCount = FeeDao.getDSRecordCountByFeeTypeForAdd(accname, dba);
                }
                // The page is fetched after the count, so when the count query fails, no page
                // query is made.
                ds = FeeDao.getDSRecordsByFeeTypeForAdd(CurrentIndex, BlockSize, SortExpression, SortDirection, accname, dba);
            }
            catch (Exception exception)
            {
                // Any exception sets this flag, not only timeouts. Since out writes straight to
                // the caller's variable, it is already true when the BusinessException reaches the
                // caller.
                isTimeOut = true;
                logger.fatal("Exception in fetching ODFeeServiceImpl().getDSRecordsByFeeTypeForAdd()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.getDSRecordsByFeeTypeForAdd() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.getDSRecordsByFeeTypeForAdd()");
            return ds;
        }

        /// <summary>
        /// Counts the add-screen rows on its own, using the same DAO count that
        /// getDSRecordsByFeeTypeForAdd calls when it receives 0; only accname and dba reach the
        /// DAO.
        /// </summary>
        public int getDSRecordCountByFeeTypeForAdd(Int32 can, Int32 tin, Int32 usdot, String accname, Int16 suppno,
            String dba, String Vinid, String platenbr, String titlenbr, String vehstatus, Int32 invoiceno, bool viewallrecord, List<string> availableQtypes)
        {
            logger.debug("Entering in ODFeeServiceImpl.getDSRecordCountByFeeTypeForAdd()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("can", can);
            dictionary.Add("tin", tin);
            dictionary.Add("usdot", usdot);
            dictionary.Add("accname", accname);
            dictionary.Add("suppno", suppno);
            dictionary.Add("dba", dba);
            dictionary.Add("Vinid", Vinid);
            dictionary.Add("platenbr", platenbr);
            dictionary.Add("titlenbr", titlenbr);
            dictionary.Add("vehstatus", vehstatus);
            dictionary.Add("invoiceno", invoiceno);
            dictionary.Add("viewallrecord", viewallrecord);
            dictionary.Add("availableQtypes", availableQtypes);

            int TotalRecordCount = 0;
            try
            {
                // The local starts at 0, but it is returned only after the DAO succeeds.
                TotalRecordCount = FeeDao.getDSRecordCountByFeeTypeForAdd(accname, dba);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl.getDSRecordCountByFeeTypeForAdd() -Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.getDSRecordCountByFeeTypeForAdd() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.getDSRecordCountByFeeTypeForAdd()");
            return TotalRecordCount;
        }

        /// <summary>
        /// The update-screen counterpart of getDSRecordsByFeeTypeForAdd, with the same paging,
        /// count caching and isTimeOut behaviour, except that Vinid is also passed to the DAO.
        /// </summary>
        public DataSet getDSRecordsByFeeTypeForUpdate(Int32 CurrentIndex, Int32 BlockSize, String SortExpression, SortDirection SortDirection, Int32 can, Int32 tin, Int32 usdot, String accname, Int16 suppno,
            String dba, String Vinid, String platenbr, String unitNbr, String qtype, String vehstatus, Int32 invoiceno, out bool isTimeOut, ref Int32 TotalRecordCount, bool isFirstTime, bool viewallrecord, List<string> availableQtypes)
        {
            logger.debug("Entering in ODFeeServiceImpl.getDSRecordsByFeeTypeForUpdate()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("CurrentIndex", CurrentIndex);
            dictionary.Add("BlockSize", BlockSize);
            dictionary.Add("SortExpression", SortExpression);
            dictionary.Add("SortDirection", SortDirection);
            dictionary.Add("can", can);
            dictionary.Add("tin", tin);
            dictionary.Add("usdot", usdot);
            dictionary.Add("invoiceno", invoiceno);
            dictionary.Add("accname", accname);
            dictionary.Add("suppno", suppno);
            dictionary.Add("dba", dba);
            dictionary.Add("Vinid", Vinid);
            dictionary.Add("platenbr", platenbr);
            dictionary.Add("unitNbr", unitNbr);
            dictionary.Add("qtype", qtype);
            dictionary.Add("vehstatus", vehstatus);
            dictionary.Add("TotalRecordCount", TotalRecordCount);
            dictionary.Add("isFirstTime", isFirstTime);
            dictionary.Add("viewallrecord", viewallrecord);
            dictionary.Add("availableQtypes", availableQtypes);

            
            DataSet ds = null;
            isTimeOut = false;
            try
            {
                if (TotalRecordCount == 0)
                {
                    // Runs only when the caller passes 0. It takes the same accname, dba and Vinid
                    // filters as the page query below, so that the count and the page describe the
                    // same rows.
                    TotalRecordCount = FeeDao.getDSRecordCountByFeeTypeForUpdate(accname, dba, Vinid);
                }
                // Receives paging, sort settings, accname, dba and Vinid; the other filters appear
                // only in the failure log.
                ds = FeeDao.getDSRecordsByFeeTypeForUpdate(CurrentIndex, BlockSize, SortExpression, SortDirection, accname, dba, Vinid);
            }
            catch (Exception exception)
            {
                // Set for any exception, and visible to the caller along with the rethrown
                // BusinessException.
                isTimeOut = true;
                logger.fatal("Exception in fetching ODFeeServiceImpl.getDSRecordsByFeeTypeForUpdate()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.getDSRecordsByFeeTypeForUpdate() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.getDSRecordsByFeeTypeForUpdate()");
            return ds;
        }

        /// <summary>
        /// Counts the update-screen rows on its own, passing accname, dba and Vinid to the same DAO
        /// count that getDSRecordsByFeeTypeForUpdate uses.
        /// </summary>
        public int getDSRecordCountByFeeTypeForUpdate(Int32 can, Int32 tin, Int32 usdot, String accname, Int16 suppno,
            String dba, String Vinid, String platenbr, String titlenbr, String vehstatus, Int32 invoiceno, bool viewallrecord, List<string> availableQtypes)
        {
            logger.debug("Entering in ODFeeServiceImpl.getDSRecordCountByFeeTypeForUpdate()");
            Dictionary<String, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("can", can);
            dictionary.Add("tin", tin);
            dictionary.Add("usdot", usdot);
            dictionary.Add("accname", accname);
            dictionary.Add("suppno", suppno);
            dictionary.Add("dba", dba);
            dictionary.Add("Vinid", Vinid);
            dictionary.Add("platenbr", platenbr);
            dictionary.Add("titlenbr", titlenbr);
            dictionary.Add("vehstatus", vehstatus);
            dictionary.Add("invoiceno", invoiceno);
            dictionary.Add("viewallrecord", viewallrecord);
            dictionary.Add("availableQtypes", availableQtypes);

            int TotalRecordCount = 0;
            try
            {
                // Returned only when this call succeeds; otherwise the caller gets a
                // BusinessException.
                TotalRecordCount = FeeDao.getDSRecordCountByFeeTypeForUpdate(accname, dba, Vinid);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in fetching ODFeeServiceImpl().getDSRecordCountByFeeTypeForUpdate()-Data[" + StringUtil.GiveStringOfParas(dictionary) + "]" + exception.Message, exception);
                throw new BusinessException("Exception while ODFeeServiceImpl.getDSRecordCountByFeeTypeForUpdate() from database." + exception.Message, exception);
            }
            logger.debug("Ending ODFeeServiceImpl.getDSRecordCountByFeeTypeForUpdate()");
            return TotalRecordCount;
        }
    }
}
