/*
 * Serves the payment collection page in two steps. Index takes the page model from the input model
 * kept on the session's PaymentLogic or, when that does not apply, posts cookie-derived server
 * data through GetPageModelForRequestValue; it then validates the model and shows the view.
 * ProcessRequest stores the posted form on PaymentLogic and runs the clicked button's action. It
 * then either redisplays the view, or sends a modal model through GenService.RequestValue and
 * converts the answers into the final result. DoLogicAsyncPreNextGenInvocation prepares labels and
 * queued web-pay state before those server calls, with context fields carrying state between
 * requests.
 */
using System;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Serilog;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Standard.Util;
using Utility.Core.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Authorization;
using GenDataLayer.Standard;
using System.Collections.Generic;
using Utility.Standard.Resources;
using EntServiceLayer.Standard.Util;

namespace EntMvc.Core.Controllers
{
    /// <inheritdoc />
    [Settings(tableSpecific = Eds.TABLE_PGM_MST)]
    [AutoConfirmDestroy]
    public partial class PaymentCollectionController : BaseController<PaymentCollectionModel>
    {
        #region Properties
        #region STATIC
        /// <summary>
        /// The name of this controller
        /// </summary>
        #endregion

        #endregion

        #region Constructor

        /// <inheritdoc />
        public PaymentCollectionController(ILogger<BaseController<PaymentCollectionModel>> logger, IHttpContextAccessor httpContextAccessor, IWebHostEnvironment env) : base(logger, httpContextAccessor, env)
        {
        }
        #endregion

        #region Methods

        #region Modal Process Methods

        #region Get UI Methods
        /// <inheritdoc />
        [HttpGet()]
        [AllowAnonymous]
        [PvLogger(MethodType = "GET", Level = Utility.Standard.Util.Constants.LogLevel.Apps, Module = "PaymentCollector", ServiceType = "Modal", Action = "Index")]
        [Ids(DisplayPage.PAYMENT)]
        [Route("~/[controller]/PaymentCollection")]
        [ShowSideBarMenu, Login, Timeout, NotLandingPage]
        public override ActionResult Index(AjaxBackVM postAjaxBack = null, ModalModel modalModel = null)
        {
            // Marks the payment page as the clicked page and starts a fresh modal model before
            // deciding where the page model comes from.
            context.PageClicked = (int?)DisplayPage.PAYMENT;
            context.ModalModel = new ModalModel();
            Configuration.ControllerAction action = Configuration.ControllerActions.LOAD;
            PaymentCollectionModel model;
            string viewName;
            var payLogic = context.PaymentLogic;
            // Reuses the model kept on PaymentLogic when the cash drawer lookup's button maps to
            // BTNADD, when the logic records a save click, or when a redirect to save is pending.
            // Otherwise the model is rebuilt from the cash drawer cookies: item1 and item2 are
            // cookie values, item3 is passed as isProcessWebPayOutPut and item5 is the modal
            // display data. PaymentLogic is then cleared so the next load starts fresh.
            if ((context.CashDrawerBalanceLookUpVM != null && EnumUtil.GetEnumFromValue<Buttons>(context.CashDrawerBalanceLookUpVM.button) == Buttons.BTNADD) || (payLogic != null && payLogic.contextPageClicked == Buttons.SAVE)
                || (payLogic != null && payLogic.redirectToBTNSAVE == true))
            {
                model = (PaymentCollectionModel)((PaymentLogic)context.PaymentLogic).InputPaymentCollectionModel;
            }
            else
            {
                var readCookies = GetEntCookiesFromCashDrwInputAndSetHeaderValues();
                context.ModalDisplayData = readCookies.item5;
                model = GetPageModelForRequestValue(readCookies.item1, readCookies.item2, postAjaxBack, readCookies.item3, action);
                context.PaymentLogic = null;
            }

            // Every Index result marks BTNPAYMENT as the clicked button, whichever path built the
            // model.
            model.contextPageClicked = Buttons.BTNPAYMENT;
            // A configured specific payment collection view replaces the default PaymentCollection
            // view for the whole page.
            if (Constants.IsSpecificPayCollection)
                viewName = Constants.PayCollectionName;
            else
                viewName = "PaymentCollection";

            // May queue an information dialog for the model's governing law code before the view
            // is produced.
            ValidateModelInIndexMethod(model);

            // The View result is produced inside ExecuteCommand. What the action returns is
            // ExecuteCommand's result.
            return ExecuteCommand((page) =>
            {
                return View(viewName, model);
            });
        }

