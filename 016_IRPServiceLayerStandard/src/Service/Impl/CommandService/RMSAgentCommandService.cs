/*
 * Pushes one run date's cash-register activity into RMS through RMSService in five fixed steps:
 * deposit, cancel payment, stored credit to refund, audit and supplement payment. It turns each
 * step's response into user messages collected in an AppErrors. insertDetailsintoRMS drives the
 * sequence with one shared RMSRequestDto, changing its Mode and scan number between calls, and
 * writes each step's counts into lists the caller supplies. Each doRMSActivity method is a thin
 * wrapper that makes one RMSService call, logs entry and exit, and rewraps any exception with its
 * own method name. insertAuditRecordsIntoRMS runs only the audit step, using a fresh request.
 */
using System;
using System.Collections.Generic;
using RMSAgent.Standard.Service;

using Utility.Standard.Util;
using Utility.Standard.Dto.Rms;


using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.ICommand;

using Constants = Utility.Standard.Util.Constants;
using Utility.Standard.Resources;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class RMSAgentCommandService : IRMSAgentCommandService
    {
        /// <summary>
        /// Every RMS call made by this class goes through this injected service.
        /// </summary>
        private readonly RMSService _rmsService;

        AppLogger logger = new AppLogger(typeof(RMSAgentCommandService));

        public RMSAgentCommandService(RMSService rmsService) 
        {
            _rmsService = rmsService;
        }

  
       
        /// <summary>
        /// This Method Inserts all the transactions to RMS database of which payment had been made during the Run/Transaction Date
        /// 
        /// </summary>
        /// <param name="runDate"></param>
        /// <param name="TotalRecords"></param>
        /// <param name="SucessRecords"></param>
        /// <returns></returns>
        public AppErrors insertDetailsintoRMS(DateTime runDate, ref List<int> TotalRecords, ref List<int> SucessRecords)
        {
            logger.debug("Entering RMSAgentServiceImpl.insertDetailsintoRMS()");

            AppErrors appErrors = new AppErrors();
            RMSResponseDto rmsResponseDto = new RMSResponseDto();
            RMSRequestDto rmsRequestDto = new RMSRequestDto();

            // scanNo carries the scan number of the most recent successful step into the next
            // request. It is updated only in a success branch, so after a failed or flagged step
            // the next request reuses the older value. While no step has succeeded it stays 0.
            int scanNo;
            try
            {
                scanNo = 0;
                // This is for Deposit Type in the Cash Register Activity
                rmsRequestDto.DepositDt = runDate;
                // The same request object is reused for all five steps and only Mode, the date and
                // SacnNo are changed later. DepositDt set here is therefore still present on every
                // later request.
                rmsRequestDto.Mode = Constants.RMSRequestTypes.DEPOSIT;
                rmsResponseDto = doRMSActivityForDeposit(rmsRequestDto);
                // TotalRecords and SucessRecords must each already hold at least five elements,
                // because indexes 0 through 4 are assigned rather than added. A shorter list
                // throws ArgumentOutOfRangeException, which the catch rewraps. Because the lists
                // are changed in place, counts from steps finished before an exception stay
                // visible to the caller.
                TotalRecords[0] = rmsResponseDto.RmsBatchResponse.TotalRecords;
                SucessRecords[0] = rmsResponseDto.RmsBatchResponse.SuccessRecords;
                // Each response falls into one of three outcomes, checked in this order. A
                // positive ErrorCode adds the RMS error text and an IRPBATCH25 message, a
                // non-blank MessageToUser adds IRPBATCH28, and anything else adds IRPBATCH27 and
                // keeps the returned scan number. Every message carries the step's resource label,
                // so each completed step passes at least one message to appErrors whatever its
                // outcome.
                if (rmsResponseDto.ErrorCode > 0)
                {
                    appErrors.addAppError(rmsResponseDto.ErrorMsg);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH25, new[] { AppResources.lblDeposit }));
                }
                else if (StringUtil.isNotBlank(rmsResponseDto.RmsBatchResponse.MessageToUser))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH28, new[] { AppResources.lblDeposit }));
                }
                else
                {
                    // Worked example: the deposit succeeds with ScanNbr 512, so the cancel-payment
                    // request is sent with SacnNo 512. If that step then returns ErrorCode 3,
                    // scanNo stays 512 and the refund request also receives 512.
                    scanNo = rmsResponseDto.ScanNbr;
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH27, new[] { AppResources.lblDeposit }));
                }

                // This is for the Cancel payment Activity in the Cash Register Activity
                rmsRequestDto.PaymentDate = runDate;
                rmsRequestDto.SacnNo = scanNo != 0 ? scanNo : 0; // 0 For latest Scan Number
                rmsRequestDto.Mode = Constants.RMSRequestTypes.STORED_CREDIT;
                // The cancel-payment step is sent with Mode STORED_CREDIT, and its counts go to
                // index 1 of both lists.
                rmsResponseDto = doRMSActivityForCancelPayment(rmsRequestDto);
                TotalRecords[1] = rmsResponseDto.RmsBatchResponse.TotalRecords;
                SucessRecords[1] = rmsResponseDto.RmsBatchResponse.SuccessRecords;
                if (rmsResponseDto.ErrorCode > 0)
                {
                    appErrors.addAppError(rmsResponseDto.ErrorMsg);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH25, new[] { AppResources.btnCancelPayment }));
                }
                else if (StringUtil.isNotBlank(rmsResponseDto.RmsBatchResponse.MessageToUser))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH28, new[] { AppResources.btnCancelPayment }));
                }
                else
                {
                    scanNo = rmsResponseDto.ScanNbr;
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH27, new[] { AppResources.btnCancelPayment }));
                }

                // This is for the Stored Credit Activity in the Cash Register Activity
                rmsRequestDto.PaymentDate = runDate;
                // From this step on the test is scanNo > 0, so a negative scan number returned
                // earlier would be sent as 0 rather than passed on.
                rmsRequestDto.SacnNo = scanNo > 0 ? scanNo : 0; // 0 For latest Scan Number
                rmsRequestDto.Mode = Constants.RMSRequestTypes.REFUND;
                // The stored-credit-to-refund step is sent with Mode REFUND, and its counts go to
                // index 2.
                rmsResponseDto = doRMSActivityForStoredCreditToRefund(rmsRequestDto);
                TotalRecords[2] = rmsResponseDto.RmsBatchResponse.TotalRecords;
                SucessRecords[2] = rmsResponseDto.RmsBatchResponse.SuccessRecords;
                if (rmsResponseDto.ErrorCode > 0)
                {
                    appErrors.addAppError(rmsResponseDto.ErrorMsg);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH25, new[] { AppResources.lblRefund }));
                }
                else if (StringUtil.isNotBlank(rmsResponseDto.RmsBatchResponse.MessageToUser))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH28, new[] { AppResources.lblRefund }));
                }
                else
                {
                    scanNo = rmsResponseDto.ScanNbr;
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH27, new[] { AppResources.lblRefund }));
                }


                // This is for the Audit  Activity in the Cash Register Activity
                rmsRequestDto.PaymentDate = runDate;
                rmsRequestDto.SacnNo = scanNo > 0 ? scanNo : 0; // 0 For latest Scan Number
                rmsRequestDto.Mode = Constants.RMSRequestTypes.AUDIT;
                // The audit step uses index 3 of both count lists.
                rmsResponseDto = doRMSActivityforAudit(rmsRequestDto);
                TotalRecords[3] = rmsResponseDto.RmsBatchResponse.TotalRecords;
                SucessRecords[3] = rmsResponseDto.RmsBatchResponse.SuccessRecords;
                if (rmsResponseDto.ErrorCode > 0)
                {
                    appErrors.addAppError(rmsResponseDto.ErrorMsg);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH25, new[] { AppResources.hdrAudit }));
                }
                else if (StringUtil.isNotBlank(rmsResponseDto.RmsBatchResponse.MessageToUser))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH28, new[] { AppResources.hdrAudit }));
                }
                else
                {
                    scanNo = rmsResponseDto.ScanNbr;
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH27, new[] { AppResources.hdrAudit }));
                }

                // This is for the Supplement  Payment Activity in the Cash Register Activity
                rmsRequestDto.PaymentDate = runDate;
                rmsRequestDto.SacnNo = scanNo > 0 ? scanNo : 0; // 0 For latest Scan Number
                rmsRequestDto.Mode = Constants.RMSRequestTypes.SUPPLEMENT;
                // The supplement-payment step runs last, and its counts go to index 4.
                rmsResponseDto = doRMSActivityForSupplementPayments(rmsRequestDto);
                TotalRecords[4] = rmsResponseDto.RmsBatchResponse.TotalRecords;
                SucessRecords[4] = rmsResponseDto.RmsBatchResponse.SuccessRecords;
                if (rmsResponseDto.ErrorCode > 0)
                {
                    appErrors.addAppError(rmsResponseDto.ErrorMsg);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH25, new[] { AppResources.lblSupplementPayment }));
                }
                else if (StringUtil.isNotBlank(rmsResponseDto.RmsBatchResponse.MessageToUser))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH28, new[] { AppResources.lblSupplementPayment }));
                }
                else
                {
                    scanNo = rmsResponseDto.ScanNbr;
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH27, new[] { AppResources.lblSupplementPayment }));
                }

            }
            catch (Exception e)
            {
                // Any exception stops the remaining steps, whether a wrapper throws it or it comes
                // from reading a null response or RmsBatchResponse. It is logged as fatal and
                // rethrown with this method's name prepended, keeping the original as
                // InnerException. Wrapper exceptions therefore arrive nested twice.
                logger.fatal("Exception in RMSAgentServiceImpl.insertDetailsintoRMS():" + e);
                throw new Exception("Exception in RMSAgentServiceImpl.insertDetailsintoRMS():" + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exiting RMSAgentServiceImpl.insertDetailsintoRMS()");
            // Returned even when some steps reported errors, so callers must read the collected
            // messages to tell outcomes apart. Only exceptions escape as throws.
            return appErrors;
        }


        /// <summary>
        /// Forwards the request unchanged to insertPaymentDetailsintoRMS and returns whatever
        /// response comes back. Like every wrapper here, it logs entry and exit at both debug and
        /// info level.
        /// </summary>
        public RMSResponseDto doRMSActivityForSupplementPayments(RMSRequestDto request)
        {
            logger.debug("Entering RMSAgentService.doRMSActivityForSupplementPayments()");
            logger.info("Entering RMSAgentService.doRMSActivityForSupplementPayments()");
            RMSResponseDto rmsResponseDto = null;
            try
            {
                rmsResponseDto = _rmsService.insertPaymentDetailsintoRMS(request);
            }
            catch (Exception e)
            {
                // Logged as fatal, then rethrown wrapped so the message names this step while the
                // original exception stays as InnerException.
                logger.fatal("Exception in RMSAgentService.doRMSActivityForSupplementPayments():" + e);
                throw new Exception("Exception in RMSAgentService.doRMSActivityForSupplementPayments():" + e.Message, e);
            }

            logger.debug("Exiting RMSAgentService.doRMSActivityForSupplementPayments()");
            logger.info("Exiting RMSAgentService.doRMSActivityForSupplementPayments()");
            return rmsResponseDto;
        }

        /// <summary>
        /// Forwards to insertDepositDetailsIntoRMS. In the five-step run this is the first call,
        /// carrying DepositDt and Mode DEPOSIT with no scan number set yet.
        /// </summary>
        public RMSResponseDto doRMSActivityForDeposit(RMSRequestDto request)
        {
            logger.debug("Entering RMSAgentService.doRMSActivityForDeposit()");
            logger.info("Entering RMSAgentService.doRMSActivityForDeposit()");
            RMSResponseDto rmsResponseDto = null;
            try
            {
                rmsResponseDto = _rmsService.insertDepositDetailsIntoRMS(request);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RMSAgentService.doRMSActivityForDeposit():" + e);
                throw new Exception("Exception in RMSAgentService.doRMSActivityForDeposit():" + e.Message, e);
            }

            logger.debug("Exiting RMSAgentService.doRMSActivityForDeposit()");
            logger.info("Exiting RMSAgentService.doRMSActivityForDeposit()");
            return rmsResponseDto;
        }

        /// <summary>
        /// Forwards to insertCancelPaymentDetailsIntoRMS. insertDetailsintoRMS calls it second,
        /// with Mode STORED_CREDIT and the scan number from the deposit step.
        /// </summary>
        public RMSResponseDto doRMSActivityForCancelPayment(RMSRequestDto request)
        {
            logger.debug("Entering RMSAgentService.doRMSActivityForCancelPayment()");
            logger.info("Entering RMSAgentService.doRMSActivityForCancelPayment()");
            RMSResponseDto rmsResponseDto = null;
            try
            {
                rmsResponseDto = _rmsService.insertCancelPaymentDetailsIntoRMS(request);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RMSAgentService.doRMSActivityForCancelPayment():" + e);
                throw new Exception("Exception in RMSAgentService.doRMSActivityForCancelPayment():" + e.Message, e);
            }

            logger.debug("Exiting RMSAgentService.doRMSActivityForCancelPayment()");
            logger.info("Exiting RMSAgentService.doRMSActivityForCancelPayment()");
            return rmsResponseDto;
        }

        /// <summary>
        /// Forwards to insertStoredCreditToRefundDetailsToRms. insertDetailsintoRMS calls it third,
        /// with Mode REFUND.
        /// </summary>
        public RMSResponseDto doRMSActivityForStoredCreditToRefund(RMSRequestDto request)
        {
            logger.debug("Entering RMSAgentService.doRMSActivityForStoredCreditToRefund()");
            logger.info("Entering RMSAgentService.doRMSActivityForStoredCreditToRefund()");
            // This initial instance is replaced by the service result on success. On failure it is
            // never returned, because the catch rethrows.
            var rmsResponseDto = new RMSResponseDto();
            try
            {
                rmsResponseDto = _rmsService.insertStoredCreditToRefundDetailsToRms(request);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in RMSAgentService.doRMSActivityForStoredCreditToRefund():" + e);
                throw new Exception("Exception in RMSAgentService.doRMSActivityForStoredCreditToRefund():" + e.Message, e);
            }

            logger.debug("Exiting RMSAgentService.doRMSActivityForStoredCreditToRefund()");
            logger.info("Exiting RMSAgentService.doRMSActivityForStoredCreditToRefund()");
            return rmsResponseDto;

        }

        /// <summary>
        /// Forwards to insertAuditDetailsIntoRMS. It is used both by the five-step run and by
        /// insertAuditRecordsIntoRMS.
        /// </summary>
        public RMSResponseDto doRMSActivityforAudit(RMSRequestDto rmsRequestDto)
        {
            logger.debug("Entering RMSAgentService.doRMSActivityforAudit()");
            logger.info("Entering RMSAgentService.doRMSActivityforAudit()");
            RMSResponseDto rmsResponseDto = null;
            try
            {
                rmsResponseDto = _rmsService.insertAuditDetailsIntoRMS(rmsRequestDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RMSAgentService.doRMSActivityforAudit():" + e);
                throw new Exception("Exception in RMSAgentService.doRMSActivityforAudit():" + e.Message, e);
            }

            logger.debug("Exiting RMSAgentService.doRMSActivityforAudit()");
            logger.info("Exiting RMSAgentService.doRMSActivityforAudit()");
            return rmsResponseDto;
        }

        /// <summary>
        /// Runs only the audit step and maps its response to the same three message outcomes as
        /// insertDetailsintoRMS. It records no counts and keeps no scan number.
        /// </summary>
        public AppErrors insertAuditRecordsIntoRMS(List<int> auditIds)
        {
            logger.debug("Entering RMSAgentServiceImpl.insertAuditRecordsIntoRMS()");
            RMSResponseDto rmsResponseDto = null;
            // A fresh request with no date, mode or scan number set here, so the audit call
            // receives whatever defaults RMSRequestDto gives.
            RMSRequestDto rmsRequestDto = new RMSRequestDto();
            AppErrors appErrors = new AppErrors();
            try
            {
                rmsResponseDto = doRMSActivityforAudit(rmsRequestDto);
                if (rmsResponseDto.ErrorCode > 0)
                {
                    appErrors.addAppError(rmsResponseDto.ErrorMsg);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH25, new[] { AppResources.hdrAudit }));
                }
                else if (StringUtil.isNotBlank(rmsResponseDto.RmsBatchResponse.MessageToUser))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH28, new[] { AppResources.hdrAudit }));
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH27, new[] { AppResources.hdrAudit }));
                }

            }
            catch (Exception e)
            {
                // Logged as fatal and rethrown with this method's name. An exception from
                // doRMSActivityforAudit arrives already wrapped once.
                logger.fatal("Exception in RMSAgentServiceImpl.insertAuditRecordsIntoRMS():" + e);
                throw new Exception("Exception in RMSAgentServiceImpl.insertAuditRecordsIntoRMS():" + e.Message, e);
            }
            finally
            {
            }

            logger.debug("Exiting RMSAgentServiceImpl.insertAuditRecordsIntoRMS()");
            return appErrors;
        }
    }
}
