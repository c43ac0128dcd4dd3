/*
 * Builds the view models for the cash drawer transaction report and the cart detail view, and runs
 * the post payment search screen. CreateDynamicTable turns transaction inquiry results into report
 * rows, with one amount column per pay type code, a subtotal row after each date group and a grand
 * total row at the end. fillCartViewUS fills cart, GL, EVREVAN and payment sections from the
 * payment records, and it uses getEvrevanCodeDistributionForCashDrawerTransactionInquiry for the
 * EVREVAN part. HandlePostPaymentSearch binds the posted form and picks among initialize, search,
 * refresh, grid transfer and quit by the pressed button.
 */
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Writes report rows into model.cashDrawerDetails. Each row's PayTypeAmt has one entry per
        /// pay type code, in the order returned by getPayTypeDtos, so the amounts line up with the
        /// column headers in model.PayType.
        /// </summary>
        private void CreateDynamicTable(List<TransactionInquiryDetailVO> transactionInquiryDetailVOs, Utility.Core.Models.CashDrawer.CashDrawerTransReportVM model, SessionContext context)
        {
            foreach (TransactionInquiryDetailVO transactionInquiryDetailVO in transactionInquiryDetailVOs)
            {
                int counter = 0;
                // Header fields are set only when the inquiry detail carries a cash drawer record;
                // a later entry that has one overwrites values set by an earlier entry.
                if (transactionInquiryDetailVO.CashdrDto != null)
                {
                    model.CashDrawerId = transactionInquiryDetailVO.CashdrDto.CashDrId.ToString();
                    model.ServiseLoc = _CdLocationQueryService.getCdLocationDto(transactionInquiryDetailVO.CashdrDto.LocId).LocName;
                    model.CashDrawerUserId = transactionInquiryDetailVO.CashdrDto.UserId.ToUpper();
                    model.BusDt = transactionInquiryDetailVO.CashdrDto.BusDt;
                }

                // The pay type list fixes the column order used by the detail, subtotal and grand
                // total rows below.
                List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(context);
                model.PayType = cdPayTypeDtos.Select(a => a.PayTypeDesc).ToList();
                List<CdPayTypeDto> payTypeLst = new List<CdPayTypeDto>();
                model.cashDrawerDetails = new List<Utility.Core.Models.CashDrawer.CashDrawerDetails>();
                // Rows and totals are built only when at least one date group exists; otherwise
                // the model keeps the empty list just assigned.
                if (transactionInquiryDetailVO.CashDrawerTransVOsByDt != null && transactionInquiryDetailVO.CashDrawerTransVOsByDt.Count > 0)
                {
                    foreach (CashDrawerTransVOsByDt cashDrawerTransVOsByDt in transactionInquiryDetailVO.CashDrawerTransVOsByDt)
                    {
                        counter += cashDrawerTransVOsByDt.CashDrawerTransReportVOs.Count;
                        // The date tracker restarts at the default DateTime for each date group,
                        // so the first row of every group always shows its payment date.
                        DateTime lastAccountDate = new DateTime();
                        foreach (CashDrawerTransReportVO cashDrawerTransReportVO in cashDrawerTransVOsByDt.CashDrawerTransReportVOs)
                        {
                            Utility.Core.Models.CashDrawer.CashDrawerDetails cashDrawerDetails = new Utility.Core.Models.CashDrawer.CashDrawerDetails();
                            // The payment date is shown only on the first row with a given date
                            // string; following rows with the same date leave PaymentDate unset so
                            // the report prints it once.
                            if (!StringUtil.DateToString(lastAccountDate).Equals(StringUtil.DateToString(cashDrawerTransReportVO.FinPayDt)))
                            {
                                lastAccountDate = cashDrawerTransReportVO.FinPayDt.Date;
                                cashDrawerDetails.PaymentDate = cashDrawerTransReportVO.FinPayDt.Date;
                            }
                            cashDrawerDetails.AccountNo = cashDrawerTransReportVO.Can;
                            // A space is put after each comma in the payer name, so "DOE,JOHN" is
                            // shown as "DOE, JOHN".
                            cashDrawerDetails.PayerNmae = cashDrawerTransReportVO.Name.Replace(",", ", ");
                            cashDrawerDetails.cartId = cashDrawerTransReportVO.CartId;
                            int j = 1;
                            // Blank descriptions are filtered out before joining, and j counts the
                            // position within that filtered sequence. For ["A", "", "B"] the
                            // filtered count is 2: at j = 1 the test 1 <= 1 passes and "A, " is
                            // appended, then at j = 2 it fails and "B " is appended, which gives
                            // "A, B ".
                            foreach (string transdesc in cashDrawerTransReportVO.TransDesc.Where(a => StringUtil.isNotBlank(a)))
                            {
                                // The filtered count is computed again on each pass, so the cost
                                // grows with the square of the number of descriptions.
                                if (j <= cashDrawerTransReportVO.TransDesc.Where(a => StringUtil.isNotBlank(a)).Count() - 1)
                                {
                                    j++;
                                    //add a comma and space except for the last one 
                                    if (StringUtil.isNotBlank(transdesc))
                                    {
                                        cashDrawerDetails.TransactionDesc = cashDrawerDetails.TransactionDesc + transdesc + ", ";
                                    }
                                    else
                                    {
                                        cashDrawerDetails.TransactionDesc = cashDrawerDetails.TransactionDesc + transdesc + " ";
                                    }
                                }
                                else
                                {
                                    j++;
                                    cashDrawerDetails.TransactionDesc = cashDrawerDetails.TransactionDesc + transdesc + " ";
                                }

                            }
                            // j must go back to 1 because the key loop below uses the same
                            // position test as the description loop.
                            j = 1;//Reinitialize counter again after completing previous foreach loop

                            // Transaction keys are joined the same way as descriptions: ", " after
                            // each key except the last, which gets a single trailing space.
                            foreach (string transkey in cashDrawerTransReportVO.TransKey.Where(a => StringUtil.isNotBlank(a)))
                            {
                                string concact = string.Empty;
                                if (j <= cashDrawerTransReportVO.TransKey.Where(a => StringUtil.isNotBlank(a)).Count() - 1)
                                {
                                    j++;
                                    concact = transkey + ", ";
                                }
                                else
                                {
                                    j++;
                                    concact = transkey + " ";
                                }
                                cashDrawerDetails.TransactionKey = cashDrawerDetails.TransactionKey + concact;
                            }

                            cashDrawerDetails.PayTypeAmt = new List<decimal>();
                            foreach (var cdPaytypedto in cdPayTypeDtos)
                            {
                                // Sums this row's amounts whose PayType matches the current code.
                                // A code with no match adds 0, so every column still gets a value.
                                // Each amount is formatted to two decimals and parsed back before
                                // summing, so for example 10.456 counts as 10.46.
                                cashDrawerDetails.PayTypeAmt.Add(cashDrawerTransReportVO.PayTypeCashDrawerVOs.Where(a => a.PayType.Equals(cdPaytypedto.PayType)).Select(a => StringUtil.ConvertToDecimal(a.TotAmt.ToString("0.00"))).Sum()
                                                             );
                            }
                            model.cashDrawerDetails.Add(cashDrawerDetails);
                        }
                        //Create Summary of Date
                        Utility.Core.Models.CashDrawer.CashDrawerDetails cashDrawerDetail = new Utility.Core.Models.CashDrawer.CashDrawerDetails();
                        // The subtotal row is marked only by its PayerNmae label, and its amounts
                        // come from the group's precomputed TotalAmountPayTypeList rather than
                        // from the rows above.
                        cashDrawerDetail.PayerNmae = AppResources.lblSubTotal;
                        cashDrawerDetail.PayTypeAmt = new List<decimal>();
                        foreach (var cdPaytypedto in cdPayTypeDtos)
                        {
                            cashDrawerDetail.PayTypeAmt.Add(cashDrawerTransVOsByDt.TotalAmountPayTypeList.Where(a => a.PayType.Equals(cdPaytypedto.PayType)).Select(a => StringUtil.ConvertToDecimal(a.TotAmt.ToString("0.00"))).Sum()
                                                        );
                        }
                        model.cashDrawerDetails.Add(cashDrawerDetail);
                    }
                    //Create Grand Total
                    Utility.Core.Models.CashDrawer.CashDrawerDetails cashDrawerGrandTotal = new Utility.Core.Models.CashDrawer.CashDrawerDetails();
                    // The grand total is added once after all date groups, using the inquiry's
                    // GrandTotalCashDrawerVOs with the same per-code summing as the subtotals.
                    cashDrawerGrandTotal.PayerNmae = AppResources.CashDrawerGrandTotal;
                    cashDrawerGrandTotal.PayTypeAmt = new List<decimal>();
                    foreach (var cdPaytypedto in cdPayTypeDtos)
                    {
                        cashDrawerGrandTotal.PayTypeAmt.Add(transactionInquiryDetailVO.GrandTotalCashDrawerVOs.Where(a => a.PayType.Equals(cdPaytypedto.PayType)).Select(a => StringUtil.ConvertToDecimal(a.TotAmt.ToString("0.00"))).Sum()
                                                    );
                    }
                    model.cashDrawerDetails.Add(cashDrawerGrandTotal);
                }
            }
        }
        /// <summary>
        /// Fills the cart detail view. suppDtoList, mvSrvcTransFeeDtoList and mvFinPayDtoList are
        /// used with LINQ Select without null checks, so callers must pass lists, even if empty.
        /// mvInvPayDtoList may be null.
        /// </summary>
        private void fillCartViewUS(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList,
                List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto, string cashDrawerUserId, string currencyType,
                Utility.Core.Models.CashDrawer.CashDrawerTransReportVM model, List<MvInvPayDto> mvInvPayDtoList)
        {
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);

            // The financial payment is looked up by the FinTransId of the first invoice payment
            // only. With a null or empty list the id passed is 0.
            var mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
            if (mvFinPayDto != null)
            {
                model.CashDrawerId = mvFinPayDto.CashDrId.ToString();

                // Within this branch the cash drawer and location results are dereferenced
                // directly, so a payment record is expected to point to an existing cash drawer
                // and location.
                MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(mvFinPayDto.CashDrId);
                model.CashDrawerUserId = mvCashDrDto.UserId;

                CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvCashDrDto.LocId);
                model.ServiseLoc = cdLocationDto.LocName;
            }

            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.EVREVANCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<Utility.Standard.Vo.Enterprise.PaymentDetails>();

            model.cartDetails.AddRange(suppDtoList.Select(a => new CartDetails()
            {
                AccountNo = a.AccountNbr,
                InvoiceNo = a.InvoiceNbrInd,
                SessionNo = a.SessionNbr,
                TransactionDate = a.SuppEffDate,
                PaymentDate = a.PaymentD,
                TransactionDescription = a.SuppTypeInd
            }));

            // The fee list is replaced by a copy sorted by GL code. The sorted copy feeds both the
            // GL distribution rows and the EVREVAN fee type filter below.
            mvSrvcTransFeeDtoList = mvSrvcTransFeeDtoList.OrderBy(a => a.SrvcTransGlCd).ToList();

            model.glCodeDistibution.AddRange(mvSrvcTransFeeDtoList.Select(a => new GLCodeDistibution()
            {
                InvoiceNo = a.InvoiceNbr,
                GLCodeDesc = a.SrvcTransGlCd,
                Description = a.SrvcTransFeeType,
                FeeType = a.SrvcTransFeeNm,

                EVREVANAccountCode = a.EVREVANAccountCode,
                EVREVANAccountFund = a.EVREVANAccountFund,

                FeeAmt = StringUtil.ConvertToDecimal(a.SrvcFeeAmt.ToString("0.00"))
            }));

            // Each distinct financial transaction id is queried once, so repeated invoice payments
            // for one transaction do not produce duplicate EVREVAN rows.
            foreach (int finTransId in (mvInvPayDtoList ?? new List<MvInvPayDto>()).Select(a => a.FinTransId).Distinct())
            {
                model.EVREVANCodeDistibution.AddRange(getEvrevanCodeDistributionForCashDrawerTransactionInquiry(mvSrvcTransFeeDtoList, finTransId));
            }
            model.paymentDetails.AddRange(mvFinPayDtoList.Select(a => new Utility.Standard.Vo.Enterprise.PaymentDetails()
            {
                PaymentType = a.PaymentType,
                PaymentNo = a.PayRefNbr,
                PaymentAmt = StringUtil.ConvertToDecimal(a.PayAmt.ToString("0.00"))
            }));
        }
        /// <summary>
        /// Inner-joins the transaction's EVREVAN GL distributions to the GL codes in effect now,
        /// matching on GlCd. Each matching pair gives one row that carries the distribution's fee
        /// type and amount and the code's EVREVAN description, account, fund and org. Distributions
        /// whose GL code is not effective today are dropped.
        /// </summary>
        private IEnumerable<GLCodeDistibution> getEvrevanCodeDistributionForCashDrawerTransactionInquiry(List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, int FinTransId)
        {
            List<MvEVREVANGlDistDto> mvEVREVANGlDistDtoList = _cashDrawerQueryService.getMvEvrevanGlDistDtosByFinancialTrans(FinTransId);
            List<CdGlCodeDto> allCdGlCodeDtos = _CodeTableQueryService.getAllEffectiveCdGlCodeDtos(DateTime.Now);

            var evrevanCodeDis = mvEVREVANGlDistDtoList.Join(allCdGlCodeDtos, evrevanGlDist => evrevanGlDist.GlCd, glCode => glCode.GlCd,
                (evrevanGlDist, glCode) => new GLCodeDistibution()
                {
                    FeeType = evrevanGlDist.SrvcFeeType,
                    Description = glCode.EvrevanDesc,
                    EVREVANAccountCode = glCode.EvrevanAccount,
                    EVREVANAccountFund = glCode.EvrevanFund,
                    EVREVANOrg = glCode.EvrevanOrg,
                    FeeAmt = evrevanGlDist.GlAmt
                });
            // Keeps only rows whose fee type equals the fee name of some service fee in the given
            // list. The result is evaluated lazily, so the two queried lists are read when the
            // caller enumerates it.
            evrevanCodeDis = evrevanCodeDis.Where(a => mvSrvcTransFeeDtoList.Any(b => a.FeeType == b.SrvcTransFeeNm));
            return evrevanCodeDis;
        }
        /// <summary>
        /// Entry point for the post payment search form. The posted values are bound to a new view
        /// model, and the button name is used only on postbacks. A first visit always gets the
        /// initialized search page.
        /// </summary>
        public ActionResult HandlePostPaymentSearch(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandlePostPaymentSearch()");

            Utility.Core.Models.Payment.PostPaymentSearchVM PostPaymentSearchVM = new Utility.Core.Models.Payment.PostPaymentSearchVM();
            ActionResult returnView = null;

            // Model binding is awaited synchronously with Wait(), so the bound values are in place
            // before the button name is read.
            TryUpdateModelAsync(PostPaymentSearchVM).Wait();

            if (this.IsPostBack)
            {
                switch (PostPaymentSearchVM.form_button_Name)
                {
                    // Select, and any button name not listed, leave returnView null, and that null
                    // is then passed to the web processing logic below.
                    case Buttons.Select:
                        break;

                    case Buttons.Search:
                        logger.info("HandlePostPaymentSearch() Button Clicked = Search");
                        returnView = PostPayment_Search(PostPaymentSearchVM, incommingFormCollection);
                        break;

                    case Buttons.Next:
                        returnView = Quit();
                        break;

                    case Buttons.Refresh:
                        logger.info("HandlePostPaymentSearch() Button Clicked = Refresh");
                        returnView = PostPayment_Refresh(PostPaymentSearchVM, incommingFormCollection);
                        break;
                    case Buttons.GridSelect:
                        logger.info("HandlePostPaymentSearch() Button Clicked = GridSelect");
                        returnView = transferForPostPayment(PostPaymentSearchVM);
                        break;

                    default:
                        break;
                }
            }
            else
            {
                logger.info("HandlePostPaymentSearch() IsPostBack = False");
                returnView = InitializePostPaymentSearch(PostPaymentSearchVM);
            }
            // Runs after every branch, using the model name taken from whichever view was chosen.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnView), webContext);
            logger.info("Exiting HandlePostPaymentSearch()");

            return returnView;
        }
        /// <summary>
        /// The incoming model is replaced by a new one, so values bound from the request are
        /// discarded. Clearing ModelState keeps the view from showing posted values over the new
        /// model.
        /// </summary>
        public ActionResult InitializePostPaymentSearch(Utility.Core.Models.Payment.PostPaymentSearchVM model)
        {
            logger.info("Entering InitializePostPaymentSearch()");

            ActionResult returnView = null;
            model = new Utility.Core.Models.Payment.PostPaymentSearchVM();

            this.ModelState.Clear();
            // The search is prefilled from the session only when both a cart id and an invoice
            // number greater than zero are present.
            if (webContext.CartId > 0 && webContext.Invoicenumber > 0)
            {
                model.cartId = webContext.CartId;
                model.AccountNo = webContext.AccountNumber;
                model.InvoiceNbr = webContext.Invoicenumber;
            }

            // When the page is reached from the dashboard, the finance function, tab and side menu
            // are set before rendering. The flag is then reset so later visits take the plain
            // path.
            if (webContext.IsPostPaymentFromDashBoard)
            {
                webContext.IrpFunction = "POST_PAYMENT";
                _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                webContext.ActiveSideMenu = "FINANCE";
                model.AccountNo = webContext.AccountNumber;

                returnView = View(ControllerConstants.DisplayPage.PostPaymentSearch.ToString(), model);
                webContext.IsPostPaymentFromDashBoard = false;
            }
            else
            {
                returnView = View(ControllerConstants.DisplayPage.PostPaymentSearch.ToString(), model);
            }
            logger.info("Exiting InitializePostPaymentSearch()");

            return returnView;
        }
        /// <summary>
        /// Runs the search in two stages: field validation first, then the account level web
        /// processing check. The grid is shown only when both stages report no errors. The search
        /// page is re-rendered in every case, with errors copied into ModelState on failure.
        /// </summary>
        public ActionResult PostPayment_Search(Utility.Core.Models.Payment.PostPaymentSearchVM model, IFormCollection incommingFormCollection)
        {
            logger.info("Entering PostPayment_Search()");

            AppErrors MyErrors = ValidatePostpaymentSearch(model);

            if (Constants.AppUtil.extractErrors(MyErrors) == null)
            {
                // AccountNo may be empty here, because any single criterion passes validation; the
                // -1 arguments are passed unchanged to the service.
                MyErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(StringUtil.ConvertToInt(model.AccountNo), -1, -1, webContext.ToSessionContext(), true));
                if (Constants.AppUtil.extractErrors(MyErrors) == null)
                {
                    model.isGridDisplay = true;
                }
                else
                {
                    _CoreUtil.setModelErrors(MyErrors, this.ModelState);
                }
            }
            else
            {
                _CoreUtil.setModelErrors(MyErrors, this.ModelState);
            }

            logger.info("Exiting PostPayment_Search()");

            return View(ControllerConstants.DisplayPage.PostPaymentSearch.ToString(), model);
        }
        /// <summary>
        /// Collects every validation message instead of stopping at the first, so several errors
        /// can show at once. At least one of the six criteria must be filled. Account, cart and
        /// invoice numbers are checked with the 9-digit number rule, and the payment date is
        /// formatted to text and checked as a date.
        /// </summary>
        private AppErrors ValidatePostpaymentSearch(Utility.Core.Models.Payment.PostPaymentSearchVM model)
        {
            AppErrors MyErrors = new AppErrors();
            if (!model.cartId.HasValue && !model.AccountNo.HasValue && !model.InvoiceNbr.HasValue && !model.PaymentDate.HasValue && StringUtil.isBlank(model.LegalName) && StringUtil.isBlank(model.DBAName))
            {
                MyErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCUST0"));
            }
            if (model.AccountNo.HasValue)
            {
                MyErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.AccountNo.ToString(),
                    AppResources.lblAccountNo));
            }

            if (model.cartId.HasValue)
            {
                MyErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.cartId.ToString(),
                    AppResources.lblCartId));
            }

            if (model.InvoiceNbr.HasValue)
            {
                MyErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(model.InvoiceNbr.ToString(),
                    AppResources.lblInvoiceNo));
            }

            if (model.PaymentDate.HasValue)
            {
                MyErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblPaymentDate,
                    StringUtil.DateToString(model.PaymentDate.Value)));
            }

            return MyErrors;
        }

        public ActionResult PostPayment_Refresh(Utility.Core.Models.Payment.PostPaymentSearchVM model, IFormCollection incommingFormCollection)
        {
            // The model state is cleared so the view shows the emptied values and not the posted
            // ones. Every search criterion, DBAName included, is reset here.
            ModelState.Clear();
            model.AccountNo = null;
            model.cartId = null;
            model.PaymentDate = null;
            model.InvoiceNbr = null;
            model.LegalName = null;
            model.DBAName = null;
            return View(ControllerConstants.DisplayPage.PostPaymentSearch.ToString(), model);
        }
    }
}
