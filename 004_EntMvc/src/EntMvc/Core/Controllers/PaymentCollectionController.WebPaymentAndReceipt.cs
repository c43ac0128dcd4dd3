/*
 * Finishes a hosted web card payment when the browser comes back from the payment page, and
 * generates and sends payment receipts. handleWebUserPaymentIntermediateView reads a transaction
 * id from the query string and checks the stored web pay record. It then has the payment service
 * settle the payment and serializes the authorization, masked card number and card class into
 * CurrentData on both the session and web context. NewMethodForPreventQuitbuttonClick later
 * consumes webContext.CurrentData and hands a '#'-joined string, or "Close Popup", to the
 * PaymentWebConfirmation view; the Quit button reaches it through RedirectionQuit.
 * GeneratePaymentReceipt builds a receipt through the report generator and sends it, while the two
 * JSON actions are small endpoints for the page script.
 */
using static Utility.Standard.Util.ControllerConstants;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Resources;
using System.Transactions;

namespace EntMvc.Core.Controllers
{
    using EntServiceLayer.Standard.Service.ICommand;
    using System.Diagnostics.CodeAnalysis;
    using Utility.Core.MVC;
    using EntMvc.Core.Util;
    using EntServiceLayer.Standard.Service.IQuery;
    using Utility.Standard.Dto.Enterprise;
    using System.Web;
    using System.Linq.Expressions;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Core.Interface;
    using GenServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Service.ICommand;

    public partial class PaymentCollectionController : BaseController
    {
        /// <summary>
        /// Method for generating payment receipt to the appropriate customer entity
        /// </summary>
        /// <param name="webContext"></param>
        /// <param name="finTranId"></param>
        /// <param name="appErrors"></param>
        private string GeneratePaymentReceipt(Utility.Core.Util.WebSessionContext webContext, Int32 finTranId, PaymentCollectionModel payCollModel, ref AppErrors appErrors)
        {
            List<string> reportPath = new List<string>();
            AppErrors outAppErr = new AppErrors();
            string officeId = webContext.OfficeId;
            var custNbr = StringUtil.ConvertToInt(payCollModel.payerCustAccountNo);
            string evtTrnReceipt = string.Empty;
            string reportInBoxpath = string.Empty;
            var rptTitle = AppResources.pgePaymentTitle;

            // Only the first entry of webContext.InvoiceNbrs is passed, so that list must hold at
            // least one invoice or the indexer throws; the returned receipt text is both sent
            // below and returned to the caller.
            evtTrnReceipt = _entGenerateReport.generatePaymentReport(webContext.OfficeId,
                                                                       custNbr,
                                                                       webContext.InvoiceNbrs[0].ToString(),
                                                                       finTranId,
                                                                       webContext.CartId,
                                                                       payCollModel.outPutModelSelect,
                                                                       payCollModel.printSelectedValue, ref appErrors, webContext.ToSessionContext());

            // Send errors go into their own list and then into webContext.AppErrors, so they never
            // reach the caller's ref appErrors, which only receives report generation errors.
            AppErrors _appErrors = new AppErrors();
            this._paymentCommandService.sendReport(webContext.ToSessionContext(), rptTitle, new List<string>(), evtTrnReceipt, ref _appErrors, payCollModel.ToPaymentCollectionVo());

            // An error list counts as failed only when its extracted text is not blank.
            if (StringUtil.isNotBlank(_appErrors.extractString()))
            {
                webContext.AppErrors.AddAppErrors(_appErrors);
            }
            return evtTrnReceipt;
        }

