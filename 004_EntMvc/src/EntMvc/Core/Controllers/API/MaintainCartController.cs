/*
 * Accepts a POST that places an invoice in the payment cart for a session. The request's identity
 * fields are copied into the web session context before the payment service is called, because
 * that context is passed on through ToSessionContext. Afterwards the latest service transaction id
 * for the session is stored back on the context. Errors are rethrown wrapped with the method name,
 * and the session is abandoned whatever the outcome.
 */
using EntServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;
using System;

namespace EntMvc.Core.Controllers.API;

[Route("API/MaintainCart")]
[Controller]
public class MaintainCartController : ControllerBase
{
  private readonly IPaymentCommandService _paymentCommandService;
  private readonly ISessionQueryService _SessionQueryService;
  private readonly IHttpContextAccessor _HttpContextAccessor;
  private readonly WebSessionContext webContext;
  private readonly ServiceTransDao _ServiceTransDao;

  public MaintainCartController(IPaymentCommandService paymentCommandService, ISessionQueryService sessionQueryService, IHttpContextAccessor httpContextAccessor, ServiceTransDao serviceTransDao)
  {
    _paymentCommandService = paymentCommandService;
    _SessionQueryService = sessionQueryService;
    _HttpContextAccessor = httpContextAccessor;
    // The session context is captured once, at construction, so an HttpContext with a session must
    // already exist when the controller is created.
    webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
    _ServiceTransDao = serviceTransDao;
  }

  [HttpPost("pushInvoiceTocart")]
  public MaintainCartResponse pushInvoiceTocart([FromBody] MaintainCartRequest request)
  {
    MaintainCartResponse maintainCartResponse = new MaintainCartResponse();
    try
    {
      // These assignments must come before the cart call, because ToSessionContext reads the
      // context at that call.
      webContext.UserId = request.UserId;
      webContext.LocId = request.LocId;
      webContext.OfficeId = request.OfficeId;
      webContext.SessionNbr = request.SessionNbr;

      var cartId = _paymentCommandService.pushInvoiceToCart(request.SessionNbr, request.InvoiceNbr, request.Can, request.LocId, request.WorkStationId, request.UserId, request.AppType, request.SrvcTransType, request.CartStatus, request.VinOrDlNo, request.PlateNbr, request.UserType, webContext.ToSessionContext(), request.DepInvId,request.PayAmt);
      // The success fields are set only after the cart call returns: code 0, SuccessFlag "Y",
      // ErrorFlag "N".
      maintainCartResponse.ExecStatusCode = 0;
      maintainCartResponse.SuccessFlag = "Y";
      maintainCartResponse.ErrorFlag = "N";
      maintainCartResponse.CartId = cartId;

      // This reads the highest service transaction id recorded for this session number, after the
      // cart push has run.
      var transactionId = _ServiceTransDao.getMaxServiceTransId(request.SessionNbr);
      webContext.TransectionId = transactionId;

    }
    catch (Exception e)
    {
      // The original exception is kept as the inner exception, and its message is prefixed with
      // the method name.
      throw new Exception("Exception in MaintainCart.pushInvoiceTocart():" + e.Message, e);
    }
    finally
    {
      // This runs on success and on failure alike, so the session is abandoned even when the cart
      // push throws.
      _SessionQueryService.sessionAbandon();
    }
    return maintainCartResponse;
  }
}
