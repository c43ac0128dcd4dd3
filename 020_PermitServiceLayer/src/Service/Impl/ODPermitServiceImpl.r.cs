/*
 * Service-layer permit lookups that pass their arguments to permitDao and turn its failures into
 * BusinessException for callers. The inquiry methods deserialize the first string in
 * availableQTypes into a PermitInquiryVO, convert its dates, dimensions and locations into DAO
 * arguments, and map comparison codes to symbols through getOperatorFromCode. The paged methods
 * that take totalCount by ref run their count query only while it is zero, then fetch the
 * requested page. Every method keeps a dictionary of its inputs that is written to the log on
 * failure. Methods that catch DaoException separately report a timeout as -1 or through an
 * isTimeOut flag, and the rest wrap every exception.
 */
using System;
using PermitDataLayer.Dao;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Util;
using PermitGenUtil.Util;
using System.Web.UI;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using GenServiceLayer;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl : ODPermitService
    {
        /// <summary>
        /// Counts the permits that match the inquiry filters. It returns the DAO count, or -1 when
        /// the DAO reports a timeout, and any other failure is logged and thrown as
        /// BusinessException.
        /// </summary>
        public int getPermitDtosCountForInquiry(int can, int tin, int usdot
        , string accname, short suppno, string dba, string Vinid, string platenbr
        , string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue,
        List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDtosCountForInquiry()");

            // The dictionary is filled up front only so a failure log can show the call's inputs.
            // None of it is sent to the DAO.
            var data = new Dictionary<string, object>();
            data.Add("can", can);
            data.Add("tin", tin);
            data.Add("usdot", usdot);
            data.Add("accname", accname);
            data.Add("suppno", suppno);
            data.Add("dba", dba);
            data.Add("Vinid", Vinid);
            data.Add("platenbr", platenbr);
            data.Add("titlenbr", titlenbr);
            data.Add("vehstatus", vehstatus);
            data.Add("invoiceno", invoiceno);
            data.Add("viewallrecordinQueue", viewallrecordinQueue);
            data.Add("availableQTypes", availableQTypes);

            int retVal = 0;

            // These defaults reach the DAO unchanged when availableQTypes is empty or
            // deserialization yields null: zero for numbers and empty strings for text, dates and
            // operators.
            var permitVO = (PermitInquiryVO)null;
            var accountNbr = 0;
            var permitstartdt = "";
            var permitenddt = "";
            var loadcode = "";
            var height = 0.0;
            var heightoperator = "";
            var width = 0.0;
            var widthoperator = "";
            var length = 0.0;
            var lengthoperator = "";
            var weight = 0.0;
            var frontoverhangoverall = 0.0;
            var frontoverhangoperator = "";
            var rareoverhangoverall = 0.0;
            var rareoverhangoperator = "";
            var vinid = "";
            var unitnbr = "";
            var vehplatenbr = "";
            var fromoroutofstateplatelocation = "";
            var tooroutofstateplatelocation = "";

            try
            {
                // Only the first entry of availableQTypes is read, as a serialized
                // PermitInquiryVO. A null list throws NullReferenceException here, which the
                // general catch below turns into a BusinessException.
                if (availableQTypes.Count > 0)
                {
                    // The target type comes from a throwaway PermitInquiryVO instance. The result
                    // is cast directly, so a non-null object of another type throws
                    // InvalidCastException, which is also caught by the general handler.
                    permitVO = (PermitInquiryVO)OdowUtil.InvokeMethodsToDeserialize(availableQTypes[0], new PermitInquiryVO().GetType());
                    if (permitVO != null)
                    {
                        accountNbr = permitVO.AccountNbr;
                        // DateTime.MinValue marks an unset date and becomes an empty string. Any
                        // other date is formatted with ToString(), which follows the current
                        // culture.
                        permitstartdt = permitVO.PermitStartDt == DateTime.MinValue ? "" : permitVO.PermitStartDt.ToString();
                        permitenddt = permitVO.PermitEndDt == DateTime.MinValue ? "" : permitVO.PermitEndDt.ToString();
                        loadcode = permitVO.LoadCode;
                        length = permitVO.Length;
                        height = permitVO.Height;
                        width = permitVO.Width;
                        // Operator codes become comparison symbols here, for example "GE" becomes
                        // ">=". A null or unrecognised code becomes an empty string.
                        heightoperator = getOperatorFromCode(permitVO.HeightOperator);
                        widthoperator = getOperatorFromCode(permitVO.WidthOperator);
                        lengthoperator = getOperatorFromCode(permitVO.LengthOperator);
                        weight = permitVO.GrossWeight;
                        frontoverhangoperator = getOperatorFromCode(permitVO.FrontOverHangOperator);
                        rareoverhangoperator = getOperatorFromCode(permitVO.RearOverHangOperator);
                        frontoverhangoverall = permitVO.FrontOverHang;
                        rareoverhangoverall = permitVO.RearOverHang;
                        vinid = permitVO.VinId;
                        unitnbr = permitVO.UnitNbr;
                        vehplatenbr = permitVO.PlateNbr;
                        fromoroutofstateplatelocation = permitVO.From;
                        tooroutofstateplatelocation = permitVO.To;
                    }
                }


                // The DAO receives both the direct arguments Vinid and platenbr and the VO's vinid
                // and vehplatenbr as separate parameters. tin is sent as text, so 0 becomes "0".
                retVal = permitDao.getPermitDtosCountForInquiry(can, accountNbr, tin.ToString(), platenbr, invoiceno, usdot, Vinid, accname, vehstatus, dba, permitstartdt, permitenddt, loadcode, length, height, width, weight, heightoperator, widthoperator, lengthoperator, frontoverhangoverall, rareoverhangoverall, frontoverhangoperator, rareoverhangoperator, vinid, unitnbr, vehplatenbr, fromoroutofstateplatelocation, tooroutofstateplatelocation);
            }
            catch (DaoException daoEx)
            {
                // A timed-out DaoException becomes the -1 result, so the caller can tell a timeout
                // apart from a real count of zero. The BusinessException thrown in the else branch
                // is not caught by the catch (Exception) below, because catch clauses of one try
                // do not handle exceptions raised inside one another.
                if (daoEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODPermitServiceImpl.getPermitDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    retVal = -1;
                }
                else
                {
                    logger.fatal("Exception at ODPermitServiceImpl.getPermitDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    throw new BusinessException("Exception at ODPermitServiceImpl.getPermitDtosCountForInquiry() : " + daoEx.Message, daoEx);
                }
            }
            catch (Exception ex)
            {
                // This handler catches everything else, including deserialization and cast
                // failures. The thrown message appends GetBaseException() so the innermost cause
                // is shown.
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDtosCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDtosCountForInquiry() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitDtosCountForInquiry()");

            return retVal;
        }

        /// <summary>
        /// Returns one page of inquiry results as a DataSet and keeps totalCount current for the
        /// caller. On a DAO timeout it returns null with isTimeOut set to true instead of throwing.
        /// Its filter preparation repeats getPermitDtosCountForInquiry, so a change to how the VO
        /// is mapped has to be made in both methods to keep counts and pages consistent.
        /// </summary>
        public DataSet getDsPermitDtosForInquiry(int pageindex, int pagesize
        , string sortexpression, SortDirection direction, int can, int tin, int usdot
        , string accname, short suppno, string dba, string Vinid, string platenbr
        , string titlenbr, string unitNbr, string vehstatus, int invoiceno, out bool isTimeOut
        , ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes, short permtiMm)
        {
            logger.debug("Entering OdPermitServiceImpl.getDsPermitDtosForInquiry()");
            var data = new Dictionary<string, object>();
            data.Add("pageindex", pageindex);
            data.Add("pagesize", pagesize);
            data.Add("sortexpression", sortexpression);
            data.Add("direction", direction);
            data.Add("can", can);
            data.Add("tin", tin);
            data.Add("usdot", usdot);
            data.Add("invoiceno", invoiceno);
            data.Add("accname", accname);
            data.Add("suppno", suppno);
            data.Add("dba", dba);
            data.Add("Vinid", Vinid);
            data.Add("platenbr", platenbr);
            data.Add("titlenbr", titlenbr);
            data.Add("unitNbr", unitNbr);
            data.Add("vehstatus", vehstatus);
            // This logs totalCount as it was on entry, before the count query below may replace
            // it.
            data.Add("totalCount", totalCount);
            data.Add("isFirstTime", isFirstTime);
            data.Add("viewallrecordinQueue", viewallrecordinQueue);
            data.Add("availableQTypes", availableQTypes);

            DataSet ds = null;
            // isTimeOut is assigned before the try so the out parameter holds a value on every
            // path that returns normally.
            isTimeOut = false;

            var permitVO = (PermitInquiryVO)null;

            var accountNbr = 0;
            var permitstartdt = "";
            var permitenddt = "";
            var loadcode = "";
            var height = 0.0;
            var width = 0.0;
            var length = 0.0;
            var weight = 0.0;
            var frontoverhangoverall = 0.0;
            var rareoverhangoverall = 0.0;
            var heightoperator = "";
            var widthoperator = "";
            var lengthoperator = "";
            var frontoverhangoperator = "";
            var rareoverhangoperator = "";
            var vinid = "";
            var unitnb = "";
            var vehplatenbr = "";
            var fromoroutofstateplatelocation = "";
            var tooroutofstateplatelocation = "";

            try
            {
                if(availableQTypes.Count > 0)
                {
                    permitVO = (PermitInquiryVO)OdowUtil.InvokeMethodsToDeserialize(availableQTypes[0], new PermitInquiryVO().GetType());
                }
                // This check sits outside the Count test but behaves the same way, because
                // permitVO stays null unless the first entry deserializes.
                if(permitVO != null)
                {
                    accountNbr = permitVO.AccountNbr;
                    permitstartdt = permitVO.PermitStartDt == DateTime.MinValue ? "" :
                       permitVO.PermitStartDt.ToString();
                    permitenddt = permitVO.PermitEndDt == DateTime.MinValue ? "" :
                    permitVO.PermitEndDt.ToString(); ;
                    loadcode = permitVO.LoadCode;
                    length = permitVO.Length;
                    height = permitVO.Height;
                    width = permitVO.Width;
                    weight = permitVO.GrossWeight;
                    heightoperator = getOperatorFromCode(permitVO.HeightOperator);
                    widthoperator = getOperatorFromCode(permitVO.WidthOperator);
                    lengthoperator = getOperatorFromCode(permitVO.LengthOperator);
                    frontoverhangoperator = getOperatorFromCode(permitVO.FrontOverHangOperator);
                    rareoverhangoperator = getOperatorFromCode(permitVO.RearOverHangOperator);
                    frontoverhangoverall = permitVO.FrontOverHang;
                    rareoverhangoverall = permitVO.RearOverHang;
                    vinid = permitVO.VinId;
                    unitnb = permitVO.UnitNbr;
                    vehplatenbr = permitVO.PlateNbr;
                    fromoroutofstateplatelocation = permitVO.From;
                    tooroutofstateplatelocation = permitVO.To;
                }

                // The count runs only when the caller passes zero, so later page requests can hand
                // the known total back and skip that query. For example, a first call with
                // totalCount 0 sets it to 57, and a next-page call passing 57 goes straight to the
                // page fetch. A real total of zero is recounted on every call.
                if (totalCount == 0)
                {
                    totalCount = permitDao.getPermitDtosCountForInquiry(can, accountNbr, tin.ToString(), platenbr, invoiceno, usdot, Vinid
                       , accname, vehstatus, dba, permitstartdt, permitenddt, loadcode
                       , length, height, width, weight, heightoperator, widthoperator, lengthoperator
                       , frontoverhangoverall, rareoverhangoverall, frontoverhangoperator, rareoverhangoperator
                       , vinid, unitnb, vehplatenbr, fromoroutofstateplatelocation, tooroutofstateplatelocation);
                }

                // The sort and paging values go straight to the DAO, and no range check on page
                // index or page size happens in this method.
                ds = permitDao.getDsPermitDtosForInquiry(can, accountNbr, tin.ToString()
                        , platenbr, invoiceno, usdot, Vinid, accname, vehstatus, dba
                        , sortexpression, direction, pagesize, pageindex
                        , permitstartdt, permitenddt, loadcode, length, height, width, weight
                        , heightoperator, widthoperator, lengthoperator, frontoverhangoverall, rareoverhangoverall
                        , frontoverhangoperator, rareoverhangoperator, vinid, unitnb, vehplatenbr
                        , fromoroutofstateplatelocation, tooroutofstateplatelocation);
            }
            catch (DaoException daoEx)
            {
                // If the count succeeded and only the page fetch timed out, totalCount keeps its
                // new value while ds stays null. Callers should check isTimeOut before reading
                // either value.
                if (daoEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdPermitServiceImpl.getDsPermitDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);

                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at OdPermitServiceImpl.getDsPermitDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    throw new BusinessException("Exception at OdPermitServiceImpl.getDsPermitDtosForInquiry()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdPermitServiceImpl.getDsPermitDtosForInquiry()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching OdPermitServiceImpl.getDsPermitDtosForInquiry() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting OdPermitServiceImpl.getDsPermitDtosForInquiry()");

            return ds;
        }
        
        /// <summary>
        /// Maps an operator code to its comparison symbol: E to "=", LT to "&lt;", LE to "&lt;=",
        /// GT to "&gt;" and GE to "&gt;=". Matching is exact and case-sensitive, so "ge" or a null
        /// code falls through every case and yields an empty string.
        /// </summary>
        private string getOperatorFromCode(string Code)
        {
            var retValue = "";
            switch (Code)
            {
                case "E":
                    retValue = "=";
                    break;
                case "LT":
                    retValue = "<";
                    break;
                case "LE":
                    retValue = "<=";
                    break;
                case "GT":
                    retValue = ">";
                    break;
                case "GE":
                    retValue = ">=";
                    break;
            }
            return retValue;
        }
        /// <summary>
        /// Fetches one permit by account, permit code, year and sequence number. Every exception,
        /// timeouts included, is logged and rethrown as BusinessException, and whatever the DAO
        /// returns, null included, is passed back unchanged. permitMm reaches the DAO but is not in
        /// the logged dictionary.
        /// </summary>
        public ODPermitDto getPermitDto(int accountNo, string permitCode
                   , int year, int seqNo, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDto()");
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitCode", permitCode);
            data.Add("year", year);
            data.Add("seqNo", seqNo);

            ODPermitDto permitDto = null;
            try
            {
                permitDto = permitDao.getPermitDto(accountNo, permitCode, year, seqNo, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDto()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDto() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitDto()");

            return permitDto;
        }
        /// <summary>
        /// Looks up a permit by its permit number within an account. Error handling matches
        /// getPermitDto, with no separate timeout case.
        /// </summary>
        public ODPermitDto getPermitDtoByPermitNbr(int accountNo
            , string permitNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDtoByPermitNbr()");
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitNbr", permitNbr);

            ODPermitDto permitDto = null;
            try
            {
                permitDto = permitDao.getPermitDtoByPermitNbr(accountNo, permitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDtoByPermitNbr() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDtoByPermitNbr() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitDtoByPermitNbr()");

            return permitDto;
        }

        /// <summary>
        /// Fetches the permit record for amendment, keyed by supNbr in addition to the four keys
        /// used by getPermitDto. All five keys are logged on failure.
        /// </summary>
        public ODPermitDto getPermitDtoForAmend(int accountNo, string permitCode
          , int year, int seqNo, int supNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDtoForAmend()");
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitCode", permitCode);
            data.Add("year", year);
            data.Add("seqNo", seqNo);
            data.Add("supNbr", supNbr);

            ODPermitDto permitDto = null;
            try
            {
                permitDto = permitDao.getPermitDtoForAmend(accountNo, permitCode, year, seqNo, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDtoForAmend()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDtoForAmend() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitDtoForAmend()");

            return permitDto;
        }
        /// <summary>
        /// Returns the permits the DAO selects for an amendment by account, year and permit number.
        /// The log dictionary is built only inside the catch, so a successful call does no extra
        /// work for it.
        /// </summary>
        public List<ODPermitDto> getDtoForAmendProcess(int accountNo, int permitYear, string permitNo, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getDtoForAmendProcess()");
            List<ODPermitDto> permitDto = null;
            try
            {
                permitDto = permitDao.getDtoForAmendProcess(accountNo, permitYear, permitNo, permitMm);
            }
            catch (Exception ex)
            {
                var data = new Dictionary<string, object>();
                data.Add("accountNo", accountNo);
                data.Add("permitYear", permitYear);
                data.Add("permitNo", permitNo);
                logger.fatal("Exception while fetching ODPermitServiceImpl.getDtoForAmendProcess() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDtoForAmendProcess() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getDtoForAmendProcess()");

            return permitDto;
        }
        /// <summary>
        /// This overload also passes currentDate and regName to the DAO and logs them on failure.
        /// Its error handling is the same as the other overload's.
        /// </summary>
        public List<ODPermitDto> getDtoForAmendProcess(int accountNo, int permitYear, string permitNo, DateTime currentDate, string regName, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getDtoForAmendProcess()");
            List<ODPermitDto> permitDto = null;
            try
            {
                permitDto = permitDao.getDtoForAmendProcess(accountNo, permitYear, permitNo, currentDate, regName, permitMm);
            }
            catch (Exception ex)
            {
                var data = new Dictionary<string, object>();
                data.Add("accountNo", accountNo);
                data.Add("permitYear", permitYear);
                data.Add("permitNo", permitNo);
                data.Add("currentDate", currentDate);
                data.Add("regName", regName);
                logger.fatal("Exception while fetching ODPermitServiceImpl.getDtoForAmendProcess() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDtoForAmendProcess() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getDtoForAmendProcess()");

            return permitDto;
        }
        /// <summary>
        /// Returns the permit years the DAO reports for an account. Any failure is logged with the
        /// account number and rethrown as BusinessException.
        /// </summary>
        public int[] searchUniquepPermitYears(int accountNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.searchUniquepPermitYears()");
            var data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            int[] retVal = null;
            try
            {
                retVal = permitDao.searchUniquepPermitYears(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.searchUniquepPermitYears()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception in ODPermitServiceImpl.searchUniquepPermitYears():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.searchUniquepPermitYears()");
            return retVal;
        }
        /// <summary>
        /// Fetches one permit history record identified by the permit keys plus the permitts
        /// timestamp. year is a short here, while getPermitDto takes an int.
        /// </summary>
        public ODPermitHistDto getPermitHistDto(int accountNo, string permitCode
                   , short year, int seqNo, DateTime permitts, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitHistDto()");
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitCode", permitCode);
            data.Add("year", year);
            data.Add("seqNo", seqNo);
            data.Add("permitts", permitts);

            ODPermitHistDto permitHistDto = null;
            try
            {
                permitHistDto = permitDao.getPermitHistDto(accountNo, permitCode, year, seqNo, permitts, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitHistDto() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitHistDto() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitHistDto()");

            return permitHistDto;
        }
        /// <summary>
        /// Returns the history records for a permit. The logged keys use the names ACCOUNT_NBR,
        /// PERMIT_CD, PERMIT_CCYY and SEQ_NBR in place of the parameter names.
        /// </summary>
        public List<ODPermitHistDto> getPermitHistDtos(int accountNo, string permitCode
                   , short year, int seqNo, short permitMm, short supNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitHistDtos()");
            var data = new Dictionary<string, object>();
            data.Add("ACCOUNT_NBR", accountNo);
            data.Add("PERMIT_CD", permitCode);
            data.Add("PERMIT_CCYY", year);
            data.Add("SEQ_NBR", seqNo);
            data.Add("supNbr", supNbr);
            data.Add("permitMm", permitMm);

            // The empty list is replaced by the DAO's result. Because every exception is rethrown,
            // callers receive exactly what the DAO returned, null included.
            List<ODPermitHistDto> permitHistDtos = new List<ODPermitHistDto>(); ;
            try
            {
                permitHistDtos = permitDao.getPermitHistDtos(accountNo, permitCode, year, seqNo, permitMm, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitHistDtos() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitHistDtos() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitHistDtos()");

            return permitHistDtos;
        }
        /// <summary>
        /// Returns the reprint-permit rows for one page. totalCount is passed by ref to the DAO, so
        /// any total it writes reaches the caller. Unlike the inquiry methods, this method never
        /// tests totalCount itself.
        /// </summary>
        public DataSet getDSForReprintPermit(int accountNo, short permitYear
                   , string permitVceType, string permitVceNo, int supNbr, string legalName
                   , DateTime issueDate, string original, int navigateTo, string sortExp
                   , SortDirection sortDir, ref int totalCount, short permitMm, out bool isTimeOut)
        {
            logger.debug("Entering OdPermitServiceImpl.getDSForReprintPermit()");
            var data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("permitYear", permitYear);
            data.Add("permitVceType", permitVceType);
            data.Add("permitVceNo", permitVceNo);
            data.Add("legalName", legalName);
            data.Add("original", original);
            data.Add("navigateTo", navigateTo);
            data.Add("sortExp", sortExp);
            data.Add("sortDir", sortDir);
            data.Add("totalCount", totalCount);
            data.Add("permitMm", permitMm);
            data.Add("SUP_NBR", supNbr);
            data.Add("PERMIT_ISSUE_TS", issueDate);


            // Starts as an empty DataSet rather than null. If the call times out,
            // this empty set is what gets returned.
            DataSet ds = new DataSet();
            isTimeOut = false;
            try
            {
                ds = permitDao.getDSForReprintPermit(accountNo, permitYear, permitVceType, permitVceNo
                       , supNbr, legalName, issueDate, original, navigateTo, sortExp, sortDir, ref totalCount, permitMm);
            }
            catch (DaoException daoEx)
            {
                // On a timeout, isTimeOut becomes true and ds stays the empty
                // DataSet created above. Any other DaoException is logged and
                // rethrown as a BusinessException.
                if (daoEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdPermitServiceImpl.getDSForReprintPermit() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);

                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at OdPermitServiceImpl.getDSForReprintPermit() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    throw new BusinessException("Exception at OdPermitServiceImpl.getDSForReprintPermit() from database : " + daoEx.Message, daoEx);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdPermitServiceImpl.getDSForReprintPermit() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching OdPermitServiceImpl.getDSForReprintPermit() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting OdPermitServiceImpl.getDSForReprintPermit()");
            return ds;
        }

        /// <summary>
        /// Pages the bridge-analysis reprint results. Of the filter arguments, only can, suppno,
        /// invoiceno (sent as decimal text) and permitMm reach the DAO, together with the sort and
        /// paging values. As in getDsPermitDtosForInquiry, a timeout returns null with isTimeOut
        /// set to true.
        /// </summary>
        public DataSet getDSForReprintBridgeAnalysis(int pageindex, int pagesize
                   , string sortexpression, SortDirection direction, int can, int tin, int usdot
                   , string accname, short suppno, string dba, string Vinid, string platenbr
                   , string titlenbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut
                   , ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering OdPermitServiceImpl.getDSForReprintBridgeAnalysis()");
            var data = new Dictionary<string, object>();
            data.Add("pageindex", pageindex);
            data.Add("pagesize", pagesize);
            data.Add("sortexpression", sortexpression);
            data.Add("direction", direction);
            data.Add("can", can);
            data.Add("tin", tin);
            data.Add("usdot", usdot);
            data.Add("invoiceno", invoiceno);
            data.Add("accname", accname);
            data.Add("suppno", suppno);
            data.Add("dba", dba);
            data.Add("Vinid", Vinid);
            data.Add("platenbr", platenbr);
            data.Add("titlenbr", titlenbr);
            data.Add("qType", qType);
            data.Add("vehstatus", vehstatus);
            data.Add("totalCount", totalCount);
            data.Add("isFirstTime", isFirstTime);
            data.Add("viewallrecordinQueue", viewallrecordinQueue);
            data.Add("availableQTypes", availableQTypes);
            DataSet ds = null;
            isTimeOut = false;
            try
            {
                // A nonzero total from the caller skips the count query. A caller that changes
                // filters therefore has to pass zero again to get a fresh total.
                if (totalCount == 0)
                {
                    totalCount = permitDao.getDSForReprintBridgeAnalysisCount(can, suppno, invoiceno.ToString(), permitMm);
                }
                ds = permitDao.getDSForReprintBridgeAnalysis(can, suppno,
                invoiceno.ToString(), sortexpression, direction, pagesize, pageindex, permitMm);
            }
            catch (DaoException daoEx)
            {
                if (daoEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdPermitServiceImpl.getDSForReprintBridgeAnalysis() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);

                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at OdPermitServiceImpl.getDSForReprintBridgeAnalysis() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    throw new BusinessException("Exception at OdPermitServiceImpl.getDSForReprintBridgeAnalysis() from database : " + daoEx.Message, daoEx);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching OdPermitServiceImpl.getDSForReprintBridgeAnalysis() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching OdPermitServiceImpl.getDSForReprintBridgeAnalysis() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting OdPermitServiceImpl.getDSForReprintBridgeAnalysis()");

            return ds;
        }
        /// <summary>
        /// Returns the permit array the DAO gives for the account, year, permit type, regName and
        /// permitMm. Failures of any kind are logged with all five inputs and rethrown as
        /// BusinessException.
        /// </summary>
        public ODPermitDto[] getDtoForMaxYear(int accountNbr, Int16 permityear, String permittype,
            String regName, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getDtoForMaxYear()");
            var data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permityear", permityear);
            data.Add("permittype", permittype);
            data.Add("regName", regName);
            data.Add("permitMm", permitMm);
            ODPermitDto[] odPermitDtoS = null;
            try
            {
                odPermitDtoS = permitDao.getDtoForMaxYear(accountNbr, permityear, permittype, regName, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getDtoForMaxYear() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDtoForMaxYear() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getDtoForMaxYear()");

            return odPermitDtoS;
        }
        /// <summary>
        /// Counts reprint-permit rows and returns -1 on a DAO timeout, like
        /// getPermitDtosCountForInquiry. Only can, suppno, accname, invoiceno as text, dba, Vinid
        /// and permitMm are passed to the DAO.
        /// </summary>
        public int getDSForReprintPermitCount(int can, int tin, int usdot, string accname
                   , short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus
                   , int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getDSForReprintPermitCount()");
            var data = new Dictionary<string, object>();
            data.Add("can", can);
            data.Add("tin", tin);
            data.Add("usdot", usdot);
            data.Add("accname", accname);
            data.Add("suppno", suppno);
            data.Add("dba", dba);
            data.Add("Vinid", Vinid);
            data.Add("platenbr", platenbr);
            data.Add("titlenbr", titlenbr);
            data.Add("vehstatus", vehstatus);
            data.Add("invoiceno", invoiceno);
            data.Add("viewallrecordinQueue", viewallrecordinQueue);
            data.Add("availableQTypes", availableQTypes);
            data.Add("permitMm", permitMm);

            int retVal = 0;

            try
            {

                retVal = permitDao.getDSForReprintPermitCount(can, suppno, accname, invoiceno.ToString(),
                   dba, Vinid, permitMm);
            }
            catch (DaoException daoEx)
            {
                // Returning -1 instead of throwing lets callers report a timeout while still
                // telling it apart from a count of zero. Any other DaoException is logged and
                // rethrown.
                if (daoEx.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODPermitServiceImpl.getDSForReprintPermitCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    retVal = -1;
                }
                else
                {
                    logger.fatal("Exception at ODPermitServiceImpl.getDSForReprintPermitCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + daoEx.Message, daoEx);
                    throw new BusinessException("Exception at ODPermitServiceImpl.getDSForReprintPermitCount() : " + daoEx.Message, daoEx);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getDSForReprintPermitCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDSForReprintPermitCount() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getDSForReprintPermitCount()");

            return retVal;
        }
    }
}
