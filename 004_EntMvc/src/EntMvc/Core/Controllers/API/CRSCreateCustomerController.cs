/*
 * Exposes two POST endpoints that hand a customer create or update request to the customer command
 * service and return its response unchanged. Each call passes a session context built from the
 * caller's session. An exception from the service is rethrown with the action name prefixed to its
 * message and the original kept as the inner exception. The base class's ProcessRequest entry
 * point is not supported here.
 */
using Utility.Core.Util;
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc;

namespace EntMvc.Core.Controllers.API
{
	[Route("API/CRSCreateCustomer")]
	[Controller]
	public class CRSCreateCustomerController : BaseController
	{
		private readonly ICustomerCommandService _iCustomerCommandService;
		private readonly IAppUtil _appUtil;

		public CRSCreateCustomerController(ICustomerCommandService iCustomerCommandService, Utility.Standard.Interface.IAppUtil appUtil)
		{
			_appUtil = appUtil;
			_iCustomerCommandService = iCustomerCommandService;

		}

		[HttpPost]
		[Route("CreateCustomer")]
		public CRSCreateCustomerResponseDto CreateCustomer(CRSCreateCustomerRequestDto request)
		{
			CRSCreateCustomerResponseDto response = null;

			try
			{
				// callerSession prefers the base class's webContext and otherwise reads the
				// context from the HTTP session.
				response = _iCustomerCommandService.CreateCustomer(request, callerSession().ToSessionContext());
			}
			catch (Exception ex)
			{
				// Rewrapping adds the action name, and the original exception stays reachable as
				// InnerException.
				throw new Exception("Exception in CRSCreateCustomerController.CreateCustomer():" + ex.Message, ex);
			}
			return response;
		}

		[HttpPost]
		[Route("UpdateCustomer")]
		public CRSUpdateCustomerResponseDto UpdateCustomer(CRSUpdateCustomerRequestDto request)
		{
			CRSUpdateCustomerResponseDto response = null;

			try
			{
				// The update path builds its session context the same way as CreateCustomer.
				response = _iCustomerCommandService.UpdateCustomer(request, callerSession().ToSessionContext());
			}
			catch (Exception ex)
			{
				throw new Exception("Exception in CRSCreateCustomerController.UpdateCustomer():" + ex.Message, ex);
			}
			return response;
		}
		// The parameterless base constructor reads no session (webContext stays null): the caller's session is read here.
		private WebSessionContext callerSession() => webContext ?? Utility.Core.SessionExtensions.GetSessionContext(HttpContext.Session);

		/// <summary>
		/// This controller serves only its routed API actions, so the base form-processing entry
		/// point throws.
		/// </summary>
		public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
		{
			throw new System.NotSupportedException();
		}
	}
}
