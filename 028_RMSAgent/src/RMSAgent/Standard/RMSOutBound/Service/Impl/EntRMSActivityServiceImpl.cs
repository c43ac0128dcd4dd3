/*
 * Fetches activity records, such as payment methods, deposits, escrow credits, refunds, web
 * payments and gateway responses, from a remote REST API by passing requests through to it. The
 * API lives under the enterprise application's internal URL plus "/api/EntRMSActivity". Each
 * public method builds its own RestManager from the factory, sets the URL from pepareApiUrl, adds
 * query parameters and calls getForObject. One method,
 * getMaxAvailableProcessedCustCrEscrowDtoList, posts a tuple body with postForObject instead. No
 * state is shared between calls except the logger. Any failure is logged at fatal level and
 * rethrown as a plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;

namespace RMSAgent.Standard.RMSOutBound.Service.Impl
{
    /// <summary>
    /// The interface gives callers the public methods; BaseInvocation supplies the pepareApiUrl
    /// hook that this class overrides to build every endpoint address.
    /// </summary>
    public class EntRMSActivityServiceImpl : BaseInvocation, EntRMSActivityService
    {
        /// <summary>
        /// Used only for entry and exit traces at debug level and for the fatal record written just
        /// before each rethrow.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(EntRMSActivityServiceImpl));

        /// <summary>
        /// Rebuilt on every access from UtilSettings.EntApplicationInternalUrl, so a changed
        /// setting takes effect on the next request; for a base B the result is B followed by
        /// "/api/EntRMSActivity".
        /// </summary>
        private String DEFAULT_API_URL
        {
            get { return string.Format("{0}{1}", UtilSettings.EntApplicationInternalUrl, "/api/EntRMSActivity"); }
        }

        /// <summary>
        /// Appends apiMethod directly with no separator, so every caller passes a path starting
        /// with "/"; for example "/getMvFinPayDtos" gives B/api/EntRMSActivity/getMvFinPayDtos.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        public List<MvFinPayMethodDto> getPaymentListByFinTransId(int finTransId)
        {

            logger.debug("Entering EntRMSActivityServiceImpl.getPaymentListByFinTransId()");

            // The empty list only fills the variable until the call returns; on success it is
            // replaced by whatever getForObject yields, and on failure it never reaches the caller
            // because the catch rethrows.
            List<MvFinPayMethodDto> mvFinPayMethodDtoList = new List<MvFinPayMethodDto>();

            try
            {
                // A fresh RestManager per call keeps one method's URL and parameters from carrying
                // over into another request.
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getPaymentListByFinTransId"));
                // The query parameter names are written per endpoint and are not uniform;
                // getMvFinPayDto sends the same id as "finTranId", so each name has to match its
                // own endpoint.
                restManager.addParameter("finTransId", finTransId);
                
                

                mvFinPayMethodDtoList = restManager.getForObject<List<MvFinPayMethodDto>>("");
                  
            }
            catch (Exception e)
            {
                // Concatenating the exception writes its full text, stack trace included, to the
                // log, while the rethrown message below carries only e.Message.
                logger.fatal("Exception in EntRMSActivityServiceImpl.getPaymentListByFinTransId():" + e);
                // The original exception is kept as InnerException; callers that need the specific
                // failure type must look at the inner exception, because the outer one is always a
                // plain Exception.
                throw new Exception("Exception in EntRMSActivityServiceImpl.getPaymentListByFinTransId():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getPaymentListByFinTransId()");

            return mvFinPayMethodDtoList;
        }

        /// <summary>
        /// Only the date is sent, as "depositDt", to the endpoint path
        /// "/getMvDepositDtolListByDepositDtLocID"; the log texts use the name
        /// getMvDepositDtoListByDepositDt rather than this method's name.
        /// </summary>
        public List<MvDepositDto> getMvDepositDtoListByBusDt(DateTime busdate)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMvDepositDtoListByDepositDt()");

            List<MvDepositDto> mvDepositDtoList = new List<MvDepositDto>(); 
           
            // Logs the raw DateTime and, on the next trace, the formatted string, so the text
            // actually sent can be checked against the local value.
            logger.debug("Entering EntRMSActivityServiceImpl.getMvDepositDtoListByDepositDt() busdate RMS.BP " + busdate.ToString());

            logger.debug("Entering EntRMSActivityServiceImpl.getMvDepositDtoListByDepositDt() busdate DateTimeToString RMS.BP " +StringUtil.DateTimeToString(busdate));

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMvDepositDtolListByDepositDtLocID"));
                // The date goes out as the string from StringUtil.DateTimeToString, the same text
                // logged just above, not as a DateTime object.
                restManager.addParameter("depositDt", StringUtil.DateTimeToString(busdate));

                mvDepositDtoList = restManager.getForObject<List<MvDepositDto>>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMvDepositDtoListByDepositDt():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMvDepositDtoListByDepositDt():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMvDepositDtoListByDepositDt()");

            return mvDepositDtoList;
        }

        public List<MvDepositPayTypeDto> getMvDepositPayTypeDtoList(int depId)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMvDepositPayTypeDtoList()");

            List<MvDepositPayTypeDto> mvDepositPayTypeList = new List<MvDepositPayTypeDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMvDepositPayTypeDtoList"));
                // The parameter is named "Dep_Id" with this exact casing, unlike the camelCase
                // names the other endpoints use.
                restManager.addParameter("Dep_Id", depId);

                mvDepositPayTypeList = restManager.getForObject<List<MvDepositPayTypeDto>>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMvDepositPayTypeDtoList():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMvDepositPayTypeDtoList():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMvDepositPayTypeDtoList()");

            return mvDepositPayTypeList;
        }
      
        /// <summary>
        /// The only POST in the class: the six arguments travel together in one request body
        /// instead of as query parameters, which lets the three lists go without URL encoding.
        /// </summary>
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int accountNo, List<string> programArea, List<int> invoiceIds, List<string> paymentTypes, String availability, bool considerCurrAmtF)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
            // The element order accountNo, programArea, invoiceIds, paymentTypes, availability,
            // considerCurrAmtF is the contract with the receiving endpoint; a tuple has no field
            // names beyond position, so reordering arguments would change what the server reads in
            // each slot.
            Tuple<int, List<string>, List<int>, List<string>, String, bool> objs = new Tuple<int, List<string>, List<int>, List<string>, String, bool>(accountNo, programArea, invoiceIds, paymentTypes, availability, considerCurrAmtF);

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMaxAvailableProcessedCustCrEscrowDtos"));
                // postForObject takes the body alone, with no path-suffix argument, so the URL set
                // just above is the full target.
                mvCustCrEscrowDtoList = restManager.postForObject<List<MvCustCrEscrowDto>>(objs);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList()");

            return mvCustCrEscrowDtoList;
        }

        public MvFinPayDto getMvFinPayDto(int finTransId)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMvFinPayDto()");

            // Single-object lookups start from null rather than a new instance; the value returned
            // is whatever getForObject produces for this id.
            MvFinPayDto mvFinPayDto = null;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMvFinPayDtos"));
                // The parameter name here is "finTranId", not the "finTransId" used by the other
                // lookups by financial transaction id.
                restManager.addParameter("finTranId", finTransId);

                mvFinPayDto = restManager.getForObject<MvFinPayDto>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMvFinPayDto():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMvFinPayDto():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMvFinPayDto()");

            return mvFinPayDto;
        }

        /// <summary>
        /// Both filters go out as query parameters: the date as a formatted string and TransType
        /// unchanged.
        /// </summary>
        public List<McsRefundTransDto> getMcsRefundTransDtoList(DateTime refundDate, String TransType)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMcsRefundTransDtoList()");

            List<McsRefundTransDto> mcsRefundTransDtoList = new List<McsRefundTransDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMcsRefundTransDtoList"));
                restManager.addParameter("refundDate", StringUtil.DateTimeToString(refundDate));
                restManager.addParameter("TransType", TransType);
                

                mcsRefundTransDtoList = restManager.getForObject<List<McsRefundTransDto>>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMcsRefundTransDtoList():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMcsRefundTransDtoList():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMcsRefundTransDtoList()");

            return mcsRefundTransDtoList;
        }

        /// <summary>
        /// Follows the same pattern as getPaymentListByFinTransId, sending the id as "finTransId",
        /// but against the web payment endpoint.
        /// </summary>
        public List<MvWebPayDto> getMvWebPayDtoListByFinTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMvWebPayDtoListByFinTransId()");

            List<MvWebPayDto> mvWebPayDtoList = new List<MvWebPayDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMvWebPayDtoListByFinTransId"));
                restManager.addParameter("finTransId", finTransId);
                
                
                mvWebPayDtoList = restManager.getForObject<List<MvWebPayDto>>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMvWebPayDtoListByFinTransId():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMvWebPayDtoListByFinTransId():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMvWebPayDtoListByFinTransId()");

            return mvWebPayDtoList;
        }

        /// <summary>
        /// The spelling "Finalcial" is part of the endpoint path below, so the path string has to
        /// stay as written for requests to reach that route.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMvCustCrEscrowDtosByFinalcialTransId()");

            List<MvCustCrEscrowDto> mvCustCrEscrowDtoList = new List<MvCustCrEscrowDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMvCustCrEscrowDtosByFinalcialTransId"));
                restManager.addParameter("finTransId", finTransId);
                

                mvCustCrEscrowDtoList = restManager.getForObject<List<MvCustCrEscrowDto>>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMvCustCrEscrowDtosByFinalcialTransId():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMvCustCrEscrowDtosByFinalcialTransId():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMvCustCrEscrowDtosByFinalcialTransId()");

            return mvCustCrEscrowDtoList;
        }

        public List<McsRefundTransDto> getMcsRefundTransDtoByFinTransId(int finTransId)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMcsRefundTransDtoByFinTransId()");

            List<McsRefundTransDto> mcsRefundTransDtoList = new List<McsRefundTransDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                // The endpoint path "/getMcRefundTransByFinTransId" is not the same as the method
                // name, so a search by method name will not find the route.
                restManager.setUrl(pepareApiUrl("/getMcRefundTransByFinTransId"));
                restManager.addParameter("finTransId", finTransId);


                mcsRefundTransDtoList = restManager.getForObject<List<McsRefundTransDto>>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMcsRefundTransDtoByFinTransId():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMcsRefundTransDtoByFinTransId():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMcsRefundTransDtoByFinTransId()");

            return mcsRefundTransDtoList;
        }

        /// <summary>
        /// Combines a formatted transaction date with the escrow reason string; both are sent as
        /// query parameters.
        /// </summary>
        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtoByTransDtAndEscrowReason(DateTime transDt, String escrowReason)
        {
                logger.debug("Entering EntRMSActivityServiceImpl.getMvCustCrEscrowDtoByTransDtAndEscrowReason()");

                List<MvCustCrEscrowDto> mvCustCrEscrowList = new List<MvCustCrEscrowDto>();

                try
                {
                    RestManager restManager = RestManagerFactory.CreateRestManager();

                    restManager.setUrl(pepareApiUrl("/getMvCustCrEscrowDtoByTransDtAndEscrowReason"));
                    restManager.addParameter("transDt", StringUtil.DateTimeToString(transDt));
                    restManager.addParameter("escrowReason", escrowReason);
                    

                    mvCustCrEscrowList = restManager.getForObject<List<MvCustCrEscrowDto>>("");
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in EntRMSActivityServiceImpl.getMvCustCrEscrowDtoByTransDtAndEscrowReason():" + e);
                    throw new Exception("Exception in EntRMSActivityServiceImpl.getMvCustCrEscrowDtoByTransDtAndEscrowReason():" + e.Message, e);
                }

                logger.debug("Exiting EntRMSActivityServiceImpl.getMvCustCrEscrowDtoByTransDtAndEscrowReason()");

                return mvCustCrEscrowList;
        }

        /// <summary>
        /// Unlike the other lookups, the key is a string, and it is passed through as
        /// "transactionID" without formatting.
        /// </summary>
        public McsOnMpgResponseDto getMcsOnMpgResponseDto(String transactionID)
        {
            logger.debug("Entering EntRMSActivityServiceImpl.getMcsOnMpgResponseDto()");

            McsOnMpgResponseDto mcsOnMpgResponseDto = null;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();

                restManager.setUrl(pepareApiUrl("/getMcsOnMpgResponseDto"));
                restManager.addParameter("transactionID", transactionID);


                // The result is a single object, not a list, so the caller gets one response
                // record per transaction id.
                mcsOnMpgResponseDto = restManager.getForObject<McsOnMpgResponseDto>("");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntRMSActivityServiceImpl.getMcsOnMpgResponseDto():" + e);
                throw new Exception("Exception in EntRMSActivityServiceImpl.getMcsOnMpgResponseDto():" + e.Message, e);
            }

            logger.debug("Exiting EntRMSActivityServiceImpl.getMcsOnMpgResponseDto()");

            return mcsOnMpgResponseDto;
           
        }

    


    }
}