        #endregion

        #region Process Request Method
        /// <inheritdoc />
        [HttpPost()]
        [AllowAnonymous]
        [PvLogger(MethodType = "POST", Level = Utility.Standard.Util.Constants.LogLevel.Apps, Module = "PaymentCollector", ServiceType = "Modal", Action = "ProcessRequest")]
        [Route("~/[controller]/PaymentCollection")]
        [ShowSideBarMenu, Login, Timeout, NotLandingPage]
        public override ActionResult ProcessRequest(PaymentCollectionModel model)
        {
            return ExecuteCommand((page) =>
            {
                // The posted model replaces the input model on the session's PaymentLogic when one
                // exists, so later steps and the next Index see what the user submitted.
                var logic = (PaymentLogic)context.PaymentLogic;
                if (logic != null)
                    logic.InputPaymentCollectionModel = model;

                ViewData["MyModel"] = model;
                page.ModifyVisibilityAndDisability(model);
                page.ModifyTitleForOverridePayment(model);

                // DoButtonAction acts on the clicked button and returns the logic used from here
                // on. The output mode is HTML when there is no logic or its OutPutMode is empty;
                // otherwise it is that mode.
                logic = page.DoButtonAction(model, model.CurrentButtonClicked, logic);
                var action = Configuration.ControllerActions.LOAD;
                string mode = logic == null ? GenServiceLayer.Standard.Util.ServiceConstants.OUTPUT_HTML : (string.IsNullOrEmpty(logic.OutPutMode) ? GenServiceLayer.Standard.Util.ServiceConstants.OUTPUT_HTML : logic.OutPutMode);

                context.ControllerActionName = action;
                // The posted model is serialized to JSON and sent with the LOAD action as server
                // data. The converted model is then aligned against the posted one, so the two
                // agree before either view path uses it.
                var modelString = ModelJSonSeralizer<PaymentCollectionModel>.SerializeModelToJson(model);
                var serverData = new List<string>() { action.ToString(), modelString };
                var newModel = ConvertModelToInputModel(model.serverReceivedData, serverData, null);
                newModel = newModel.AlignPaymentCollectionModelValues(model);

                // When the button action does not continue, the aligned model is shown again in
                // the view chosen as in Index, and no server request is made.
                if (!page.Continue)
                {
                    return View(Constants.IsSpecificPayCollection ? Constants.PayCollectionName : "PaymentCollection", newModel);
                }
                var modalModal = new ModalModel()
                {
                    ContinueButtonClicked = page.Continue,
                    defaultDropdownValue = string.Empty,
                    OVERRIDETYPE = ControllerConstants.OverRideTYPES.NONE.ToString(),
                    DegugStatusDetails = Constants.UtilSettings.UserDebuggingId,
                    DisplayData = context.ModalDisplayData
                };
                // Source falls back to a single ENTPYMT_PROCESS_REQUEST entry both when
                // FOR_PAYMENT_PROC is null and when it is empty; otherwise FOR_PAYMENT_PROC itself
                // is assigned.
                if (Source.FOR_PAYMENT_PROC != null)
                {
                    if (Source.FOR_PAYMENT_PROC.Count > 0)
                    {
                        modalModal.Source = Source.FOR_PAYMENT_PROC;
                    }
                    else
                    {
                        modalModal.Source = new List<string>();
                        modalModal.Source.Add(Source.ENTPYMT_PROCESS_REQUEST);
                    }
                }
                else
                {
                    modalModal.Source = new List<string>();
                    modalModal.Source.Add(Source.ENTPYMT_PROCESS_REQUEST);
                }
                // Only when continuing do the page logic's web pay queue request and variable
                // dictionary go along in the modal model.
                if (page.Continue)
                {
                    modalModal.WebPayQueueRequest = context.PageLogic.webPayQueueRequest;
                    modalModal.OnlyVariableDictionary = context.PageLogic.onlyVariableDict;
                }
                string updateQueryFromThirdParty;
                var withOutQueryModel = Web.UpdateStringModelWithOutQuery(newModel, out updateQueryFromThirdParty);
                var action1 = GenService.RequestValue(EnumUtil.GetStringValue(PostBackAction.POST_BACK), serverData, new ControllerService(), modalModal, null, null, true);

                // PaymentLogic is read again after the request. For a specific payment collection,
                // the mode becomes PV when there is no logic, and the logic's mode otherwise.
                logic = (PaymentLogic)context.PaymentLogic;
                if (Constants.IsSpecificPayCollection)
                    mode = logic == null ? GenServiceLayer.Standard.Util.ServiceConstants.OUTPUT_PV : logic.OutPutMode;

                // The first answer's N value chooses PV or HTML output, but an HTML mode always
                // wins. outPutView ends up true only for PV output under a non-HTML mode. Example:
                // mode PV with a PV answer gives true; mode HTML gives false whatever the answer.
                var outPutMode = action1["QNA"][0][0].N == ServiceConstants.OUTPUT_PV ? GenServiceLayer.Standard.Util.ServiceConstants.OUTPUT_PV : GenServiceLayer.Standard.Util.ServiceConstants.OUTPUT_HTML;
                //Added for AP-2361
                if (mode == ServiceConstants.OUTPUT_HTML)
                    outPutMode = ServiceConstants.OUTPUT_HTML;

                var outPutView = outPutMode == GenServiceLayer.Standard.Util.ServiceConstants.OUTPUT_HTML ? false : true;
                outPutView = mode == ServiceConstants.OUTPUT_HTML ? false : outPutView;

                // Cookies are rebuilt with the final mode before the answers are converted and
                // processed into the action result.
                context.EntCookies = Web.cEntCookies(false, mode, null);
                var nxtGenActionResults = page.ConvertToNextGenActionResult(action1["QNA"].Insert(0, new List<Variable>()));
                var finalActionResult = ProcessNextGenActionResults(nxtGenActionResults);

                return GetTheActionResultOfWelvidex(finalActionResult, outPutView);
            }, afterPageExecute: (page) =>
            {
                // After the page has run, request completion handling is called, and this callback
                // itself returns null.
                OnRequestValueCompletion(page);
                return null;
            });
        }