        public JsonResult ProcessIRPWebPaymentProcess(string tokenID)
        {
            AppErrors appErrors = new AppErrors();
            try
            {
                // The error list returned by the service replaces the local list. If the service
                // throws, a plain error message is put into the original empty list instead.
                appErrors = this._webPaymentCommandService.ProcessIRPWebPaymentProcess(tokenID,this.webContext.ToSessionContext());
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCollectionController.ProcessIRPWebPaymentProcess(). Exception :" + ex, ex);
                appErrors.addAppError(new AppError("An error occurred while processing the web payment."));
            }
            {
                // The caller gets the joined error text under msg, whether the list came from the
                // service or from the catch block.
                return Json(new { msg = appErrors.extractString() });
            }
        }
        /// <summary>
        /// Works as a one-shot flag: the first call after the script is set clears it and returns
        /// true, so every later call returns false until something sets the script again.
        /// </summary>
        public JsonResult setWebContextForCreditCard()
        {
            if (webContext.ScriptToOpenActiveXForCredential != null)
            {
                webContext.ScriptToOpenActiveXForCredential = null;
                return Json(new { getValueRequest = true });
            }
            else
            {
                return Json(new { getValueRequest = false });
            }
        }

        /// <summary>
        /// Controller method to handle Collect Payment
        /// </summary>
        /// <returns></returns>
        public ActionResult handleWebUserPaymentIntermediateView(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            PaymentCollectionModel payCollModel = new PaymentCollectionModel();
            // Binds the posted form and query values into the model, blocking until binding is
            // done.
            TryUpdateModelAsync(payCollModel).Wait();
            webContext.Action = "PaymentCollection";
            webContext.Name1 = payCollModel.IsCCOrECheckClicked;
            int provisionalAction = payCollModel.CartId;
            // The model's cart id only fills an empty session cart; for example, session 0 and
            // model 57 gives 57, but session 12 and model 57 keeps 12.
            if (this.webContext.CartId == 0 && payCollModel.CartId != 0)
            {
                this.webContext.CartId = payCollModel.CartId;
            }

            // On a post back only Quit is handled; any other button leaves result null and null is
            // returned.
            if (IsPostBack)
            {
                switch (payCollModel.form_button_Name)
                {
                    case Buttons.Quit:
                        if (this.webContext.AppErrors != null)
                            this.webContext.AppErrors.Clear();
                        result = RedirectionQuit(); break;


                }
                return result;
            }
            else
            {
                var appError = new AppErrors();
                SessionContext context = this.webContext.ToSessionContext();
                string[] responseObjects = null;
                string trnID = string.Empty;
                // The gateway in use decides which query key comes before the transaction id.
                if (Utility.Standard.Util.Constants.UtilSettings.CpsPaymentEnabled)
                {
                    // Splits the whole query text on the key; for example "?a=1&trnId=98765&b=2"
                    // becomes "?a=1&" and "98765&b=2".
                    responseObjects = this.Request?.QueryString.ToString()?.Split("ccpayct=");
                }
                else
                {
                    responseObjects = this.Request?.QueryString.ToString()?.Split("trnId=");
                }

                // Outside the environment named by BO_ENVIRONMENT_VARIABLE, the id is the text
                // after the key up to the next '&' ("98765" in the example above), or empty when
                // the key is absent. Inside that environment a fixed id is used instead.
                if (!StringUtil.equalsIgnoreCaseOr(Utility.Standard.Util.Constants.UtilSettings.DeploymentEnvironmentVariable, Utility.Standard.Util.Constants.BO_ENVIRONMENT_VARIABLE))
                {
                    trnID = (responseObjects.Length > 1) ? responseObjects[1]?.Split("&")[0] : "";
                }
                else
                {
                    trnID = "123456";
                }
                var mvWebpayDto = this._paymentQueryService.getMvWebPayDto(context.WebPayIds);

                // Settlement runs only for a positive id and an existing record whose status is W
                // or B, compared ignoring case. Anything else falls to the failure branch below.
                if (StringUtil.isNotBlank(trnID) && StringUtil.ConvertToInt(trnID)>0 && mvWebpayDto != null && StringUtil.equalsIgnoreCaseOr(mvWebpayDto.PayStatInd, new string[] { "W", "B" }))
                {
                    logger.info("Returned URL:" + this.Request.QueryString.ToString());
                    // Status B and the returned id are saved before settlement, so a repeated
                    // return for the same record still passes the W/B check above.
                    mvWebpayDto.PayStatInd = "B";
                    mvWebpayDto.Auth = trnID;
                    //Update temp table
                    this._paymentCommandService.updateMvWebPay(mvWebpayDto, context);
                    // The raw query string is carried to the settlement call through CurrentData2.
                    context.CurrentData2 = this.Request.QueryString.ToString();
                    bool isSuccess = _paymentCommandService.updateWebPaymentForgQueryPaymentTransactionAndSettlePreAuth(context, mvWebpayDto);
                    if (isSuccess)
                    {
                        // The record is read again after settlement, and its TransactionId keys
                        // the lookup of the gateway response.
                        mvWebpayDto = this._paymentQueryService.getMvWebPayDto(context.WebPayIds);
                        var mcsRespObj = this._paymentCommandService.getMcsOnMpgResponseDto(mvWebpayDto.TransactionId);
                        ResultData responseObj = new ResultData();
                        responseObj.AuthCd = mvWebpayDto.Auth;
                        string[] visa = { "VISA", "VI", "AMEX", "AX", "MASTERCARD", "MC" };
                        string[] debit = { "DEBITMASTERCARD", "MD", "VISADEBIT", "PV" };
                        string cardType = mcsRespObj.CardType;
                        // Contains on these arrays is exact and case-sensitive; for example "MC"
                        // gives "C", "PV" gives "D", and "visa" or any unlisted code gives an
                        // empty class.
                        responseObj.CardType = visa.Contains(cardType) ? "C" : (debit.Contains(cardType) ? "D" : string.Empty);
                        responseObj.CreditCardNumber = mvWebpayDto.CcMaskNbr;
                        responseObj.TrnCardType = mcsRespObj.CardType;
                        // The same serialized result goes into both contexts, and the webContext
                        // copy is what NewMethodForPreventQuitbuttonClick reads below.
                        context.CurrentData = SerializationUtil.SerializeObject<ResultData>(responseObj);
                        webContext.CurrentData = SerializationUtil.SerializeObject<ResultData>(responseObj);
                        ViewBag.webUserPaymentMsg = AppResources.lblPaymentMsg;

                        var mvWebpayDto1 = this._paymentQueryService.getMvWebPayDto(context.WebPayIds);
                        if (mvWebpayDto1 != null)
                        {
                            // Trim requires the stored masked card number to be non-null at this
                            // point.
                            mvWebpayDto1.Auth = responseObj.AuthCd.Trim();
                            mvWebpayDto1.CcMaskNbr = responseObj.CreditCardNumber.Trim();
                            // "CI" is checked before "UI", and any class other than "C" maps to
                            // the debit code. For example, PayType "CI" with class "D" gives
                            // "CIDEC", and with an empty class it also gives "CIDEC". A PayType
                            // containing neither gives null, and that adds ENTPAY83.
                            mvWebpayDto1.PayType = mvWebpayDto1.PayType?.Contains("CI") == true ? (responseObj.CardType.Equals("C") ? "CICRD" : "CIDEC") : mvWebpayDto1.PayType?.Contains("UI") == true ? responseObj.CardType.Equals("C") ? "UICRD" : "UIDEC" : null;
                            if (mvWebpayDto1.PayType == null)
                            {
                                appError.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPAY83"));
                            }
                            // When errors are reported they go to ModelState without saving;
                            // otherwise the updated record is saved and the ENTPAY112 message is
                            // placed in ModelState.
                            if (appError.extractErrors() != null)
                            {
                                _CoreUtil.setModelErrors(appError, this.ModelState);
                            }
                            else
                            {
                                this._paymentCommandService.updateMvWebPay(mvWebpayDto1, context);
                                appError.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTPAY112"));
                                _CoreUtil.setModelErrors(appError, this.ModelState);
                            }
                        }

                    }
                    else
                    {
                        // Clearing CurrentData on both contexts makes the confirmation step below
                        // show "Close Popup" instead of card data.
                        context.CurrentData = null;
                        webContext.CurrentData = null;
                        ViewBag.webUserPaymentMsg = AppResources.lblPaymentFailMessage;
                        appError.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY201));
                        webContext.AppErrors.AddAppErrors(appError);
                        _CoreUtil.setModelErrors(appError, this.ModelState);
                    }
                }
                else
                {
                    ViewBag.webUserPaymentMsg = AppResources.lblPaymentFailMessage;
                    appError.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY201));
                    webContext.AppErrors.AddAppErrors(appError);
                    _CoreUtil.setModelErrors(appError, this.ModelState);
                }
                // This call consumes the CurrentData set above. It returns null only after
                // catching an exception, and then the view is rendered directly without redirect
                // data.
                result = NewMethodForPreventQuitbuttonClick();
                if (result == null)
                {
                    var CreditCardView = View(DisplayPage.PaymentWebConfirmation.ToString());
                    result = CreditCardView;
                    return CreditCardView;
                }
                else
                {
                    return result;
                }
            }
        }

        /// <summary>
        /// when click on QUIT button this will be trigger
        /// </summary>
        public ActionResult RedirectionQuit()
        {
            // Quit renders the same confirmation view, so a result still held in CurrentData is
            // shown and then cleared.
            return NewMethodForPreventQuitbuttonClick();
        }
        private ActionResult NewMethodForPreventQuitbuttonClick()
        {
            try
            {
                ActionResult result = null;
                ResultData responseObj = new ResultData();

                if (webContext.CurrentData != null)
                {
                    responseObj = SerializationUtil.DeSerializeObject<ResultData>(Convert.ToString(webContext.CurrentData), responseObj);
                }
                // A non-null AuthCd marks a stored result, and clearing CurrentData makes a second
                // call fall to "Close Popup".
                if (responseObj != null && responseObj.AuthCd != null)
                {
                    webContext.CurrentData = null;
                    // For example, AuthCd "98765", masked number "****1234", class "C" and type
                    // "VISA" give "98765#****1234#C#VISA"; a null field becomes an empty segment.
                    string outstrap = responseObj.AuthCd + '#' + responseObj.CreditCardNumber + '#' + responseObj.CardType + '#' + responseObj.TrnCardType; ;
                    ViewBag.WebPayRedirectdata = outstrap;
                    var CreditCardView = View(DisplayPage.PaymentWebConfirmation.ToString());
                    result = CreditCardView;
                    return CreditCardView;
                }
                else
                {
                    // The view gets this fixed text when no authorized result is stored.
                    ViewBag.WebPayRedirectdata = "Close Popup";
                    var CreditCardView = View(DisplayPage.PaymentWebConfirmation.ToString());
                    result = CreditCardView;
                    return CreditCardView;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PaymentCollectionController.RedirectionQuit(). Exception :" + ex, ex);
                return null;
            }
        }
        /// <summary>
        /// True when the location's LocId equals the session's LocId, using the Equals of LocId's
        /// own type.
        /// </summary>
        bool IsCurrentLocation(CdLocationDto location)
        {
            return location.LocId.Equals(webContext.LocId);
        }

        /// <summary>
        /// Plain holder for the authorization result; it is serialized into CurrentData after
        /// settlement and deserialized again when the confirmation view is built.
        /// </summary>
        public class ResultData
        {
            private string authcd;
            private string creditCardNumber;
            private string cardType;
            private string trnCardType;

            public string AuthCd
            {
                get
                {
                    return authcd;
                }
                set
                {
                    authcd = value;
                }
            }

            public string CreditCardNumber
            {
                get
                {
                    return creditCardNumber;
                }
                set
                {
                    creditCardNumber = value;
                }
            }
            public string CardType
            {
                get
                {
                    return cardType;
                }
                set
                {
                    cardType = value;
                }
            }
            public string TrnCardType
            {
                get
                {
                    return trnCardType;
                }
                set
                {
                    trnCardType = value;
                }
            }
        }
    }
}
