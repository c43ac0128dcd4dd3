/*
 * Serves the refund screens: an approval search-and-update flow, a read-only refund inquiry, and a
 * cart detail popup. All of them are reached through ProcessRequest, which routes on the posted
 * page and then on the pressed button. Approval searches go through
 * RefundApprovalGetRefundDetails, which pulls UpdateRefundDto pages from the refund query service,
 * drops PYD rows and converts the rest to grid rows, and RefundApprovalFetchRecords serves those
 * rows as JSON. Edited grid rows are matched by RefundTransNo to freshly fetched database rows and
 * checked against client, AP vendor and status data before the RefundApprovalView page shows them;
 * pressing proceed there saves them and redirects back, with the success message carried in
 * webContext.AppErrors. The inquiry side validates date and amount filters and serves DataSet
 * rows, while the cart popup gathers invoices, fees and payments for a cart id taken from the
 * query string.
 */
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Refund;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.APPayment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Util.IRP;
using Utility.Standard.Vo.Enterprise;
using static Utility.Core.Models.Refund.RefundVM;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("RefundInquiry")]
    public class RefundController : BaseController
    {
        /// <summary>
        /// Reads client records: the payer of a cart, a client name, and the client by CAN that the
        /// approval update checks for AP vendor data and client status.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        /// <summary>
        /// Writes approved or denied refund rows; called only from RefundApprovalViewProceedClick.
        /// </summary>
        private readonly IRefundTransCommandService _refundTransCommandService;
        /// <summary>
        /// Source of refund rows for both grids, of the inquiry DataSet, of the refund detail in
        /// the cart popup, and of supplement data by financial transaction id, which supplies the
        /// remitted date.
        /// </summary>
        private readonly IRefundTransQueryService _refundTransQueryService;
        /// <summary>
        /// Supplies the invoice payments on a cart and the cash drawer records for the cart popup.
        /// </summary>
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        /// <summary>
        /// Handed to the base controller as well as kept in this field.
        /// </summary>
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        /// <summary>
        /// Used only in the cart popup, to get the program area for an invoice number.
        /// </summary>
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        /// <summary>
        /// Used only in the cart popup, to get the supplement for an invoice id.
        /// </summary>
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;

        /// <summary>
        /// Gives IFTA tax returns and fleet supplements by invoice number; the cart popup uses them
        /// only to choose a session number.
        /// </summary>
        private readonly IIFTAQueryServices _iIFTAQueryServices;

        /// <summary>
        /// Runs the AP vendor lookup during the approval update, and only when IsAPServiceAvailable
        /// is Y or PROXY.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// Copies AppErrors into ModelState and builds DataTables sort expressions for the inquiry
        /// query.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Supplies, under the key RFND, the client statuses that raise an overridable error during
        /// the approval update.
        /// </summary>
        private readonly StatusEditMatrix _StatusEditMatrix;

        /// <summary>
        /// Every service goes into a field for the lifetime of the controller, while the view and
        /// HTTP infrastructure goes to BaseController together with the session activity service.
        /// </summary>
        public RefundController(IEntClientQueryService iEntClientQueryService, IRefundTransCommandService refundTransCommandService, IRefundTransQueryService refundTransQueryService, ICashDrawerQueryService cashDrawerQueryService, IPaymentQueryService paymentQueryService, IMcsSessionActivityCommandService mcsSessionActivityCommandService, ICartQueryService cartQueryService, ICodeTableQueryService codeTableQueryService, IEntInvoiceQueryService entInvoiceQueryService, ICdLocationQueryService cdLocationQueryService, IPermitSuppQueryService permitSuppQueryService, IIRPPostPaymentQueryService irpPostPaymentQueryService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService, IIFTAQueryServices iIFTAQueryServices, IUICConnectorQueryService iUICConnectorQueryService, ServiceUtil serviceUtil, Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, StatusEditMatrix statusEditMatrix, IWebHostEnvironment webHostEnvironment)
             : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _CoreUtil = coreUtil;
            _StatusEditMatrix = statusEditMatrix;
            _iIFTAQueryServices = iIFTAQueryServices;
            _PermitSuppQueryService = permitSuppQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _entClientQueryService = iEntClientQueryService;
            _refundTransCommandService = refundTransCommandService;
            _refundTransQueryService = refundTransQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _paymentQueryService = paymentQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CartQueryService = cartQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
        }

        /// <summary>
        /// Single entry point for all refund pages: the DisplayPage value picks the handler, and a
        /// page this controller does not handle returns null. OverrideAuthenticateFilter is
        /// attached as a service filter, and the approval update later reads an
        /// OverrideAuthenticatorVM from route data.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.RefundApprovalDetail:   //Refund Approval
                    return HandleRefundApprovalDetail(incommingFormCollection);
                case ControllerConstants.DisplayPage.RefundApprovalView:
                    return HandleRefundApprovalView(incommingFormCollection);
                case ControllerConstants.DisplayPage.RefundInquiry:
                case ControllerConstants.DisplayPage.EntSelectRefund:   // the refund inquiry page's form posts here (its view)
                    return HandleRefundInquiry(incommingFormCollection);
                case ControllerConstants.DisplayPage.CartDetailInquiry:
                    return HandleCartDetailInquiry(incommingFormCollection);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Binds the posted RefundVM and then, on a postback, dispatches on the button name; a
        /// request that is not a postback shows the blank search page. UPDATE returns null. PROCEED
        /// fills the dropdowns first, which also defaults the status to PEN, and then searches.
        /// HIDDENSEARCH resets the page and REFUNDUPDATE checks the edited grid. Any other button
        /// redisplays the detail page with the posted model.
        /// </summary>
        [NonAction]
        private ActionResult HandleRefundApprovalDetail(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            RefundVM refundMdl = new RefundVM();
            // Waiting on TryUpdateModelAsync makes sure the model is filled from the form before
            // form_button_Name is read below.
            TryUpdateModelAsync(refundMdl).Wait();
            if (this.IsPostBack)
            {
                switch (refundMdl.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.UPDATE:
                        break;
                    case Buttons.PROCEED:
                        // Must run before the proceed click: it fills RefundStatusList and
                        // ApplicationTypeList and turns a blank status into PEN.
                        RefundApprovalBindDropDownList(refundMdl);
                        result = RefundApprovalProceedClick(refundMdl, incommingFormCollection);
                        break;
                    case Buttons.QUIT:
                        result = Quit();
                        break;
                    case Buttons.HIDDENSEARCH:
                        result = RefundApprovalSearchPageLoad(refundMdl, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.REFUNDUPDATE:
                        result = RefundApprovalUpdateButtonClick(refundMdl, incommingFormCollection);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.RefundApprovalDetail.ToString(), refundMdl);
                        break;
                }
                return result;
            }
            else
            {
                result = RefundApprovalSearchPageLoad(refundMdl, incommingFormCollection);
                return result;
            }
        }

        /// <summary>
        /// Shows the cart detail popup only on a request that is not a postback and carries a
        /// cartId query value. Without that value, or on any postback, the method returns null
        /// because the switch never assigns the result.
        /// </summary>
        [NonAction]
        private ActionResult HandleCartDetailInquiry(IFormCollection incommingFormCollection)
        {
            Utility.Core.Models.CashDrawer.CashDrawerTransReportVM model = new Utility.Core.Models.CashDrawer.CashDrawerTransReportVM();
            ActionResult result = null;
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.QUIT: Quit(); break;

                    default: break;
                }
            }
            else
            {
                if (Constants.AppUtil.getQueryStringValue("cartId") != null)
                {
                    // ModelState is cleared before binding so that entries from earlier validation
                    // do not reach the popup.
                    this.ModelState.Clear();
                    TryUpdateModelAsync(model).Wait();
                    result = this.fillCartDetailPopup(model);
                }
            }
            return result;
        }

        #region "Methods"

        /// <summary>
        /// Builds the popup model for the cart id in the query string. For each invoice payment on
        /// the cart it loads the invoice and, when the invoice is found, its program area,
        /// supplement, service fees, payment methods, cash drawer and first refund record. It adds
        /// one supplement row per invoice and collects the fees. It then appends payment totals,
        /// drops zero fees and passes everything to fillCartViewUS. A cart that is not found yields
        /// the view with an empty model.
        /// </summary>
        [NonAction]
        private ActionResult fillCartDetailPopup(Utility.Core.Models.CashDrawer.CashDrawerTransReportVM model)
        {
            // Convert.ToInt32 throws FormatException for a cartId that is not numeric; the caller
            // has already checked that the value is not null.
            int cartId = Convert.ToInt32(Constants.AppUtil.getQueryStringValue("cartId"));
            MvCartDto mvCartDto = _CartQueryService.getMvCartDto(cartId);
            if (mvCartDto != null)
            {
                // Each item drives one pass of the loop below and supplies the InvId and
                // FinTransId used there.
                List<MvInvPayDto> mvInvPayDtoList = _cashDrawerQueryService.getInvPayDtosGivenCartId(mvCartDto.CartId, false);
                List<SupplementDto> suppDtoList = new List<SupplementDto>();

                List<MvFinPayMethodDto> mvFinPayDtoList = new List<MvFinPayMethodDto>();
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
                MvSrvcTransFeeDto refundMvSrvcTransFeeDto = null; //US2298
                MvSrvcTransFeeDto adminMvSrvcTransFeeDto = null;
                List<EntInvoiceDto> entInvoicedef = new List<EntInvoiceDto>();
                // The result is dereferenced at once, so the cart's PayerCan must resolve to a
                // client whose bussClient is set.
                EntClientDto entClientDto = _entClientQueryService.getEntClientDto(mvCartDto.PayerCan);


                model.Can = entClientDto.can;
                model.LegalName = entClientDto.bussClient.BussName;
                // Starts as the cart's location id; fillCartViewUS replaces it with the location
                // name when it finds the payment record.
                model.ServiseLoc = mvCartDto.LocId;





                model.cartNo = cartId.ToString();

                // Values set on model inside this loop are overwritten on each pass. The cash
                // drawer fields shown come from the last invoice that was found, and the refund
                // fields from the last invoice that has refund rows.
                foreach (MvInvPayDto mvInvPayDto in mvInvPayDtoList)
                {
                    EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(mvInvPayDto.InvId);
                    entInvoicedef.Add(entInvoiceDto);

                    if (entInvoiceDto != null)
                    {
                        string progArea = _irpPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);
                        SupplementDto suppDto = _irpCancelPaymentQueryService.getSupplemtDto(mvInvPayDto.InvId);
                        List<MvSrvcTransFeeDto> srvcTransFeeDtoList = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(mvInvPayDto.InvId);
                        // The list is replaced on each pass, not appended to, so after the loop it
                        // holds the payment methods of the last found invoice's financial
                        // transaction. FinTransId is nullable, and .Value throws
                        // InvalidOperationException when it has no value.
                        mvFinPayDtoList = _paymentQueryService.getMvFinPayMethodDtos(mvInvPayDto.FinTransId.Value);

                        MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDto.FinTransId.Value);
                        MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getMvCashDrDto(mvFinPayDto.CashDrId);

                        model.CashDrawerId = mvCashDrDto.CashDrId.ToString();
                        model.CashDrawerUserId = mvCashDrDto.UserId;

                        // Only the first refund record of the financial transaction fills the
                        // model, and each dictionary lookup throws KeyNotFoundException for a code
                        // that is not a key.
                        McsRefundTransDto[] refundTransInfo = _refundTransQueryService.getRefundDetailForInquiry(mvInvPayDto.FinTransId.Value);

                        if (refundTransInfo.Length > 0)
                        {
                            model.TransactionType = Constants.RefundTransTypeDic[refundTransInfo[0].TransTypeInd];
                            model.RefundType = RefundTypeInd.RefundTypeIndDic[refundTransInfo[0].RefundTypeInd].ToUpper();
                            model.RefundAmt = refundTransInfo[0].RefundMUsd.ToString();
                            model.RefundSata = Constants.RefundStatusList[refundTransInfo[0].RefundStatusInd];
                            model.RefundStatDate = StringUtil.DateToString(refundTransInfo[0].RefundStatusDt);
                            model.RefundTransId = refundTransInfo[0].RefundTrans.ToString();

                            model.ReasonCode = _CodeTableQueryService.getCodeTableDesc("RFNDRSCD", refundTransInfo[0].ReasonCode, webContext.UserLanguagePref);
                            // A blank denied reason code shows as an empty string and skips the
                            // code table lookup; Trim is called on the code, so it must not be
                            // null.
                            model.DeniedReason = refundTransInfo[0].DenReasonCd.Trim() != "" ? _CodeTableQueryService.getCodeTableDesc("DENRSCD", refundTransInfo[0].DenReasonCd, webContext.UserLanguagePref) : "";
                            model.ApproveUserId = refundTransInfo[0].RefundAppvUserid;
                            model.cretaeUserId = refundTransInfo[0].CreateUserid;
                            model.CreateTimestampe = StringUtil.DateTimeToString(refundTransInfo[0].CreateTs); ;
                            model.lastUpdUserid = refundTransInfo[0].LastUpdUserid;
                            model.lastUpdTimeStamp = StringUtil.DateTimeToString(refundTransInfo[0].LastUpdTs);
                            model.OfficeId = refundTransInfo[0].OfficeId;

                        }


                        // With a supplement, the row takes the first fee's service transaction id,
                        // or 0 when the invoice has no fees; the payment row gets the same id. The
                        // invoice description becomes the type text.
                        if (suppDto != null)
                        {
                            suppDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            suppDto.SuppTypeInd = progArea;   //US1792
                            suppDto.SuppTypeInd = entInvoiceDto.Description;   //US1792
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFeeDtoList);
                            suppDtoList.Add(suppDto);
                            List<MvCustCrEscrowDto> escrowcrdet = _paymentQueryService.getMvCustCrEscrowListByInvId(mvInvPayDto.InvId);
                            // Escrow consumed is the drop in credit on the first escrow row:
                            // 100.00 previous and 40.00 current gives 60.00. A negative
                            // difference, such as 40.00 against 100.00, gives 0, and so does an
                            // empty escrow list.
                            if (escrowcrdet.Count > 0 && (escrowcrdet[0].CrAmtPrev - escrowcrdet[0].CrAmtCur) >= 0)
                            {
                                suppDto.EscrowConcumed = escrowcrdet[0].CrAmtPrev - escrowcrdet[0].CrAmtCur;
                            }
                            else
                            {
                                suppDto.EscrowConcumed = 0.0M;
                            }

                        }
                        // US1792 : IFTA, IRP and AGS invoices without a supplement
                        else
                        {
                            // Without a supplement, the row is built from the invoice itself. Only
                            // IFTA invoices query tax returns and fleet supplements. The session
                            // number comes from the first tax return, otherwise from the first
                            // fleet supplement, otherwise from the invoice.
                            SupplementDto iftaOrIRPSuppDto = new SupplementDto();
                            IfTaxReturnDto[] tax = null;
                            IfFleetSupplementDto[] fleetSup = null;
                            if (entInvoiceDto.ProgramArea == "IFTA")
                            {
                                tax = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { entInvoiceDto.InvoiceNo });
                                fleetSup = _iIFTAQueryServices.GetSupplementDtosForInvoiceNbr(new int[] { entInvoiceDto.InvoiceNo });
                            }

                            if (tax != null && tax.Count() > 0)
                            {
                                iftaOrIRPSuppDto.SessionNbr = tax[0].SessionNbr;
                            }
                            else if (fleetSup != null && fleetSup.Count() > 0)
                            {
                                iftaOrIRPSuppDto.SessionNbr = fleetSup[0].SessionNbr;
                            }
                            else
                            {
                                iftaOrIRPSuppDto.SessionNbr = entInvoiceDto.SessionNbr;
                            }


                            iftaOrIRPSuppDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = srvcTransFeeDtoList.Count > 0 ? srvcTransFeeDtoList[0].SrvcTransId : 0;

                            //Read for Tansaction Description
                            PermitSuppDto permitSuppDto = new PermitSuppDto();

                            // The effective date is the permit's SupEffDt when a permit exists for
                            // the invoice number, and the invoice's LastUpdTs otherwise.
                            permitSuppDto = _PermitSuppQueryService.getPermitDto(entInvoiceDto.InvoiceNo);

                            if (permitSuppDto != null)
                            {
                                iftaOrIRPSuppDto.SuppEffDate = permitSuppDto.SupEffDt;
                            }
                            else
                            {
                                iftaOrIRPSuppDto.SuppEffDate = entInvoiceDto.LastUpdTs;
                            }
                            iftaOrIRPSuppDto.InvoiceNbrInd = entInvoiceDto.InvoiceNo;

                            string desTrans = entInvoiceDto.Description;
                            // When the first ';' segment is TITLE, the text after the first ':' in
                            // the last segment is looked up in code table TTLFUNCTION, and that
                            // description replaces the invoice description. For 'TITLE;A;K:V' the
                            // lookup key is V. A last segment without ':' throws
                            // IndexOutOfRangeException.
                            string sub = entInvoiceDto.Description.Split(';')[0];
                            if (StringUtil.equalsIgnoreCase(sub, "TITLE"))
                            {
                                string info = entInvoiceDto.Description.Split(';')[entInvoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                                string funInd = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", info, webContext.ToSessionContext().UserLanguagePref);
                                desTrans = funInd;
                            }
                            iftaOrIRPSuppDto.SuppTypeInd = desTrans;
                            mvSrvcTransFeeDtoList.AddRange(srvcTransFeeDtoList);
                            suppDtoList.Add(iftaOrIRPSuppDto);
                        }


                        // Payment type and fee type descriptions come from code tables.
                        // mvSrvcTransFeeDtoList grows across invoices, so fees from earlier
                        // invoices are looked up again on each later pass.
                        foreach (MvFinPayMethodDto finPay in mvFinPayDtoList)
                        {
                            finPay.PaymentType = _CodeTableQueryService.getCdPayTypeDto(finPay.PayType).PayTypeDesc;
                        }
                        foreach (MvSrvcTransFeeDto srvcTransFee in mvSrvcTransFeeDtoList)
                        {
                            srvcTransFee.SrvcTransFeeType = _CodeTableQueryService.getCdSrvcTransDto(srvcTransFee.SrvcTransFeeNm).CdDesc;
                        }

                    }
                    else if ((entInvoiceDto != null && StringUtil.equalsIgnoreCaseOr(entInvoiceDto.ProgramArea, "IFTA")))
                    {
                        SupplementDto iftaOrIRPSuppDto = new SupplementDto();
                        iftaOrIRPSuppDto.SrvcTransId = 0; //US1792


                        iftaOrIRPSuppDto.SessionNbr = entInvoiceDto.SessionNbr;  //US1792
                        iftaOrIRPSuppDto.SuppEffDate = entInvoiceDto.LastUpdTs;  //US1792
                        iftaOrIRPSuppDto.InvoiceNbrInd = entInvoiceDto.InvoiceNo;

                        string desTrans = entInvoiceDto.Description;
                        string sub = entInvoiceDto.Description.Split(';')[0];
                        iftaOrIRPSuppDto.SuppTypeInd = desTrans;  //US1792
                        suppDtoList.Add(iftaOrIRPSuppDto);


                        foreach (MvFinPayMethodDto finPay in mvFinPayDtoList)
                        {
                            finPay.PaymentType = _CodeTableQueryService.getCdPayTypeDto(finPay.PayType).PayTypeDesc;
                        }
                    }
                }

                // Cheque payments are those whose PayType starts with CI, and their total row is
                // appended to listPaymentCheque.
                List<MvFinPayMethodDto> listPaymentCheque = new List<MvFinPayMethodDto>();
                listPaymentCheque = mvFinPayDtoList.Where(a => a.PayType.StartsWith("CI")).ToList(); //US2420

                //US2420 Start
                MvFinPayMethodDto totalPayDto = new MvFinPayMethodDto();
                decimal chequeAmt = 0;
                for (int i = 0; i < listPaymentCheque.Count; i++)
                {
                    chequeAmt = chequeAmt + listPaymentCheque[i].PayAmt;
                }
                // The total is formatted to two decimals, parsed back with ConvertToDecimal and
                // appended as a row with PaymentType Total. For payments of 25.50 and 10.25 that
                // row carries 35.75.
                totalPayDto.PayAmt = StringUtil.ConvertToDecimal(chequeAmt.ToString("0.00"));
                totalPayDto.PaymentType = "Total";
                listPaymentCheque.Add(totalPayDto);
                //US2420 End

                //US2420 Start
                MvFinPayMethodDto totalallPayDto = new MvFinPayMethodDto();
                // A copy of the final payment list with its own Total row added; this is the list
                // passed to fillCartViewUS.
                List<MvFinPayMethodDto> listPaymentAll = new List<MvFinPayMethodDto>();
                listPaymentAll = mvFinPayDtoList.ToList();
                decimal totalamt = 0;
                for (int i = 0; i < listPaymentAll.Count; i++)
                {
                    totalamt = totalamt + listPaymentAll[i].PayAmt;
                }
                totalallPayDto.PayAmt = StringUtil.ConvertToDecimal(totalamt.ToString("0.00"));
                totalallPayDto.PaymentType = "Total";
                listPaymentAll.Add(totalallPayDto);
                //US2420 End

                //US2298 Start : fetch add and updated servicetransaction fee type
                List<MvSrvcTransFeeDto> finalMvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
                // Fees with a zero amount are left out of the GL distribution.
                for (int i = 0; i < mvSrvcTransFeeDtoList.Count; i++)
                {
                    if (mvSrvcTransFeeDtoList[i].SrvcFeeAmt != 0)
                    {
                        finalMvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDtoList[i]);
                    }
                }
                if (refundMvSrvcTransFeeDto != null) //refund
                {
                    finalMvSrvcTransFeeDtoList.Add(refundMvSrvcTransFeeDto);
                }
                if (adminMvSrvcTransFeeDto != null) //admin
                {
                    finalMvSrvcTransFeeDtoList.Add(adminMvSrvcTransFeeDto);
                }
                //US2298 End

                fillCartViewUS(suppDtoList, finalMvSrvcTransFeeDtoList, listPaymentAll, mvCartDto, model.CashDrawerUserId, null, model, mvInvPayDtoList);//US2420
            }
            // The same view is returned whether the cart was found or not.
            return View("CartDetailInquiry", model);
        }

        /// <summary>
        /// US1792  Fill Cart US
        /// </summary>
        /// <param name="suppDtoList"></param>
        /// <param name="mvSrvcTransFeeDtoList"></param>
        /// <param name="mvFinPayDtoList"></param>
        /// <param name="cartDto"></param>
        /// <param name="cashDrawerUserId"></param>
        /// <param name="currencyType"></param>
        /// <param name="model"></param>
        /// <param name="mvInvPayDtoList"></param>
        private void fillCartViewUS(List<SupplementDto> suppDtoList,
            List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList,
            List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto, string cashDrawerUserId, string currencyType,
            Utility.Core.Models.CashDrawer.CashDrawerTransReportVM model, List<MvInvPayDto> mvInvPayDtoList)
        {
            // Copies the gathered lists into the popup model. The payment record is looked up from
            // the FinTransId of the first invoice payment, or from id 0 when the list is empty.
            // When that record is found, its cash drawer id, the drawer's user id and the location
            // name replace the values that fillCartDetailPopup set.
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);
            MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList!= null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
            if (mvFinPayDto != null)
            {
                model.CashDrawerId = mvFinPayDto.CashDrId.ToString();
                MvCashDrDto cashDrawerDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(mvFinPayDto.CashDrId);
                model.CashDrawerUserId = cashDrawerDto.UserId;
                CdLocationDto cdLocation = _CdLocationQueryService.getCdLocationDto(cashDrawerDto.LocId);
                model.ServiseLoc = cdLocation.LocName;
            }
            // The three grid lists are created anew here, so any rows already on the model are
            // replaced, not added to.
            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<PaymentDetails>();

            // One cart row per supplement row, in the order the invoices were processed.
            model.cartDetails.AddRange(suppDtoList.Select(a => new CartDetails()
            {

                InvoiceNo = a.InvoiceNbrInd,
                SessionNo = a.SessionNbr,
                TransactionDate = a.SuppEffDate,
                PaymentDate = a.PaymentD,
                TransactionDescription = a.SuppTypeInd

            }));
            // GL rows are ordered by GL code. Their amounts go through the same two-decimal format
            // and parse step as the totals.
            mvSrvcTransFeeDtoList = mvSrvcTransFeeDtoList.OrderBy(a => a.SrvcTransGlCd).ToList();  //US1792
            model.glCodeDistibution.AddRange(mvSrvcTransFeeDtoList.Select(a => new GLCodeDistibution()
            {
                InvoiceNo = a.InvoiceNbr,
                GLCodeDesc = a.SrvcTransGlCd,
                Description = a.SrvcTransFeeNm,
                FeeType = a.SrvcTransFeeType,
                FeeAmt = StringUtil.ConvertToDecimal(a.SrvcFeeAmt.ToString("0.00"))
            }));

            // The payment rows include the Total row that the caller appended.
            model.paymentDetails.AddRange(mvFinPayDtoList.Select(a => new PaymentDetails()
            {
                PaymentType = a.PaymentType,
                PaymentNo = a.PayRefNbr,
                PaymentAmt = StringUtil.ConvertToDecimal(a.PayAmt.ToString("0.00"))
            }));
        }

        //6584:Refund Approval Enhancement-Begin
        [NonAction]
        private ActionResult RefundApprovalUpdateButtonClick(RefundVM refundMdl, IFormCollection incommingFormCollection)
        {
            // Checks the edited approval grid before it is shown for confirmation. Rows left at N
            // are dropped and the rest are reloaded from the database with the posted edits; if no
            // rows remain, ENTRFND03 is added. Each row is then checked for AP vendor data when
            // approved and for a blocking client status. Any error sends the user back to the
            // detail page, while a clean pass renders RefundApprovalView.
            ActionResult result = null;

            this.ModelState.Clear();
            AppErrors errors = new AppErrors();

            // Ordering by AccountNo keeps the rows of each account next to each other.
            List<RefundGridRowVM> rows = refundMdl.RefundGridRows.Where(a => a.RefundStatus != "N").OrderBy(a => a.AccountNo).ToList(); // Modified for updated grid structure Memo#Enhancement 6584:
            if (rows != null && rows.Count > 0)
            {
                refundMdl.RefundGridRows = rows;  // Added for updated grid structure Memo#Enhancement 6584:

                //Update RefundGridRows with records with new data
                string appType = refundMdl.ApplicationType != null ? StringUtil.trim(refundMdl.ApplicationType.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]) : "";
                // Replaces the posted rows with database rows that carry the posted status,
                // reasons and admin fee flag. Only transaction numbers present in the posted rows
                // remain.
                refundMdl.RefundGridRows = RefundApprovalUpdateRecordsFromDatabaseWithNewData(refundMdl);

                //<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<< Code review Fix  Sep-2019 START >>>>>>>>>>>>>>>

                List<string> accNoCaseNbr = new List<string>();

                foreach (var accNoH in refundMdl.RefundGridRows)
                {
                    long caseNbr = -1;
                    short fleet = -1;
                    short exp = -1;

                    // Blank descriptions and the three listed permit descriptions carry no case
                    // data, so caseNbr stays -1 and the row is skipped. Descriptions reaching this
                    // point have had '; ' put in place of ';', so every segment after the first
                    // starts with a space, and the Trim calls remove it.
                    if (!StringUtil.equalsIgnoreCaseOr(accNoH.TransactionDescription, "", "PRE-PAID", "UNLADEN WEIGHT PERMIT", "TEMPORARY BREAKDOWN PERMIT"))
                    {
                        string[] splitdest = accNoH.TransactionDescription.Split(';');
                        // For type I, a description with more than three segments is read as
                        // label:value pairs at positions 1, 2 and 3. For 'x;k:123;k:2;k:2024' this
                        // gives case 123, fleet 2 and expiry 2024, and an empty value gives -1. A
                        // pair without ':' throws IndexOutOfRangeException.
                        if (StringUtil.equalsIgnoreCaseOr(appType, "I"))
                        {
                            if (splitdest.Length > 3)
                            {
                                string[] caseinfo = splitdest[1].Split(':');
                                caseNbr = (caseinfo[1] == "" ? Convert.ToInt64(-1) : Convert.ToInt64(caseinfo[1].Trim()));


                                string[] fleetinfo = splitdest[2].Split(':');
                                fleet = fleetinfo[1] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(fleetinfo[1].Trim());

                                string[] expInfo = splitdest[3].Split(':');
                                exp = expInfo[1] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(expInfo[1].Trim());
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "E"))
                        {
                            // For type E the segments hold bare values: position 2 is the case,
                            // position 4 the fleet, and the first four characters of position 0
                            // the expiry. Fewer than five segments throws
                            // IndexOutOfRangeException, and so does Substring on a first segment
                            // shorter than four characters.
                            caseNbr = splitdest[2] == "" ? Convert.ToInt32(-1) : Convert.ToInt32(splitdest[2].Trim());
                            fleet = splitdest[4] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(splitdest[4].Trim());
                            exp = splitdest[0] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(splitdest[0].Substring(0, 4));//splitdest[0]=0123-01;to get 0123
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appType, "Q"))
                        {
                            // Type Q reads the same label:value positions as type I, but without
                            // the segment count check.
                            string[] caseinfo = splitdest[1].Split(':');
                            caseNbr = caseinfo[1] == "" ? Convert.ToInt64(-1) : Convert.ToInt64(caseinfo[1].Trim());


                            string[] fleetinfo = splitdest[2].Split(':');
                            fleet = fleetinfo[1] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(fleetinfo[1].Trim());

                            string[] expInfo = splitdest[3].Split(':');
                            exp = expInfo[1] == "" ? Convert.ToInt16(-1) : Convert.ToInt16(expInfo[1].Trim());
                        }
                    }

                    // A caseNbr of -1 marks a row whose description gave no case number.
                    if (caseNbr != -1)
                    {
                        // For case 123, fleet 2 and expiry 2024 the key is '123#2#2024'.
                        string can_fleet_exp = caseNbr.ToString() + '#' + fleet.ToString() + '#' + exp.ToString();



                        if (!accNoCaseNbr.Contains(can_fleet_exp))
                        {
                            accNoCaseNbr.Add(can_fleet_exp);

                            // webContext is overwritten for each new key, so after the loop it
                            // holds the account, fleet and expiry of the last distinct key.
                            // Convert.ToInt32 throws OverflowException for a case number above
                            // Int32.MaxValue.
                            webContext.AccountNumber = Convert.ToInt32(caseNbr);
                            webContext.AccountNumber = Convert.ToInt32(caseNbr);
                            webContext.FleetNumber = Convert.ToInt16(fleet);
                            webContext.FleetExpCcYy = Convert.ToInt16(exp);

                        }
                    }
                }

                //<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<< Code review Fix  Sep-2019 END >>>>>>>>>>>>>>>

            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND03"));  //US2312
            }
            // Starts true, so that when there are no overridable errors only regular errors can
            // block the confirmation page.
            bool ifOverrideAuthenticated = true;
            if (refundMdl.RefundGridRows.Count > 0)
            {
                for (int k = 0; k < refundMdl.RefundGridRows.Count; k++)
                {
                    this.ModelState.Clear();
                    //check for the client cancel status for each row
                    int can = refundMdl.AccountNo == null ? refundMdl.RefundGridRows[k].AccountNo : refundMdl.AccountNo.Value;
                    EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(can);
                    // Rows whose client is not found are passed over and add no error.
                    if (entClientDto != null)
                    {
                        if (refundMdl.RefundGridRows[k].RefundStatus == "APP")
                        {
                            //1795 Refund Approval Include Check for AP service enabled , throw error if missing vendor number 
                            if (StringUtil.isNotBlank(Constants.UtilSettings.IsAPServiceAvailable) && Constants.UtilSettings.IsAPServiceAvailable != "N" && (entClientDto.bussClient.ApVendorAddr == 0 || StringUtil.isEmptyTrim(entClientDto.bussClient.ApVendorId)))
                            {
                                errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1432), entClientDto.can.ToString())));
                            }
                            else
                            {

                                if (entClientDto.bussClient.ApVendorId != null)
                                {
                                    // The request carries the vendor address, the TIN and the
                                    // vendor id, and is sent only when the setting is Y or PROXY.
                                    APRequestDto apRequestDto = new APRequestDto();
                                    apRequestDto.addressIDField = StringUtil.ConvertToInt(entClientDto.bussClient.ApVendorAddr.ToString());
                                    apRequestDto.taxIDField = entClientDto.tin.ToString();
                                    apRequestDto.vendorIDField = StringUtil.ConvertToInt(entClientDto.bussClient.ApVendorId);

                                    UICInput uiInput = new UICInput()
                                    {
                                        ParameterDto = apRequestDto,
                                        InterfaceName = "APSERVICE",
                                        OperationName = "GetApProxyService",
                                        UNAME = webContext.UserId,
                                        Enitity = Constants.Entity.CLIENT_CREATE
                                    };

                                    UICOutput uiOutput = null;
                                    
                                    //US1792
                                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsAPServiceAvailable, "Y", Constants.PROXY))
                                    {
                                        uiOutput = _iUICConnectorQueryService.execute(uiInput, webContext.ToSessionContext());
                                        if (uiOutput != null)
                                        {

                                            // Connector errors end the method early and skip the
                                            // remaining rows. For internal users each error is
                                            // marked overridable. The errors then go into
                                            // ModelState, the grid is rebuilt from the database
                                            // and the detail page is shown again.
                                            if (Constants.AppUtil.extractErrors(uiOutput.AppErrors) != null)
                                            {
                                                if (webContext.IsInternal)
                                                {
                                                    foreach (var itm in uiOutput.AppErrors.IrpError)
                                                    {
                                                        itm.IsOverridable = true;
                                                    }
                                                }
                                                errors.addAppErrors(uiOutput.AppErrors);
                                                _CoreUtil.setModelErrors(errors, this.ModelState);
                                                RefundApprovalViewBindDropDownList(refundMdl);
                                                refundMdl.DisplayGrid = true;
                                                refundMdl.DisplayGridRecord = true;
                                                result = RefundApprovalProceedClick(refundMdl, incommingFormCollection);
                                                return result;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        Dictionary<string, string> statusMatrixActionCode = new Dictionary<string, string>();
                        string expClientText = "";

                        // The RFND entry of the status edit matrix is read, and the value of its
                        // first entry is taken as a comma-separated list of client statuses. A
                        // client whose status is in that list gets an overridable error built from
                        // GEN1434, the status description and the CAN, under the code IRP:00010.
                        statusMatrixActionCode = _StatusEditMatrix.getStatusMatrixAction("RFND");

                        AppError forceCompleteError = null;
                        if (entClientDto != null && statusMatrixActionCode.FirstOrDefault().Value.Split(',').Contains(entClientDto.clientStatus))
                        {
                            expClientText = _CodeTableQueryService.getCodeTableDesc("ENTCLSTS", entClientDto.clientStatus, webContext.UserLanguagePref);
                            string responseMessage = string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1434), expClientText);
                            responseMessage = responseMessage + "  For " + AppResources.lblCustomer + "-" + can;
                            forceCompleteError = new AppError("", "global.error.msg", responseMessage, "IRP:00010", true);
                            forceCompleteError.IsOverridable = true;
                            errors.addAppError(forceCompleteError);
                        }
                        //US2312 Refund Approval-Prompt to adjust the IFTA overlapping transaction 01DEC16 - Begin                
                        if (Constants.AppUtil.extractOverridableErrors(errors) != null)
                        {
                            refundMdl.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                            refundMdl.ShowOverrideAuthenticator = true;

                            OverrideAuthenticatorVM overrideAuthenticationVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                            if (overrideAuthenticationVM.IsAuthenticated)
                            {
                                overrideAuthenticationVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                                refundMdl.overrideAuthenticatorVM = overrideAuthenticationVM;
                                ifOverrideAuthenticated = true;
                                refundMdl.ShowOverrideAuthenticator = false;
                            }
                            else
                            {
                                errors.addAppErrors(errors);
                                overrideAuthenticationVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                                refundMdl.overrideAuthenticatorVM = overrideAuthenticationVM;
                                ifOverrideAuthenticated = false;
                            }
                        }
                        //US2312 Refund Approval-Prompt to adjust the IFTA overlapping transaction 01DEC16 - End
                    }
                }
            }
            // A regular error or a failed override keeps the user on the detail page with the grid
            // shown; otherwise the rows are rebuilt with the dropdown lists and the confirmation
            // page RefundApprovalView is rendered.
            if (Constants.AppUtil.extractErrors(errors) != null || !ifOverrideAuthenticated)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
                RefundApprovalViewBindDropDownList(refundMdl);
                refundMdl.DisplayGrid = true;
                refundMdl.DisplayGridRecord = true;
                result = RefundApprovalProceedClick(refundMdl, incommingFormCollection);
               
            }
            else
            {
                // Besides the lists, this reloads the rows from the database once more and applies
                // the edits now held on refundMdl.RefundGridRows.
                RefundApprovalViewBindDropDownList(refundMdl);
                
                List<RefundGridRowVM> sort = refundMdl.RefundGridRows.OrderBy(a => a.AccountNo).ToList();
               
                result = View(ControllerConstants.DisplayPage.RefundApprovalView.ToString(), refundMdl);
               
            }           
            return result; //US2312 - RFC2
        }

        //Change Request M02 IFTA Overlapping transactions - Begin
        [NonAction]
        private List<RefundGridRowVM> RefundApprovalUpdateRecordsFromDatabaseWithNewData(RefundVM refundMdl)
        {
            // Reloads the current rows and applies the user's edits to them. apptype is the
            // trimmed text before '-' when a hyphen is present and the whole trimmed value
            // otherwise, so both 'I - Something' and 'I' give 'I'. The search reuses the posted
            // filters with page number -1 and a refund amount of 0.
            string apptype = refundMdl.ApplicationType != null ? (refundMdl.ApplicationType.Contains("-") ? StringUtil.trim(refundMdl.ApplicationType.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]) : refundMdl.ApplicationType.Trim()) : "";  //BUG #7856
            string RefundStatus = refundMdl.RefundStatus;
            decimal refundAmt = 0;
            // A null Date becomes DateTime.MinValue, which RefundApprovalProceedClick also treats
            // as meaning no date.
            DateTime date = refundMdl.Date != null ? StringUtil.ConvertToDateTime(refundMdl.Date) : DateTime.MinValue;
            int CaseNbr = Convert.ToInt32(refundMdl.CaseNbr);
            int totalcount = -1;
            List<RefundGridRowVM> data = null;
            data = RefundApprovalGetRefundDetails(-1, apptype, RefundStatus, Convert.ToInt32(refundMdl.AccountNo), Convert.ToInt32(refundMdl.InvoiceNbr), refundAmt, date, ref totalcount, CaseNbr);

            //Filter the list for the records to be updated based on transaction numbers present in the view
            data = data.Where(a => refundMdl.RefundGridRows.Any(b => a.RefundTransNo == b.RefundTransNo )).ToList();

            foreach (RefundGridRowVM row in data)
            {
                RefundGridRowVM ugGridRow = refundMdl.RefundGridRows.First(a => a.RefundTransNo == row.RefundTransNo);
                // Only these four fields come from the posted row; every other value, the amounts
                // included, comes from the database.
                row.RefundStatus = ugGridRow.RefundStatus;
                row.ReasonCode = ugGridRow.ReasonCode;
                row.DeniedReasonCode = ugGridRow.DeniedReasonCode;
                row.ApplyAdminFeeFlag = ugGridRow.ApplyAdminFeeFlag;
                // A space goes after each ';' for display, and the description parsing in
                // RefundApprovalUpdateButtonClick trims it off again.
                row.TransactionDescription = row.TransactionDescription.Replace(";", "; ");

                // Refund type codes become display text: IAU the audit label, ESC the system
                // credit label, and FFE and FFU their RefundTypeIndDic entries, all upper-cased;
                // any other code stays as it is. The rows that get saved are rebuilt from a fresh
                // database read, so this text is never written back.
                if (StringUtil.equalsIgnoreCase(row.RefundType, "IAU"))
                {
                    row.RefundType = AppResources.hdrAudit.ToUpper();
                }
                else if (StringUtil.equalsIgnoreCase(row.RefundType, "ESC"))
                {
                    row.RefundType = AppResources.lblsystemcrdt.ToUpper();
                }
                else if (StringUtil.equalsIgnoreCase(row.RefundType, "FFE"))
                {
                    row.RefundType = Constants.RefundTypeInd.RefundTypeIndDic[row.RefundType].ToUpper();
                }
                else if (StringUtil.equalsIgnoreCase(row.RefundType, "FFU"))
                {
                    row.RefundType = Constants.RefundTypeInd.RefundTypeIndDic[row.RefundType].ToUpper();
                }

                //US-2623 Refund approval screen now accepts cheques instead of Invoice

                if (StringUtil.isNotBlank(row.FinancialTrans.ToString()))
                {
                    SupplementDto supp = _refundTransQueryService.getSupplementDatabyfinancialTrnasId(row.FinancialTrans);
                    if (supp != null)
                    {

                        DateTime remittedD = supp.RemmitedD;
                        if (supp.RemmitedD == DateTime.MinValue)
                        {
                            row.RemittedDate = "";
                        }
                        else
                        {
                            row.RemittedDate = supp.RemmitedD.ToString(Constants.DateFormat);
                        }
                    }
                }
            }
            //End - Fill the RefundGridRows

            List<RefundGridRowVM> receiptInfo = data;
            return receiptInfo;
        }
        //Change Request M02 IFTA Overlapping transactions - End

        [NonAction]
        private ActionResult RefundApprovalSearchPageLoad(RefundVM refundMdl, IFormCollection incommingFormCollection)
        {
            // Shows a fresh search page and ignores the posted model: type I, page 1 and status
            // PEN. Messages waiting in webContext.AppErrors are moved into ModelState and then
            // cleared, so they are shown only once. One such message is the ENTRFND02 message that
            // RefundApprovalViewProceedClick queues before its redirect.
            ActionResult result = null;
            AppErrors errors = new AppErrors();
            refundMdl = new RefundVM();
            this.ModelState.Clear();
            RefundApprovalBindDropDownList(refundMdl);
            refundMdl.ApplicationType = "I";
            refundMdl.CurrentPage = 1;
            if (webContext.AppErrors != null)
            {
                errors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }
            _CoreUtil.setModelErrors(errors, this.ModelState);
            result = View(ControllerConstants.DisplayPage.RefundApprovalDetail.ToString(), refundMdl);
            return result;
        }

        [NonAction]
        private void RefundApprovalBindDropDownList(RefundVM refundMdl)
        {
            // Fills the status and type lists of the search panel. A blank RefundStatus becomes
            // PEN, so a search run after this call never sees a null status.
            refundMdl.RefundStatusList = RefundStatusList;

            if (StringUtil.isBlank(refundMdl.RefundStatus))
            {
                refundMdl.RefundStatus = "PEN";
            }
            refundMdl.ApplicationTypeList = ApplicationTypeList;


        }

        [NonAction]
        private ActionResult RefundApprovalProceedClick(RefundVM refundMdl, IFormCollection incommingFormCollection)
        {
            // Checks the search filters and decides whether the grid has records. The search runs
            // only when the model state is valid. It adds GEN1001 when no filter is set; otherwise
            // it loads page 1 and, when rows come back, fills the grid dropdown lists. The fetched
            // rows are used only for their count, and the result is always the
            // RefundApprovalDetail page.
            ActionResult result = null;
            AppErrors errors = new AppErrors();
            //US1792 :Refund Approval Proceed
            if (ModelState.IsValid)
            {
                //fill refundGridRows
                string appType = refundMdl.ApplicationType == null ? "" : StringUtil.trim(refundMdl.ApplicationType.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]);
                string RefundStatus = refundMdl.RefundStatus;
                // refundAmt is fixed at 0, so the amount part of the empty-filter test below
                // always holds.
                decimal refundAmt = 0;
                DateTime date = refundMdl.Date == null ? DateTime.MinValue : StringUtil.ConvertToDateTime(refundMdl.Date);
                int CaseNbr = Convert.ToInt32(refundMdl.CaseNbr);
                if (RefundStatus == null && appType == string.Empty && refundMdl.AccountNo == null && refundMdl.InvoiceNbr == null && date == DateTime.MinValue && refundAmt <= 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1001));
                }
                else
                {
                    int totalcount = -1;
                    refundMdl.DisplayGrid = true;
                    List<RefundGridRowVM> data = RefundApprovalGetRefundDetails(1, appType, RefundStatus, Convert.ToInt32(refundMdl.AccountNo), Convert.ToInt32(refundMdl.InvoiceNbr), refundAmt, date, ref totalcount, CaseNbr);
                    if (data.Count > 0)
                    {
                        //I1352-BEG  Added to update the drop-down list after going back to search screen
                        refundMdl.RefundReasonCodeList = RefundReasonCodeList;
                        refundMdl.DeniedReasonCodeList = DeniedReasonCodeList;
                        refundMdl.GridRefundStatusList = GridRefundStatusList;
                        refundMdl.DisplayGridRecord = true;
                        //I1352-END
                    }
                    else
                    {
                        refundMdl.DisplayGridRecord = false;
                    }
                }
            }
            // Errors hide the grid records and are copied into ModelState for the page to show.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                refundMdl.DisplayGridRecord = false;
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            result = View(ControllerConstants.DisplayPage.RefundApprovalDetail.ToString(), refundMdl);  //US2312
            return result;
        }

        /// <summary>
        /// JSON endpoint for the approval grid, in the shape jQuery DataTables expects: sEcho is
        /// echoed back along with the total counts and the aaData rows. Filters are read straight
        /// from the form, the page is worked out from StartRecordNo, and the rows get their display
        /// text from RefundApprovalSetRefundGridRows before each becomes a string array.
        /// </summary>
        public ActionResult RefundApprovalFetchRecords(JQueryDataTableParamModel param)
        {
            //US1225 - Begin
            //filter defaults to 'Pending'
            //No need for parse. We set up the appropriate status in RefundController.RefundGridRowVM and pass it to the screen

            AppErrors errors = new AppErrors();
            // Integer division turns a record offset into a page number starting at 1. With a
            // BLOCK_SIZE of 25, StartRecordNo 50 gives 50 / 25 + 1 = 3.
            int pageNo = StringUtil.ConvertToInt(this.Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            // As on the model paths, the app type is the trimmed text before the first '-', and a
            // blank field gives an empty string.
            string appType = this.Request.Form["AppType"].ToString() == "" ? "" : StringUtil.trimToEmpty(this.Request.Form["AppType"].ToString().Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]);
            string RefundStatus = StringUtil.trimToEmpty(this.Request.Form["RefStuts"].ToString());
            int CAN = StringUtil.ConvertToInt(StringUtil.trimToEmpty(this.Request.Form["AccountNo"].ToString()));
            int InvoiceNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(this.Request.Form["InvoiceNbrs"].ToString()));
            decimal refundAmt = 0;
            DateTime date = StringUtil.ConvertToDateTime(StringUtil.trimToEmpty(this.Request.Form["InvoiceDate"].ToString()));
            int CaseNbr = StringUtil.ConvertToInt(StringUtil.trimToEmpty(this.Request.Form["CaseNbr"].ToString()));
            int totalcount = -1;
            // The query service fills totalcount through the ref chain, and it is reported as both
            // the total and the displayed count.
            List<RefundGridRowVM> data = RefundApprovalGetRefundDetails(pageNo, appType, RefundStatus, CAN, InvoiceNo, refundAmt, date, ref totalcount, CaseNbr);

            if (data.Count > 0)
            {
                data = RefundApprovalSetRefundGridRows(data, appType, RefundStatus);
            }

            int index = 0;
            // The array order matches RefundStatusGridDataRetrievalColumns, from AccountNo at 0 to
            // Index at 13. Index is a running row number that starts at 0 for each response.
            var model = data.Select(t => new string[] {
                                                          t.AccountNo.ToString(),
                                                          t.CaseNbr.ToString(),
                                                          t.TransactionDescription.Replace(";", "; "),
                                                          StringUtil.amtToString(t.RefundAmountCad),
                                                          StringUtil.amtToString(t.RefundAmountUsd),
                                                          t.RefundStatus,
                                                          RefundApprovalGetTransactionTypeDesc(t.TransactionType, t.RefundType),
                                                          t.CurrentStatus,
                                                          t.RemittedDate,
                                                          t.ReasonCode,
                                                          t.ApplyAdminFeeFlag.GetValueOrDefault() ? "Y" : "N",//Task #214792 - Adjustment Refund
                                                          //US2164 - Begin - Flag Duplicates in Refund Approval Grid
                                                          t.Duplicate ? "Y" : "N",
                                                          //US2164 - End - Flag Duplicates in Refund Approval Grid
                                                          t.RefundTransNo.ToString(),
                                                          (index++).ToString(),
            });

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalcount,
                iTotalDisplayRecords = totalcount,
                aaData = model,
                isExceedClientSideMaxRecords = (totalcount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });

        }

        /// <summary>
        /// Fetches one page of approval rows and converts them to grid rows. It is public but
        /// marked NonAction, so MVC does not route to it. The totalcount ref is passed through to
        /// the query service.
        /// </summary>
        [NonAction]
        public List<RefundGridRowVM> RefundApprovalGetRefundDetails(int pageNo, string apptype, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, ref int totalcount, int caseNbr)
        {
            UpdateRefundDto[] updateRefundDtos = RefundApprovalGetRefundDetailsDtoFromDatabase(pageNo, apptype, RefundStatus, CAN, InvoiceNo, refundAmt, date, ref totalcount, caseNbr);

            return RefundApprovalConvertUpdateRefundDtoArrayToRefundGridRowVMList(updateRefundDtos);
        }
        [NonAction]
        private UpdateRefundDto[] RefundApprovalGetRefundDetailsDtoFromDatabase(int pageNo, string apptype, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, ref int totalcount, int CaseNbr = 0)
        {
            // The query sorts by CAN ascending with BLOCK_SIZE rows per page, and CaseNbr is 0
            // when the caller leaves it out.
            UpdateRefundDto[] updateRefundDtos = _refundTransQueryService.getRefundDetailForInquiry(apptype, RefundStatus, CAN, InvoiceNo, refundAmt, date, pageNo, "CAN", SortDirection.ASC, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalcount, CaseNbr);
            //US1858- to resolve the ADAP recognizin only if the batch has run and update refund.
            updateRefundDtos = (from a in updateRefundDtos where a.RefundStatus != "PYD" select a).ToArray();
            return updateRefundDtos;
        }
        [NonAction]
        private List<RefundGridRowVM> RefundApprovalSetRefundGridRows(IEnumerable<RefundGridRowVM> refundGridRows, string appType, string refundStatus)
        {
            // Sets the display values on each row and returns the rows as a list.
            string tranStatus = refundStatus;

            foreach (RefundGridRowVM row in refundGridRows)
            {
                // For type A, rows with refund type AUDT show the audit refund label as their
                // description.
                if (appType == "A")
                {
                    if (row.RefundType.Trim() == "AUDT")
                    {
                        row.TransactionDescription = AppResources.lblAuditRefund;  //US1225
                    }
                }
                //Populate the dropdown value based on TransactionStatus
                string statusDesc = string.Empty;
                // The five known status codes are replaced by their RFNDSTS code table description
                // with a hyphen, and any other code is shown unchanged.
                if (row.RefundStatus.ToString().Trim() == "PEN")
                {
                    statusDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDSTS", "PEN", webContext.UserLanguagePref);
                }
                else if (row.RefundStatus.ToString().Trim() == "APP")
                {
                    statusDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDSTS", "APP", webContext.UserLanguagePref);

                }
                else if (row.RefundStatus.ToString().Trim() == "DEN")
                {
                    statusDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDSTS", "DEN", webContext.UserLanguagePref);

                }
                else if (row.RefundStatus.ToString().Trim() == "MAN")
                {
                    statusDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDSTS", "MAN", webContext.UserLanguagePref);

                }
                else if (row.RefundStatus.ToString().Trim() == "PYD")
                {
                    statusDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDSTS", "PYD", webContext.UserLanguagePref);

                }
                else
                {
                    statusDesc = row.RefundStatus;
                }

                row.CurrentStatus = statusDesc;

                //US-2623 Refund approval screen now accepts cheques instead of Invoice

                if (StringUtil.isNotBlank(row.FinancialTrans.ToString()))
                {
                    SupplementDto supp = _refundTransQueryService.getSupplementDatabyfinancialTrnasId(row.FinancialTrans);
                    if (supp != null)
                    {

                        DateTime remittedD = supp.RemmitedD;
                        if (supp.RemmitedD == DateTime.MinValue)
                        {
                            row.RemittedDate = "";
                        }
                        else
                        {
                            row.RemittedDate = supp.RemmitedD.ToString(Constants.DateFormat);
                        }
                    }
                }
                // For type I, a null remitted date, or one equal to the short date text of
                // DateTime.MinValue, becomes empty.
                if (appType == "I")
                {
                    if (row.RemittedDate == null || row.RemittedDate == DateTime.MinValue.ToShortDateString()) row.RemittedDate = "";
                }
                row.TransactionType = RefundApprovalGetTransactionTypeDesc(row.TransactionType, row.RefundType);
                row.ReasonCode = StringUtil.trimToEmpty(row.ReasonCode);
                row.ApplyAdminFeeFlag = row.ApplyAdminFeeFlag;
            }

            return refundGridRows.ToList();
        }

        /// <summary>
        /// Builds the transaction type text. For refund types ESC, CBD, FBD, LBD and PBD the code
        /// is replaced by its upper-cased EscrowWithdesc entry. For other refund types it becomes
        /// the code, ' - ' and its RefundTransTypeDic entry, so a code X mapped to Y gives 'X - Y'.
        /// A code missing from the dictionary it checks is returned unchanged.
        /// </summary>
        [NonAction]
        private static string RefundApprovalGetTransactionTypeDesc(string TransTypeInd, string refundtypeind)
        {
            //US1225 - CR#7445 - Begin
            if (StringUtil.equalsIgnoreCaseOr(refundtypeind, "ESC", "CBD", "FBD", "LBD", "PBD"))
            {
                TransTypeInd = Constants.EscrowWithdescription.EscrowWithdesc.ContainsKey(TransTypeInd) ? Constants.EscrowWithdescription.EscrowWithdesc[TransTypeInd].ToUpper() : TransTypeInd;                
            }
            else
            {
                if (Constants.RefundTransTypeDic.ContainsKey(TransTypeInd))
                {
                    TransTypeInd = TransTypeInd + " - " + Constants.RefundTransTypeDic[TransTypeInd];
                }
            }
            //US1225 - CR#7445 - End
            return TransTypeInd;
        }

        [NonAction]
        private static List<RefundGridRowVM> RefundApprovalConvertUpdateRefundDtoArrayToRefundGridRowVMList(UpdateRefundDto[] updateRefundDtos)
        {
            // Maps query rows to grid rows one to one, and a null array gives an empty list.
            // CurrentStatus starts as the raw status code until RefundApprovalSetRefundGridRows
            // replaces it. Duplicate is true only when DuplicateF is exactly Y.
            List<RefundGridRowVM> refundGridRows = new List<RefundGridRowVM>();
            if (updateRefundDtos != null)
            {
                //convert updateRefundDtos to List<RefundGridRowVM>
                refundGridRows = (from a in updateRefundDtos
                                  select new RefundGridRowVM()
                                  {
                                      AccountNo = a.ClientID,
                                      CaseNbr = a.CaseNbr,
                                      TransactionDescription = a.TransectionDesc,
                                      //US1225 - CR#7445 - Begin
                                      RefundAmountCad = a.RefundAmtCad,
                                      RefundAmountUsd = a.RefundAmtUsd,
                                      //US1225 - CR#7445 - End
                                      RefundStatus = a.RefundStatus,
                                      TransactionType = RefundApprovalGetTransactionTypeDesc(a.TransTypeInd, a.RefundType),
                                      CurrentStatus = a.RefundStatus, // getting Current status as we have one ref status dropdown in sreach.. 
                                      RemittedDate = a.RemittedDate,
                                      ReasonCode = a.ReasonCode,
                                      //Task #214792 - Adjustment Refund - Begin
                                      ApplyAdminFeeFlag = a.ApplyAdminFeeFlag,
                                      //Task #214792 - Adjustment Refund - End
                                      //US2164 - Convert DuplicateF to Boolean 
                                      Duplicate = (a.DuplicateF == "Y") ? true : false,
                                      DeniedReasonCode = a.DenReasonCD,
                                      //#8399
                                      RefundType = a.RefundType,
                                      //#8399
                                      RefundTransNo = a.RefundTransNo,
                                      FinancialTrans = a.financialTrnasId
                                  }).ToList();
            }

            return refundGridRows;
        }

        [NonAction]
        private ActionResult HandleRefundApprovalView(IFormCollection incommingFormCollection)
        {
            // Handles the confirmation page. PROCEED saves the reviewed rows. UPDATE fills the
            // search lists and runs the search again on the detail page. Any other button gives
            // null, and a request that is not a postback loads the view page.
            ActionResult result = null;
            RefundVM refundMdl = new RefundVM();
            TryUpdateModelAsync(refundMdl).Wait();
            if (this.IsPostBack)
            {
                switch (refundMdl.form_button_Name)
                {
                    case Buttons.PROCEED: result = RefundApprovalViewProceedClick(refundMdl, incommingFormCollection); break;
                    case Buttons.UPDATE: RefundApprovalBindDropDownList(refundMdl);
                        result = RefundApprovalProceedClick(refundMdl, incommingFormCollection); break;
                    default: result = null; break;
                }
                return result;
            }
            else
            {
                result = RefundApprovalViewPageLoad(refundMdl, incommingFormCollection);
                return result;
            }
        }

        [NonAction]
        private ActionResult RefundApprovalViewProceedClick(RefundVM refundMdl, IFormCollection incommingFormCollection)
        {
            // Saves the reviewed rows and redirects, but an invalid model state renders the view
            // page again instead. After updateRefundTransDtos, the ENTRFND02 message is queued in
            // webContext.AppErrors.
            ActionResult result = View(ControllerConstants.DisplayPage.RefundApprovalView.ToString(), refundMdl);
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                string appType = refundMdl.ApplicationType != null ? StringUtil.trim(refundMdl.ApplicationType.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]) : "";  //BUG#7857
                string refundStatus = refundMdl.RefundStatus;
                // The rows to save are rebuilt from the database, not taken from the form, and
                // only the posted status, reasons and admin fee flag are applied to them.
                List<McsRefundTransDto> mcsRefundDto = RefundApprovalGetRefundDtosForDatabaseUpdate(refundMdl, appType, refundStatus, webContext);
                _refundTransCommandService.updateRefundTransDtos(mcsRefundDto.ToArray(), webContext.ToSessionContext());
                if (webContext.AppErrors != null) webContext.AppErrors.Clear();
                webContext.AppErrors.Clear();
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND02"));
                // The redirect makes the detail page a GET, which RefundApprovalSearchPageLoad
                // handles by showing the queued message and clearing it.
                result = RedirectToAction("ProcessRequest", "Refund", new { displayPage = ControllerConstants.DisplayPage.RefundApprovalDetail.ToString() });
            }
            return result;
        }

        //136242 IFTA Minimum Tax calculation - MethodCalled RefundApprovalGetRefundDtosForDatabaseUpdate
        [NonAction]
        private List<McsRefundTransDto> RefundApprovalGetRefundDtosForDatabaseUpdate(RefundVM refundMdl, string apptype, string refundStatus, WebSessionContext webContext)
        {
            // Loads rows with page -1 and case number 0 using the posted filters and keeps those
            // whose RefundTransNo was posted. It copies the posted values onto them and maps each
            // to an McsRefundTransDto. The current user id, trimmed and upper-cased, goes in as
            // both approver and last updater, and the current local time as the update timestamp.
            int totalcount = -1;

            //Get the updaterefundDtos from the database
            UpdateRefundDto[] updateRefundDto = RefundApprovalGetRefundDetailsDtoFromDatabase(-1, apptype, refundStatus, StringUtil.ConvertToInt(refundMdl.AccountNo), StringUtil.ConvertToInt(refundMdl.InvoiceNbr), 0, StringUtil.ConvertToDateTime(refundMdl.Date), ref totalcount, 0);

            //Filter the data for the RefundGridRowVM objects in the view list 
            updateRefundDto = (from a in updateRefundDto where refundMdl.RefundGridRows.Any(b => a.RefundTransNo == b.RefundTransNo) select a).ToArray();

            //Populate the updateRefundDtos with the new status and code in the view
            updateRefundDto = updateRefundDto.Join(refundMdl.RefundGridRows, a => a.RefundTransNo, b => b.RefundTransNo, (a, b) =>
            {
                a.RefundStatus = b.RefundStatus;
                a.ReasonCode = b.ReasonCode;
                a.DenReasonCD = b.DeniedReasonCode;
                a.ApplyAdminFeeFlag = b.ApplyAdminFeeFlag.GetValueOrDefault();
                return a;
            }).ToArray();

            List<McsRefundTransDto> refundDtos = (from a in updateRefundDto
                                                  select new McsRefundTransDto()
                                                  {
                                                      RefundTypeInd = a.RefundType,
                                                      CAN = Convert.ToInt32(a.ClientID),
                                                      RefundMCad = a.RefundAmtCad,
                                                      RefundMUsd = a.RefundAmtUsd,
                                                      RefundTrans = a.RefundTransNo,
                                                      RefundStatusInd = a.RefundStatus,
                                                      TransTypeInd = a.TransTypeInd,
                                                      ReasonCode = a.ReasonCode,
                                                      ApplyAdminFeeF = a.ApplyAdminFeeFlag ? "Y" : "N",
                                                      DuplicateF = a.DuplicateF == "Y" ? "Y" : "N",
                                                      RefundAppvUserid = webContext.UserId.Trim().ToUpper(),   //CR#8169
                                                      LastUpdTs = DateTime.Now,
                                                      LastUpdUserid = webContext.UserId.Trim().ToUpper(),   //CR#8169
                                                      DenReasonCd = a.DenReasonCD

                                                  }).ToList();

            return refundDtos;

        }

        [NonAction]
        private ActionResult RefundApprovalViewPageLoad(RefundVM RefundVM, IFormCollection incommingFormCollection)
        {
            // Returns the view page built from the incoming model. When the model state is valid,
            // it also deserializes a RefundVM from the TempData entry RefundVM.
            ActionResult result = View(ControllerConstants.DisplayPage.RefundApprovalView.ToString(), RefundVM);
            if (ModelState.IsValid)
            {
                RefundVM = SerializationUtil.DeSerializeObject<RefundVM>(TempData["RefundVM"].ToString(), RefundVM); // retreivemodel from the tempdata
            }
            return result;
        }

        [NonAction]
        private void RefundApprovalViewBindDropDownList(RefundVM refundMdl)
        {
            // Fills all five dropdown lists, then reloads the grid rows from the database. Each
            // call therefore runs a query and applies again the edits currently held on the
            // model's rows.
            refundMdl.ApplicationTypeList = ApplicationTypeList;
            refundMdl.RefundStatusList = RefundStatusList;
            refundMdl.GridRefundStatusList = GridRefundStatusList;
            refundMdl.DeniedReasonCodeList = DeniedReasonCodeList;
            refundMdl.RefundReasonCodeList = RefundReasonCodeList;
            //When Update button is clicked, we need to refetch the entire dataset and then update it
            refundMdl.RefundGridRows = RefundApprovalUpdateRecordsFromDatabaseWithNewData(refundMdl);
        }

        #endregion "Methods"

        #region CLIENT SCREEN

        //US 1081- Begin

        #region Refund Inquiry

        /// <summary>
        /// US 1081- Refund Inquiry HandleRefundInquiry
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult HandleRefundInquiry(IFormCollection incommingFormCollection)
        {
            // Entry point for the inquiry page. PROCEED and cbConfirmReturn run the search checks
            // and HIDDENSEARCH resets the page. Other buttons give null, and a request that is not
            // a postback shows the empty page.
            ActionResult result = null;
            RefundVM refundMdl = new RefundVM();
            TryUpdateModelAsync(refundMdl).Wait();

            if (this.IsPostBack)
            {
                switch (refundMdl.form_button_Name)
                {
                    case Buttons.PROCEED:
                    case Buttons.cbConfirmReturn: result = RefundInquiryProceedClick(refundMdl, incommingFormCollection); break;   // the page's own proceed button
                    case Buttons.HIDDENSEARCH: result = RefundInquiryPageLoad(refundMdl, incommingFormCollection); break;
                    default: result = null; break;
                }
                return result;
            }
            else
            {
                result = RefundInquiryPageLoad(refundMdl, incommingFormCollection);
                return result;
            }
        }

        [NonAction]
        private ActionResult RefundInquiryProceedClick(RefundVM refundMdl, IFormCollection incommingFormCollection)
        {
            AppErrors errors = new AppErrors();
            string RefundStatus = string.Empty;
            // Uses the same split rule as the approval side, and the trimmed code is written back
            // to the model at the end.
            string appType = refundMdl.ApplicationType != null ? StringUtil.trimToEmpty(refundMdl.ApplicationType.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]) : ""; //137717 - BUG#7857
            RefundStatus = StringUtil.trimToEmpty(refundMdl.RefundStatus);

            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();

                // A blank amount becomes -1, so RefundInquiryValidateRefundAmt skips it and the
                // empty-filter test treats it as not set.
                decimal refundAmt = StringUtil.isBlank(refundMdl.RefundAmount) ? -1 : StringUtil.ConvertToDecimal(refundMdl.RefundAmount);
                decimal refundAmtCad = StringUtil.isBlank(refundMdl.RefundAmountCad) ? -1 : StringUtil.ConvertToDecimal(refundMdl.RefundAmountCad);

                // Both validators run and their errors are merged, and the empty-filter test below
                // runs only when neither found a problem.
                errors.addAppErrors(RefundInquiryValidateFromAndToDate(refundMdl.StatusFromDate, refundMdl.StatusToDate));
                errors.addAppErrors(RefundInquiryValidateRefundAmt(refundAmtCad));

                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // A missing CAN becomes -1, and the test treats any CAN of 0 or below as not
                    // set.
                    int CAN = refundMdl.AccountNo == null ? -1 : refundMdl.AccountNo.Value;
                    int InvoiceNo = StringUtil.ConvertToInt(refundMdl.InvoiceNbr);
                    DateTime statusFromDate = StringUtil.ConvertToDateTime(refundMdl.StatusFromDate);
                    DateTime statusToDate = StringUtil.ConvertToDateTime(refundMdl.StatusToDate);
                    // GEN1001 is added only when every filter is empty. DisplayGrid is still set
                    // true here, and the error handling below resets it to false.
                    if (RefundStatus == string.Empty && appType == string.Empty && CAN <= 0 && InvoiceNo == 0 && statusFromDate == DateTime.MinValue && statusToDate == DateTime.MinValue && refundAmt <= 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1001));
                    }
                    refundMdl.DisplayGrid = true;
                }
               }

            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
                refundMdl.DisplayGrid = false;
            }
            // Binding resets ApplicationType to I, so the user's code is put back afterwards. If
            // these steps were swapped, the page would always show I.
            RefundInquiryBindDropDownList(refundMdl);
            if (appType != string.Empty)
            {
                refundMdl.ApplicationType = appType;
            }
            return View(ControllerConstants.DisplayPage.RefundInquiry.ToString(), refundMdl);
        }

        [NonAction]
        private ActionResult RefundInquiryPageLoad(RefundVM refundMdl, IFormCollection incommingFormCollection)
        {
            this.ModelState.Clear();
            refundMdl = new RefundVM();
            //US1225- Populate RefundStatusList and ApplicationTypeList dropdown with data in the database
            RefundInquiryBindDropDownList(refundMdl);
            refundMdl.CurrentPage = 1;
            return View(ControllerConstants.DisplayPage.RefundInquiry.ToString(), refundMdl);
        }

        [NonAction]
        private void RefundInquiryBindDropDownList(RefundVM refundMdl)
        {
            // The inquiry lists differ from the approval ones: the status list keeps PYD and the
            // type list has no D entry; ApplicationType is always set to I.
            refundMdl.RefundStatusList = RefundStatusListForInquiry;
            refundMdl.ApplicationTypeList = ApplicationTypeListForInquiry;
            refundMdl.ApplicationType = "I";

        }

        [NonAction]
        private AppErrors RefundInquiryValidateFromAndToDate(string StatusFromDate, string StatusToDate)
        {
            // Checks the status date range in two stages. If both dates are given and From is
            // later than To, only ENTUSER35 is returned, so 10 May against 1 May skips the later
            // checks. Otherwise each given date must fall between IrpSettings MinYear and MaxYear.
            // Giving one date without the other adds ENTRFND04 naming the missing one.
            AppErrors errors = new AppErrors();
            DateTime dtFromDate = DateTime.MinValue;
            DateTime dtToDate = DateTime.MinValue;
            DateTime statusFromDate = StringUtil.ConvertToDateTime(StatusFromDate);
            DateTime statusToDate = StringUtil.ConvertToDateTime(StatusToDate);
            if (StringUtil.isNotBlank(StatusFromDate) && StringUtil.isNotBlank(StatusToDate))
            {
                /* Filters fields are given start from date end to date to search for a range of dates. 
                However the end to date must be greater than the start from date. If it's not then an
                error message is displayed and the search doesn't return any results. #FILTERDATES*/
                if (statusFromDate > statusToDate)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER35", new string[] { AppResources.lblStatusFromDate.ToString(), AppResources.lblStatusToDate.ToString() }));
                }
            }

            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                if (StringUtil.isNotBlank(StatusFromDate))
                {
                    dtFromDate = StringUtil.ConvertToDateTime(StatusFromDate.Trim());
                    if (dtFromDate.Year < Convert.ToInt32(Constants.IrpSettings.MinYear) || dtFromDate.Year > Convert.ToInt32(Constants.IrpSettings.MaxYear))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT96", new string[] { AppResources.lblStatusFromDate, Constants.IrpSettings.MinYear, Constants.IrpSettings.MaxYear }));
                    }
                    if (StringUtil.isBlank(StatusToDate))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND04", new string[] { AppResources.lblStatusToDate }));
                    }
                }
                if (StringUtil.isNotBlank(StatusToDate))
                {
                    dtToDate = StringUtil.ConvertToDateTime(StatusToDate.Trim());
                    if (dtToDate.Year < Convert.ToInt32(Constants.IrpSettings.MinYear) || dtToDate.Year > Convert.ToInt32(Constants.IrpSettings.MaxYear))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT96", new string[] { AppResources.lblStatusToDate, Constants.IrpSettings.MinYear, Constants.IrpSettings.MaxYear }));
                    }
                    if (StringUtil.isBlank(StatusFromDate))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTRFND04", new string[] { AppResources.lblStatusFromDate }));
                    }
                }
            }
            return errors;
        }

        [NonAction]
        private AppErrors RefundInquiryValidateRefundAmt(decimal refundAmtCad)
        {
            // -1 means no amount was entered. Any other value must lie between 0.01 and 9999999.00
            // inclusive, so 0 or 10000000 add ENTPAY10 while 0.01 passes.
            AppErrors errors = new AppErrors();
            if (refundAmtCad != -1 && (refundAmtCad < Convert.ToDecimal(0.01M) || refundAmtCad > Convert.ToDecimal(9999999.00M)))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY10", new string[] { AppResources.lblRefundAmountCad }));
            }
            return errors;
        }

        [NonAction]
        private DataSet RefundInquiryFetchRowsFromDatabase(JQueryDataTableParamModel param, string apptype, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, decimal refundAmtCad, DateTime statusFromDate, DateTime statusToDate, int pageNo, ref int count, ref AppErrors errors, int CaseNbr)
        {
            // Runs the inquiry query for one page with the sort the grid asked for.
            // dataRetrievalColumns maps grid column positions to database column names for
            // getSortExpressionsForDataTable, and an empty sort falls back to CAN. The query
            // service fills the count ref.
            DataSet result = null;
            string sortingText = string.Empty;
            // DESC is only the starting value; the out parameter below overwrites it.
            SortDirection sortingOrder = SortDirection.DESC;
            string[] dataRetrievalColumns = new string[] { "CAN", "WARRANT_NBR", "INV_ID", "REFUND_TYPE_IND", "TRANS_TYPE_IND", "REFUND_M_CAD", "REFUND_M_USD", "REFUND_STATUS_IND", "REFUND_STATUS_DT", "REASON_CD", "APPLY_REFUND_FEE_F", "DUPLICATE_F", "REFUND_APPV_USERID", "CREATE_TS" };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, dataRetrievalColumns, out sortingText, out sortingOrder);

            // 282067 default sort is the account number
            if (StringUtil.isBlank(sortingText))
            {
                sortingText = "CAN";
            }

            result = _refundTransQueryService.getRefundDtosForInquiry(apptype, CAN, InvoiceNo,//US1225- CR#7445- ReplacedStatus to RefundStatus
                RefundStatus, statusFromDate, statusToDate, refundAmtCad, refundAmt, pageNo,
                 sortingText, sortingOrder, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref count, CaseNbr);

            return result;
        }

        [NonAction]
        private SortDirection RefundInquirySorting(JQueryDataTableParamModel param, ref string sortingText)
        {
            SortDirection sortingOrder;
            // Reads the DataTables sort column index and direction from the form. An index other
            // than -1 picks that position from param.sColumns split on ',', or CART_ID when param
            // is null, and a blank result also falls back to CART_ID. A missing direction or asc
            // gives ascending, and anything else descending.
            int iSortCol_0 = StringUtil.ConvertToInt((string)this.Request.Form["iSortCol_0"]);
            string sSortDir_0 = this.Request.Form["sSortDir_0"].ToString();

            if (iSortCol_0 != -1)
            {
                sortingText = param == null ? "CART_ID" : param.sColumns.Split(',')[iSortCol_0];
            }

            if (sortingText == null || sortingText.Trim() == string.Empty)
            {
                sortingText = "CART_ID";
            }

            if (sSortDir_0 == null || StringUtil.equalsIgnoreCase(sSortDir_0, "asc"))
            {
                sortingOrder = SortDirection.ASC;
            }
            else
            {
                sortingOrder = SortDirection.DESC;
            }
            return sortingOrder;
        }

        /// <summary>
        /// JSON endpoint for the inquiry grid. It reads the filters from the form, with a blank
        /// AccountNo becoming -1, and works out the page from StartRecordNo as
        /// RefundApprovalFetchRecords does. Each DataSet row becomes 14 strings: status and reason
        /// codes turn into code table descriptions and dates use Constants.DateFormat. The
        /// transaction type goes through RefundApprovalGetTransactionTypeDesc with an empty refund
        /// type. The response also returns the page number as startRecordNo.
        /// </summary>
        public ActionResult RefundInquiryFetchRecordsForInquiry(JQueryDataTableParamModel param)
        {
            AppErrors errors = new AppErrors(); //US1225 - Code reviw change

            string appType = StringUtil.trimToEmpty(this.Request.Form["AppType"].ToString()) != "" ? StringUtil.trimToEmpty(this.Request.Form["AppType"].ToString().Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0]) : ""; //BUG#7857
            string RefundStatus = StringUtil.trimToEmpty(this.Request.Form["RefStuts"].ToString());
            int CAN = StringUtil.isNotBlank(this.Request.Form["AccountNo"].ToString()) ? StringUtil.ConvertToInt(StringUtil.trimToEmpty(this.Request.Form["AccountNo"].ToString())) : -1;
            int InvoiceNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(this.Request.Form["InvoiceNbrs"].ToString()));
            decimal refundAmt = StringUtil.ConvertToDecimal(StringUtil.trimToEmpty(this.Request.Form["RefundAmt"].ToString()));
            decimal refundAmtCad = StringUtil.ConvertToDecimal(StringUtil.trimToEmpty(this.Request.Form["RefundAmtCad"].ToString()));
            DateTime statusFromDate = StringUtil.ConvertToDateTime(StringUtil.trimToEmpty(this.Request.Form["FromDate"].ToString()));
            DateTime statusToDate = StringUtil.ConvertToDateTime(StringUtil.trimToEmpty(this.Request.Form["ToDate"].ToString()));
            int CaseNbr = StringUtil.ConvertToInt(StringUtil.trimToEmpty(this.Request.Form["CaseNbr"].ToString()));
            int pageNo = StringUtil.ConvertToInt(this.Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;

            int count = -1;
            //US1225- CR#7445- Code review changes- BUG#7761- Display error
             DataSet data = RefundInquiryFetchRowsFromDatabase(param, appType, RefundStatus, CAN, InvoiceNo, refundAmt, refundAmtCad, statusFromDate, statusToDate, pageNo, ref count, ref errors, CaseNbr);

            List<string[]> dataMap = new List<string[]>();
            // Only the first table of the DataSet is read.
            foreach (DataRow row in data.Tables[0].Rows)
            {
                //US1225- CR#7445- Replaced value to desc 
                string RequestStatus = row["REFUND_STATUS_IND"].ToString();
                // Blank status and reason codes are passed through as they are, with no code table
                // lookup.
                if (!StringUtil.isEmptyTrim(RequestStatus))
                {
                    RequestStatus = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDSTS", RequestStatus, webContext.UserLanguagePref);
                }
                //Task #214792 - Adjustment Refund - Begin
                string reasonCode = row["REASON_CD"].ToString();
                if (!StringUtil.isEmptyTrim(reasonCode))
                {
                    reasonCode = _CodeTableQueryService.getCodeTableDescWithHyphen("RFNDRSCD", reasonCode, webContext.UserLanguagePref);
                }
                
                //Task #214792 - Adjustment Refund - End
                List<string> informationData = new List<string>
                {
                    row["CAN"].ToString(),
                    row["WARRANT_NBR"].ToString(),
                    row["INV_ID"].ToString(),
                    row["PROGRAM_TXN_DATA"].ToString().Replace(";", "; "),
                    RefundApprovalGetTransactionTypeDesc(row["TRANS_TYPE_IND"].ToString(), ""), //US1225 - CR#7445
                    StringUtil.amtToString( StringUtil.ConvertToDecimal(row["REFUND_M_CAD"].ToString())),
                    StringUtil.amtToString( StringUtil.ConvertToDecimal(row["REFUND_M_USD"].ToString())),
                    RequestStatus,
                    StringUtil.ConvertToDateTime(row["REFUND_STATUS_DT"]).ToString(Constants.DateFormat),
                    reasonCode,
                    StringUtil.isBlank(row["APPLY_REFUND_FEE_F"].ToString())? "N" : row["APPLY_REFUND_FEE_F"].ToString(),
                    StringUtil.isBlank(row["DUPLICATE_F"].ToString())? "N" : "Y",
                    row["REFUND_APPV_USERID"].ToString(),
                    StringUtil.ConvertToDateTime(row["CREATE_TS"]).ToString(Constants.DateFormat),
                };
                // In each row the fee flag is shown as stored, defaulting to N when blank, while
                // any non-blank DUPLICATE_F shows as Y.
                dataMap.Add(informationData.ToArray());
            }
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = dataMap,
                isExceedClientSideMaxRecords = (count > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                startRecordNo = pageNo
            });
        }

        #region Dropdown properties

        private List<SelectListItem> RefundStatusList
        {
            get
            {
                // Approval search statuses: the RFNDSTS entries without PYD, CRD and MAN, with a
                // DUP entry for pending duplicates added at the end. The list is built from the
                // code table on every read.
                var lstRefundStatus = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RFNDSTS", webContext.UserLanguagePref), false, "");

                //REMOVE add after approved or denied "PYD","CRD","MAN"
                var returnList = lstRefundStatus.ToSelectListItems().Where(x =>!StringUtil.equalsIgnoreCaseOr(x.Value, "PYD","CRD","MAN")).ToList();
                returnList.Add(new SelectListItem("DUP - " + AppResources.lblPendingDuplicates, "DUP"));
                return returnList;
            }
        }


        /// <summary>
        /// FetchCodeDesc For Refund InquiryAdd - All -
        /// </summary>
        private List<SelectListItem> RefundStatusListForInquiry
        {
            get
            {
                // Inquiry version: it keeps PYD, drops only CRD and MAN, passes true instead of
                // false to getSelectListItemsWithCode, and appends the same DUP entry.
                var lstRefundStatus = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RFNDSTS", webContext.UserLanguagePref), true, "");

                //REMOVE add after approved or denied "CRD","MAN"
                var returnList = lstRefundStatus.ToSelectListItems().Where(x => !StringUtil.equalsIgnoreCaseOr(x.Value, "CRD", "MAN")).ToList();

                returnList.Add(new SelectListItem("DUP - " + AppResources.lblPendingDuplicates, "DUP"));
                return returnList;
            }
        }

        private List<SelectListItem> ApplicationTypeListForInquiry
        {
            get
            {
                // RFNDTYPE entries without O when OOAvailable is N, and without the D entry. When
                // there is no D entry, Remove is given null and the list stays as it is.
                var appList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RFNDTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.OOAvailable, "N"))
                {
                    appList = appList.Where(a => !StringUtil.equalsIgnoreCase(a.Value, "O")).ToList();

                }
                SelectListItem duplicateList = appList.Where(a => a.Value.Equals("D")).FirstOrDefault();
                appList.Remove(duplicateList);
                return appList;
            }
        }

        /// <summary>
        /// FetchCodeDesc For Refund 
        /// //US1225
        /// //I1352-BEG Did not specify a 'Select' option-that should be there in the dropdown list (e.g.) on revisiting the page after searching.
        /// </summary>
        private List<SelectListItem> ApplicationTypeList
        {
            get
            {
                //I1352-BEG
                var appList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RFNDTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.OOAvailable, "N"))
                {
                    appList = appList.Where(a => !StringUtil.equalsIgnoreCase(a.Value, "O")).ToList();
                }
                return appList;
            }
        }

        public List<SelectListItem> RefundReasonCodeList
        {
            get
            {
                List<SelectListItem> items = new List<SelectListItem>();
                List<SelectListItem> itemsSorted = new List<SelectListItem>();
                // RFNDRSCD reason codes for the grid rows, returned in the order
                // getSelectListItemsWithCode produces them.
                items = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("RFNDRSCD", webContext.UserLanguagePref), true, "").ToSelectListItems();
                itemsSorted = items.Where(a => !a.Value.Equals(Constants.RefundReasonCd.OTHER)).ToList();
                itemsSorted.AddRange(items.Where(a => a.Value.Equals("OTH")).ToList());
                return items;
            }

        }

        /// <summary>
        /// Refund Denied Reasoncode
        /// </summary>
        public List<SelectListItem> DeniedReasonCodeList
        {
            get
            {


                List<SelectListItem> items = new List<SelectListItem>();
                // DENRSCD denied reason codes for the grid rows, built from the code table on
                // every read.
                items = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DENRSCD", webContext.UserLanguagePref), true, "").ToSelectListItems();

                return items;
            }

        }

        /// <summary>
        /// Denied and Approve status 
        /// </summary>
        public List<SelectListItem> GridRefundStatusList
        {
            get
            {
                // Fixed grid status choices. The dashes entry has the value N, and
                // RefundApprovalUpdateButtonClick drops rows with that value before checking them.
                // The other three entries are PEN, APP and DEN.
                List<SelectListItem> items = new List<SelectListItem>();
                SelectListItem temp = new SelectListItem();
                temp.Text = "----------";
                temp.Value = "N";
                items.Add(temp);
                temp = new SelectListItem();
                temp.Text = AppResources.lblPending;
                temp.Value = "PEN";
                items.Add(temp);
                temp = new SelectListItem();
                temp.Text = AppResources.lblApprove;
                temp.Value = "APP";
                items.Add(temp);
                temp = new SelectListItem();
                temp.Text = AppResources.lblDenied;
                temp.Value = "DEN";
                items.Add(temp);

                return items;
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Positions of the values in each approval grid JSON row built by
        /// RefundApprovalFetchRecords. CartID and AccountNo share the value 0, so they compare
        /// equal.
        /// </summary>
        public enum RefundStatusGridDataRetrievalColumns
        {
            CartID = 0,
            AccountNo = 0,
            CaseNbr = 1,
            TransactionDescription = 2,
            RefundAmountCad = 3,
            RefundAmountUsd = 4,
            RefundStatus = 5,
            TransactionType = 6,
            CurrentStatus = 7,
            RemittedDate = 8,
            ReasonCode = 9,
            ApplyAdminFeeFlag = 10,//Task #214792 - Adjustment Refund
            //US2164 - Begin - Flag Duplicates in Refund Approval Grid 
            Duplicate = 11,
            //US2164 - End - Flag Duplicates in Refund Approval Grid
            RefundTransNo = 12,
            Index = 13,
            DeniedReasonCode = 14

        }
    }
}
