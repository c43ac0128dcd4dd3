/*
 * Serves escrow history inquiries and cash drawer transaction reports for the payment controller.
 * getEscrowHistoryListForEnq answers paged grid requests: it reads account, pay type and invoice
 * filters from the posted form, fetches one block of escrow credit rows, fills in transaction
 * types, cart and invoice ids, and reason and status descriptions, and returns them as JSON string
 * rows. HandleCashDrawerTransReport routes a request by postback state and query string keys,
 * either to fillCartDetailPopup or to CashDrawerTransReport. fillCartDetailPopup builds
 * supplements and fee rows for each invoice paid in a cart. CashDrawerTransReport builds one
 * report table per cash drawer id.
 */
using EntMvc.Core;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.Refund;
using Utility.Standard.Dto;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        #region "Paging EscrowHist Page"

        /// <summary>
        /// Fetches escrow rows for the account and pay types, then swaps each row's EscrowPayType
        /// code for its description in EscrowWithdesc. model.AccountNo must have a value, because
        /// .Value on an empty nullable throws. The list is returned as the service gave it, null or
        /// empty included.
        /// </summary>
        private List<MvCustCrEscrowDto> getMvCustCrEscrowDtosForPayType(EscrowInquiryVM model, List<String> payType, Dictionary<String, String> EscrowWithdesc)
        {
            List<MvCustCrEscrowDto> MvCustCrEscrowDtos = null;
            MvCustCrEscrowDtos = _paymentQueryService.getMvCustCrEscrowDtos(model.AccountNo.Value, payType);

            if (MvCustCrEscrowDtos != null && MvCustCrEscrowDtos.Count > 0)
            {
                MvCustCrEscrowDtos.ForEach(a =>
                {
                    // Codes with no entry in the dictionary keep their raw value instead of making
                    // the indexer throw.
                    if (EscrowWithdesc.ContainsKey(a.EscrowPayType))
                    {
                        a.EscrowPayType = EscrowWithdesc[a.EscrowPayType];
                    }
                });

            }

            return MvCustCrEscrowDtos;
        }
        #endregion

        #region "Miscellaneous Methods"
        /// <summary>
        /// Fills the header of the escrow inquiry panel: the deposit amount from the "UIESCIRP"
        /// escrow row, and the account number, legal name and DBA name from MainClient.bussClient,
        /// which must not be null.
        /// </summary>
        protected void FillViewPanel(int can, EntClientDto MainClient, EscrowInquiryVM model)
        {
            List<String> payTypes = new List<String>();
            List<String> enterprisePaytypes = new List<String>();
            payTypes.Add("UIESCIRP");
            enterprisePaytypes.Add("UIESCIRP");
            // The same single code goes in both lists, and this three-argument overload of
            // getMvCustCrEscrowDtos is used.
            List<MvCustCrEscrowDto> mvCustCrEscrowDtos = _paymentQueryService.getMvCustCrEscrowDtos(Convert.ToInt32(can), payTypes, enterprisePaytypes);


            // Only the first returned row's current credit amount is used, and an empty list gives
            // a deposit of 0.00.
            var firstOrDefault = mvCustCrEscrowDtos.FirstOrDefault();
            if (firstOrDefault != null)
            {
                model.DepositAmt = (decimal?)firstOrDefault.CrAmtCur;
            }
            else
            {
                model.DepositAmt = Convert.ToDecimal("0.00");
            }
            model.AccountNo = can;
            model.LegalName = MainClient.bussClient.BussName;
            model.DBAName = MainClient.bussClient.dbaName;       
        }


        /// <summary>
        /// Server-side data source for the escrow history grid. A blank AccountNo or InvoiceNo
        /// becomes -1, and a blank PayType becomes "". It returns one block of rows, each a
        /// ten-string array in the column order of dataToReturn, along with the paging totals.
        /// </summary>
        public ActionResult getEscrowHistoryListForEnq(JQueryDataTableParamModel param)
        {
           
            // Any value that is not blank must be numeric, because Convert.ToInt32 throws
            // FormatException on other text.
            int can = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
            string PaytypeCriteria = Request.Form["PayType"].ToString().Trim() == string.Empty ? "" : Request.Form["PayType"].ToString();
            int sessionNo = Request.Form["InvoiceNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["InvoiceNo"]);

            int count = -1;
            string sortExpr = string.Empty;
            SortDirection sortDir = SortDirection.Descending;
            // The entries are matched to grid columns by position. They must also be property
            // names of MvCustCrEscrowDto, because the ascending sort below looks them up by
            // reflection. TransactionType, the tenth cell, is not listed, so it is never a sort
            // key.
            String[] columnsSorted = new string[] { "EscrowNbr", "CrAmtCur", "CrAmtPrev", "CrAmtTran", "LastUpdTs", "EscrowReason", "CartId", "InvoiceId", "EscrowStatInd" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnsSorted, out sortExpr, out sortDir);
            // With no sort column in the request, EscrowNbr is the sort key.
            if (StringUtil.isBlank(sortExpr))
            {
                sortExpr = "EscrowNbr";
            }

            // The block number is one-based and uses integer division. If BLOCK_SIZE were 100,
            // then iDisplayStart 0 gives block 1, and iDisplayStart 250 gives 250 / 100 + 1 = 3.
            int blockNo = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);
            List<String> escrowPayStatuses = new List<String>();
            List<String> pmtTypes = new List<String>();
            // Holds exactly one pay type. That pay type is "" when the form left PayType blank.
            pmtTypes.Add(PaytypeCriteria);
            Dictionary<String, String> EscrowReason = EscrowReasonCodes.EscrowReasonCodesDesc;
            // Whatever count holds after this call, since it is passed by ref, is reported as both
            // iTotalRecords and iTotalDisplayRecords.
            List<MvCustCrEscrowDto> mvCustCrEscrowDtos = _paymentQueryService.getMvCustCrEscrowDtosForHist(can, pmtTypes, blockNo, string.Empty, sortDir, blockSize, ref count);

            // For "UIIPR" only rows of the requested prepay session are kept. With a blank
            // InvoiceNo, sessionNo is -1, so only rows whose PrePaySessionId is -1 remain. count
            // is not recomputed after this filter.
            if (PaytypeCriteria == "UIIPR")
            {
                mvCustCrEscrowDtos = mvCustCrEscrowDtos.Where(a => a.PrePaySessionId == sessionNo).ToList();
            }
            // Each row is rewritten in place. Non-refund rows are replaced by the object that
            // getCartIdAndInvId returns.
            for (int z = 0; z < mvCustCrEscrowDtos.Count; z++)
            {
                if (mvCustCrEscrowDtos[z].EscrowReason == EscrowReasonCodes.REFUND)
                {
                    if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDtos[z].EscrowPayType, "CIIPR", "UIIPR", "CIOPR", "UIOPR"))
                    {
                        mvCustCrEscrowDtos[z].TransactionType = "PRE-PAID TO REFUND";
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDtos[z].EscrowPayType, "CIISC", "UIISC", "CIOSC", "UIOSC"))
                    {
                        mvCustCrEscrowDtos[z].TransactionType = "STORED CREDIT TO REFUND";
                    }
                }
                else
                {
                    // Non-refund rows get their cart id and invoice id through the query service.
                    // Refund rows skip this call, so their CartId and InvId stay as fetched.
                    mvCustCrEscrowDtos[z] = _paymentQueryService.getCartIdAndInvId(mvCustCrEscrowDtos[z], true);
                }
                // Blank reason codes are left blank. Any other code is looked up in
                // EscrowReasonCodesDesc.
                if (StringUtil.isNotBlank(mvCustCrEscrowDtos[z].EscrowReason))
                {
                    mvCustCrEscrowDtos[z].EscrowReason = EscrowReason[mvCustCrEscrowDtos[z].EscrowReason];
                }
            }
            List<MvCustCrEscrowDto> sortMvCustCrEscrowDtos = mvCustCrEscrowDtos;
            // Only ascending order triggers an in-memory sort, and descending keeps the order the
            // service returned. If sortExpr names no property, every key is null, and the stable
            // OrderBy leaves the order unchanged.
            if (sortDir == SortDirection.Ascending)
            {
                var sortProp = typeof(MvCustCrEscrowDto).GetProperty(sortExpr);
                sortMvCustCrEscrowDtos = sortMvCustCrEscrowDtos.OrderBy(a => sortProp == null ? null : sortProp.GetValue(a, null)).ToList();
            }

            // EscrowStatInd is overwritten with its ESCSTAT description in the user's language, so
            // the status cell shows text and not the code.
            sortMvCustCrEscrowDtos.ForEach(a => a.EscrowStatInd = _CodeTableQueryService.getCodeTableDesc("ESCSTAT", a.EscrowStatInd, webContext.UserLanguagePref));

            // A null CartId becomes an empty cell. The other values are formatted through
            // StringUtil for amounts and for the timestamp.
            var dataToReturn = from c in sortMvCustCrEscrowDtos
                               select new[] {
                                                                            c.EscrowNbr.ToString(),
                                                                            StringUtil.amtToString(c.CrAmtCur,false),
                                                                            StringUtil.amtToString(c.CrAmtPrev,false),
                                                                            StringUtil.amtToString(c.CrAmtTran,false),
                                                                            StringUtil.DateTimeToString(c.LastUpdTs),
                                                                            c.EscrowReason,
                                                                            c.CartId == null ? string.Empty : c.CartId.ToString(),
                                                                            c.InvId,
                                                                            c.EscrowStatInd.ToString(),
                                                                            c.TransactionType
                                                        };
           
            // ClientSide is true when count is at most CLIENT_SIDE_MAX_RECORDS. If that setting
            // were 500, a count of 320 gives true and a count of 800 gives false.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = dataToReturn,
                ClientSide = ((count > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) ? false : true)
            });


        }

        #endregion

        #region "Payment Transaction Report/Inquiry Report"
        /// <summary>
        /// On a postback it binds the model and handles only the cancel button, which calls Quit().
        /// On a GET the query string decides, checked in this order: cartId opens the cart detail
        /// popup, Arguments opens the drawer report, and TransArguments opens the drawer report
        /// too. Any other button, or a GET with none of these keys, returns null.
        /// </summary>
        [NonAction]
        private ActionResult HandleCashDrawerTransReport(IFormCollection incommingFormCollection)
        {
            CashDrawerTransReportVM model = new CashDrawerTransReportVM();
            ActionResult ReturnActionResult = null;
            if (IsPostBack)
            {
                // Blocks until asynchronous model binding finishes, so the button name is set
                // before the switch reads it.
                TryUpdateModelAsync<CashDrawerTransReportVM>(model).Wait();

                switch (model.form_button_Name)
                {
                    case Buttons.BUTTON_CANCEL:
                        ReturnActionResult = Quit();
                        break;

                }
            }
            else
            {
                if (Constants.AppUtil.getQueryStringValue("cartId") != null) //From cart 
                {

                    TryUpdateModelAsync<CashDrawerTransReportVM>(model).Wait();
                    // Clearing ModelState drops the bound entries and errors, so the popup view
                    // renders from the values fillCartDetailPopup sets on the model.
                    ModelState.Clear();
                    ReturnActionResult = fillCartDetailPopup(model);
                }
                else if (Constants.AppUtil.getQueryStringValue("Arguments") != null)
                {

                    //From Cash drawer Report
                    String Arguments = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("Arguments"));
                    ReturnActionResult = CashDrawerTransReport(Arguments);
                }
                else if (Constants.AppUtil.getQueryStringValue("TransArguments") != null)
                {

                    //From Cash drawer Report
                    String Arguments = Constants.AppUtil.getQueryStringValue("TransArguments");
                    ReturnActionResult = CashDrawerTransReport(Arguments);
                }
            }
            return ReturnActionResult;
        }

        /// <summary>
        /// Loads the cart named by the cartId query value. For each invoice paid in the cart, it
        /// builds one SupplementDto and gathers that invoice's fee rows. It then passes
        /// supplements, nonzero fees and pay methods to fillCartViewUS. If the cart is not found,
        /// the detail view gets the model unchanged.
        /// </summary>
        [NonAction]
        private ActionResult fillCartDetailPopup(CashDrawerTransReportVM model)
        {
            int cartId = Convert.ToInt32(Constants.AppUtil.getQueryStringValue("cartId"));
            MvCartDto mvCartDto = _CartQueryService.getMvCartDto(cartId);
            if (mvCartDto != null)
            {
                #region "init variables"



                
                // Each entry links one paid invoice to its financial transaction through
                // FinTransId, which is read below.
                List<MvInvPayDto> mvInvPayDtos = _cashDrawerQueryService.getInvPayDtosGivenCartId(mvCartDto.CartId, true);
                List<SupplementDto> supplementDtos = new List<SupplementDto>();
                List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
                List<MvSrvcTransFeeDto> srvcTransFeeDtos = new List<MvSrvcTransFeeDto>();
                MvSrvcTransFeeDto escrowSrvcTransFeeDto = null;
                MvSrvcTransFeeDto refundFeeDto = null;
                



                // This is the PMTTYPE "UWT" description in the user's language. The description
                // checks below use it as a substring marker.
                String pmt = _CodeTableQueryService.getCodeTableDesc("PMTTYPE", "UWT", webContext.UserLanguagePref);
              
                #endregion

                #region "Add Supplements"
               
                foreach (MvInvPayDto mvInvPayDto in mvInvPayDtos)
                {
                    // An invoice whose details are null, or whose ProgramArea is outside this
                    // list, adds no supplement, no fee rows and no pay methods.
                    EntInvoiceDto cartInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(mvInvPayDto.InvId);

                    if (cartInvoiceDto != null && StringUtil.equalsIgnoreCaseOr(cartInvoiceDto.ProgramArea, "IRP", "TTL", "IFTA", "CNG", "LPG", "O/O", "FTAX", "ENT", "O/O"))
                    {

                        String progAreaInvoiceNo = string.Empty;
                        SupplementDto supplementDto = null;

                        // Only IRP invoices fetch a program area number and a supplement. Every
                        // other area keeps supplementDto null and takes the branch that builds the
                        // supplement from the invoice itself.
                        if (StringUtil.equalsIgnoreCase(cartInvoiceDto.ProgramArea, "IRP"))
                        {
                            progAreaInvoiceNo = _irpPostPaymentQueryService.getprogAreabyInvId(cartInvoiceDto.InvoiceNo);
                            supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(mvInvPayDto.InvId);

                        }

                        if (StringUtil.isNotBlank(progAreaInvoiceNo))
                        {
                            // The value is a '#'-separated pair. The "F" language preference takes
                            // the second part and any other preference takes the first, so "A#B"
                            // gives "B" for F and "A" otherwise.
                            String[] progAreaInvoiceNos = progAreaInvoiceNo.Split('#');
                            progAreaInvoiceNo = webContext.UserLanguagePref.Equals("F") ? progAreaInvoiceNos[1] : progAreaInvoiceNos[0];
                            cartInvoiceDto.Description = progAreaInvoiceNo;

                        }
                        else if (StringUtil.contains(cartInvoiceDto.Description, "QR") || StringUtil.contains(cartInvoiceDto.Description, PayTypedESC.BOND) || StringUtil.contains(cartInvoiceDto.Description, PayTypedESC.ESCROW) || StringUtil.contains(cartInvoiceDto.Description, PayTypedESC.PRE_PAY) || StringUtil.containsIgnoreCase(cartInvoiceDto.Description, pmt))
                        {
                            cartInvoiceDto.Description = cartInvoiceDto.Description;

                        }
                        //even though the generalization of supplements has been introduced, 
                        // not all invoices are backed by a generalized supplement row in the given transaction.
                        // hence, we need to handles these as though the supplementtable is empty.
                        List<MvSrvcTransFeeDto> sDtlFees = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(mvInvPayDto.InvId);

                        // FinTransId must have a value. This list is replaced for every qualifying
                        // invoice, so after the loop it holds only the last such invoice's pay
                        // methods, which the summary below then uses.
                        mvFinPayMethodDtos = _paymentQueryService.getMvFinPayMethodDtos(mvInvPayDto.FinTransId.Value);

                        if (supplementDto != null)
                        {
                            // The first fee row's SrvcTransId is used, or 0 when the invoice has
                            // no fee rows. It is written to both the supplement and the invoice
                            // payment row.
                            supplementDto.SrvcTransId = sDtlFees.Count > 0 ? sDtlFees[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = sDtlFees.Count > 0 ? sDtlFees[0].SrvcTransId : 0;
                            supplementDto.SuppTypeInd = progAreaInvoiceNo;
                            srvcTransFeeDtos.AddRange(sDtlFees);
                            supplementDtos.Add(supplementDto);

                            // if the invoice is raised for an escrow disbursement, 
                            // the escrow credit row link to the invoice number is the best strategy to
                            // get the escrow concumed amount.
                            // For retail purpose, the escrow concumed is the differnce between escrow level before 
                            // before payment and the differnce after payment.= pre-escrow - post-escrow   
                            List<MvCustCrEscrowDto> escrowList = _paymentQueryService.getMvCustCrEscrowListByInvId(mvInvPayDto.InvId);
                            // Only the first escrow row linked to the invoice counts. With
                            // CrAmtPrev 500.00 and CrAmtCur 320.00 the amount consumed is 180.00.
                            // A negative difference, or no row at all, gives 0.00.
                            if (escrowList.Count > 0 && escrowList[0].CrAmtPrev - escrowList[0].CrAmtCur >= 0.00M)
                            {
                                supplementDto.EscrowConcumed = escrowList[0].CrAmtPrev - escrowList[0].CrAmtCur;
                            }
                            else
                            {
                                supplementDto.EscrowConcumed = 0.00M;
                            }
                        }
                        else
                        {
                            //this was a permit invoice
                            SupplementDto tmpSupplementDto = new SupplementDto();
                            // Without a generalized supplement, the supplement is assembled from
                            // the invoice. Its effective date comes from the permit row, or
                            // DateTime.MinValue if there is none.
                            tmpSupplementDto.SrvcTransId = sDtlFees.Count > 0 ? sDtlFees[0].SrvcTransId : 0;
                            mvInvPayDto.SrvcTransId = sDtlFees.Count > 0 ? sDtlFees[0].SrvcTransId : 0;
                            PermitSuppDto permitSupp = new PermitSuppDto();
                            permitSupp = _PermitSuppQueryService.getPermitDto(cartInvoiceDto.InvoiceNo);
                            if (permitSupp != null)
                            {
                                tmpSupplementDto.SuppEffDate = permitSupp.SupEffDt;
                            }
                            else
                            {
                                tmpSupplementDto.SuppEffDate = DateTime.MinValue;
                            }
                            tmpSupplementDto.AccountNbr = cartInvoiceDto.AccountNo;
                            tmpSupplementDto.InvoiceNbrInd = cartInvoiceDto.InvoiceNo;
                            tmpSupplementDto.SessionNbr = cartInvoiceDto.SessionNbr;

                            String desc = cartInvoiceDto.Description;
                            // The text before the first ';' serves as the program key that the
                            // branches below compare against.
                            String descp = cartInvoiceDto.Description.Split(';')[0];
                            tmpSupplementDto.SuppTypeInd = "";

                            if (StringUtil.equalsIgnoreCase(descp, "TITLE"))
                            {
                                // For TITLE the code is taken from the last ';' segment, after its
                                // first ':'. So "TITLE;X;FN:ABC" yields "ABC", which is then
                                // looked up in TTLFUNCTION. That last segment must contain a ':'
                                // or the [1] index throws.
                                String temp = cartInvoiceDto.Description.Split(';')[cartInvoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                                String cdDesc = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", temp, webContext.UserLanguagePref);
                                desc = cdDesc;


                            }

                            // A description marked as QR, escrow, bond, prepay or the pmt text
                            // becomes the supplement type, dated from LastUpdTs. The program
                            // branches that follow run afterwards and overwrite both values when
                            // they match.
                            if (StringUtil.contains(cartInvoiceDto.Description, "QR") || StringUtil.contains(cartInvoiceDto.Description, PayTypedESC.ESCROW) || StringUtil.contains(cartInvoiceDto.Description, PayTypedESC.BOND) || StringUtil.contains(cartInvoiceDto.Description, PayTypedESC.PRE_PAY) || StringUtil.containsIgnoreCase(cartInvoiceDto.Description, pmt))
                            {
                                tmpSupplementDto.SuppTypeInd = cartInvoiceDto.Description;
                                tmpSupplementDto.SuppEffDate = StringUtil.ConvertToDateTime(cartInvoiceDto.LastUpdTs);

                            }
                            // For IFTA, the invoice-level fee rows of this invoice are removed and
                            // replaced with the cart's service fee rows for the same invoice,
                            // copied field by field into MvSrvcTransFeeDto.
                            if (StringUtil.equalsIgnoreCase(descp, "IFTA"))
                            {
                                tmpSupplementDto.SuppTypeInd = _iIFTAQueryServices.ProgAreaFromInvoiceNo(cartInvoiceDto.InvoiceNo);
                                tmpSupplementDto.SuppEffDate = cartInvoiceDto.InvoiceDt;
                                sDtlFees.RemoveAll(a => a.InvoiceNbr == cartInvoiceDto.InvoiceNo);

                                //This is distinct for the list of cart IDs
                                List<MvCartSrvcFeeDto> mvCartSrvcFeesList = _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(new[] { cartId }).Where(a => a.InvId == cartInvoiceDto.InvoiceNo).ToList();
                                foreach (MvCartSrvcFeeDto mvSrvcFee in mvCartSrvcFeesList)
                                {
                                    MvSrvcTransFeeDto mvSrvcFeeDto = new MvSrvcTransFeeDto();
                                    mvSrvcFeeDto.InvoiceNbr = mvSrvcFee.InvId;
                                    mvSrvcFeeDto.SrvcTransFeeNm = mvSrvcFee.SrvcTransFeeNm;
                                    mvSrvcFeeDto.SrvcTransGlCd = mvSrvcFee.SrvcTransGlCd;
                                    mvSrvcFeeDto.SrvcFeeAmt = mvSrvcFee.FeeM;
                                    srvcTransFeeDtos.Add(mvSrvcFeeDto);
                                }


                            }
                            else if (StringUtil.equalsIgnoreCase(descp, "FTAX"))
                            {
                                // Same replacement as the IFTA branch, except the supplement type
                                // comes from the FTAX query service.
                                tmpSupplementDto.SuppTypeInd = _iFTAXQueryService.ProgAreaFromInvoiceNo(cartInvoiceDto.InvoiceNo);
                                tmpSupplementDto.SuppEffDate = cartInvoiceDto.InvoiceDt;
                                sDtlFees.RemoveAll(a => a.InvoiceNbr == cartInvoiceDto.InvoiceNo);

                                //This is distinct for the list of cart IDs
                                List<MvCartSrvcFeeDto> mvCartSrvcFeesList = _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(new[] { cartId }).Where(a => a.InvId == cartInvoiceDto.InvoiceNo).ToList();
                                foreach (MvCartSrvcFeeDto mvSrvcFee in mvCartSrvcFeesList)
                                {
                                    MvSrvcTransFeeDto mvSrvcFeeDto = new MvSrvcTransFeeDto();
                                    mvSrvcFeeDto.InvoiceNbr = mvSrvcFee.InvId;
                                    mvSrvcFeeDto.SrvcTransFeeNm = mvSrvcFee.SrvcTransFeeNm;
                                    mvSrvcFeeDto.SrvcTransGlCd = mvSrvcFee.SrvcTransGlCd;
                                    mvSrvcFeeDto.SrvcFeeAmt = mvSrvcFee.FeeM;
                                    srvcTransFeeDtos.Add(mvSrvcFeeDto);
                                }


                            }
                            else if (StringUtil.equalsIgnoreCaseOr(descp, "PRMT", "O/O"))
                            {
                                // PRMT and O/O take their type from the same program area lookup,
                                // by invoice number.
                                tmpSupplementDto.SuppTypeInd = _ooPostPaymentQueryService.getprogAreabyInvId(cartInvoiceDto.InvoiceNo);
                                tmpSupplementDto.SuppEffDate = cartInvoiceDto.InvoiceDt;

                            }
                            else if (StringUtil.equalsIgnoreCase(descp, AppResources.hdrInstallmentPayment))
                            {
                                // The description is compared with a resource string, so which
                                // invoices match depends on the resource text in use.
                                tmpSupplementDto.SuppTypeInd = cartInvoiceDto.Description;
                                tmpSupplementDto.SuppEffDate = cartInvoiceDto.InvoiceDt;

                            }

                            // Added after the IFTA and FTAX removals, so those invoices contribute
                            // only the cart fee rows for that invoice plus any rows whose
                            // InvoiceNbr differs.
                            srvcTransFeeDtos.AddRange(sDtlFees);
                            supplementDtos.Add(tmpSupplementDto);
                        }
                        //add the cd values for feetypes for report 
                        foreach (var mvFinPayMethodDto in mvFinPayMethodDtos)
                        {
                            // Runs inside the invoice loop, replacing each current pay method's
                            // PaymentType with the PayTypeDesc looked up for its PayType.
                            mvFinPayMethodDto.PaymentType = _CodeTableQueryService.getCdPayTypeDto(mvFinPayMethodDto.PayType).PayTypeDesc;
                        }
                        foreach (var srvcTransFeeDto in srvcTransFeeDtos)
                        {
                            // The loop covers every row gathered so far, so rows from earlier
                            // invoices are looked up again on each pass. CCRD and CGVW rows keep
                            // whatever SrvcTransFeeType they already had.
                            if (!StringUtil.equalsIgnoreCaseOr(srvcTransFeeDto.SrvcTransFeeNm, "CCRD", "CGVW"))
                                srvcTransFeeDto.SrvcTransFeeType = _CodeTableQueryService.getCdSrvcTransDto(srvcTransFeeDto.SrvcTransFeeNm).CdDesc;
                        }
                    }
                }
                #endregion

                #region "Build view model"
                var escrowReason = EscrowReasonCodes.EscrowReasonCodesDesc;
                List<MvFinPayMethodDto> EscrowPayTypes = new List<MvFinPayMethodDto>();
                // Keeps the pay methods whose PayType starts with "CI" and appends a "Total" row
                // whose PayAmt is their sum rounded to two decimals. For example, 40.00 and 10.50
                // give 50.50, and 12.3456 becomes 12.35.
                EscrowPayTypes = mvFinPayMethodDtos.Where(a => a.PayType.StartsWith("CI")).ToList();
                MvFinPayMethodDto mvFinPayMethodToAdd = new MvFinPayMethodDto();
                decimal sum = 0.0m;
                for (int i = 0; i < EscrowPayTypes.Count; i++)
                {
                    sum = sum + EscrowPayTypes[i].PayAmt;
                }
                mvFinPayMethodToAdd.PayAmt = StringUtil.ConvertToDecimal(sum.ToString("0.00"));
                mvFinPayMethodToAdd.PaymentType = "Total";
                EscrowPayTypes.Add(mvFinPayMethodToAdd);
                MvFinPayMethodDto mvFinPayMethodDto1 = new MvFinPayMethodDto();
                // Receives all pay methods of the last qualifying invoice, a new empty dto and the
                // cart id. The list it returns is the one passed to fillCartViewUS.
                List<MvFinPayMethodDto> testList = _paymentQueryService.getInvPayMethodList(mvFinPayMethodDtos, mvFinPayMethodDto1, mvCartDto.CartId);

                List<MvSrvcTransFeeDto> validSrvcTransFeeDtos = new List<MvSrvcTransFeeDto>();
                
                // Fee rows with an amount of zero are dropped before the view is filled.
                for (int i = 0; i < srvcTransFeeDtos.Count; i++)
                {
                    if (srvcTransFeeDtos[i].SrvcFeeAmt != 0.00M)
                    {
                        validSrvcTransFeeDtos.Add(srvcTransFeeDtos[i]);
                    }
                }
                if (escrowSrvcTransFeeDto != null)
                {
                    validSrvcTransFeeDtos.Add(escrowSrvcTransFeeDto);
                }
                if (refundFeeDto != null)
                {
                    validSrvcTransFeeDtos.Add(refundFeeDto);
                }
                
                //populate the transaction type 
                fillCartViewUS(supplementDtos, validSrvcTransFeeDtos, testList, mvCartDto, model.CashDrawerUserId, null, model, mvInvPayDtos);

                #endregion
            }

            // Renders the cart detail view whether or not the cart was found.
            return View("CashDrawerTransReportCartDetail", model);
        }

        /// <summary>
        /// This method return list of payment transaction based on cash drawer No.
        /// </summary>
        /// <param name="cashDrawerIds"></param>
        /// <returns></returns>
        private ActionResult CashDrawerTransReport(string cashDrawerIds)
        {
            // The ids are separated by '#'. Any id that ConvertToInt turns into 0 is skipped and
            // adds no table.
            String[] cashDrawerIdArr = cashDrawerIds.Split('#');
            CashDrawerTransReportVM model = new CashDrawerTransReportVM();
            foreach (String cashDrId in cashDrawerIdArr)
            {
                CashDrawerTransReportVM tempModel = new CashDrawerTransReportVM();
                int cashDrawerId = StringUtil.ConvertToInt(cashDrId);
                string fetchMode = string.Empty;
                // A new list is made for each drawer, so CreateDynamicTable sees only that
                // drawer's detail and fills a separate tempModel.
                List<TransactionInquiryDetailVO> transactionInquiryDetailVOList = new List<TransactionInquiryDetailVO>();
                if (cashDrawerId != 0)
                {
                    TransactionInquiryDetailVO transactionInquiryDetailVO = new TransactionInquiryDetailVO();
                    MvCashDrDto mvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrawerId);


                    transactionInquiryDetailVO.CashdrDto = mvCashDrDto;

                    // Passes 0 and an empty fetchMode for every drawer. The returned map holds the
                    // rows grouped by date and the grand totals under the two keys read below, and
                    // each value is cast to its list type.
                    CelticMap transElementMap = _cashDrawerQueryService.getCashDrTransReportVOsByDate(cashDrawerId, 0, webContext.ToSessionContext(), fetchMode);
                    List<CashDrawerTransVOsByDt> transReportElement = (List<CashDrawerTransVOsByDt>)transElementMap.get("CASH_DRAWER_TRANS_VOS_BY_DATE");
                    List<DepositCashDrawerVO> transGrandTotal = (List<DepositCashDrawerVO>)transElementMap.get("CASH_DRAWER_TRANS_GRAND_TOTAL");

                    transactionInquiryDetailVO.CashDrawerTransVOsByDt = transReportElement;
                    transactionInquiryDetailVO.GrandTotalCashDrawerVOs = transGrandTotal;
                    transactionInquiryDetailVOList.Add(transactionInquiryDetailVO);


                    CreateDynamicTable(transactionInquiryDetailVOList, tempModel, webContext.ToSessionContext());

                    // Each drawer's table becomes one entry of CashDrawerTransReportVMList, in the
                    // order the ids were given.
                    model.CashDrawerTransReportVMList.Add(tempModel);
                }
            }
            return View("CashDrawerTransReport", model);
        }

        #endregion
    }
}
