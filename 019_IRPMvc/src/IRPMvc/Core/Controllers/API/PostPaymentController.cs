/*
 * Web API endpoints for posting a payment against an invoice, plus related lookups and validation.
 * A posting request copies caller-supplied identity and payment settings into the web session
 * context. That context is converted to a SessionContext for the payment command service, and the
 * updated values are then copied back. The outcome is read from the errors and report path the
 * service leaves in the web context: errors are cleared only on success, while a non-blank report
 * path is cleared in both cases. Every endpoint calls sessionAbandon in a finally block, whether
 * it succeeds or throws.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using Utility.Core.Util;
using Utility.Core;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers.API
{
	[Route("api/PostPayment")]
	[Controller]
	public class PostPaymentController : ControllerBase
	{
		private readonly IPaymentCommandService _iPaymentCommandService;
		private readonly ITransLogQueryService _iTransLogQueryService;
		private readonly ISessionQueryService _iSessionQueryService;
		private readonly IAccountQueryService _iAccountQueryService;
		private readonly IPaymentQueryService _iPaymentQueryService;
		private readonly IEntPaymentQueryService _iEntPaymentQueryService;
		/// <summary>
		/// Session and web context are captured once per controller instance from the current HTTP
		/// context. PostPaymentActivity writes webContext, and the posting endpoints read their
		/// results back from it.
		/// </summary>
		protected readonly ISession session;
		protected readonly WebSessionContext webContext;
		private readonly ISupplementQueryService _ISupplementQueryService;

		public PostPaymentController(IPaymentCommandService iPaymentCommandService,
										ITransLogQueryService iTransLogQueryService,
										ISessionQueryService iSessionQueryService,
										IAccountQueryService iAccountQueryService,
										IPaymentQueryService iPaymentQueryService,
										IEntPaymentQueryService iEntPaymentQueryService,
										IHttpContextAccessor httpContextAccessor,
										ISupplementQueryService supplementQueryService)
		{
			_iPaymentCommandService = iPaymentCommandService;
			_iTransLogQueryService = iTransLogQueryService;
			_iSessionQueryService = iSessionQueryService;
			_iEntPaymentQueryService = iEntPaymentQueryService;
			_iPaymentQueryService = iPaymentQueryService;
			_iAccountQueryService = iAccountQueryService;
			// Needs an HttpContext at construction; a null HttpContext throws here, before any
			// endpoint runs.
			session = httpContextAccessor.HttpContext.Session;
			webContext = session.GetSessionContext();
			_ISupplementQueryService = supplementQueryService;
		}
		[HttpPost]
		[Route("doPostPayment")]
		public PostPaymentActivityResponse doPostPayment([FromBody] PostpaymentActivityRequest request)
		{
			PostPaymentActivityResponse response = new PostPaymentActivityResponse();
			try
			{
				PostPaymentActivity(request);

				// A non-null result from extractErrors counts as failure, but the full AppErrors
				// collection is still copied to the response.
				if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
				{
					response.ApplErrors.addAppErrors(webContext.AppErrors.Get());
					response.Success = "N";
					// On failure the report path is returned only when one was produced. It is
					// then cleared so a later read of this context does not pick it up again.
					if (StringUtil.isNotBlank(webContext.ReportPath))
					{
						response.MergeIRPReportPath = webContext.ReportPath;
						webContext.ReportPath = string.Empty;
					}
				}
				else
				{
					// On success, entries left in AppErrors that extractErrors did not count as
					// errors are still passed on, then cleared along with the report path.
					response.Success = "Y";
					response.MergeIRPReportPath = webContext.ReportPath;
					response.ApplErrors.addAppErrors(webContext.AppErrors.Get());
					webContext.AppErrors.Clear();
					webContext.ReportPath = string.Empty;
				}
			}
			catch (Exception e)
			{
				// Exceptions are not rethrown; the caller gets Success "N" with the exception
				// message.
				response.ErrorMessage = e.Message;
				response.Success = "N";
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			return response;
		}
		/// <summary>
		/// Same flow as doPostPayment, except that the session number comes from the invoice's
		/// supplement rather than the request, and the report path is returned as FinalPath instead
		/// of MergeIRPReportPath.
		/// </summary>
		[HttpPost]
		[Route("doPostPaymentActivity")]
		public PostPaymentActivityResponse doPostPaymentActivity([FromBody] PostpaymentActivityRequest request)
		{
			PostPaymentActivityResponse response = new PostPaymentActivityResponse();
			try
			{
				SupplementDto supplmentDto = _ISupplementQueryService.getSupplement(request.InvoiceId);
				// Any SessionNbr sent by the caller is overwritten. A null supplement throws here
				// and is reported as Success "N".
				request.SessionNbr = supplmentDto.SessionNbr;
				PostPaymentActivity(request);

				if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
				{
					response.ApplErrors.addAppErrors(webContext.AppErrors.Get());
					response.Success = "N";
					if (StringUtil.isNotBlank(webContext.ReportPath))
					{
						response.FinalPath = webContext.ReportPath;
						webContext.ReportPath = string.Empty;
					}
				}
				else
				{
					response.Success = "Y";
					response.FinalPath = webContext.ReportPath;
					response.ApplErrors.addAppErrors(webContext.AppErrors.Get());
					webContext.AppErrors.Clear();
					webContext.ReportPath = string.Empty;
				}
			}
			catch (Exception e)
			{
				response.ErrorMessage = e.Message;
				response.Success = "N";
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			return response;
		}
		/// <summary>
		/// Order matters: the context must be fully populated before ToSessionContext, and the
		/// service's changes are copied back only after doPostPayment returns.
		/// </summary>
		private void PostPaymentActivity(PostpaymentActivityRequest request)
		{
			webContext.UserId = request.ProcessUserID;
			webContext.ApplicationType = request.FromApp;
			webContext.LocId = request.LocationId;
			webContext.OfficeId = request.OfficeId;
			webContext.SessionNbr = request.SessionNbr;
			// The transaction id is looked up from the request's session number rather than taken
			// from the request.
			webContext.TransectionId = _iTransLogQueryService.getOldServiceTransId(request.SessionNbr);
			webContext.UserLanguagePref = request.UserLangPref;
			webContext.MainFrameUserId = request.MainFrameUserId;
			webContext.IsQuarterlyPayment = request.IsQuarterlyPayment;
			webContext.PlanNo = request.PlanNo;
			webContext.RemainingQuarters = request.RemainingQuarters;
			webContext.IsInternal = request.Isinternal;
			webContext.IPAddress = request.IPAddress;
			webContext.IsFromPostPaymentSearch = request.IsFromPostPaymentSearch;
			// Only an IsICCBatch of exactly true switches IrpFunction to "BATCH"; otherwise the
			// value already in the context is kept.
			webContext.IrpFunction = request.IsICCBatch == true ? "BATCH" : webContext.IrpFunction;
			// Falls back from WorkStationId to IPAddress to an empty string. For example, a blank
			// WorkStationId with a non-blank IPAddress stores the IP address.
			webContext.WorkstationId = !StringUtil.isBlank(request.WorkStationId) ? request.WorkStationId : (!StringUtil.isBlank(request.IPAddress) ? request.IPAddress : string.Empty);
			SessionContext sessionContext = webContext.ToSessionContext();
			bool SkipRecord = request.IsSkipRecord;
			_iPaymentCommandService.doPostPayment(sessionContext, request.InvoiceId, request.FinTransId, request.CashDrawId, SkipRecord);
			// The service may change the session number and transaction id on sessionContext. Both
			// are copied back explicitly, then FromSessionContextVO merges the rest of the updated
			// context.
			webContext.SessionNbr = sessionContext.SessionNbr;
			webContext.TransectionId = sessionContext.TransectionId;
			webContext.FromSessionContextVO(sessionContext);
		}
		[HttpGet]
		[Route("getProgAreabyInv")]
		public string getProgAreabyInv(int invoiceId)
		{
			string result = "";
			try
			{
				// Unlike the posting endpoints, the lookups below rethrow failures wrapped instead
				// of reporting them in a response object.
				result = _iEntPaymentQueryService.ProgAreaFromInvoiceNo(invoiceId);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in PostPaymentActivityQueryService.getProgAreabyInv():" + e.Message, e);
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			return result;
		}
		[HttpGet]
		[Route("getBadCheckDateByAccountNo")]
		public DateTime getBadCheckDateByAccountNo(int accountNo)
		{
			// MinValue is only the initial value; on failure the method throws rather than
			// returning it.
			DateTime result = DateTime.MinValue;
			try
			{
				result = _iAccountQueryService.getBadCheckDateByAccounNo(accountNo);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in PostPaymentActivityQueryService.getBadCheckDateByAccountNo():" + e.Message, e);
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			return result;
		}

		[HttpPost]
		[Route("validateForPayment")]
		public Tuple<AppErrors, int> validateForPayment(string appType, [FromBody] int[] invoiceIds)
		{
			AppErrors appErrors = new AppErrors();
			Tuple<AppErrors, int> result = null;
			int invTotFEs = 0;
			try
			{
				// Validation uses the web context as it currently is; no request fields are copied
				// into it. validate fills invTotFEs by reference, and that value is returned as
				// Item2, next to the errors in Item1.
				appErrors = _iEntPaymentQueryService.validate(webContext.ToSessionContext(), appType, ref invTotFEs, invoiceIds);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in PostPaymentActivityQueryService.validateForPayment():" + e.Message, e);
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			result = new Tuple<AppErrors, int>(appErrors, invTotFEs);
			return result;
		}
		[HttpGet]
		[Route("getDenialInfoFromIRP")]
		public Tuple<decimal, int> getDenialInfoFromIRP(int invoiceNo)
		{
			Tuple<decimal, int> IRP_denialInfo;
			int MPID = 0;
			try
			{
				// The denial amount is returned directly and MPID is set through ref; they become
				// Item1 and Item2.
				var denialAmount = _iPaymentQueryService.getDenialInfofromIRP(invoiceNo, ref MPID);
				IRP_denialInfo = new Tuple<decimal, int>(denialAmount, MPID);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in PostPaymentActivityQueryService.getDenialInfoFromIRP():" + e.Message, e);
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			return IRP_denialInfo;
		}
	}
}
