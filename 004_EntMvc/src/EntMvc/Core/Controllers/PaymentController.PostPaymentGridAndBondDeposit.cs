/*
 * Serves the post-payment search grid, completes a post payment, lists prepaid escrow accounts for
 * refund and drives the bond deposit screens. The grid and refund actions read the posted filters
 * and the DataTables sort column, call query services, and return JSON rows as string arrays with
 * sEcho echoed back. transferForPostPayment takes the cart either from the dashboard context or
 * from the posted grid argument, runs CompletePostPayment and then either redisplays the search
 * page, redirects to credential assignment or quits. The bond deposit handlers bind an
 * EscrowDepositVM from the request and dispatch on form_button_Name to the entry, grid-select and
 * confirmation views, sharing state through webContext and ModelState.
 */
using GenOutbound.Standard.Service.IQuery;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.MVC;
using Utility.Core.Util;

namespace EntMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        #region MVC Section


        #region PostPayment

        /// <summary>
        /// Binding grid in post payment
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ActionResult bindGVPostPaymentSearch(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            Utility.Standard.Vo.Enterprise.PostPaymentSearchDto pdMacthObj = new Utility.Standard.Vo.Enterprise.PostPaymentSearchDto();
            List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto> pdList = new List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto>();
            Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            Utility.Core.Models.Payment.PostPaymentSearchVM model = new Utility.Core.Models.Payment.PostPaymentSearchVM();

            int totalRecords = -1;
            // A positive SrvcProviderCan marks the user as a service provider; only then is the
            // result narrowed by the program-specific ownership checks below.
            bool isServiceProvisioner = webContext.SrvcProviderCan > 0;

            // A blank cart id becomes "0", which ConvertToInt later turns into the number sent to
            // the search.
            string CartId = Request.Form["CartId"].ToString().Trim() == string.Empty ? "0" : Request.Form["CartId"].ToString().Trim();

            // Blank account and invoice numbers become 0; any other text goes to Convert.ToInt32,
            // so non-numeric input throws FormatException.
            int AccNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : System.Convert.ToInt32(Request.Form["AccountNo"]);
            string legalName = Request.Form["CustomerName"].ToString().Trim();
            string dbaName = Request.Form["DbaName"].ToString().Trim();
            int invoiceNbr = Request.Form["InvoiceNo"].ToString().Trim() == string.Empty ? 0 : System.Convert.ToInt32(Request.Form["InvoiceNo"]);
            string paymentDt = Request.Form["PaymentDate"].ToString().Trim();
            string sortExpression = string.Empty;
            int sortCol = System.Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortDir = Request.Form["sSortDir_0"].ToString();
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.DESC;

            // Maps the DataTables column index to the database column used for ordering;
            // getSortExpressionsForDataTable writes the chosen expression and direction into the
            // out variables.
            string[] columnArray = new string[] { "C.CART_ID", "C.CAN", "C.CART_STAT_IND", "IP.RECT_DT", "I.PROGRAM_AREA", "I.INVOICE_NBR", "I.INVOICE_DT", "C.CART_STAT_IND", "PROGRAM_AREA" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnArray, out sortExpression, out sortDirection);

            // With no usable sort column the search is ordered by cart id.
            if (Utility.Standard.Util.StringUtil.isBlank(sortExpression))
            {
                sortExpression = "C.CART_ID";
            }

            pdMacthObj.CartId = Utility.Standard.Util.StringUtil.ConvertToInt(CartId);
            pdMacthObj.InvoiceNbr = invoiceNbr;
            pdMacthObj.AccountNo = AccNo;
            pdMacthObj.PaymentDt = Utility.Standard.Util.StringUtil.ConvertToDateTime(paymentDt);
            pdMacthObj.LegalName = legalName;
            pdMacthObj.Accname2 = dbaName;
            List<string> cartStatusIndList = new List<string>();
            cartStatusIndList.Add("P");
            cartStatusIndList.Add("I");
            List<string> cartPostInd = new List<string>();
            cartPostInd.Add("CALC");
            cartPostInd.Add("INVC");
            pdList.AddRange(_paymentQueryService.getPostPaymentDtosSearch(pdMacthObj, cartStatusIndList, cartPostInd, webContext.ToSessionContext(), sortExpression, sortDirection));
            List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto> pdListAllRecords = new List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto>();
            // Drops rows whose trimmed TransactionType matches any listed permit or prepaid type,
            // ignoring case; a row with a null TransactionType would throw here.
            pdList = pdList.Where(a => !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.TransactionType.Trim(), new string[] { "PRE-PAID", "IRPUNLADENWGTPERMIT", "IRPHAZARDOUSMATERIALSPERMIT", "IRPHAZARDOUSWASTEPERMIT", "TEMPORARY BREAKDOWN PERMIT" })).ToList();
            // For users who are not service providers this is the final list, apart from the TTL
            // relabelling and the external-user filter below.
            pdListAllRecords = pdList;

            if (isServiceProvisioner)
            {
                // Service providers never see FTAX rows.
                pdList = pdList.Where(a => a.ApplicationType != "FTAX").ToList();

                // The provider's list is rebuilt from empty, so a row survives only if at least
                // one of the enabled program checks below adds it.
                pdListAllRecords = new List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto>();
                List<int> invoice_Nbrs = new List<int>();
                if (Utility.Standard.Util.Constants.IsIRPAppPresent)
                {
                    // Collects the IRP invoice numbers and keeps only those the IRP service
                    // reports as associated with this account and provider.
                    invoice_Nbrs = pdList.Where(a => a.ApplicationType == "IRP").ToList().Select(a => a.InvoiceNbr).ToList();
                    List<int> invoice_nbrList = new List<int>();
                    invoice_nbrList = _irpQueryService.IRPinvoicetAssociatedForUser(AccNo, webContext.SrvcProviderCan, invoice_Nbrs.ToArray());
                    pdListAllRecords.AddRange(pdList.Where(a => invoice_nbrList.Any(b => b == a.InvoiceNbr)).ToList());
                }

                if (Utility.Standard.Util.Constants.IsIFTAAppPresent)
                {
                    // The same check for IFTA, keyed on the provider alone.
                    invoice_Nbrs = pdList.Where(a => a.ApplicationType == "IFTA").ToList().Select(a => a.InvoiceNbr).ToList();
                    List<int> invoice_nbrList = new List<int>();
                    invoice_nbrList = _iIFTAQueryServices.invoiceAssociatedForUser(webContext.SrvcProviderCan, invoice_Nbrs.ToArray());
                    pdListAllRecords.AddRange(pdList.Where(a => invoice_nbrList.Any(b => b == a.InvoiceNbr)).ToList());
                }

                if (Utility.Standard.Util.Constants.IsPermitAppPresent)
                {
                    Utility.Standard.Dto.Enterprise.EntClientDto entclientDto = null;
                    string entityRieId = "O/O";
                    // O/O rows are all kept when a client record exists for this provider and
                    // account with entity "O/O"; otherwise none are.
                    entclientDto = _entClientQueryService.getClientDtoForIrpForSrvcPrvdr(webContext.SrvcProviderCan, AccNo, 0, 0, entityRieId);
                    if (entclientDto != null)
                    {
                        pdListAllRecords.AddRange(pdList.Where(a => a.ApplicationType == "O/O").ToList());
                    }
                }

                if (Utility.Standard.Util.Constants.IsEnterprisePermitPresent)
                {
                    // Rows whose TransactionType starts with "PMT" are added whatever their
                    // application type.
                    pdListAllRecords.AddRange(pdList.Where(a => a.TransactionType.StartsWith("PMT")).ToList());
                }
                // One row can be added by more than one block, for example an IRP row whose type
                // starts with PMT, so repeats are removed here.
                pdListAllRecords = pdListAllRecords.Distinct().ToList();
            }


            // TTL rows carry a ';'-separated TransactionType whose last segment has the form
            // "key:code". The code is swapped for its TTLFUNCTION description in the user's
            // language. For example, "A:1;F:XX" becomes "A:1; F:<description of XX>".
            foreach (Utility.Standard.Vo.Enterprise.PostPaymentSearchDto pdMacthDtoOj in pdListAllRecords)
            {
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(pdMacthDtoOj.ApplicationType, "TTL"))
                {
                    // Throws IndexOutOfRangeException when the last segment has no ':'.
                    string function = pdMacthDtoOj.TransactionType.Split(';')[pdMacthDtoOj.TransactionType.Split(';').Count() - 1].Split(':')[1];
                    string tableDesc = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", function, webContext.UserLanguagePref);
                    // Replace substitutes every occurrence of the code in the string, not just the
                    // one in the last segment.
                    pdMacthDtoOj.TransactionType = pdMacthDtoOj.TransactionType.Replace(function, tableDesc);
                    pdMacthDtoOj.TransactionType = pdMacthDtoOj.TransactionType.Replace(";", "; ");
                }
            }

            // For external users with the permit application enabled, the list is replaced by O/O
            // rows alone. A row is kept only when the latest payment found for its invoice passes
            // equalsIgnoreCaseAnd against the supplement's creator and the current user.
            if (!webContext.IsInternal)
            {
                if (Utility.Standard.Util.Constants.IsPermitAppPresent)
                {
                    List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto> tempList = pdListAllRecords.Where(y => y.ApplicationType == "O/O").ToList();
                    pdListAllRecords = new List<Utility.Standard.Vo.Enterprise.PostPaymentSearchDto>();

                    foreach (Utility.Standard.Vo.Enterprise.PostPaymentSearchDto supplementDto in tempList)
                    {
                        Utility.Standard.Dto.OO.ODSupplementDto odSupplementDTO = _ooQueryService.getSupplementByInvoiceNo(supplementDto.InvoiceNbr);
                        Utility.Standard.Dto.Enterprise.MvInvPayDto mvInvPaydto = _CartQueryService.getMvInvPayByInvoiceIDForMaxFinID(supplementDto.InvoiceNbr);
                        if (mvInvPaydto != null)
                        {
                            // FinTransId is read with .Value, so an invoice payment without a
                            // financial transaction id throws InvalidOperationException.
                            Utility.Standard.Dto.Enterprise.MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPaydto.FinTransId.Value);
                            if (mvFinPayDto != null)
                            {
                                if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseAnd(mvFinPayDto.CreateUserid, new string[] { odSupplementDTO.CreateUserId, webContext.UserId }))
                                {
                                    pdListAllRecords.Add(supplementDto);
                                }
                            }
                        }
                    }
                }
            }

            List<string[]> data = new List<string[]>();
            List<string> cartIdList = new List<string>();
            if (pdListAllRecords.Count > 0 && Utility.Standard.Util.StringUtil.isBlank(sortExpression))
            {
                pdListAllRecords = pdListAllRecords.OrderBy(f => f.CartId).ToList();
            }
            // Each row becomes nine strings in the order of columnArray: cart, account, cart
            // status, payment date, transaction type, invoice, invoice date, invoice status,
            // program area.
            foreach (Utility.Standard.Vo.Enterprise.PostPaymentSearchDto pdMacthDtoOj in pdListAllRecords)
            {
                List<string> tempList = new List<string>();
                // The first column holds the cart id in both branches; cartIdList records each
                // cart id the first time it is emitted.
                if (cartIdList.Contains(pdMacthDtoOj.CartId.ToString()))
                {
                    tempList.Add(pdMacthDtoOj.CartId.ToString());
                }
                else
                {
                    tempList.Add(pdMacthDtoOj.CartId.ToString());
                    cartIdList.Add(pdMacthDtoOj.CartId.ToString());
                }

                tempList.Add(pdMacthDtoOj.AccountNo.ToString());
                // Only status "P" is shown as PAID; any other status shows a single space.
                tempList.Add(pdMacthDtoOj.CartStatus.ToString() == "P" ? "PAID" : " "); //cart status
                tempList.Add(Utility.Standard.Util.StringUtil.DateToString(pdMacthDtoOj.PaymentDt));
                tempList.Add(pdMacthDtoOj.TransactionType);
                tempList.Add(pdMacthDtoOj.InvoiceNbr.ToString());
                tempList.Add(Utility.Standard.Util.StringUtil.DateToString(pdMacthDtoOj.InVoiceDt));
                tempList.Add(pdMacthDtoOj.TransactionStatus == "P" ? "PAID" : " "); //invoice status
                // When the base jurisdiction is "ID", every program area other than ENT is shown
                // as "CRS".
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID") && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(pdMacthDtoOj.ApplicationType, "ENT"))
                {
                    tempList.Add("CRS");
                }
                else
                {
                    tempList.Add(pdMacthDtoOj.ApplicationType); //program area
                }
                data.Add(tempList.ToArray());
            }

            // The total counts the rows sent back after provider or external filtering.
            totalRecords = pdListAllRecords.Count;
            // The whole filtered list is returned in one response, so the total and display counts
            // are the same number.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecords,
                iTotalDisplayRecords = totalRecords,
                aaData = data,
                search = true
            });
        }

        /// <summary>
        /// Transfer for post payment
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ActionResult transferForPostPayment(Utility.Core.Models.Payment.PostPaymentSearchVM model)
        {
            // Posts the payment for one cart and routes to the page that should follow.
            logger.info("Entering transferForPostPayment(), model: " + model);
            ActionResult actionResult = null;
            ModelState.Clear();
            List<string> outArray = new List<string>();
            Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            bool isError = false;
            int cartIdToPost = 0;
            int invoiceNbr = 0;
            int legacyNbr = 0;
            // From the dashboard the cart and invoice come from the session context and legacyNbr
            // stays 0. From the grid, grid_argument is "cartId#account", so "1234#5678" posts cart
            // 1234 for account 5678.
            if (webContext.IsPostPaymentFromDashBoard)
            {
                cartIdToPost = webContext.CartId;
                invoiceNbr = webContext.Invoicenumber;
            }
            else
            {
                string arg = Request.Form["grid_argument"].ToString();
                // An argument without '#' leaves one element, and reading arg_array[1] throws
                // IndexOutOfRangeException.
                string[] arg_array = arg.Split('#');
                cartIdToPost = Utility.Standard.Util.StringUtil.ConvertToInt(arg_array[0]);
                legacyNbr = Utility.Standard.Util.StringUtil.ConvertToInt(arg_array[1]);
                webContext.AccountNumber = legacyNbr;   // the row's account, as the dashboard's post sets it: the credential assignment checks its status
            }
            Utility.Standard.Util.SessionContext inSessionContext = webContext.ToSessionContext();
            // CompletePostPayment fills outArray with file paths and sets isError through ref; the
            // reports and errors it leaves on the session copy are copied back to webContext next.
            appErrors.addAppErrors(_paymentCommandService.CompletePostPayment(legacyNbr, cartIdToPost, inSessionContext, ref outArray, ref isError));
            webContext.Reports = inSessionContext.Reports;
            webContext.AppErrors.Set(inSessionContext.AppErrors);
            // On failure the post payment page is shown again with the grid visible and the
            // service errors bound to ModelState.
            if (isError)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                model.isGridDisplay = true;
                actionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PostPayment.ToString(), model);
            }
            // This condition is checked only when no error view has been set.
            if (actionResult == null && (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null || Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) == null))
            {
                // Hands the invoice numbers from the post to the credential assignment screen,
                // which is reached by redirect.
                webContext.InvoiceNbrs = inSessionContext.InvoiceNbrs;
                webContext.ModuleName = "CREDENTIAL_ASSIGNMENT";
                string screenName = "CREDENCIALASSIGNMENT";
                actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted(screenName), "ENT", false);
            }
            // Errors recorded in the session context are also bound to ModelState, whichever view
            // was chosen above.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            // Any files produced by the post are merged into one PDF named
            // Credential_<account>_<MM.dd.yyyy.HH.mm.ss>.pdf under MergeFilePath, and the session
            // is set to display it on the credential page.
            if (outArray != null && outArray.Count > 0)
            {
                string mergeFile = Utility.Standard.Util.Constants.AppUtil.mergePdfFiles(outArray, Utility.Standard.Util.Constants.IrpSettings.MergeFilePath, "Credential_" + webContext.AccountNumber + "_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf");
                webContext.DisplayPageInCredential = "D";
                webContext.ReportPath = mergeFile;
                webContext.CurrentData = "";
            }
            // Quit is the fallback when neither the error view nor the redirect was chosen.
            if (actionResult == null)
            {
                actionResult = Quit();
            }
            logger.info("Exiting transferForPostPayment(), error: " + Utility.Standard.Util.Constants.AppUtil.extractString(appErrors));
            return actionResult;
        }
        #endregion


        #region Refume
        /// <summary>
        /// Get list of accounts for Refund
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ActionResult getEscrowListForRefund(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            // A blank account number becomes -1 and a blank application type becomes the empty
            // string before both go to the refund query.
            int canNbr = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Utility.Standard.Util.StringUtil.ConvertToInt(Request.Form["AccountNo"]);
            string AppType = Request.Form["AppType"].ToString().Trim() == string.Empty ? "" : Request.Form["AppType"].ToString();
            int totalRecords = -1;
            Dictionary<string, string> appTypes = Utility.Standard.Util.Constants.EscrowWithdescription.EscrowWithdesc;
            string sortExpression = string.Empty;
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.DESC;

            // Sort columns for the refund grid, in the order of the grid's columns; CAN is the
            // default.
            string[] columnArray = new string[] { "CAN", "BUS_NAME", "ESCROW_PAY_TYPE", "CR_AMT_CUR" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnArray, out sortExpression, out sortDirection);
            if (Utility.Standard.Util.StringUtil.isBlank(sortExpression))
            {
                sortExpression = "CAN";
            }
            // Converts the DataTables row offset to a 1-based page number. For example, offset 20
            // with a block size of 10 gives page 3.
            int pageNbr = param.iDisplayStart / Utility.Standard.Util.Constants.UtilSettings.BlockSize + 1;
            int numberOfRecordInPage = Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BlockSize);
            DataSet pdList = new DataSet();
            // Returns one page of rows, and the query sets totalRecords to the full match count
            // through ref.
            pdList = _refundTransQueryService.getDSForPrepaidAccForREfund(AppType, canNbr, pageNbr, sortExpression, sortDirection, numberOfRecordInPage, ref totalRecords);

            // The first cell joins CAN, pay type, FL_NBR, FL_EXP_MM, FL_EXP_CCYY and SUP_NBR with
            // CmndStrSep and passes the result through getZenleVikForUrl. Null optional fields add
            // nothing between separators. CAN and BUS_NAME are read without ?., and the pay type
            // lookup throws KeyNotFoundException for a code missing from EscrowWithdesc.
            var data = pdList.Tables[0].AsEnumerable().Select(x => new string[]{_ServiceUtil.getZenleVikForUrl(x.Field<object>("CAN").ToString()
                                                            + Utility.Standard.Util.Constants.CmndStrSep.ToString() 
                                                            + x.Field<object>("ESCROW_PAY_TYPE").ToString()
                                                            + Utility.Standard.Util.Constants.CmndStrSep.ToString()
                                                            + x.Field<object>("FL_NBR")?.ToString()
                                                            + Utility.Standard.Util.Constants.CmndStrSep.ToString()
                                                            + x.Field<object>("FL_EXP_MM")?.ToString()
                                                            + Utility.Standard.Util.Constants.CmndStrSep.ToString()
                                                            + x.Field<object>("FL_EXP_CCYY")?.ToString()
                                                            + Utility.Standard.Util.Constants.CmndStrSep.ToString()
                                                            + x.Field<object>("SUP_NBR")?.ToString())
                                                            , x.Field<object>("CAN").ToString()
                                                            , x.Field<object>("BUS_NAME").ToString()
                                                            , appTypes[x.Field<object>("ESCROW_PAY_TYPE").ToString()]
                                                            , Utility.Standard.Util.StringUtil.amtToString(Utility.Standard.Util.StringUtil.ConvertToDecimal(x.Field<object>("CR_AMT_CUR")
                                                            .ToString()), false)
                    });

            // search is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS, so the grid
            // knows whether the result exceeds the client-side limit.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalRecords, iTotalDisplayRecords = totalRecords, aaData = data, search = totalRecords > System.Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS) });
        }
        #endregion

        #region Bond Deposit

        /// <summary>
        /// Handling Bond Deposit
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleBondDeposit(IFormCollection incommingFormCollection)
        {
            // Binds the posted form into a new model, fills its application type choices, then
            // dispatches on the pressed button. A button not listed returns null. The first,
            // non-postback visit shows the entry screen.
            Utility.Core.Models.Payment.EscrowDepositVM model = new Utility.Core.Models.Payment.EscrowDepositVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            bindAppType(model);

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CONTINUE_BUTTON:
                        actionResult = BondDeposit(model);
                        break;
                    case Buttons.PROCEED_BUTTON:
                        actionResult = BondDeptProceed(model);
                        break;
                    case Buttons.SELECT_BUTTON:
                        actionResult = BondDeptGridSelect(model);
                        break;
                    case Buttons.QUIT_BUTTON:
                        actionResult = EscrowDeposit_Quit(model, incommingFormCollection);
                        break;
                    case Buttons.CLEAR_BUTTON:
                        // Clear discards every posted value by starting from a new model before
                        // the entry screen is shown again.
                        model = new EscrowDepositVM();
                        bindAppType(model);
                        actionResult = BondDeposit(model);
                        break;

                }
                return actionResult;
            }
            else
            {
                return BondDeposit(model);
            }
        }



        /// <summary>
        /// To display Bond Deposit screen
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult BondDeposit(Utility.Core.Models.Payment.EscrowDepositVM model)
        {
            // ModelState is cleared so errors from the request are not shown, then AccountNo and
            // EscrowType are passed to setRequiredProps before the entry view is rendered.
            ModelState.Clear();
            List<string> appendList = new List<string>();
            appendList.Add("AccountNo");
            appendList.Add("EscrowType");
            model.setRequiredProps(appendList);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.BondDeposit.ToString(), model);
        }

        /// <summary>
        /// OnProceed Button Click -> Get Client details from Account Number
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult BondDeptProceed(Utility.Core.Models.Payment.EscrowDepositVM model)
        {
            ActionResult result = null;
            // An invalid model just redisplays the entry screen with its validation errors.
            if (ModelState.IsValid)
            {
                int accountNo = System.Convert.ToInt32(model.AccountNo);
                Utility.Standard.Dto.Enterprise.EntClientDto entClientDTO = _entClientQueryService.getEntDetalsByCAN(accountNo);
                Utility.Standard.Util.AppErrors appError = new Utility.Standard.Util.AppErrors();
                if (entClientDTO == null)
                {
                    // An unknown account number adds message ENTCLT104 to ModelState and leaves
                    // the bond grid hidden.
                    appError.addAppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages("ENTCLT104")));
                    _CoreUtil.setModelErrors(appError, ModelState);
                    return View("BondDeposit", model);
                }
                else
                {
                    model.LegalName = entClientDTO.bussClient.BussName;
                    model.DbaName = entClientDTO.bussClient.dbaName;
                    // A known account fills the legal and DBA names and turns on the bond deposit
                    // grid.
                    model.isBondDepsGrid = true;
                    return View("BondDeposit", model);
                }
            }

            result = View(Utility.Standard.Util.ControllerConstants.DisplayPage.BondDeposit.ToString(), model);

            return result;
        }

        /// <summary>
        /// On grid row select button click 
        /// </summary>
        /// <param name="model"></param> 
        /// <returns></returns>
        [NonAction]
        public ActionResult BondDeptGridSelect(Utility.Core.Models.Payment.EscrowDepositVM model)
        {
            ActionResult actionResult = null;
            // When the model is invalid, actionResult stays null and null is returned.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                Utility.Standard.Util.AppErrors appError = new Utility.Standard.Util.AppErrors();
                // The decrypted argument is read as "bondUid, can, amount, escrowType", joined by
                // CmndStrSep as getBondDepositGrid builds it. Fewer than four parts throws.
                string arg = _ServiceUtil.getCelticDecryptionForUrl(model.grid_argument);
                string[] arg_array = arg.Split(Utility.Standard.Util.Constants.CmndStrSep);

                int can = System.Convert.ToInt32(arg_array[1]);
                string escrowType = arg_array[3];
                decimal amt = Utility.Standard.Util.StringUtil.ConvertToDecimal(arg_array[2]);
                Utility.Standard.Dto.Enterprise.EntClientDto entClientDTO = _entClientQueryService.getEntDetalsByCAN(can);
                Utility.Standard.Dto.Enterprise.CdPayTypeDto cdPayTypeDTO = _CodeTableQueryService.getCdPayTypeDto(escrowType);

                // Fetches the prepayment records for this account and bond uid, then keeps the
                // pending ("PND") ones whose pay type equals the code before '-' in the selected
                // EscrowType. For example, "UIESCPMT - text" matches pay type "UIESCPMT".
                var mvCustCrEscrow = _paymentQueryService.getPrepaymentDetails(can, System.Convert.ToInt32(arg_array[0]));

                mvCustCrEscrow = mvCustCrEscrow.Where(a => a.EscrowStatInd == "PND" && a.EscrowPayType == model.EscrowType.Split('-')[0].Trim()).ToList();
                // An existing pending deposit of the same type blocks the selection: message
                // PREPAID07 is shown, with the grid still visible.
                if (mvCustCrEscrow.Count > 0)
                {
                    string message = "";
                    // Picks the article for the message: "A" for the three listed codes, "An" for
                    // every other code.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(model.EscrowType.Split('-')[0].Trim(), new string[] { "UIESCCNG", "UIESCLPG", "UIESCPMT" }))
                    {
                        message = "A";
                    }
                    else
                    {
                        message = "An";
                    }
                    Dictionary<string, string> appTypes = Utility.Standard.Util.Constants.EscrowWithdescription.EscrowWithdesc;
                    // appTypes is indexed with the pay type code before the '-' in EscrowType.
                    appError.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("PREPAID07", new string[] { message + " " + appTypes[model.EscrowType.Split('-')[0].Trim()] }));
                    _CoreUtil.setModelErrors(appError, ModelState);
                    model.isBondDepsGrid = true;
                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.BondDeposit.ToString(), model);
                }
                // With no pending deposit, the model takes the account, amount and bond uid from
                // the grid row. EscrowType is rebuilt as "code - description" from the pay type
                // table, and the confirmation view is shown.
                model.AccountNo = can;
                model.BondAmt = amt;
                model.EscrowType = escrowType + " - " + cdPayTypeDTO.PayTypeDesc;
                model.bondUid = System.Convert.ToInt32(arg_array[0]);
                // entClientDTO is used without a null check, so an account with no client record
                // throws here.
                model.LegalName = entClientDTO.bussClient.BussName;
                model.DbaName = entClientDTO.bussClient.dbaName;
                actionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.BondDepositView.ToString(), model);
            }
            return actionResult;
        }
        #endregion

        #region BOND DEPOSIT VIEW

        /// <summary>
        /// Handling Bond Deposit View
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleBondDepositView(IFormCollection incommingFormCollection)
        {
            // Binds the confirmation form the same way as HandleBondDeposit. Correct returns to
            // the entry screen with the posted values, and Proceed passes the model to
            // BondDepositView_Proceed. Any other button returns null, and a non-postback visit
            // renders EscrowDepositView.
            Utility.Core.Models.Payment.EscrowDepositVM model = new Utility.Core.Models.Payment.EscrowDepositVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            bindAppType(model);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CORRECT_BUTTON:
                        actionResult = BondDeposit(model);
                        break;

                    case Buttons.PROCEED_BUTTON:
                        actionResult = BondDepositView_Proceed(model);
                        break;
                }
                return actionResult;
            }
            else
            {
                return EscrowDepositView(model);
            }
        }

        #endregion
        #endregion





    }
}