        #endregion

        #region PreInvocationMethods
        /// <inheritdoc />
        public override void DoLogicAsyncPreNextGenInvocation(String sourceMethodName)
        {
            // Before the index source runs, the pay type, amount and balance due labels are
            // fetched in one call and stored on PaymentLogic, which is created when the session
            // has none.
            if (sourceMethodName == Source.ENTPYMT_INDEX_ASYNC)
            {
                var payLogic = context.PaymentLogic != null ? (PaymentLogic)context.PaymentLogic : new PaymentLogic();
                var input = payLogic.InputPaymentCollectionModel;

                var setLabelResponses = LabelManager.GetMultipleLabels(new ConvertedValues[] { ConvertedValues.PAY_TOP_HEADER_PAYTYPE, ConvertedValues.PAY_TOP_HEADER_AMOUNT, ConvertedValues.PAY_TOP_HEADER_BALANCEDUE },
                    PageControlNames.TITLELABEL, PageControlNames.LABELHEADER, PageControlNames.LABELBALANCEDUE);

                payLogic.lblPaymentType = setLabelResponses[0].setLabelReadOnlyValue;
                payLogic.lblPaymentAmount = setLabelResponses[1].setLabelReadOnlyValue;
                payLogic.lblBalanceDue = setLabelResponses[2].setLabelReadOnlyValue;
                context.PaymentLogic = payLogic;
            }
            else if (Web.GetPostByActionOrModelExist(Source.ENTPYMT_PROCESS_REQUEST, sourceMethodName))
            {
                // First to validate anything if there's queued messages.
                var logic = (PaymentLogic)context.PaymentLogic;
                // Dequeue replaces the logic's state, so the input model is saved before the call
                // and put back after it; this way the posted model survives.
                if (context.WebPayQueuedMessages != null)
                {
                    var input = logic.InputPaymentCollectionModel;
                    logic.Dequeue();
                    logic.InputPaymentCollectionModel = input;
                }

                var model = (PaymentCollectionModel)logic.InputPaymentCollectionModel;
                // The governing law code's resource decides whether an information dialog is
                // queued for this request.
                var hmResource = Source.DLGUILowercase(str => str.GetResourceValue(model.OudPivGoverningLawCode));
                if (hmResource.messageType == Server.INFORMATIONMESSAGE.ToLower())
                    Jscript.OpenAndCloseInformationDialogBox(hmResource.codeDesc, this.context, Message.INFORMATION);

                // A label request array is built from the page control names: first the names as
                // one array, then the same names again as separate arguments.
                var dLabelManager = new DLabelManager();
                dLabelManager.LABELMANAGER_OBJECT = LabelManager.ConstructSetLblRequestStringArr
                    (new string[] { PageControlNames.TRANSACTIONHEADER, PageControlNames.TITLELABEL, PageControlNames.LABELINVOICENO, PageControlNames.LABELPAYERREPRESENTATIVECUSTOMERNAME, PageControlNames.LABELDATE, PageControlNames.LABELTRANSACTIONTYPE,
                        PageControlNames.LABELAMOUNTDUE, PageControlNames.LABELUSDAMOUNTDUE, PageControlNames.LABELUSDAMOUNTDUECASHONLY, PageControlNames.TITLELABEL, PageControlNames.HDPAYMENT,
                         PageControlNames.LABELPAYTYPE, PageControlNames.LABELPAYTYPE1, PageControlNames.LABELPAYTYPE2, PageControlNames.LABELPAYTYPE3, PageControlNames.LABELPAYTYPE4,
                        PageControlNames.LABELPAYTYPE5, PageControlNames.LABELPAYTYPE6, PageControlNames.LABELPAYTYPE7,
                        PageControlNames.LABELPAYTYPE9, PageControlNames.LABELPAYTYPE10, PageControlNames.LABELPAYTYPE11, PageControlNames.LABELPAYTYPE12, PageControlNames.LABELPAYTYPE13,
                         PageControlNames.LABELPAYTYPE15, PageControlNames.LABELPAYTYPE16, PageControlNames.LABELPAYTYPE17,
                          PageControlNames.LABELPAYTYPE18, PageControlNames.LABELPAYTYPE19, PageControlNames.LABELPAYTYPE25, PageControlNames.LABELPAYTYPE26, PageControlNames.LABELPAYTYPE27,
                         PageControlNames.LABELPAYTYPE28, PageControlNames.LABELPAYTYPE29, PageControlNames.LABELTOTAL, PageControlNames.LABELPAYTYPE30, PageControlNames.LABELPAYTYPE31, PageControlNames.LABELPAYTYPE32, PageControlNames.LABELPAYTYPE33, PageControlNames.LABELPAYTYPE34, PageControlNames.LABELPAYTYPE35,
                        PageControlNames.LABELPARTIAL, PageControlNames.LABELPAYTYPE36, PageControlNames.LABELPAYTYPE37, PageControlNames.LABELPAYTYPE38, PageControlNames.LABELPAYTYPE39, PageControlNames.LABELPAYTYPE40, PageControlNames.LABEL_ELRERIA_APPS_PAYMENT_DETAIL, PageControlNames.LABELPAYTYPE41, PageControlNames.LABELPAYTYPE42, PageControlNames.LABELPAYTYPE43, PageControlNames.LABELPAYTYPE44, PageControlNames.LABELPAYTYPE45, PageControlNames.LABELPAYTYPE46, PageControlNames.LABELPAYTYPE47, PageControlNames.LABELPAYTYPE48, PageControlNames.LABELPAYTYPE49, PageControlNames.LABELPAYTYPE50  }, PageControlNames.TITLELABEL, PageControlNames.TRANSACTIONHEADER, PageControlNames.LABELINVOICENO
            , PageControlNames.LABELPAYERREPRESENTATIVECUSTOMERNAME, PageControlNames.LABELDATE, PageControlNames.LABELTRANSACTIONTYPE, PageControlNames.LABELAMOUNTDUE, PageControlNames.LABELUSDAMOUNTDUE,
                        PageControlNames.LABELUSDAMOUNTDUECASHONLY, PageControlNames.LABELPAYTYPE, PageControlNames.LABELPAYTYPE1, PageControlNames.LABELPAYTYPE2 ,
                        PageControlNames.LABELPAYTYPE3, PageControlNames.LABELPAYTYPE4, PageControlNames.LABELPAYTYPE5, PageControlNames.LABELPAYTYPE6, PageControlNames.LABELPAYTYPE7,
                        PageControlNames.LABELPAYTYPE9, PageControlNames.LABELPAYTYPE10, PageControlNames.LABELPAYTYPE11, PageControlNames.LABELPAYTYPE12, PageControlNames.LABELPAYTYPE13,
                         PageControlNames.LABELPAYTYPE15, PageControlNames.LABELPAYTYPE16, PageControlNames.LABELPAYTYPE17,
                          PageControlNames.LABELPAYTYPE18, PageControlNames.LABELPAYTYPE19, PageControlNames.LABELPAYTYPE25, PageControlNames.LABELPAYTYPE26, PageControlNames.LABELPAYTYPE27,
                         PageControlNames.LABELPAYTYPE28, PageControlNames.LABELPAYTYPE29, PageControlNames.LABELTOTAL, PageControlNames.LABELPAYTYPE30, PageControlNames.LABELPAYTYPE31, PageControlNames.LABELPAYTYPE32, PageControlNames.LABELPAYTYPE33, PageControlNames.LABELPAYTYPE34, PageControlNames.LABELPAYTYPE35,
                        PageControlNames.LABELPARTIAL, PageControlNames.LABELPAYTYPE36, PageControlNames.LABELPAYTYPE37, PageControlNames.LABELPAYTYPE38, PageControlNames.LABELPAYTYPE39, PageControlNames.LABELPAYTYPE40, PageControlNames.LABEL_ELRERIA_APPS_PAYMENT_DETAIL, PageControlNames.LABELPAYTYPE41, PageControlNames.LABELPAYTYPE42, PageControlNames.LABELPAYTYPE43, PageControlNames.LABELPAYTYPE44, PageControlNames.LABELPAYTYPE45, PageControlNames.LABELPAYTYPE46, PageControlNames.LABELPAYTYPE47, PageControlNames.LABELPAYTYPE48, PageControlNames.LABELPAYTYPE49, PageControlNames.LABELPAYTYPE50 );
            }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// validates model
        /// </summary>
        /// <param name="model">model to validate</param> 
        private void ValidateModelInIndexMethod(PaymentCollectionModel model)
        {
            // An information dialog is queued when the governing law resource's message type
            // equals a forward slash followed by the lowercased invalid e-pay message type, or the
            // dialog type, or the information type, all compared in lower case.
            var hmResourceProp = EnumUtil.GetStringValue<ResourceLabelDLL>(ResourceLabelDLL.Server_InValidEPayGrv_MessageType);
            var hmResource = Source.DLGUILowercase(str => str.GetResourceValue(model.OudPivGoverningLawCode));
            if (hmResource.messageType == Server.FORWARD_SLASH + hmResourceProp.ToLower() || hmResource.messageType == Server.DIALOGMESSAGE.ToLower() ||
                hmResource.messageType == Server.INFORMATIONMESSAGE.ToLower())
                Jscript.OpenAndCloseInformationDialogBox(hmResource.codeDesc, context, Message.INFORMATION);
        }

        /// <summary>
        /// method to get page model for request value 
        /// </summary>
        /// <param name="cookieValue">string</param>
        /// <param name="cookieValue2">string</param>
        /// <param name="postAjaxBack"><see cref="AjaxBackVM"/></param>
        /// <param name="isProcessWebPayOutPut">bool</param>
        /// <param name="action"><see cref="Utility.Core.MVC.Types.Configuration.ControllerActions"/></param>
        /// <returns><see cref="PaymentCollectionModel"/></returns>
        private PaymentCollectionModel GetPageModelForRequestValue(string cookieValue, string cookieValue2, AjaxBackVM postAjaxBack, bool isProcessWebPayOutPut,
            Configuration.ControllerActions action)
        {
            PaymentCollectionModel model;
            // With PaymentLogic present, its stored input model is returned.
            if (context.PaymentLogic != null)
            {
                model = (PaymentCollectionModel)((PaymentLogic)context.PaymentLogic).InputPaymentCollectionModel;
                ModelJSonSeralizer<PaymentCollectionModel>.SerializeModelToJson(model);
            }
            else
            {
                context.PaymentLogic = null;
                // Server data starts as the action, an empty second slot and the two cookie
                // values.
                var serverData = new List<string>() { action.ToString(), "", cookieValue, cookieValue2 };
                // This branch runs when bottom-bar logic exists or no ajax-back data came. Only
                // when the logic is present are the action slot and, for dropdown-and-button
                // logic, the LOB and role dropdown values filled in. The logic is cleared
                // afterwards so it is used only once.
                if (context.UBABottomBarLogic != null || postAjaxBack == null)
                {
                    context.ModalModel = null;
                    if (context.UBABottomBarLogic != null)
                    {
                        serverData[(int)Request.PARAM_PREFIX_ACTION] = EnumUtil.GetStringValue(action);

                        if (context.UBABottomBarLogic is DropDownAndButtonClickedLogic)
                        {
                            var dropDown = context.UBABottomBarLogic as DropDownAndButtonClickedLogic;
                            serverData[(int)Request.PARAM_PREFIX_FIELD1] = dropDown.getLOBDropdownValue;
                            serverData[(int)Request.PARAM_PREFIX_FIELD2] = dropDown.getSelectedRoleDropdownValue;
                        }

                        context.UBABottomBarLogic = null;
                    }
                }
                else
                {
                    // Only an ajax-back call with no bottom-bar logic puts its action into the
                    // second slot.
                    serverData[1] = postAjaxBack.action;
                }

                var modalModel = new ModalModel()
                {
                    Source = new List<string>() { Source.ENTPYMT_INDEX_FLIPPING_CASE },
                    ContinueButtonClicked = false,
                    DisplayData = context.ModalDisplayData
                };

                context.ModalDisplayData = null;
                // Display data is handed to the modal model and cleared from the context before
                // the post, so it is sent only once. A null model stops the load with an
                // ApplicationException.
                model = GetPageModelForPostBack<PaymentCollectionModel>(serverData, modalModel);
# pragma warning disable 0184
                if ((model is null) == true)
                {
                    throw new ApplicationException("Error in method GetPageModelForPostBack");
                }
                else
                {
# pragma warning restore 0184

                    // The change amount is copied into the hidden change field that the view's
                    // script reads, and then the model's values are aligned.
                    model.hdnChangeUS = model.changeAmount;
                    model = model.AlignPaymentCollectionModelValues(model);

                    // For a PROCESS_WEBPAY action with the output flag, a second post sends the
                    // serialized model, and its reply replaces the model.
                    if (isProcessWebPayOutPut && action == Configuration.ControllerActions.PROCESS_WEBPAY)
                    {
                        var serverDataForWebPay = new List<string>() { EnumUtil.GetStringValue(action), model.serializedModalJSonString };
                        modalModel.Source = new List<string>() { Source.ENTPYMT_INDEX_FLIPPING_CASE };
                        modalModel.ContinueButtonClicked = false;
                        modalModel.DisplayData = context.ModalDisplayData;
                        context.ModalDisplayData = null;

                        model = GetPageModelForPostBack<PaymentCollectionModel>(serverDataForWebPay, modalModel);
                    }
                    else if (action == Configuration.ControllerActions.PROCESS_WEBPAY) // For Internal Users
                    {
                        // Without the flag, the session's card interface type is set on the model,
                        // and the reply is kept only if it is non-null with a non-blank
                        // MIWebPayStaus. Example: a reply with a blank status leaves the first
                        // model in place.
                        model.CreditCardInterfaceType = context.CreditCardInterfaceType;
                        var serverDataForWebPay = new List<string>() { EnumUtil.GetStringValue(action), model.serializedModalJSonString };
                        modalModel.Source = new List<string>() { Source.ENTPYMT_INDEX_FLIPPING_CASE };
                        modalModel.ContinueButtonClicked = false;
                        modalModel.DisplayData = context.ModalDisplayData;

                        context.ModalDisplayData = null;
                        var returnModel = GetPageModelForPostBack<PaymentCollectionModel>(serverDataForWebPay, modalModel);

                        model = returnModel != null && !Utility.Standard.Util.StringUtil.isBlank(returnModel.MIWebPayStaus) ? returnModel : model;
                    }
                }
            }
            return model;
        }
        #endregion
        #endregion
        #endregion
    }
}
