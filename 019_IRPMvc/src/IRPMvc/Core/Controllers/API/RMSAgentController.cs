/*
 * HTTP GET endpoints that pass RMS activity requests to RMSAgentCommandService: supplement
 * payments, deposits, payment cancellation, stored credit to refund, and audit. Each builds an
 * RMSRequestDto from query-string values, parses the date strings with Convert.ToDateTime, calls
 * the matching service method and returns its response. Entry and exit are logged at both debug
 * and info level. A service failure is logged as fatal and rethrown with the original as inner
 * exception.
 */
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers.API
{
	[Route("API/RMSAgent")]
	[Controller]
	public class RMSAgentController : ControllerBase
	{

		private readonly RMSAgentCommandService _rmsAgentCommandService;
		/// <summary>
		/// One logger per controller instance, tagged with this controller's type.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(RMSAgentController));

		public RMSAgentController(RMSAgentCommandService rmsAgentCommandService)
		{
			_rmsAgentCommandService = rmsAgentCommandService;
		}
		[HttpGet]
		[Route("doRMSActivityForSupplementPayments")]
		public RMSResponseDto doRMSActivityForSupplementPayments(string PaymentDate, string Mode, int SacnNo, int CartId)
		{
			logger.debug("Entering RMSAgentController.doRMSActivityForSupplementPayments()");
			logger.info("Entering RMSAgentController.doRMSActivityForSupplementPayments()");

			RMSResponseDto rMSResponse = null;

			RMSRequestDto request = new RMSRequestDto();
			request.CartId = CartId;
			// The date is parsed before the try block, so a malformed PaymentDate throws a
			// FormatException that this method neither logs nor wraps. A null PaymentDate gives
			// DateTime.MinValue instead of an error.
			request.PaymentDate = Convert.ToDateTime(PaymentDate);
			request.Mode = Mode;
			request.SacnNo = SacnNo;
			try
			{
				// The service result is returned as is, including null.
				rMSResponse = _rmsAgentCommandService.doRMSActivityForSupplementPayments(request);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in RMSAgentController.doRMSActivityForSupplementPayments():" + e);
				throw new Exception("Exception in RMSAgentController.doRMSActivityForSupplementPayments():" + e.Message, e);
			}
			logger.debug("Exiting RMSAgentController.doRMSActivityForSupplementPayments()");
			logger.info("Exiting RMSAgentController.doRMSActivityForSupplementPayments()");
			return rMSResponse;
		}
		[HttpGet]
		[Route("doRMSActivityForDeposit")]
		public RMSResponseDto doRMSActivityForDeposit(string Mode, string DepositDt)
		{
			logger.debug("Entering RMSAgentController.doRMSActivityForDeposit()");
			logger.info("Entering RMSAgentController.doRMSActivityForDeposit()");
			RMSRequestDto request = new RMSRequestDto();
			request.Mode = Mode;
			// Convert.ToDateTime uses the server's current culture. The two info lines below log
			// both the raw string and the parsed value, so the parse result can be checked in the
			// log.
			request.DepositDt = Convert.ToDateTime(DepositDt);
			logger.info("Entering RMSAgentController.doRMSActivityForDeposit() DepositDt RMS.BP " + DepositDt);
			logger.info("Entering RMSAgentController.doRMSActivityForDeposit() request.DepositDt RMS.BP " + request.DepositDt);
			RMSResponseDto rMSResponse = null;
			try
			{
				rMSResponse = _rmsAgentCommandService.doRMSActivityForDeposit(request);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in RMSAgentController.doRMSActivityForDeposit():" + e);
				throw new Exception("Exception in RMSAgentController.doRMSActivityForDeposit():" + e.Message, e);
			}
			logger.debug("Exiting RMSAgentController.doRMSActivityForDeposit()");
			logger.info("Exiting RMSAgentController.doRMSActivityForDeposit()");
			return rMSResponse;

		}
		[HttpGet]
		[Route("doRMSActivityForCancelPayment")]
		public RMSResponseDto doRMSActivityForCancelPayment(string Mode, string PaymentDate, int SacnNo)
		{
			logger.debug("Entering RMSAgentController.doRMSActivityForCancelPayment()");
			logger.info("Entering RMSAgentController.doRMSActivityForCancelPayment()");

			// Same request shape as the stored-credit and audit endpoints: mode, payment date and
			// SacnNo, with no cart id.
			RMSRequestDto request = new RMSRequestDto();
			request.Mode = Mode;
			// As in the other endpoints, a null date string becomes DateTime.MinValue and an
			// unparsable one throws before the try block.
			request.PaymentDate = Convert.ToDateTime(PaymentDate);
			request.SacnNo = SacnNo;
			RMSResponseDto rMSResponse = null;
			try
			{
				rMSResponse = _rmsAgentCommandService.doRMSActivityForCancelPayment(request);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in RMSAgentController.doRMSActivityForCancelPayment():" + e);
				throw new Exception("Exception in RMSAgentController.doRMSActivityForCancelPayment():" + e.Message, e);
			}
			logger.debug("Exiting RMSAgentController.doRMSActivityForCancelPayment()");
			logger.info("Exiting RMSAgentController.doRMSActivityForCancelPayment()");
			return rMSResponse;
		}
		[HttpGet]
		[Route("doRMSActivityForStoredCreditToRefund")]
		public RMSResponseDto doRMSActivityForStoredCreditToRefund(string Mode, string PaymentDate, int SacnNo)
		{
			logger.debug("Entering RMSAgentController.doRMSActivityForStoredCreditToRefund()");
			logger.info("Entering RMSAgentController.doRMSActivityForStoredCreditToRefund()");
			RMSRequestDto request = new RMSRequestDto();
			request.Mode = Mode;
			request.PaymentDate = Convert.ToDateTime(PaymentDate);
			request.SacnNo = SacnNo;
			// This endpoint starts from an empty RMSResponseDto instead of null, but that value is
			// always replaced by the service result, or the method throws first.
			RMSResponseDto rMSResponse = new RMSResponseDto();
			try
			{
				rMSResponse = _rmsAgentCommandService.doRMSActivityForStoredCreditToRefund(request);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in RMSAgentController.doRMSActivityForStoredCreditToRefund():" + e);
				throw new Exception("Exception in RMSAgentController.doRMSActivityForStoredCreditToRefund():" + e.Message, e);
			}
			logger.debug("Exiting RMSAgentController.doRMSActivityForStoredCreditToRefund()");
			logger.info("Exiting RMSAgentController.doRMSActivityForStoredCreditToRefund()");
			return rMSResponse;
		}
		[HttpGet]
		[Route("doRMSActivityforAudit")]
		public RMSResponseDto doRMSActivityforAudit(string Mode, string PaymentDate, int SacnNo)
		{
			logger.debug("Entering RMSAgentController.doRMSActivityforAudit()");
			logger.info("Entering RMSAgentController.doRMSActivityforAudit()");
			// Like the cancel and stored-credit endpoints, this one leaves CartId and DepositDt at
			// their defaults.
			RMSRequestDto request = new RMSRequestDto();
			request.Mode = Mode;
			request.PaymentDate = Convert.ToDateTime(PaymentDate);
			request.SacnNo = SacnNo;
			RMSResponseDto rMSResponse = null;
			try
			{
				rMSResponse = _rmsAgentCommandService.doRMSActivityforAudit(request);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in RMSAgentController.doRMSActivityforAudit():" + e);
				throw new Exception("Exception in RMSAgentController.doRMSActivityforAudit():" + e.Message, e);
			}
			logger.debug("Exiting RMSAgentController.doRMSActivityforAudit()");
			logger.info("Exiting RMSAgentController.doRMSActivityforAudit()");
			return rMSResponse;
		}
	}
}
