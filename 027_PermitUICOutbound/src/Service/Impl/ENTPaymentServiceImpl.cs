/*
 * Calls the payment endpoints of the enterprise REST API. Each public method builds a URL from the
 * shared base, creates a fresh RestManager, adds query parameters or a body, and returns the
 * deserialized result. Any failure is logged as fatal and rethrown wrapped in a plain Exception
 * that keeps the original as InnerException. The class keeps no state between calls apart from its
 * logger.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.Invocation;
using System;
using System.Collections.Generic;

namespace PermitUICOutbound.Service.Impl
{
    public class ENTPaymentServiceImpl : BaseInvocation, ENTPaymentService
    {
        AppLogger logger = new AppLogger(typeof(ENTPaymentServiceImpl));

        /// <summary>
        /// Read on every access rather than cached, so it reflects the value
        /// UtilSettings.EntApplicationUrl has at the time of each call.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}",
                                     UtilSettings.EntApplicationUrl,
                                     "/API/PaymentService");
            }
        }
        /// <summary>
        /// Appends the method path to the base with no separator inserted; for example
        /// "/getMvFinPayDtos" becomes EntApplicationUrl followed by
        /// "/API/PaymentService/getMvFinPayDtos".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }


        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<String> programArea, List<int> sessionId,
                                                                List<String> paymentList, String escrowPaymentStatus, Boolean considerCurAmtF)
        {

            logger.debug("Entering EntCustomerServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList()");

            List<MvCustCrEscrowDto> totalEscrowDtoList;
            // The six arguments are packed into one Tuple, in argument order, so they can be sent
            // together as the single body of the POST below.
            Tuple<int, List<String>, List<int>, List<String>, String, Boolean> dtos = new Tuple<int, List<string>, List<int>, List<string>, string, bool>(can,
                    programArea, sessionId, paymentList, escrowPaymentStatus, considerCurAmtF);
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getMaxAvailableProcessedCustCrEscrowDtos"));
                totalEscrowDtoList = restMgr.postForObject<List<MvCustCrEscrowDto>>(dtos);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in PaymentServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList():" + exp);
                // Wrapping keeps the original exception as InnerException but hides its type, so
                // callers can only catch Exception; the exiting log below is skipped on failure.
                throw new Exception("Exception in PaymentServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList():" + exp.Message, exp);
            }
            logger.debug("Exiting EntCustomerServiceImpl.getMaxAvailableProcessedCustCrEscrowDtoList()");
            return totalEscrowDtoList;
        }


        public List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId)
        {
            List<MvFinPayMethodDto> poList;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getMvFinPayDtos"));
                // finTranId travels as a parameter of a GET request rather than in a body.
                restMgr.addParameter("finTranId", finTranId);
                poList = restMgr.getForObject<List<MvFinPayMethodDto>>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in PaymentServiceImpl.getMvFinPayDtos():" + exp);
                throw new Exception("Exception in PaymentServiceImpl.getMvFinPayDtos():" + exp.Message, exp);
            }
            logger.debug("Exiting PaymentServiceImpl.getMvFinPayDtos()");
            return poList;
        }

        public MvFinPayDto getMvFinPayDtobyFinancialTrans(int finTransId)
        {
            MvFinPayDto posDTO;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getMvFinPayDtobyFinancialTrans"));
                restMgr.addParameter("finTransId", finTransId);
                // Returns one MvFinPayDto, unlike getMvFinPayDtos, which returns a list of
                // MvFinPayMethodDto.
                posDTO = restMgr.getForObject<MvFinPayDto>();

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in PaymentServiceImpl.getMvFinPayDtobyFinancialTrans():" + exp);
                throw new Exception("Exception in PaymentServiceImpl.getMvFinPayDtobyFinancialTrans():" + exp.Message, exp);
            }
            logger.debug("Exiting PaymentServiceImpl.getMvFinPayDtobyFinancialTrans()");
            return posDTO;
        }
    }
}
