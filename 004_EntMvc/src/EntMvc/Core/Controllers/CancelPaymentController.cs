/*
 * Serves a payment screen that either cancels a payment cart or only looks payments up, and also
 * serves cash drawer transaction reports. ProcessRequest picks the handler from the display page.
 * handleCancelPayment binds the posted form and routes on the clicked button to search validation,
 * grid selection with cancellation, a same-day confirmation dialog, refresh or quit. Grid rows are
 * fetched separately through bindGVCartDetails, which rebuilds the criteria from the posted form
 * and returns JSON rows. Cancel versus inquiry mode is recomputed from webContext.IrpFunction in
 * each entry point. The hidden cart id and webContext.AccountNumber carry the selected cart from
 * GridSelect to the dialog's OK click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Controller for the cancel-payment and payment-inquiry screen and the cash drawer report
    /// pages. Its dependencies come through the constructor and are kept in readonly fields. It
    /// keeps no per-request data of its own; anything that must last between requests is kept in
    /// the base class's webContext or in hidden model fields.
    /// </summary>
    public class CancelPaymentController : BaseController
    {
        #region Local Variable

        /// <summary>
        /// Query and command services injected through the constructor and kept for the life of the
        /// controller. Each one is read only by the methods below.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IUtilityQueryService _utilityQueryService;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        /// <summary>
        /// Adds program status errors for the PAYMENT program type. GridSelect and
        /// DialogueBox_OKClick both call it before any cancellation goes ahead.
        /// </summary>
        private readonly MT_Status_Check _statusCheck;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvCartSrvcFeeQueryService _mvCartSrvcFeeQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        /// <summary>
        /// IRP services: the post-payment one returns a '#'-joined English/French description for
        /// an invoice, and the cancel-payment one returns the supplement record used in the cart
        /// detail popup.
        /// </summary>
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        /// <summary>
        /// Command service that runs both the pre-cancellation validation and the cancellation
        /// itself.
        /// </summary>
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IFTAXCommandService _iFTAXCommandService;
        private readonly IFTAXQueryService _iFTAXQueryService;

        private readonly ServiceUtil _ServiceUtil;
        private readonly ICoreUtil _CoreUtil;
        private readonly HtmlHelper<EscrowInquiryVM> _EscrowInquiryVMHelper;
        /// <summary>
        /// Static so other code can build routes to this controller without an instance; the value
        /// is the route name without the "Controller" suffix.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "CancelPayment";
            }
        }
        /// <summary>
        /// Logger used for the entry and exit traces in the handlers and for the fatal log in
        /// populateSearchResultVO.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(CancelPaymentController));

        #endregion

        #region Constructors

        /// <summary>
        /// Every argument is resolved by dependency injection. The MVC plumbing arguments
        /// (settings, accessors, HTML generator, view engine, metadata provider, buffer scope,
        /// options, host environment) are passed only to BaseController. The service arguments are
        /// stored in this class's fields, and the session activity command service is both passed
        /// to the base and stored.
        /// </summary>
        public CancelPaymentController(IEntClientQueryService iEntClientQueryService,
                                    IPaymentQueryService paymentQueryService,
                                    IUtilityQueryService utilityQueryService,
                                    ICashDrawerQueryService cashDrawerQueryService,
                                    MT_Status_Check statusCheck,
                                    IMcsSessionActivityCommandService mcsSessionActivityCommandService,
                                    IMvCartSrvcFeeQueryService mvCartSrvcFeeQueryService,
                                    ICartQueryService cartQueryService,
                                    ICodeTableQueryService codeTableQueryService,
                                    IEntInvoiceQueryService entInvoiceQueryService,
                                    ICdLocationQueryService cdLocationQueryService,
                                    IPermitSuppQueryService permitSuppQueryService,
                                    IIRPPostPaymentQueryService irpPostPaymentQueryService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService,
                                    IOOPostPaymentQueryService ooPostPaymentQueryService,
                                    IPaymentCommandService paymentCommandService,
                                    IFTAXCommandService iFTAXCommandService, IIFTAQueryServices iIFTAQueryServices,IFTAXQueryService iFTAXQueryService,
                                    ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
                                    IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options,
                                    ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment, HtmlHelper<EscrowInquiryVM> EscrowInquiryVMHelper)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            // Only assignments happen here; no service is called during construction, so building
            // the controller does no data access.
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _iFTAXQueryService = iFTAXQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iFTAXCommandService = iFTAXCommandService;
            _PermitSuppQueryService = permitSuppQueryService;
            _entClientQueryService = iEntClientQueryService;
            _utilityQueryService = utilityQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _paymentQueryService = paymentQueryService;
            _statusCheck = statusCheck;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mvCartSrvcFeeQueryService = mvCartSrvcFeeQueryService;
            _CartQueryService = cartQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _paymentCommandService = paymentCommandService;
            _EscrowInquiryVMHelper = EscrowInquiryVMHelper;
           
        }

        #endregion

        #region OnLoad Methods

        /// <summary>
        /// The OverrideAuthenticateFilter is resolved from the service container and runs before
        /// this action. ProcessRequest is the single routed entry point for every display page this
        /// controller handles.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(
            IFormCollection incommingFormCollection,
            ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            // This model is only used by the default branch, which renders the cancel payment view
            // empty for any display page not matched below.
            CancelPaymentModel model = new CancelPaymentModel();

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CancelPaymentDisplay:
                    // The cancel payment screen handles both its first GET and every button
                    // postback inside handleCancelPayment.
                    actionResult = handleCancelPayment(incommingFormCollection);
                    break;
                 case ControllerConstants.DisplayPage.CashDrawerTransReportDisplay:
                    // The cash drawer report page decides between the cart detail popup and the
                    // drawer report from query-string values.
                    actionResult = HandleCashDrawerTransReport(incommingFormCollection);
                    break;
                default:
                    actionResult = View(ControllerConstants.DisplayPage.CancelPaymentDisplay.ToString(), model);
                    break;
            }
            return actionResult;
        }


        /// <summary>
        /// Click event controller action;
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult handleCancelPayment(IFormCollection incommingFormCollection)
        {
            // Every branch reaches the DoWebProLogicForIrpOO call at the end, so that call runs
            // for each button and for the first load.
            logger.info("Entering handleCancelPayment()");
            ActionResult actionResult = null;
            CancelPaymentModel cancelPaymentMdl = new CancelPaymentModel();


            // Wait() blocks until the posted form values are bound into the new model. Any binding
            // errors end up in ModelState, which later checks such as ModelState.IsValid read.
            TryUpdateModelAsync(cancelPaymentMdl).Wait();

            // IsPostBack comes from BaseController. A non-postback request always gets the empty
            // form through pageLoad.
            if (IsPostBack)
            {
                switch (cancelPaymentMdl.form_button_Name)
                {
                    // Cancel, OK and Save do nothing here and leave actionResult null, so null is
                    // what this method returns for them.
                    case Buttons.Cancel:
                        break;
                    case Buttons.OK:
                        
                            break;
                    case Buttons.Save:
                        break;
                    case Buttons.Search:
                        logger.info("handleCancelPayment() Button clicked=Search");
                        // The dropdowns are filled before validation so the view can show the pay
                        // type lists whether the search passes or fails.
                        bindDropDowns(cancelPaymentMdl);
                        // Must run before cancelPaymentSearch_Click. It writes its errors into
                        // ModelState, and the search click only shows the grid when
                        // ModelState.IsValid is still true.
                        CustomValidator1_ServerValidate(cancelPaymentMdl);
                        actionResult = cancelPaymentSearch_Click(cancelPaymentMdl);
                        break;
                    case Buttons.Quit:
                        logger.info("handleCancelPayment() Button Clicked = Quit");
                        actionResult = Quit();
                        break;
                    case Buttons.Refresh:
                        logger.info("handleCancelPayment() button Clicked = Refresh");
                        actionResult = this.pageLoad();
                        break;
                    case Buttons.GridSelect:
                        logger.info("handleCancelPayment() Button Clicked = GridSelect");
                        bindDropDowns(cancelPaymentMdl);
                        // Selecting a grid row may cancel the cart at once, open a same-day
                        // confirmation dialog, or show validation errors. The account number
                        // argument is always 0 from this call.
                        actionResult = this.GridSelect(cancelPaymentMdl,0);
                        break;
                    case Buttons.OK_1:
                        logger.info("handleCancelPayment() Button Clicked = OK");
                        bindDropDowns(cancelPaymentMdl);
                        // OK_1 is the confirmation dialog's OK button that GridSelect opens for
                        // same-day payments. The cart to cancel comes back in the model's hidden
                        // cart id.
                        actionResult = this.DialogueBox_OKClick(cancelPaymentMdl);
                        break;
                    default:
                        logger.info("handleCancelPayment() Default case called");
                        bindDropDowns(cancelPaymentMdl);
                        // Any other button name re-renders the screen with the values the user
                        // posted.
                        actionResult = View(ControllerConstants.DisplayPage.CancelPaymentDisplay.ToString(), cancelPaymentMdl);
                        break;
                }
            }
            else
            {
                logger.info("handleCancelPayment() IsPostBack = False");
                actionResult = pageLoad();
            }

            // The model name is taken from whatever result was chosen above, including a null
            // result from the no-op buttons.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), base.webContext);

            logger.info("Exiting handleCancelPayment()");
            return actionResult;
        }
        
        
        [NonAction]
        private ActionResult HandleCashDrawerTransReport(IFormCollection incommingFormCollection)
        {
            // Both models are built on every call. Only the report VM is bound from the request,
            // and only on postback or when a cartId is present.
            CashDrawerTransReportVM cashDrawerTransReportVM = new CashDrawerTransReportVM();
            CancelPaymentModel model = new CancelPaymentModel();
            // Payment inquiry gives read-only mode; every other function gives cancel mode. The
            // same rule is repeated in pageLoad, cancelPaymentSearch_Click and bindGVCartDetails.
            if (base.webContext.IrpFunction == FunctionName.PAYMENT_INQUIRY)
            {
                model.isCancelPayment = false;
            }
            else
            {
                model.isCancelPayment = true;
            }

            ActionResult actionResult = null;


            // On postback only Quit produces a result. Any other button returns null without
            // reading the query string.
            if (base.IsPostBack)
            {
                base.TryUpdateModelAsync(cashDrawerTransReportVM).Wait();
                switch (cashDrawerTransReportVM.form_button_Name)
                {
                    case Buttons.Quit:
                        actionResult = this.Quit();
                        return actionResult;
                }
                return actionResult;
            }

            // The query string is checked in a fixed order: cartId opens the cart detail popup and
            // wins over Arguments, and Arguments wins over TransArguments. With none of them
            // present the method returns null.
            if (Constants.AppUtil.getQueryStringValue("cartId") != null)
            {
                base.TryUpdateModelAsync(cashDrawerTransReportVM).Wait();
                // Clears binding errors raised by the update so they do not show on the popup.
                ModelState.Clear();
                actionResult = this.fillCartDetailPopup(cashDrawerTransReportVM);
            }
            else if (Constants.AppUtil.getQueryStringValue("Arguments") != null)
            {
                // The Arguments value is passed through ServiceUtil.getCelticDecrypted before use.
                // TransArguments below is used exactly as received. Both reach
                // CashDrawerTransReport, which expects drawer ids joined with '#'.
                string param = this._ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("Arguments"));
                actionResult = this.CashDrawerTransReport(param);
                return actionResult;
            }
            else if (Constants.AppUtil.getQueryStringValue("TransArguments") != null)
            {
                string cashDrIds = Constants.AppUtil.getQueryStringValue("TransArguments");
                actionResult = this.CashDrawerTransReport(cashDrIds);
            }
            return actionResult;
        }


        [NonAction]
        private ActionResult fillCartDetailPopup(CashDrawerTransReportVM model)
        {
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for
            // non-numeric text. A cart that cannot be found skips all the work below and renders
            // the popup with an empty model.
            int cartId = Convert.ToInt32(Constants.AppUtil.getQueryStringValue("cartId"));
            MvCartDto mvCartDto = _CartQueryService.getMvCartDto(cartId);
            if (mvCartDto != null)
            {
                // The invoice payment rows of the cart. Each row gives one invoice id and the
                // financial transaction it was paid under.
                List<MvInvPayDto> mvInvPayDtoList = _cashDrawerQueryService.getInvPayDtosGivenCartId(mvCartDto.CartId, true);
                List<SupplementDto> suppDtoList = new List<SupplementDto>();
                List<MvFinPayMethodDto> mvFinPayDtoList = new List<MvFinPayMethodDto>();
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
                MvSrvcTransFeeDto penaltyFeeDto = null;
                MvSrvcTransFeeDto interestFeeDto = null;
                // Localized permit title text. Invoices whose description contains it are treated
                // as permit invoices in the checks below.
                string prmtCodeTableValue = AppResources.lblDefaultTitlePermit;
                foreach (MvInvPayDto mvInvPayDto in mvInvPayDtoList)
                {
                    EntInvoiceDto invoiceDto = _EntInvoiceQueryService.fetchInvDtls(mvInvPayDto.InvId);
                    // Only invoices whose ProgramArea matches one of these areas, ignoring case,
                    // add anything to the popup. Any other invoice adds no supplement, fee or
                    // payment method rows.
                    if (invoiceDto != null && StringUtil.equalsIgnoreCaseOr(invoiceDto.ProgramArea, "IRP", "TTL", "IFTA", "CNG", "LPG", "O/O", "FTAX", "ENT", "O/O"))
                    {
                        string titleTypeDesc = string.Empty;
                        SupplementDto supplementDto = null;
                        // Only IRP invoices get a service-provided description and a supplement
                        // record. For every other area titleTypeDesc stays empty and supplementDto
                        // stays null.
                        if (StringUtil.equalsIgnoreCase(invoiceDto.ProgramArea, EntMvcConstants.ProgramTypes.IRP))
                        {
                            titleTypeDesc = _irpPostPaymentQueryService.getprogAreabyInvId(invoiceDto.InvoiceNo).ToUpper();
                            supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(mvInvPayDto.InvId);
                        }
                        if (StringUtil.isNotBlank(titleTypeDesc))
                        {
                            // The description holds two language variants joined by '#'. A user
                            // preference of "F" takes the second part and any other preference
                            // takes the first, so "A#B" becomes "B" for "F".
                            string[] ttl = titleTypeDesc.Split('#');
                            titleTypeDesc = base.webContext.UserLanguagePref.Equals("F") ? ttl[1] : ttl[0];
                            invoiceDto.Description = titleTypeDesc.ToUpper();
                        }
                        else if (StringUtil.containsIgnoreCase(invoiceDto.Description, prmtCodeTableValue))
                        {
                            PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitDto(invoiceDto.InvoiceNo);
                            if (permitSuppDto != null)
                            {
                                switch (permitSuppDto.SupTypeInd)
                                {
                                    case "NPMT":
                                        titleTypeDesc = "NEW PERMIT";
                                        break;

                                    case "UPMT":
                                        titleTypeDesc = "UPDATE PERMIT";
                                        break;

                                    case "RPMT":
                                        titleTypeDesc = "RENEW PERMIT";
                                        break;

                                    case "DPMT":
                                        titleTypeDesc = "DELETE PERMIT";
                                        break;

                                    default:
                                        titleTypeDesc = string.Empty;
                                        break;
                                }
                            }
                            invoiceDto.Description = titleTypeDesc;
                        }

                        // Service fee rows for this invoice. Only the first row's SrvcTransId is
                        // copied onto the supplement and the payment row, and 0 is used when there
                        // are none.
                        List<MvSrvcTransFeeDto> srvcTransFeeDtos = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(mvInvPayDto.InvId);
                        
                        // The list is replaced for each matching invoice, not appended to. After
                        // the loop it holds the payment methods of the last matching invoice's
                        // financial transaction.
                        mvFinPayDtoList = _paymentQueryService.getMvFinPayMethodDtos((int)mvInvPayDto.FinTransId);

                        // The IRP supplement path. The supplement record from the service is
                        // enriched, and all of this invoice's fee rows are kept as they are.
                        if (supplementDto != null)
                        {
                            supplementDto.SrvcTransId = srvcTransFeeDtos.Count > 0 ? srvcTransFeeDtos[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = srvcTransFeeDtos.Count > 0 ? srvcTransFeeDtos[0].SrvcTransId : 0;
                            supplementDto.SuppTypeInd = titleTypeDesc.ToUpper();
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFeeDtos);
                            suppDtoList.Add(supplementDto);

                            #region Get EscrowConcumed Amount
                            List<MvCustCrEscrowDto> custCrEscrowDtos = _paymentQueryService.getMvCustCrEscrowListByInvId(mvInvPayDto.InvId);
                            // Escrow consumed is the first escrow row's previous credit minus its
                            // current credit, floored at zero. Example: previous 100.00 and
                            // current 40.00 give 60.00. Previous 40.00 and current 100.00 give 0,
                            // as does having no escrow rows.
                            if (custCrEscrowDtos.Count > 0 && (custCrEscrowDtos[0].CrAmtPrev - custCrEscrowDtos[0].CrAmtCur) >= 0)
                            {
                                supplementDto.EscrowConcumed = custCrEscrowDtos[0].CrAmtPrev - custCrEscrowDtos[0].CrAmtCur;
                            }
                            else
                            {
                                supplementDto.EscrowConcumed = 0;
                            }
                            #endregion
                        }
                        else
                        {

                            // Every other invoice gets a supplement built from the invoice itself.
                            // Its type, transaction date and payment date are filled in by the
                            // description checks below.
                            SupplementDto supplimentDto = new SupplementDto();
                            supplimentDto.SrvcTransId = srvcTransFeeDtos.Count > 0 ? srvcTransFeeDtos[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = srvcTransFeeDtos.Count > 0 ? srvcTransFeeDtos[0].SrvcTransId : 0;
                            PermitSuppDto permitSuppDto = null;
                            // Permit dates are looked up only when the enterprise permit module is
                            // present. Otherwise both dates start as DateTime.MinValue and may be
                            // overwritten below.
                            if (Constants.IsEnterprisePermitPresent)
                            {
                                permitSuppDto = _PermitSuppQueryService.getPermitDto(invoiceDto.InvoiceNo);
                            }
                            if (permitSuppDto != null)
                            {
                                supplimentDto.SuppEffDate = permitSuppDto.SupEffDt;
                                supplimentDto.PaymentD = permitSuppDto.PaymentDt;
                            }
                            else
                            {
                                supplimentDto.SuppEffDate = DateTime.MinValue;
                                supplimentDto.PaymentD = DateTime.MinValue;
                            }
                            supplimentDto.AccountNbr = invoiceDto.AccountNo;
                            supplimentDto.InvoiceNbrInd = invoiceDto.InvoiceNo;
                            supplimentDto.SessionNbr = invoiceDto.SessionNbr;
                            string description = invoiceDto.Description;
                            // The key is the text before the first ';'. Example: "TITLE;X;FN:NEW"
                            // gives the key "TITLE", and a description with no ';' is its own key.
                            string descriptionKey = invoiceDto.Description.Split(';')[0];
                            supplimentDto.SuppTypeInd = "";



                            
                            if (StringUtil.equalsIgnoreCase(descriptionKey, "TITLE"))
                            {
                                // Takes the last ';' segment, then the text after its first ':'.
                                // Example: "TITLE;X;FN:NEW" gives "NEW", which is looked up in the
                                // title function code table in the user's language.
                                string suppTypeDesc = invoiceDto.Description.Split(';')
                                    [invoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                                    

                                string suppTypeIndDesc = _CodeTableQueryService.getCodeTableDesc(
                                    EntMvcConstants.CodeTables.TTLFUNCTION, suppTypeDesc, base.webContext.UserLanguagePref);
                                description = suppTypeIndDesc;
                            }

                            // Descriptions holding any of these markers keep the raw description
                            // as their type and the invoice's last update time as the transaction
                            // date. The payment date comes from the first payment row of the cart,
                            // not the current one. This check stands alone, so a later matching
                            // branch below can still overwrite the type and date.
                            if (StringUtil.contains(invoiceDto.Description, "QR") || StringUtil.contains(invoiceDto.Description, Constants.PayTypedESC.ESCROW) || StringUtil.contains(invoiceDto.Description, Constants.PayTypedESC.BOND) ||
                                (StringUtil.containsIgnoreCase(invoiceDto.Description, Constants.PayTypedESC.PRE_PAY)) || StringUtil.containsIgnoreCase(invoiceDto.Description, prmtCodeTableValue) || StringUtil.contains(invoiceDto.Description, Constants.PayTypedESC.MISCELLSNEOUDFEE))
                            {
                                supplimentDto.SuppTypeInd = invoiceDto.Description;
                                supplimentDto.SuppEffDate = StringUtil.ConvertToDateTime(invoiceDto.LastUpdTs);
                                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
                                supplimentDto.PaymentD = mvFinPayDto != null ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }
                            // IFTA: the type comes from the IFTA service. This invoice's fee rows
                            // are dropped and rebuilt from the cart service fee records for this
                            // cart and invoice, so the amounts shown are the cart's fee amounts.
                            if (StringUtil.equalsIgnoreCase(descriptionKey, "IFTA"))
                            {
                                supplimentDto.SuppTypeInd = _iIFTAQueryServices.ProgAreaFromInvoiceNo(invoiceDto.InvoiceNo);
                                supplimentDto.SuppEffDate = invoiceDto.InvoiceDt;
                                srvcTransFeeDtos.RemoveAll(a => a.InvoiceNbr == invoiceDto.InvoiceNo);
                                List<MvCartSrvcFeeDto> mvCartSrvcFeeDtos = _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(new[] { cartId }).Where(a => a.InvId == invoiceDto.InvoiceNo).ToList();
                                foreach (MvCartSrvcFeeDto mvCartSrvcFeeDto in mvCartSrvcFeeDtos)
                                {
                                    MvSrvcTransFeeDto mvSrvcTransFee = new MvSrvcTransFeeDto();
                                    mvSrvcTransFee.InvoiceNbr = mvCartSrvcFeeDto.InvId;
                                    mvSrvcTransFee.SrvcTransFeeNm = mvCartSrvcFeeDto.SrvcTransFeeNm;
                                    mvSrvcTransFee.SrvcTransGlCd = mvCartSrvcFeeDto.SrvcTransGlCd;
                                    mvSrvcTransFee.SrvcFeeAmt = mvCartSrvcFeeDto.FeeM;
                                    mvSrvcTransFeeDtoList.Add(mvSrvcTransFee);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(descriptionKey, "FTAX"))
                            {
                                supplimentDto.SuppTypeInd = _iFTAXQueryService.ProgAreaFromInvoiceNo(invoiceDto.InvoiceNo);
                                supplimentDto.SuppEffDate = invoiceDto.InvoiceDt;
                                srvcTransFeeDtos.RemoveAll(a => a.InvoiceNbr == invoiceDto.InvoiceNo);
                                List<MvCartSrvcFeeDto> mvCartSrvcFeeDtos = _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(new[] { cartId }).Where(a => a.InvId == invoiceDto.InvoiceNo).ToList();
                                foreach (MvCartSrvcFeeDto mvCartSrvcFeeDto in mvCartSrvcFeeDtos)
                                {
                                    MvSrvcTransFeeDto mvSrvcTransFee = new MvSrvcTransFeeDto();
                                    mvSrvcTransFee.InvoiceNbr = mvCartSrvcFeeDto.InvId;
                                    mvSrvcTransFee.SrvcTransFeeNm = mvCartSrvcFeeDto.SrvcTransFeeNm;
                                    mvSrvcTransFee.SrvcTransGlCd = mvCartSrvcFeeDto.SrvcTransGlCd;
                                    mvSrvcTransFee.SrvcFeeAmt = mvCartSrvcFeeDto.FeeM;
                                    mvSrvcTransFeeDtoList.Add(mvSrvcTransFee);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(descriptionKey, new string[]
							{
                                "PRMT",
                                "O/O"
							}))
                            {
                                supplimentDto.SuppTypeInd = _ooPostPaymentQueryService.getprogAreabyInvId(invoiceDto.InvoiceNo);
                                supplimentDto.SuppEffDate = invoiceDto.InvoiceDt;
                            }
                            else if (StringUtil.equalsIgnoreCase(descriptionKey, AppResources.hdrInstallmentPayment))
                            {
                                supplimentDto.SuppTypeInd = invoiceDto.Description;
                                supplimentDto.SuppEffDate = invoiceDto.InvoiceDt;
                                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
                                supplimentDto.PaymentD = mvFinPayDto != null ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }


                            // For IFTA and FTAX this adds whatever rows are left after the
                            // RemoveAll above; the rebuilt cart fee rows were already added inside
                            // those branches.
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFeeDtos);
                            suppDtoList.Add(supplimentDto);
                        }

                        // Runs inside the invoice loop over the current method list, so each
                        // payment method gets its pay type description before the totals are
                        // built.
                        foreach (MvFinPayMethodDto dto in mvFinPayDtoList)
                        {
                            dto.PaymentType = _CodeTableQueryService.getCdPayTypeDto(dto.PayType).PayTypeDesc;
                        }

                        // Runs over the whole accumulated fee list on every invoice, so earlier
                        // rows are looked up again. CCRD and CGVW fee names keep the fee type they
                        // already have.
                        foreach (MvSrvcTransFeeDto dto in mvSrvcTransFeeDtoList)
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(dto.SrvcTransFeeNm,
                                "CCRD", "CGVW"))
                            {
                                dto.SrvcTransFeeType = _CodeTableQueryService.getCdSrvcTransDto(dto.SrvcTransFeeNm).CdDesc;
                            }
                        }
                    }
                }

                List<MvFinPayMethodDto> mvFinPayDtoCurrencyCheckList = new List<MvFinPayMethodDto>();
                // Methods whose pay type starts with "CI" are summed into a trailing "Total" row,
                // rounded to two places. Example: 12.50 and 7.25 give a total row of 19.75.
                mvFinPayDtoCurrencyCheckList = mvFinPayDtoList.Where(a => a.PayType.StartsWith("CI")).ToList();
                MvFinPayMethodDto mvFinPayDto1 = new MvFinPayMethodDto();
                decimal totalAmt = 0;
                for (int totalamtcount = 0; totalamtcount < mvFinPayDtoCurrencyCheckList.Count; totalamtcount++)
                {
                    totalAmt += mvFinPayDtoCurrencyCheckList[totalamtcount].PayAmt;
                }
                mvFinPayDto1.PayAmt = StringUtil.ConvertToDecimal(totalAmt.ToString("0.00"));
                mvFinPayDto1.PaymentType = "Total";
                mvFinPayDtoCurrencyCheckList.Add(mvFinPayDto1);


                MvFinPayMethodDto mvFinPayMethodDto = new MvFinPayMethodDto();
                // The payment method list handed to the view comes from the payment service, built
                // from the last invoice's methods and the cart id.
                List<MvFinPayMethodDto> dtos = _paymentQueryService.getInvPayMethodList(mvFinPayDtoList, mvFinPayMethodDto, mvCartDto.CartId);

                List<MvSrvcTransFeeDto> srvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();

                // Fee rows with a zero amount are left out of the distribution shown to the user.
                for (int srvccount = 0; srvccount < mvSrvcTransFeeDtoList.Count; srvccount++)
                {
                    if (mvSrvcTransFeeDtoList[srvccount].SrvcFeeAmt != 0)
                        srvcTransFeeDtoList.Add(mvSrvcTransFeeDtoList[srvccount]);
                }

                if (penaltyFeeDto != null)
                {
                    srvcTransFeeDtoList.Add(penaltyFeeDto);
                }
                if (interestFeeDto != null)
                {
                    srvcTransFeeDtoList.Add(interestFeeDto);
                }

                // The freshly bound model's CashDrawerUserId is passed through. fillCartViewUS
                // then sets the drawer user from the drawer record when a financial payment is
                // found.
                fillCartViewUS(suppDtoList, srvcTransFeeDtoList, dtos, mvCartDto,model.CashDrawerUserId,null,model,mvInvPayDtoList);
            }

            // Always renders the cart detail view, empty when the cart lookup returned null.
            return View("CashDrawerTransReportCartDetail", model);

        }

        private void fillCartViewUS(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto, string cashDrawerUserId, string currencyType, CashDrawerTransReportVM model, List<MvInvPayDto> mvInvPayDtoList)
        {
            // Fills the popup's header, cart rows, GL distribution, EVREVAN distribution and
            // payment rows. Every list is replaced, so calling it again on the same model does not
            // duplicate rows.
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);

            // The financial payment of the first invoice payment row decides the drawer, drawer
            // user and location. An id of 0 is passed when the list is null or empty.
            MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
            if (mvFinPayDto != null)
            {
                model.CashDrawerId = mvFinPayDto.CashDrId.ToString();
                MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(mvFinPayDto.CashDrId);

                model.CashDrawerUserId = mvCashDrDto.UserId;


                CdLocationDto locationDto = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
                model.ServiseLoc = locationDto.LocName;
            }
            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.EVREVANCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<PaymentDetails>();

            model.cartDetails.AddRange(suppDtoList.Select(a => new CartDetails
            {
                AccountNo = a.AccountNbr,
                InvoiceNo = a.InvoiceNbrInd,
                SessionNo = a.SessionNbr,
                TransactionDate = a.SuppEffDate,
                PaymentDate = a.PaymentD,
                TransactionDescription = a.SuppTypeInd
            }));

            // Sorting by invoice number groups the GL rows of each invoice together in the view.
            mvSrvcTransFeeDtoList = mvSrvcTransFeeDtoList.OrderBy(a => a.InvoiceNbr).ToList();

            model.glCodeDistibution.AddRange(mvSrvcTransFeeDtoList.Select(a => new GLCodeDistibution
            {
                InvoiceNo = a.InvoiceNbr,
                GLCodeDesc = a.SrvcTransGlCd,
                Description = a.SrvcTransFeeType,
                FeeType = a.SrvcTransFeeNm,
                EVREVANAccountCode = a.EVREVANAccountCode,
                EVREVANAccountFund = a.EVREVANAccountFund,
                FeeAmt = StringUtil.ConvertToDecimal(a.SrvcFeeAmt.ToString("0.00"))
            }));

            // One EVREVAN block is added per distinct financial transaction. Example: payment rows
            // with FinTransIds 7, 7 and 9 make two calls, for 7 and for 9.
            foreach (int finTransId in mvInvPayDtoList.Select(a => a.FinTransId).Distinct())
            {
                model.EVREVANCodeDistibution.AddRange(this.getEvrevanCodeDistributionForCashDrawerTransactionInquiry(mvSrvcTransFeeDtoList, finTransId));
            }

           

                model.paymentDetails.AddRange(mvFinPayDtoList.Select(a => new PaymentDetails
            {
                PaymentType = a.PaymentType,
                PaymentNo = a.PayRefNbr,
                PaymentAmt = StringUtil.ConvertToDecimal(a.PayAmt.ToString("0.00"))
            }));
            // The currency label depends only on the jurisdiction setting, not on the currencies
            // of the payments themselves.
            if (Constants.IsCanadianJurisdiction) {
                model.PaymentCurrencyType = GenMvcConstants.CurrencyType.CAD;
            }
            else
            {
                model.PaymentCurrencyType = GenMvcConstants.CurrencyType.USD;
            }

        }

        // Sets the glCodeDistribution for EVREVAN account Code and Account Fund for Cash Drawer Report
        private IEnumerable<GLCodeDistibution> getEvrevanCodeDistributionForCashDrawerTransactionInquiry(List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, int FinTransId)
        {
          
            // GL distribution rows of one financial transaction are inner-joined to the GL codes
            // effective now. A row whose GL code has no effective entry drops out of the result.
            List<MvEVREVANGlDistDto> listMvSABHRSGLDist = _cashDrawerQueryService.getMvEvrevanGlDistDtosByFinancialTrans(FinTransId);
            List<CdGlCodeDto> listGlCode = this._CodeTableQueryService.getAllEffectiveCdGlCodeDtos(DateTime.Now);
            IEnumerable<GLCodeDistibution> list = from evrevanGlDist in listMvSABHRSGLDist
                                                   join glCode in listGlCode on evrevanGlDist.GlCd equals glCode.GlCd
                                                   select new GLCodeDistibution
                                                   {
                                                       // Each joined row becomes one line with the EVREVAN
                                                       // description, account, fund and org, and its amount
                                                       // is formatted and parsed back to a decimal.
                                                       FeeType = evrevanGlDist.SrvcFeeType,
                                                       Description = glCode.EvrevanDesc,
                                                       EVREVANAccountCode = glCode.EvrevanAccount,
                                                       EVREVANAccountFund = glCode.EvrevanFund,
                                                       EVREVANOrg = glCode.EvrevanOrg,
                                                       FeeAmt = StringUtil.ConvertToDecimal(StringUtil.amtToString(evrevanGlDist.GlAmt))
                                                   };
            // Keeps only rows whose fee type matches a fee name in the cart's fee list. The query
            // is deferred and runs when the caller's AddRange enumerates it.
            list = list.Where(a => mvSrvcTransFeeDtoList.Any(b => a.FeeType == b.SrvcTransFeeNm));
            return list;
           
        }

        //CashDrawerTransRep
        [NonAction]
        private ActionResult CashDrawerTransReport(string cashDrawerIds)
        {
            // Drawer ids are joined with '#'. Example: "12#15" gives two drawer sections in one
            // report. Ids that convert to 0 are skipped.
            string[] cashDrawerIdsAry = cashDrawerIds.Split('#');

            CashDrawerTransReportVM model = new CashDrawerTransReportVM();

            foreach (string cashDrawerId in cashDrawerIdsAry)
            {
                CashDrawerTransReportVM _model = new CashDrawerTransReportVM();
                int drCashId = StringUtil.ConvertToInt(cashDrawerId); ;
                string drComments = "";
                List<TransactionInquiryDetailVO> transactionInquiryDetailVOs = new List<TransactionInquiryDetailVO>();
                if (drCashId != 0)
                {
                    TransactionInquiryDetailVO transactionInquiryDetailVO = new TransactionInquiryDetailVO();

                    MvCashDrDto dto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(drCashId);
                    transactionInquiryDetailVO.CashdrDto = dto;
                    // The service returns a map holding the per-date transaction groups and the
                    // grand totals under the keys read below. The comments argument is always
                    // empty here.
                    CelticMap celticMap = _cashDrawerQueryService.getCashDrTransReportVOsByDate(drCashId, 0, base.webContext.ToSessionContext(), drComments);

                    List<CashDrawerTransVOsByDt> cashDrawerTransVOsByDts =
                        (List<CashDrawerTransVOsByDt>)celticMap.get("CASH_DRAWER_TRANS_VOS_BY_DATE");
                    List<DepositCashDrawerVO> grandTotalAmts = (List<DepositCashDrawerVO>)celticMap.get("CASH_DRAWER_TRANS_GRAND_TOTAL");

                    transactionInquiryDetailVO.CashDrawerTransVOsByDt = cashDrawerTransVOsByDts;
                    transactionInquiryDetailVO.GrandTotalCashDrawerVOs = grandTotalAmts;

                    transactionInquiryDetailVOs.Add(transactionInquiryDetailVO);

                    // Each drawer gets its own sub-model, and each sub-model is added to the
                    // report's list in the order the ids were given.
                    CreateDynamicTable(transactionInquiryDetailVOs, _model);
                    model.CashDrawerTransReportVMList.Add(_model);
                }
            }

            



            return View("CashDrawerTransReport", model);
        }

        /// <summary>
        /// Builds the table rows for each drawer: one row per transaction, a subtotal row after
        /// each date group, and a grand total row at the end. Each row's amounts line up with the
        /// pay type columns.
        /// </summary>
        private void CreateDynamicTable(List<TransactionInquiryDetailVO> transactionInquiryDetailVOs, CashDrawerTransReportVM model)
        {
            foreach (TransactionInquiryDetailVO item in transactionInquiryDetailVOs)
            {
                int count = 0;
                if (item.CashdrDto != null)
                {
                    // The drawer header is filled only when the drawer record was found.
                    model.CashDrawerId = item.CashdrDto.CashDrId.ToString();
                    model.ServiseLoc = _CdLocationQueryService.getCdLocationDto(item.CashdrDto.LocId).LocName;
                    model.CashDrawerUserId = item.CashdrDto.UserId.ToUpper();
                    model.BusDt = item.CashdrDto.BusDt;
                    
                }

                // The pay type list sets the column order. Each row's PayTypeAmt gets one entry
                // per pay type in this same order, so amounts line up with the model.PayType
                // headers.
                List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(base.webContext.ToSessionContext());
                model.PayType = cdPayTypeDtos.Select(a => a.PayTypeDesc).ToList();
                List<CdPayTypeDto> cdPayTypeDtoList = new List<CdPayTypeDto>();
                model.cashDrawerDetails = new List<Utility.Core.Models.CashDrawer.CashDrawerDetails>();
                if (item.CashDrawerTransVOsByDt != null && item.CashDrawerTransVOsByDt.Count > 0)
                {
                    foreach (CashDrawerTransVOsByDt cashDrawer in item.CashDrawerTransVOsByDt)
                    {
                        count = count + cashDrawer.CashDrawerTransReportVOs.Count;

                        // Reset for each date group, so the first row of every group shows its
                        // date.
                        DateTime finPayDt = new DateTime();

                        foreach (CashDrawerTransReportVO cashDrawerTransReportVO in cashDrawer.CashDrawerTransReportVOs)
                        {
                            CashDrawerDetails cashDrawerDetails = new CashDrawerDetails();

                            // A date is shown only when it differs from the one before it in the
                            // group, compared as formatted strings. Example: rows on 3 Jan, 3 Jan
                            // and 4 Jan show the date, blank, then the date.
                            if (!StringUtil.DateToString(finPayDt).Equals(StringUtil.DateToString(cashDrawerTransReportVO.FinPayDt)))
                            {
                                finPayDt = cashDrawerTransReportVO.FinPayDt.Date;
								cashDrawerDetails.PaymentDate = cashDrawerTransReportVO.FinPayDt.Date;
                            }
                            else
                            {
                                cashDrawerDetails.PaymentDate = null;
                            }
                            cashDrawerDetails.AccountNo = cashDrawerTransReportVO.Can;
                            // A space is added after each comma in the payer name, so "DOE,JOHN"
                            // becomes "DOE, JOHN".
                            cashDrawerDetails.PayerNmae = cashDrawerTransReportVO.Name.Replace(",", ", ");
                            cashDrawerDetails.cartId = cashDrawerTransReportVO.CartId;

                            int transDescCount = 1;
                            // Blank entries are dropped, then the rest are joined with ", " and
                            // the last gets a trailing space. Example: ["A", "", "B"] becomes "A,
                            // B ".
                            var transDesc = cashDrawerTransReportVO.TransDesc.Where(a => StringUtil.isNotBlank(a));
                            foreach (var item1 in transDesc)
                            {
                                if (transDescCount <= (transDesc.Count() - 1))
                                {
                                    transDescCount++;
                                    if (StringUtil.isNotBlank(item1))
                                    {
                                        cashDrawerDetails.TransactionDesc += item1 + ", ";
                                    }
                                    else
                                    {
                                        cashDrawerDetails.TransactionDesc += item1 + " ";
                                    }
                                }
                                else
                                {
                                    transDescCount++;
                                    cashDrawerDetails.TransactionDesc += item1 + " ";
                                }
                            }
                            transDescCount = 1;
                            // Transaction keys are joined the same way as the descriptions, so
                            // ["K1", "K2"] becomes "K1, K2 ".
                            var transKey = cashDrawerTransReportVO.TransKey.Where(a => StringUtil.isNotBlank(a));
                            foreach (var item2 in transKey)
                            {
                                string itemDesc = "";
                                if (transDescCount <= (transKey.Count() - 1))
                                {
                                    transDescCount++;
                                    itemDesc = item2 + ", ";
                                }
                                else
                                {
                                    transDescCount++;
                                    itemDesc = item2 + " ";
                                }
                                cashDrawerDetails.TransactionKey += itemDesc;
                            }
                           

                            cashDrawerDetails.PayTypeAmt = new List<decimal>();
                            foreach (CdPayTypeDto cdPaytypedto in cdPayTypeDtos)
                            {
                                // For each pay type column, the row's amounts of that pay type are
                                // each rounded to two places and then summed. A pay type the row
                                // does not use gives 0.
                                cashDrawerDetails.PayTypeAmt.Add(cashDrawerTransReportVO.PayTypeCashDrawerVOs.Where(a => a.PayType.Equals(cdPaytypedto.PayType))
                                    .Select(a => StringUtil.ConvertToDecimal(a.TotAmt.ToString("0.00"))).Sum());
                            }

                            model.cashDrawerDetails.Add(cashDrawerDetails);

                        }
                        // A subtotal row follows each date group, built from that group's
                        // per-pay-type totals in the same column order.
                        CashDrawerDetails cashDrawerDetails2 = new CashDrawerDetails();
                        cashDrawerDetails2.PayerNmae = AppResources.lblSubTotal;

                        cashDrawerDetails2.PayTypeAmt = new List<decimal>();
                        foreach (CdPayTypeDto cdPaytypedto in cdPayTypeDtos)
                        {
                            cashDrawerDetails2.PayTypeAmt.Add(cashDrawer.TotalAmountPayTypeList.Where(a => a.PayType.Equals(cdPaytypedto.PayType))
                                .Select(a => StringUtil.ConvertToDecimal(a.TotAmt.ToString("0.00"))).Sum());
                        }
                        model.cashDrawerDetails.Add(cashDrawerDetails2);
                    }

                    //Grand Total
                    CashDrawerDetails cashDrawerDetails1 = new CashDrawerDetails();
                    // The grand total row is added only when the drawer has at least one date
                    // group, and it uses the grand totals returned by the service.
                    cashDrawerDetails1.PayerNmae = AppResources.CashDrawerGrandTotal;

                    cashDrawerDetails1.PayTypeAmt = new List<decimal>();
                    foreach (CdPayTypeDto cdPaytypedto in cdPayTypeDtos)
                    {

                        cashDrawerDetails1.PayTypeAmt.Add(item.GrandTotalCashDrawerVOs.Where(a => a.PayType.Equals(cdPaytypedto.PayType))
                            .Select(a => StringUtil.ConvertToDecimal(a.TotAmt.ToString("0.00"))).Sum());
                    }
                    model.cashDrawerDetails.Add(cashDrawerDetails1);
                }
            }
        }

        #endregion

        #region ClickEvents

        [NonAction]
        public ActionResult pageLoad()
        {
            // Resets the screen for a first load or a Refresh: mode from the current function,
            // grid hidden, pay type lists filled.
            logger.info("Entering pageLoad()");
            ActionResult action = null;
            CancelPaymentModel cancelPaymentMdl = new CancelPaymentModel();
            if (webContext.IrpFunction == FunctionName.PAYMENT_INQUIRY)
            {
                cancelPaymentMdl.isCancelPayment = false;
            }
            else {
                cancelPaymentMdl.isCancelPayment = true;
            }
            cancelPaymentMdl.isGridDisplay = false;
            this.bindDropDowns(cancelPaymentMdl);
            // Clearing ModelState drops errors from an earlier binding so the fresh form shows
            // none.
            ModelState.Clear();
            action = View(ControllerConstants.DisplayPage.CancelPaymentDisplay.ToString(), cancelPaymentMdl);
            logger.info("Exiting pageLoad()");
            return action;
        }
        
        protected void CustomValidator1_ServerValidate(CancelPaymentModel cancelPaymentMdl)
        {

            // Each criterion becomes a trimmed string, or empty when null. Dates go through
            // ConvertToDateTime and then DateToString, so both are checked in the same text
            // format.
            string cartId = cancelPaymentMdl.cartId == null ? string.Empty : cancelPaymentMdl.cartId.ToString();
            string accountNo = cancelPaymentMdl.AccountNo == null ? string.Empty : cancelPaymentMdl.AccountNo.ToString().Trim(); ;
            string invoiceNo = cancelPaymentMdl.invoiceNbr == null ? string.Empty : cancelPaymentMdl.invoiceNbr.ToString().Trim(); ;
            string legalName = cancelPaymentMdl.legalName == null ? string.Empty : cancelPaymentMdl.legalName.Trim();
            string dbaName = cancelPaymentMdl.dbaName == null ? string.Empty : cancelPaymentMdl.dbaName.Trim();
            string payTypesSelected = cancelPaymentMdl.payTypesSelected == null ? string.Empty : cancelPaymentMdl.payTypesSelected.Trim();
            string fromDate = cancelPaymentMdl.invDateFrom == null ? string.Empty : StringUtil.DateToString(StringUtil.ConvertToDateTime(cancelPaymentMdl.invDateFrom));
            string toDate = cancelPaymentMdl.invDateTo == null ? string.Empty : StringUtil.DateToString(StringUtil.ConvertToDateTime(cancelPaymentMdl.invDateTo));
            string paymentNo = cancelPaymentMdl.PaymentNo == null ? string.Empty : cancelPaymentMdl.PaymentNo.ToString().Trim();
            string firstName = cancelPaymentMdl.FirstName == null ? string.Empty : cancelPaymentMdl.FirstName;
            string lastName = cancelPaymentMdl.LastName == null ? string.Empty : cancelPaymentMdl.LastName;
            string payTypesCADSelected = cancelPaymentMdl.payTypesCADSelected == null ? string.Empty : cancelPaymentMdl.payTypesCADSelected.Trim();
            AppErrors appErrors = new AppErrors();

            // At least one of these twelve criteria must be filled in before any other check runs.
            appErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredAtleastOneField(new
                string[] { cartId, accountNo, invoiceNo, legalName, dbaName, payTypesSelected, fromDate, toDate, paymentNo, firstName, lastName,payTypesCADSelected }, webContext.ApplicationType));

            // The checks run in stages: date format only when a criterion was given, then
            // everything else only when the dates are valid. Later checks can therefore assume
            // dates that parse.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {

                if (StringUtil.isNotBlank(fromDate))
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(Utility.Standard.Resources.AppResources.BusinessDayStartTs, fromDate));
                }
                if (StringUtil.isNotBlank(toDate))
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblTo, toDate));
                }
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    IDictionary<string, string> dictionary =
                                    new Dictionary<string, string> 
										{
											{AppResources.lblCartId,cartId},
											{AppResources.lblAccountNo,accountNo},
											{AppResources.lblPaymentNo,paymentNo}
										};

                    // Cart id, account number and payment number are checked as non-zero fields,
                    // with each one's error tied to its label.
                    appErrors.addAppErrors(Constants.AppUtil.ValidateForNonZeroFields(dictionary, webContext.ApplicationType));



                    // Only one end of the date range converting to a real date, meaning the other
                    // is DateTime.MinValue, raises ENTPAY66. A range needs both ends or neither.
                    if (StringUtil.isNotBlank(fromDate) || StringUtil.isNotBlank(toDate)) 
                    {
                        if ((StringUtil.ConvertToDateTime(fromDate) != DateTime.MinValue && StringUtil.ConvertToDateTime(toDate) == DateTime.MinValue) ||
                           (StringUtil.ConvertToDateTime(fromDate) == DateTime.MinValue && StringUtil.ConvertToDateTime(toDate) != DateTime.MinValue))
                        {

                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY66"));

                        }
                    }
                    // A from date later than the to date raises GEN1356 with both date labels.
                    // Equal dates are allowed.
                    if (StringUtil.isNotBlank(fromDate) && StringUtil.isNotBlank(toDate))
                    {
                        if (StringUtil.ConvertToDateTime(fromDate) > StringUtil.ConvertToDateTime(toDate))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356, new[] { AppResources.lblPaymentFromDate, AppResources.lblPaymentToDate }));
                        }
                    }

                    // The account number is converted to an integer and passed with -1 for the two
                    // other ids. Any errors the service returns are added to the list.
                    appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(StringUtil.ConvertToInt(accountNo), -1, -1, webContext.ToSessionContext(), false));
                }

            }
            // Errors are copied into ModelState. That is how cancelPaymentSearch_Click, which
            // checks ModelState.IsValid, learns that validation failed.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }

        private void bindDropDowns(CancelPaymentModel cancelPaymentMdl)
        {

            // When the owner-operator setting is "N", the CIOPR/CIESCPMT and UIOPR/UIESCPMT pay
            // types are removed from the lists.
            string CADAvailable = Constants.UtilSettings.OOAvailable;
            Dictionary<string, string> payTypes = new Dictionary<string, string>();
            Dictionary<string, string> payTypesCAD = new Dictionary<string, string>();

            List<CdPayTypeDto> cdPayTypeDtos = this._CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            // Pay types are split into CAD and USD lists by their currency code. Dictionary.Add
            // then throws ArgumentException if two pay types in one list share a code.
            List<CdPayTypeDto> cdPayTypeDtosForCAD = cdPayTypeDtos.Where(a => a.CurrencyType.Equals("CAD")).ToList();
            List<CdPayTypeDto> cdPayTypeDtosforUSD = cdPayTypeDtos.Where(a => a.CurrencyType.Equals("USD")).ToList();
            if (StringUtil.equalsIgnoreCase(CADAvailable, "N"))
            {
                cdPayTypeDtosForCAD = cdPayTypeDtosForCAD.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, new[] { GenMvcConstants.PayTypes.CIOPR, GenMvcConstants.PayTypes.CIESCPMT })).ToList();
                cdPayTypeDtosforUSD = cdPayTypeDtosforUSD.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, new[] { GenMvcConstants.PayTypes.UIOPR, GenMvcConstants.PayTypes.UIESCPMT })).ToList();

            }
            foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtosforUSD)
            {
                payTypes.Add(cdPayTypeDto.PayType, cdPayTypeDto.PayTypeDesc);
            }
            // The USD list feeds payTypesddl and the CAD list feeds payTypesCADddl. Both go
            // through getSelectListItemsWithOutCode with the same arguments.
            cancelPaymentMdl.payTypesddl = Constants.AppUtil.getSelectListItemsWithOutCode(payTypes, true, "").ToSelectListItems();

            foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtosForCAD)
            {
                payTypesCAD.Add(cdPayTypeDto.PayType, cdPayTypeDto.PayTypeDesc);
            }
            cancelPaymentMdl.payTypesCADddl = Constants.AppUtil.getSelectListItemsWithOutCode(payTypesCAD, true, "").ToSelectListItems();
        }

        /// <summary>
        /// Handles the search button click
        /// </summary>
        /// <param name="cancelPaymentMdl"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult cancelPaymentSearch_Click(CancelPaymentModel cancelPaymentMdl)
        {
            logger.info("Entering cancelPaymentSearch_Click()");
            List<string> list;
            if (webContext.IrpFunction == FunctionName.PAYMENT_INQUIRY)
            {
                cancelPaymentMdl.isCancelPayment = false;
            }
            else
            {
                cancelPaymentMdl.isCancelPayment = true;
            }
           
            // Valid only when binding and CustomValidator1_ServerValidate added no errors. When it
            // is invalid the grid stays hidden and the errors show on the form.
            if (ModelState.IsValid)
            {
                // These three fields are passed to setDisableProp so the model can mark them as
                // disabled once results are shown.
                list = new List<string> {"legalName", "AccountNo", "PaymentNo"};

                cancelPaymentMdl.setDisableProp(list);
                // Only decides whether the grid is shown. The rows themselves are loaded
                // afterwards through bindGVCartDetails.
                bindGridview(cancelPaymentMdl);

            }
            else
            {
                cancelPaymentMdl.isGridDisplay = false;
            }

            logger.info("Exiting cancelPaymentSearch_Click()");
            return View(ControllerConstants.DisplayPage.CancelPaymentDisplay.ToString(), cancelPaymentMdl);
        }



        private void bindGridview(CancelPaymentModel cancelPaymentMdl)
        {
            logger.info("Entering bindGridview()");
            PaymentSearchVo paymentSearchVo = new PaymentSearchVo();
            AppErrors appErrors = new AppErrors();
            // Maps the screen fields to search criteria. Any non-empty criterion, or a date other
            // than DateTime.MinValue, shows the grid; otherwise ENTCLT104 is added. GridSelect and
            // bindGVCartDetails use the same condition.
            formatPaymentSearchVo(paymentSearchVo, cancelPaymentMdl);
            if (paymentSearchVo.CartId > 0 || paymentSearchVo.Payercan > 0 || paymentSearchVo.InvoiceNo > 0 || StringUtil.isNotBlank(paymentSearchVo.Name)
                            || StringUtil.isNotBlank(paymentSearchVo.Name2) || paymentSearchVo.PayEndDt != DateTime.MinValue
                            || StringUtil.isNotBlank(paymentSearchVo.PaymentNo) || paymentSearchVo.PayStartDt != DateTime.MinValue
                            || StringUtil.isNotBlank(paymentSearchVo.USPaymentMethod) || StringUtil.isNotBlank(paymentSearchVo.CAPaymentMethod) 
                            ||StringUtil.isNotBlank(paymentSearchVo.FirstName) || StringUtil.isNotBlank(paymentSearchVo.LastName))
            {
                cancelPaymentMdl.isGridDisplay = true;
            }
            else
            {
                cancelPaymentMdl.isGridDisplay = false;
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(MessageConstants.EntMessage.ENTCLT104).getMessage());
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            logger.info("Exiting bindGridview(), error: " + Constants.AppUtil.extractString(appErrors));
        }

        private void formatPaymentSearchVo(PaymentSearchVo paymentSearchVo, CancelPaymentModel cancelPaymentMdl, string param = "")
        {
            // A null model leaves the criteria at their defaults. Nullable ToString gives an empty
            // string when there is no value, and that string is what ConvertToInt receives.
            if (cancelPaymentMdl != null)
            {
                paymentSearchVo.CartId = StringUtil.ConvertToInt(cancelPaymentMdl.cartId.ToString());
                paymentSearchVo.Payercan = StringUtil.ConvertToInt(cancelPaymentMdl.AccountNo.ToString());
                paymentSearchVo.PaymentNo = cancelPaymentMdl.PaymentNo;
                paymentSearchVo.CAPaymentMethod = cancelPaymentMdl.payTypesCADSelected;
                paymentSearchVo.USPaymentMethod = cancelPaymentMdl.payTypesSelected;
                paymentSearchVo.PayEndDt = StringUtil.ConvertToDateTime(cancelPaymentMdl.invDateTo);
                paymentSearchVo.PayStartDt = StringUtil.ConvertToDateTime(cancelPaymentMdl.invDateFrom);
                paymentSearchVo.Name = cancelPaymentMdl.legalName;
                paymentSearchVo.Name2 = cancelPaymentMdl.dbaName;
                paymentSearchVo.InvoiceNo = StringUtil.ConvertToInt(cancelPaymentMdl.invoiceNbr.ToString());
                paymentSearchVo.FirstName = cancelPaymentMdl.FirstName;
                paymentSearchVo.LastName = cancelPaymentMdl.LastName;
                paymentSearchVo.IsCancelPayment = cancelPaymentMdl.isCancelPayment;
            }
        }
        
        /// <summary>
        /// Gets the vo with more information to populate in the grid.
        /// </summary>
        /// <param name="cartDtos">List of CartDto</param>
        /// <returns> List of information</returns>
        private List<PaymentSearchVo> populateSearchResultVO(List<MvCartDto> cartDtos)
        {
            List<PaymentSearchVo> CartDtoList = new List<PaymentSearchVo>();
            AppErrors appErrors = new AppErrors();
            bool noDataFind = true;
            try
            {
                foreach (MvCartDto mvCartDto in cartDtos)
                {
                    PaymentSearchVo paymentSearchVo = new PaymentSearchVo();
                    // The cart's reconciliation record gives its cash drawer, and the drawer's
                    // business date becomes the payment date of each row.
                    MvCdReconDto mvCdReconDto = _cashDrawerQueryService.getDtosGivenCartId(mvCartDto.CartId);
                    MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(mvCdReconDto.CashDrId);
                    paymentSearchVo.PaymentAmtCad = 0;
                    // Cart totals are fetched once per cart in each currency and repeated on every
                    // invoice row of that cart.
                    decimal cadTotalAmt = _paymentQueryService.getTotalPaidAmount(mvCartDto.CartId, "CAD");
                    decimal usTotalAmt = _paymentQueryService.getTotalPaidAmount(mvCartDto.CartId, "USD");
                    List<EntInvoiceDto> entInvoiceDtoList = _paymentQueryService.getMcsPaidInvoiceDtosGivenCartId(mvCartDto.CartId);
                    // PRE-PAID invoices are removed before the rows are built. A cart holding only
                    // such invoices adds no rows.
                    entInvoiceDtoList = entInvoiceDtoList.Where(a => a.Description != "PRE-PAID").ToList();
                    if (entInvoiceDtoList != null && entInvoiceDtoList.Count > 0) 
                    {
                        noDataFind = false;
                        List<string> programTxns = new List<string>();
                        foreach (EntInvoiceDto entInvoiceDto in entInvoiceDtoList)
                        {
                            


                            // One row per invoice, not per cart, so a cart with three paid
                            // invoices gives three rows sharing the cart id.
                            paymentSearchVo = new PaymentSearchVo();
                            paymentSearchVo.CartId = mvCartDto.CartId;
                            paymentSearchVo.Name = _entClientQueryService.getEntClientName(mvCartDto.PayerCan);
                            paymentSearchVo.Payercan = mvCartDto.PayerCan;
                            // Adds a space after each ';' so the text can wrap. Example: "A;B"
                            // becomes "A; B".
                            if (entInvoiceDto.getProgramTxn().Contains(';'))
                            {
                                paymentSearchVo.FinTransData = entInvoiceDto.getProgramTxn().Replace(";", "; ");
                            }
                            else
                            {
                                paymentSearchVo.FinTransData = entInvoiceDto.getProgramTxn();
                            }
                            // Program-specific descriptions replace the invoice description only
                            // when that program's application is present and returns a non-blank
                            // value.
                            if (StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "IRP") && Constants.IsIRPAppPresent)
                            {
                                string titleTypeDesc = _irpPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                                if (StringUtil.isNotBlank(titleTypeDesc))
                                {
                                    string[] ttl = titleTypeDesc.Split('#');
                                    // As in the popup, the '#'-joined text gives the second part
                                    // when the user preference is "F" and the first part
                                    // otherwise.
                                    titleTypeDesc = base.webContext.UserLanguagePref.Equals("F") ? ttl[1] : ttl[0];
                                    entInvoiceDto.Description = titleTypeDesc;
                                }
                                else if (entInvoiceDto.Description.Equals("PRE-PAID"))
                                {
                                    entInvoiceDto.Description = AppResources.lblPrePaid;
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "IFTA") && Constants.IsIFTAAppPresent)
                            {
                                string progArea = _iIFTAQueryServices.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);

                                if (StringUtil.isNotBlank(progArea))
                                {
                                    entInvoiceDto.Description = progArea;
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "FTAX") && Constants.IsFuelTaxAppPresent)
                            {
                                string progArea = _iFTAXQueryService.ProgAreaFromInvoiceNo(entInvoiceDto.InvoiceNo);
                                if (StringUtil.isNotBlank(progArea))
                                {
                                    entInvoiceDto.Description = progArea;
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "O/O") && Constants.IsPermitAppPresent)
                            {
                                string progArea = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                                if (StringUtil.isNotBlank(progArea))
                                {
                                    string[] ttl = progArea.Split('#');
                                    progArea = base.webContext.UserLanguagePref.Equals("F") ? ttl[1] : ttl[0];
                                    entInvoiceDto.Description = progArea;
                                }
                            }

                            paymentSearchVo.ApplicationType = entInvoiceDto.ProgramArea;
                            if (mvCashDrDto != null)
                            {
                                paymentSearchVo.PaymentDt = mvCashDrDto.BusDt;
                            }
                            paymentSearchVo.PaymentAmtCad = cadTotalAmt;
                            paymentSearchVo.PaymentAmtUsd = usTotalAmt;
                            


                            paymentSearchVo.InvoiceNo = entInvoiceDto.InvoiceNo;
                            if (entInvoiceDto.Description.Contains(';'))
                            {
                                paymentSearchVo.SrvcTransName = entInvoiceDto.Description.Replace(";", "; ").ToUpper();
                            }
                            else {
                                paymentSearchVo.SrvcTransName = entInvoiceDto.Description.ToUpper();
                            }
                            paymentSearchVo.InvoiceAmtCad = entInvoiceDto.InvoiceAmtDueCad;
                            paymentSearchVo.InvoiceAmtUsd = entInvoiceDto.OriginalInvoiceAmtUsd;
                            // The confirmation text is built from a resource format string with
                            // the cart id.
                            paymentSearchVo.ConfirmMessage = string.Format(AppResources.lblCancelMsg, mvCartDto.CartId);
                            CartDtoList.Add(paymentSearchVo);
                        }
                       
                    }
                   
                   
                }
                // ENTCLT104 goes into ModelState when no cart gave any row.
                if (noDataFind) {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(MessageConstants.EntMessage.ENTCLT104).getMessage());
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                // Marks only the first row of each cart as visible. Example: rows for carts 5, 5
                // and 8 get true, false and true.
                List<int> cartIdList = CartDtoList.Select(x => x.CartId).Distinct().ToList();
                for (int count = 0; count < cartIdList.Count; count++)
                {
                    int countCartId = 0;
                    for (int i = 0; i < CartDtoList.Count; i++)
                    {
                        if (CartDtoList[i].CartId == cartIdList[count]) 
                        {
                            if (countCartId == 0)
                            {
                                CartDtoList[i].Visibility = true;
                                countCartId++;
                            }
                            else
                            {
                                CartDtoList[i].Visibility = false;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged, and the rows built up to that point are still returned.
                logger.fatal("Exception in CancelPaymentController.populateSearchResultVO().", ex);
            }
            

            return CartDtoList;
        }
        #endregion

        /// <summary>
        /// Action method to bind the grid on the basis of the paging value, sorting order, sort coloum
        /// and Search string
        /// </summary>
        /// <param name="param">Has the paging value(how many search results to be displayed inthe list), sorting order
        /// (asc/descending) and Sort Colum cloum which needs t be sorted.</param>
        /// <returns></returns>
        public ActionResult bindGVCartDetails(JQueryDataTableParamModel param)
        {
            PaymentSearchVo paymentSearchVo = new PaymentSearchVo();
            AppErrors appErrors = new AppErrors();
            CancelPaymentModel cancelPaymentMdl = new CancelPaymentModel();
            int totRecCount = -1;
            // A blank cart id becomes "0". A blank account or invoice becomes 0, and non-blank
            // text goes through Convert.ToInt32, which throws on non-numeric input.
            string cartId = this.Request.Form[UIConstants.CancelPayment.CartId].ToString().Trim() == string.Empty ? "0" : this.Request.Form[UIConstants.CancelPayment.CartId].ToString().Trim();
            int accNo = this.Request.Form[UIConstants.CancelPayment.AccountNo].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(this.Request.Form[UIConstants.CancelPayment.AccountNo]);
            // The value posted under the DbaName key goes into legalName. formatPaymentSearchVo
            // then maps it to Name, so Name2 stays empty.
            string name = this.Request.Form[UIConstants.CancelPayment.DbaName].ToString().Trim();
            int invoiceNo = this.Request.Form[UIConstants.CancelPayment.InvoiceNo].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(this.Request.Form[UIConstants.CancelPayment.InvoiceNo]);
            string fromDate = this.Request.Form[UIConstants.CancelPayment.FromDate].ToString().Trim();
            string toDate = this.Request.Form[UIConstants.CancelPayment.ToDate].ToString().Trim();
            string payType = this.Request.Form[UIConstants.CancelPayment.PayType].ToString().Trim();
            string paymentNo = this.Request.Form[UIConstants.CancelPayment.PaymentNo].ToString().Trim();
            string firstName = this.Request.Form[UIConstants.CancelPayment.FirstName].ToString().Trim();
            string lastName = this.Request.Form[UIConstants.CancelPayment.LastName].ToString().Trim();
            string payTypeCAD = this.Request.Form[UIConstants.CancelPayment.PayTypeCAD].ToString().Trim();


            cancelPaymentMdl.cartId = new Nullable<int>(StringUtil.ConvertToInt(cartId));
            cancelPaymentMdl.AccountNo = new Nullable<int>(StringUtil.ConvertToInt(new Nullable<int>(accNo)));
            cancelPaymentMdl.invoiceNbr = new Nullable<int>(StringUtil.ConvertToInt(new Nullable<int>(invoiceNo)));
            cancelPaymentMdl.legalName = name;
            cancelPaymentMdl.payTypesSelected = payType;
            // Dates are wrapped in Nullable here, so formatPaymentSearchVo always gets a value. A
            // blank date string gives whatever ConvertToDateTime returns for it.
            cancelPaymentMdl.invDateFrom = new Nullable<DateTime>(StringUtil.ConvertToDateTime(fromDate));
            cancelPaymentMdl.invDateTo = new Nullable<DateTime>(StringUtil.ConvertToDateTime(toDate));
            cancelPaymentMdl.cartId = new Nullable<int>(StringUtil.ConvertToInt(cartId));
            cancelPaymentMdl.FirstName = firstName;
            cancelPaymentMdl.LastName = lastName;
            cancelPaymentMdl.PaymentNo = paymentNo;
            cancelPaymentMdl.payTypesCADSelected = payTypeCAD;
            if (webContext.IrpFunction == FunctionName.PAYMENT_INQUIRY)
            {
                cancelPaymentMdl.isCancelPayment = false;
            }
            else
            {
                cancelPaymentMdl.isCancelPayment = true;
            }

            formatPaymentSearchVo(paymentSearchVo, cancelPaymentMdl);
            List<PaymentSearchVo> listPaymentSearchVOs = new List<PaymentSearchVo>();
            // Same criteria condition as bindGridview. With no criteria the search is skipped and
            // an empty row set is returned.
            if (paymentSearchVo.CartId > 0 || paymentSearchVo.Payercan > 0 || paymentSearchVo.InvoiceNo > 0 || StringUtil.isNotBlank(paymentSearchVo.Name)
                            || StringUtil.isNotBlank(paymentSearchVo.Name2) || paymentSearchVo.PayEndDt != DateTime.MinValue
                            || StringUtil.isNotBlank(paymentSearchVo.PaymentNo) || paymentSearchVo.PayStartDt != DateTime.MinValue
                            || StringUtil.isNotBlank(paymentSearchVo.USPaymentMethod) || StringUtil.isNotBlank(paymentSearchVo.CAPaymentMethod) 
                            ||StringUtil.isNotBlank(paymentSearchVo.FirstName) || StringUtil.isNotBlank(paymentSearchVo.LastName))
            {
                CelticMap celticMap = _paymentQueryService.searchPayment(paymentSearchVo, base.webContext.ToSessionContext());
                if (celticMap != null && celticMap.isSuccessful())
                {
                    List<MvCartDto> cartDto = new List<MvCartDto>();
                    // The matching carts come back in the result map under "MV_CART" and are
                    // expanded into one row per paid invoice.
                    cartDto = (List<MvCartDto>)celticMap.get("MV_CART");
                    listPaymentSearchVOs = populateSearchResultVO(cartDto);
                    


                }
            }
           
            // The same count is sent as both total and display count. Every row is returned in one
            // response, and the paging values in param are not read.
            totRecCount = listPaymentSearchVOs.Count;
            List<string> cartIds = new List<string>();
            List<string[]> PrmDtoList = new List<string[]>();

            foreach (PaymentSearchVo paymentSearchVo1 in listPaymentSearchVOs)
            { 
                List<string> strList = new List<string>();
                // Only the first row of each cart shows its cart id; later rows of the same cart
                // get an empty first column.
                if (cartIds.Contains(paymentSearchVo1.CartId.ToString()))
                {
                    strList.Add(string.Empty);
                }
                else 
                {
                    strList.Add(paymentSearchVo1.CartId.ToString());
                    cartIds.Add(paymentSearchVo1.CartId.ToString());
                }
                strList.Add(paymentSearchVo1.Payercan.ToString());
                strList.Add(paymentSearchVo1.InvoiceNo.ToString());
                strList.Add(paymentSearchVo1.Name.ToString());
                strList.Add(StringUtil.DateToString(paymentSearchVo1.PaymentDt));
                strList.Add(paymentSearchVo1.SrvcTransName.ToUpper());
                strList.Add(paymentSearchVo1.FinTransData);
                // The column order is cart, account, invoice, name, payment date, service,
                // transaction data, then two CAD amount columns only in Canadian jurisdictions,
                // two USD amounts and the application type. That makes 12 columns there and 10
                // elsewhere.
                if (Constants.IsCanadianJurisdiction)
                {
                    strList.Add(StringUtil.amtToString(paymentSearchVo1.PaymentAmtCad));
                    strList.Add(StringUtil.amtToString(paymentSearchVo1.InvoiceAmtCad));
                }
                strList.Add(StringUtil.amtToString(paymentSearchVo1.PaymentAmtUsd));
                strList.Add(StringUtil.amtToString(paymentSearchVo1.InvoiceAmtUsd));
                strList.Add(paymentSearchVo1.ApplicationType);
                

                PrmDtoList.Add(strList.ToArray());
               

            }
            // The response uses the jQuery DataTables server-side format, and sEcho is returned as
            // it was sent so the client can match the reply to its request.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totRecCount,
                iTotalDisplayRecords = totRecCount,
                aaData = PrmDtoList,
                bDestroy = false
            }
                );

        }

        [NonAction]
        public ActionResult GridSelect(CancelPaymentModel cancelPaymentMdl,int can=0)
        {
            logger.info("Entering GridSelect(), can= "+can);
            // Earlier binding errors are cleared so only the errors from this selection are shown.
            this.ModelState.Clear();
            AppErrors appErrors = new AppErrors();

            // The selected row arrives as '#'-separated values: cart id first, account number
            // second. Example: "101#2002#..." gives cart 101 and account 2002.
            string[] str = this.Request.Form["grid_argument"].ToString().Split('#');
            if (str.Length != 0)
            {
                string CanVal = str[2];
                int cartId = StringUtil.ConvertToInt(str[0]);
                List<MvCartInvPayDto> CartInvoice = _CartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartId, 0);
                List<int> invoicessList = new List<int>();
                for (int i = 0; i < CartInvoice.Count; i++)
                {
                    int invId = CartInvoice[i].InvId;
                    invoicessList.Add(invId);
                }
                int accountNumber = StringUtil.ConvertToInt(str[1]);
                // The account is kept in webContext so DialogueBox_OKClick can validate the same
                // cart on the next request.
                webContext.AccountNumber = accountNumber;
                bool isSameDay = false;
                // Returns the validation errors and sets isSameDay through the ref argument. That
                // flag decides below between cancelling at once and asking for confirmation.
                appErrors = _paymentCommandService.validateForCancellation(cartId, accountNumber, ref isSameDay, base.webContext.ToSessionContext());
                List<PaymentSearchVo> CartDtoList = new List<PaymentSearchVo>();
                PaymentSearchVo paymentSearchVo1 = new PaymentSearchVo();
                formatPaymentSearchVo(paymentSearchVo1, cancelPaymentMdl);
                if (paymentSearchVo1.CartId > 0 || paymentSearchVo1.Payercan > 0 || paymentSearchVo1.InvoiceNo > 0 || StringUtil.isNotBlank(paymentSearchVo1.Name)
                               || StringUtil.isNotBlank(paymentSearchVo1.Name2) || paymentSearchVo1.PayEndDt != DateTime.MinValue
                               || StringUtil.isNotBlank(paymentSearchVo1.PaymentNo) || paymentSearchVo1.PayStartDt != DateTime.MinValue
                            || StringUtil.isNotBlank(paymentSearchVo1.USPaymentMethod) || StringUtil.isNotBlank(paymentSearchVo1.CAPaymentMethod) 
                    ||StringUtil.isNotBlank(paymentSearchVo1.FirstName) || StringUtil.isNotBlank(paymentSearchVo1.LastName))
                    
                {
                    CelticMap celticMap = _paymentQueryService.searchPayment(paymentSearchVo1, base.webContext.ToSessionContext());
                    if (celticMap != null && celticMap.isSuccessful())
                    {
                        List<MvCartDto> cartDto = new List<MvCartDto>();
                        cartDto = (List<MvCartDto>)celticMap.get("MV_CART");
                    }
                }

                // The PAYMENT program status errors are added to the validation errors before the
                // decision is made.
                appErrors.addAppErrors(this._statusCheck.getStatusForENT(base.webContext.ToSessionContext(), EntMvcConstants.ProgramTypes.PAYMENT));
                if ((Constants.AppUtil.extractErrors(appErrors) == null) && !isSameDay)
                {
                    // A second check on the cart's record. STATUS "N" shows the service's
                    // description as an error; "Y" goes on to cancel.
                    CelticMap celticMap = this._paymentQueryService.validateRecordForCancel(cartId, str[0]);
                    string status = (string)celticMap.get("STATUS");
                    if (status.Equals("N"))
                    {
                        appErrors.addAppError(celticMap.getDescription());
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                    if (status.Equals("Y"))
                    {
                        // appErrors is replaced by the cancellation result, so validation messages
                        // from earlier are not carried into the redirect.
                        appErrors = CancelPayment(cartId);
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            // The ENTPAY41 success message is put in webContext with false, not in
                            // ModelState, so it is still there after the redirect to the
                            // application menu. Messages returned by the cancellation go with it.
                            webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ApplicationMessages(MessageConstants.EntMessage.ENTPAY41, new string[] { cartId.ToString() }).getMessage(), false));
                            if (Constants.AppUtil.extractMessages(appErrors) != null)
                            {
                                webContext.AppErrors.AddAppErrors(appErrors);

                            }
                            return RedirectToAction("ProcessRequest", "General", 
                                new 
                                { 
                                    displayPage = ControllerConstants.DisplayPage.ApplicationMenuDisplay 
                                });
                        }
                        else
                        {
                            // Clears messages held in webContext before the cancellation errors
                            // are shown on this screen.
                            webContext.AppErrors.Clear();
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                }
                else
                {
                    // A same-day payment with no errors opens the confirmation dialog and stores
                    // the cart id in a hidden field. Any errors are shown instead.
                    if (Constants.AppUtil.extractErrors(appErrors) == null & isSameDay)
                    {
                        cancelPaymentMdl.IsDisplayDialogue = true;
                        cancelPaymentMdl.hfCartId = cartId;
                    }
                    else
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }

            }
            // The grid is always shown again so the client reloads the rows with the posted
            // criteria.
            cancelPaymentMdl.isGridDisplay = true;
            logger.info("Exiting GridSelect()");
            return View(ControllerConstants.DisplayPage.CancelPaymentDisplay.ToString(), cancelPaymentMdl);


        }

        private AppErrors CancelPayment(int cartId)
        {
            // The cancellation is always run with false as its second argument and the current
            // session context. Its messages are returned to the caller.
            AppErrors appErrors =
              _paymentCommandService.cancelPayment(cartId, false, base.webContext.ToSessionContext());
            return appErrors;
        }

        private ActionResult DialogueBox_OKClick(CancelPaymentModel model)
        {
            logger.info("Entering DialogueBox_OKClick()");
            logger.info("DialogueBox_OKClick(), model: "+ model);
            this.ModelState.Clear();
            AppErrors appErrors = new AppErrors();
            // The cart id comes back from the dialog's hidden field. An id of 0 or less skips
            // everything and just re-renders the grid.
            int cartId = model.hfCartId;
            if (cartId > 0)
            {
                bool isSameDay = false;
                // Validation and the status check run again on OK, using the account number stored
                // in webContext by GridSelect.
                appErrors = _paymentCommandService.validateForCancellation(cartId, webContext.AccountNumber, ref isSameDay, base.webContext.ToSessionContext());
                appErrors.addAppErrors(this._statusCheck.getStatusForENT(base.webContext.ToSessionContext(), EntMvcConstants.ProgramTypes.PAYMENT));
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
                else if (isSameDay)
                {
                    appErrors = CancelPayment(cartId);
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        // The success message is added to the cancellation's own result and copied
                        // into webContext, so it shows after the redirect to the application menu.
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(MessageConstants.EntMessage.ENTPAY41, new string[] { cartId.ToString() }).getMessage(), false));
                        webContext.AppErrors.AddAppErrors(appErrors);
                        return RedirectToAction("ProcessRequest", "General",
                                    new
                                    {
                                        displayPage = ControllerConstants.DisplayPage.ApplicationMenuDisplay
                                    });
                    }
                    else
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                }
            }
            // The grid stays visible after a failed or skipped cancellation so the user can pick
            // another row.
            model.isGridDisplay = true;
            logger.info("Exiting DialogueBox_OKClick()");
            return View(ControllerConstants.DisplayPage.CancelPaymentDisplay.ToString(), model);
        }
    }
}
