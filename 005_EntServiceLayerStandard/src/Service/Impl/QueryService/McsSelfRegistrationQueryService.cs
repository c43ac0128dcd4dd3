/*
 * Wraps McsSelfRegistrationDao reads for self-registration records: by record id, by TIN, by TIN
 * or USDOT together with a status, rejected records by TIN, and a filtered, sorted, paged queue
 * returned as a DataSet. Every public lookup follows one shape: log entry, delegate once to the
 * DAO, log exit and return the DAO's result unchanged. On any exception the method logs it at
 * fatal level, for most lookups with its parameters, and throws a new System.Exception carrying
 * the original as InnerException. The only state is the constructor-injected DAOs and a static
 * logger. Three helpers compare stored and submitted data field by field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegistrationQueryService : IMcsSelfRegistrationQueryService
    {
        private readonly EntClientDao _entClientDao;
        /// <summary>
        /// Source of every record this service returns; a null injected here is not caught at
        /// construction but surfaces as a wrapped exception on the first lookup, because the
        /// NullReferenceException falls into the catch block.
        /// </summary>
        private readonly McsSelfRegistrationDao _mcsSelfRegistrationDao;
        /// <summary>
        /// Static, so one logger is shared by every instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegistrationQueryService));

        public McsSelfRegistrationQueryService(EntClientDao entClientDao,
            McsSelfRegistrationDao mcsSelfRegistrationDao)
        {
            _entClientDao = entClientDao;
            _mcsSelfRegistrationDao = mcsSelfRegistrationDao;
        }

        public McsSelfRegistrationDto getMcsSelfRegistrationDto(int selfRegUid1)
        {
            logger.debug("Entering in McsSelfRegistrationQueryService.getMcsSelfRegistrationDto()");
            // Filled only for the fatal log message; the DAO receives the id directly, not this
            // dictionary.
            Dictionary<string, object> parametersList = new Dictionary<string, object>();
            parametersList.Add("selfRegUid1", selfRegUid1);
            // Stays null only when the DAO throws, and then the method rethrows, so the caller
            // always gets exactly what the DAO returned.
            McsSelfRegistrationDto mcsSelfRegistrationDto = null;
            try
            {
                mcsSelfRegistrationDto = _mcsSelfRegistrationDao.getMcsSelfRegistrationDto(selfRegUid1);
            }
            catch (Exception ex)
            {
                // AppUtil.GiveStringOfParas turns the parameter dictionary into text, so the log
                // records which id failed.
                logger.fatal(
                    "Exception in fetching McsSelfRegistrationQueryService.getMcsSelfRegistrationDto() -Data[" +
                    AppUtil.GiveStringOfParas(parametersList) + "]" + ex.Message, ex);
                // Callers receive a plain System.Exception, so a catch on the original exception
                // type will not match and the cause must be read from InnerException; the message
                // is this text with the original message appended directly after "database." with
                // no space.
                throw new Exception(
                    "Exception while McsSelfRegistrationQueryService.getMcsSelfRegistrationDto() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending McsSelfRegistrationQueryService.getMcsSelfRegistrationDto()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Single-record lookup by TIN; which row comes back when several share a TIN is decided by
        /// the DAO.
        /// </summary>
        public McsSelfRegistrationDto getMcsSelfRegistrationDtoByTin(int tin)
        {
            logger.debug("Entering in McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTin()");
            Dictionary<string, object> parametersList = new Dictionary<string, object>();
            parametersList.Add("tin", tin);
            McsSelfRegistrationDto mcsSelfRegistrationDto = null;
            try
            {
                mcsSelfRegistrationDto = _mcsSelfRegistrationDao.getMcsSelfRegistrationDtoByTin(tin);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTin() -Data[" +
                    AppUtil.GiveStringOfParas(parametersList) + "]" + ex.Message, ex);
                throw new Exception(
                    "Exception while McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTin() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTin()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Both TIN and status go to the DAO unchanged and also into the log dictionary; a null or
        /// empty status is not checked here.
        /// </summary>
        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string status)
        {
            logger.debug("Entering in McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus()");
            Dictionary<string, object> parametersList = new Dictionary<string, object>();
            parametersList.Add("tin", tin);
            parametersList.Add("status", status);

            List<McsSelfRegistrationDto> mcsSelfRegistrationDtos = null;
            try
            {
                mcsSelfRegistrationDtos = _mcsSelfRegistrationDao.getMcsSelfRegistrationDtoByTinAndStatus(tin, status);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus() -Data[" +
                    AppUtil.GiveStringOfParas(parametersList) + "]" + ex.Message, ex);
                throw new Exception(
                    "Exception while McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTin()");
            return mcsSelfRegistrationDtos;
        }

        /// <summary>
        /// Keys on the USDOT number with a status; the DAO method it calls is spelled
        /// getMcsSelfRegistrationDtoByUsdotAndStatus.
        /// </summary>
        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByUSDOTAndStatus(int usdot, string status)
        {
            logger.debug("Entering in McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByUSDOTAndStatus()");
            Dictionary<string, object> parametersList = new Dictionary<string, object>();
            parametersList.Add("usdot", usdot);
            parametersList.Add("status", status);

            List<McsSelfRegistrationDto> mcsSelfRegistrationDtos = null;
            try
            {
                mcsSelfRegistrationDtos =
                    _mcsSelfRegistrationDao.getMcsSelfRegistrationDtoByUsdotAndStatus(usdot, status);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByUSDOTAndStatus() -Data[" +
                    AppUtil.GiveStringOfParas(parametersList) + "]" + ex.Message, ex);
                throw new Exception(
                    "Exception while McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByUSDOTAndStatus() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending McsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByUSDOTAndStatus()");
            return mcsSelfRegistrationDtos;
        }

        /// <summary>
        /// Only the TIN is passed on, so any restriction to rejected records happens inside the
        /// DAO.
        /// </summary>
        public McsSelfRegistrationDto getMcsSelfRegistrationRejectedDtoByTin(int tin)
        {
            logger.debug("Entering in McsSelfRegistrationQueryService.getMcsSelfRegistrationRejectedDtoByTin()");
            Dictionary<string, object> parametersList = new Dictionary<string, object>();
            parametersList.Add("tin", tin);
            McsSelfRegistrationDto mcsSelfRegistrationDto = null;
            try
            {
                mcsSelfRegistrationDto = _mcsSelfRegistrationDao.getMcsSelfRegistrationRejectedDtoByTin(tin);
            }
            catch (Exception ex)
            {
                logger.fatal(
                    "Exception in fetching McsSelfRegistrationQueryService.getMcsSelfRegistrationRejectedDtoByTin() -Data[" +
                    AppUtil.GiveStringOfParas(parametersList) + "]" + ex.Message, ex);
                throw new Exception(
                    "Exception while McsSelfRegistrationQueryService.getMcsSelfRegistrationRejectedDtoByTin() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending McsSelfRegistrationQueryService.getMcsSelfRegistrationRejectedDtoByTin()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Filter, paging and sort arguments go straight to the DAO; CurrentIndex, SortExpression
        /// and sortDirection are not checked here, so their ranges and accepted values are whatever
        /// the DAO enforces.
        /// </summary>
        public DataSet getMcsSelfRegistrationQueueDto(DateTime fromDate, DateTime todate, string status,
            string AppliedBy,
            string RequestFor, int Tin, int CurrentIndex, string SortExpression, SortDirection sortDirection,
            ref int totalCount)
        {
            logger.debug("Entering in McsSelfRegistrationQueryService.getMcsSelfRegistrationQueueDto()");
            // This empty DataSet is replaced by the DAO's result; if the DAO throws, the method
            // rethrows and the empty set is never returned.
            DataSet mcsSelfRegistrationDto = new DataSet();
            try
            {
                // totalCount is passed by reference, so any count the DAO writes there reaches the
                // caller alongside the returned DataSet.
                mcsSelfRegistrationDto = _mcsSelfRegistrationDao.getMcsSelfRegistrationQueueDto(fromDate, todate,
                    status, AppliedBy,
                    RequestFor, Tin, CurrentIndex, SortExpression, sortDirection, ref totalCount);
            }
            catch (Exception ex)
            {
                // Unlike the other lookups here, this fatal log carries no parameter values, only
                // the message and the exception.
                logger.fatal(
                    "Exception in fetching  McsSelfRegistrationQueryService.getMcsSelfRegistrationQueueDto() from database." +
                    ex.Message, ex);
                throw new Exception(
                    "Exception while McsSelfRegistrationQueryService.getMcsSelfRegistrationQueueDto() from database." +
                    ex.Message, ex);
            }

            logger.debug("Ending McsSelfRegistrationQueryService.getMcsSelfRegistrationQueueDto()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Compares the address against only the first entry of mcsSelfRegAddrDtos; an empty list
        /// throws ArgumentOutOfRangeException and a null list or address throws
        /// NullReferenceException, and neither is caught here.
        /// </summary>
        private bool checkAddressIschange(EntClientAddressDto address, List<McsSelfRegAddrDto> mcsSelfRegAddrDtos)
        {
            var isChange = true;

            // Returns true only when StringUtil.equalsIgnoreCase accepts all six pairs (address
            // line one, zip, jurisdiction, city, county, county code); the && chain stops at the
            // first pair it rejects, and the result becomes false.
            if (!(StringUtil.equalsIgnoreCase(address.addrlineOne, mcsSelfRegAddrDtos[0].AddrLine1) &&
                StringUtil.equalsIgnoreCase(address.zip, mcsSelfRegAddrDtos[0].Zip) &&
                StringUtil.equalsIgnoreCase(address.juris, mcsSelfRegAddrDtos[0].Jur) &&
                StringUtil.equalsIgnoreCase(address.city, mcsSelfRegAddrDtos[0].City) &&
                StringUtil.equalsIgnoreCase(address.county, mcsSelfRegAddrDtos[0].Cnty) &&
                StringUtil.equalsIgnoreCase(address.countyCd, mcsSelfRegAddrDtos[0].CntyCd)))
                isChange = false;

            return isChange;
        }

        /// <summary>
        /// Returns the string "Y" when StringUtil.equalsIgnoreCase accepts all five UserAnswer
        /// pairs and "N" otherwise; for example, answers 1 to 4 matching but answer 5 differing
        /// gives "N". Both arguments are dereferenced without a null check.
        /// </summary>
        public string checkAllAnser(MvSelfRegQuestionDtoVO mvSelfRegQuestionDtos, MvSelfRegQuestionDtoVO item)
        {
            string flag = "Y";
            if (!(StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer1, item.UserAnswer1) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer2, item.UserAnswer2) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer3, item.UserAnswer3) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer4, item.UserAnswer4) &&
                StringUtil.equalsIgnoreCase(mvSelfRegQuestionDtos.UserAnswer5, item.UserAnswer5)))
                flag = "N";
            return flag;
        }

        /// <summary>
        /// Returns true only when contact name, email, business phone, phone extension, cell number
        /// and fax all pass StringUtil.equalsIgnoreCase against the registration record, false as
        /// soon as one fails; neither argument is null-checked.
        /// </summary>
        private bool checkBussDetailChange(BusinessClientDto businessClientDto,
            McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            var isChange = true;
            if (!(StringUtil.equalsIgnoreCase(businessClientDto.contactName, mcsSelfRegistrationDto.ContactName) &&
                StringUtil.equalsIgnoreCase(businessClientDto.emailId, mcsSelfRegistrationDto.EmailAddr) &&
                StringUtil.equalsIgnoreCase(businessClientDto.busPhone, mcsSelfRegistrationDto.BusPhone) &&
                StringUtil.equalsIgnoreCase(businessClientDto.busPhoneExt, mcsSelfRegistrationDto.BusPhoneExt) &&
                StringUtil.equalsIgnoreCase(businessClientDto.cellNo, mcsSelfRegistrationDto.CellPhone) &&
                StringUtil.equalsIgnoreCase(businessClientDto.busFax, mcsSelfRegistrationDto.BusFax)))
                isChange = false;

            return isChange;
        }
    }
}
