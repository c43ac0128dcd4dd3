/*
 * Serves the dashboard page, the JSON feeds behind its grid widgets, and a helper that decides
 * which cart an invoice payment should use. Pageload builds the dashboard view model from session
 * state: widget preferences, pending messages and announcements. Each Get… action reads
 * DataTables-style paging and sort parameters and calls a dashboard query service. It then
 * flattens each returned row into an array and returns the sEcho/iTotalRecords/aaData shape the
 * grid expects. isTransactionAlreadyIntoCart reads cart and web payment records and may call the
 * payment inquiry and cart push services. It reports what it finds through ref flags and
 * webContext.AppErrors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Dashboard;
using Utility.Core.Models.General;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        /// <summary>
        /// Returns true when the invoice is already linked to a cart owned by another user, or to a
        /// cart that is OPEN or SAVED. The ref arguments are outputs, and the caller must assign
        /// them before the call. cartId receives the cart to use. The three flags report a
        /// completed card payment, a payment still in flight, or a saved cart holding only this
        /// invoice. When no cart-invoice link exists, it returns false and leaves every ref
        /// untouched.
        /// </summary>
        private bool isTransactionAlreadyIntoCart(int invoiceId, ref Int32 cartId, ref  bool IsCreditcardPaymentdone, ref  bool isCreditcardpaymentProcessing, ref  bool IsSavedcartFound)
        {
            bool returnStatus = false;

            AppErrors _appError = new AppErrors();
            DateTime operationDate = StringUtil.ConvertToDateTime(DateTime.Now);
            // Only the link with the highest cart id for this invoice is examined, so links to
            // older carts for the same invoice play no part here.
            MvCartInvPayDto _mvCartInvPayDto = _CartQueryService.getMvCartInvPayDtobyInvIdAndMaxCartId(invoiceId);
            MvCartDto _mvCartDto;
            if (_mvCartInvPayDto != null)
            {
                _mvCartDto = _CartQueryService.getMvCartDto(_mvCartInvPayDto.CartId);
                // If Transaction found is not same user's cart then show the message "1-Click Transaction was performed from your account on {0}. Payment was completed. Please print/save the receipt for future reference." and return
                cartId = _mvCartDto.CartId;
                // cartId is already set to the other user's cart before this check, so the caller
                // gets that cart id together with the GENPAY02 message and a true result.
                if (!StringUtil.equalsIgnoreCase(_mvCartDto.UserId, webContext.UserId))
                {
                    _appError.addAppError(Constants.UtilSettings.ApplicationMessages("GENPAY02",
                                   new[] { StringUtil.DateToString(_mvCartDto.CartTs) + AppResources.lblMsgForDash }));
                    webContext.AppErrors.AddAppErrors(_appError);
                    return returnStatus = true;
                }

                // Carts in any other status fall through with returnStatus false. Because cartId
                // still equals the found cart, the check at the end deletes nothing.
                if (StringUtil.equalsIgnoreCaseOr(_mvCartDto.CartStatInd, CartStatus.OPEN, CartStatus.SAVED))
                {
                    returnStatus = true;
                    MvInvPayDto _mvInvPayDto = _CartQueryService.getMvInvPayDtoByCartIdInvId(_mvCartDto.CartId, _mvCartInvPayDto.InvId);
                    if (_mvInvPayDto != null)
                    {
                        List<MvWebPayDto> _mvWebPayDtoList = _paymentQueryService.getWebPaymentByPayRefNbr(_mvInvPayDto.PayRefId);
                        if (_mvWebPayDtoList.Count > 0)
                        {
                            foreach (MvWebPayDto _mvWebPayDto in _mvWebPayDtoList)
                            {
                                // A status "W" payment is re-queried only when its token is
                                // non-blank and CallInterfacePaymentInquiry is "Y". Otherwise it
                                // matches neither branch, because the else branch needs status
                                // "V".
                                if (StringUtil.equalsIgnoreCase(_mvWebPayDto.PayStatInd, "W") && _mvWebPayDto.Token.Trim() != "" && StringUtil.equalsIgnoreCase(Constants.UtilSettings.CallInterfacePaymentInquiry, "Y"))
                                {
                                    AppErrors _appErrorService = new AppErrors();
                                    // Both error collections and IsCreditcardPaymentdone are
                                    // handed to the inquiry, which may change them. The payment
                                    // rows are then read again so the checks below see the state
                                    // after the inquiry.
                                    _webPaymentCommandService.checkStatusForWebPayment(_mvWebPayDto.Token, _appError, _appErrorService, webContext.ToSessionContext(), ref IsCreditcardPaymentdone);
                                    List<MvWebPayDto> _mvWebPayDtoList1 = _paymentQueryService.getWebPaymentByPayRefNbr(_mvInvPayDto.PayRefId);
                                    if (_mvWebPayDtoList1.Count > 0)
                                    {
                                        foreach (MvWebPayDto _mvWebPayDto1 in _mvWebPayDtoList1)
                                        {
                                            DateTime receivedts = _mvWebPayDto1.ReceiveTs;
                                            // A payment with no receive timestamp counts as still
                                            // processing while its send time plus
                                            // WaitTimeForSecondTimePaymnt minutes is in the
                                            // future, unless its status is "D" or "E". For
                                            // example, with a 15-minute wait and a send at 10:00,
                                            // a check at 10:10 stops here with GEN6018 and returns
                                            // true. A check at 10:20 continues.
                                            if (_mvWebPayDto1.ReceiveTs == DateTime.MinValue && _mvWebPayDto1.SendTs.AddMinutes(Constants.UtilSettings.WaitTimeForSecondTimePaymnt) > DateTime.Now
                                                && !StringUtil.equalsIgnoreCaseOr(_mvWebPayDto1.PayStatInd, "D", "E"))
                                            {

                                                _appError.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6018));
                                                webContext.AppErrors.AddAppErrors(_appError);
                                                isCreditcardpaymentProcessing = true;
                                                return returnStatus = true;
                                            }

                                            // The found cart is kept as cartId only when neither
                                            // _appError nor _appErrorService holds errors after
                                            // the inquiry.
                                            if (Constants.AppUtil.extractErrors(_appError) == null && Constants.AppUtil.extractErrors(_appErrorService) == null) //No Problem
                                            {
                                                cartId = _mvCartDto.CartId;
                                            }
                                        }
                                    }
                                }
                                else if (StringUtil.isNotBlank(_mvWebPayDto.Auth) && StringUtil.equalsIgnoreCase(_mvWebPayDto.PayStatInd, "V"))
                                {
                                    if (Constants.AppUtil.extractErrors(_appError) == null) //No Problem
                                    {
                                        IsCreditcardPaymentdone = true;
                                        cartId = _mvCartDto.CartId;
                                    }
                                }
                            }
                        }
                    }

                    // When no completed payment was found, the method settles which cart should
                    // carry the invoice: a saved cart holding only this invoice, the found open
                    // cart, or one returned by pushInvoiceToCart.
                    if (!IsCreditcardPaymentdone)
                    {
                        int _Saved_Cart_Id = 0;
                        if (_mvCartDto.CartStatInd == CartStatus.SAVED)
                        {
                            int _Saved_Payrefid = _paymentQueryService.getPayRefIdGivenCartId(_mvCartDto.CartId);
                            List<MvInvPayDto> _MvInvPayDtoList1 = _paymentQueryService.getInvoicePayUsingPayRefId(_Saved_Payrefid);
                            if (_MvInvPayDtoList1.Count > 0)
                            {
                                // Rows with InvPayStat "U" are dropped before counting. The saved
                                // cart is used only when exactly one remaining row exists and it
                                // is for this invoice.
                                _MvInvPayDtoList1 = _MvInvPayDtoList1.Where(a => !StringUtil.equalsIgnoreCase(a.InvPayStat, "U")).ToList();
                                if (_MvInvPayDtoList1.Count == 1 && _MvInvPayDtoList1[0].InvId == invoiceId)
                                {
                                    _Saved_Cart_Id = _MvInvPayDtoList1[0].CartId;
                                    cartId = _Saved_Cart_Id;
                                    IsSavedcartFound = true;
                                }
                            }
                        }

                        // Check for already saved cart.. if not saved.. then proceed with regular logic
                        if (_Saved_Cart_Id == 0)
                        {
                            // Keep the normal process.. if the cart is of OPEN Status
                            EntInvoiceDto _EntInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(invoiceId);
                            // The returned status compares the user's open cart with the invoice's
                            // account number. Only the three CartStatusTemp values tested below
                            // change cartId; any other value leaves it as set above.
                            string strcartstatus = _paymentQueryService.getOpenCartGivenCanUserId(_EntInvoiceDto.AccountNo, webContext.UserId);
                            if (strcartstatus == CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND)
                            {
                                // Check for not expired cart.. Always pick the max cart id for push
                                MvCartDto _maxmvCartDto = _CartQueryService.getOpenNotExpMaxCartByUserId(webContext.UserId);
                                // The found cart is reused only when it is the user's highest-id
                                // open, unexpired cart. Otherwise the invoice goes through
                                // pushInvoiceToCart with "USE_EXISTING", and the id it returns
                                // becomes cartId.
                                if (_maxmvCartDto != null && _maxmvCartDto.CartId == _mvCartDto.CartId)
                                {
                                    cartId = _mvCartDto.CartId;
                                }
                                else
                                {
                                    cartId = _paymentCommandService.pushInvoiceToCart(_EntInvoiceDto.SessionNbr, invoiceId, _EntInvoiceDto.AccountNo, webContext.LocId, webContext.WorkstationId, webContext.UserId, "IRP", "", "USE_EXISTING", "", "", this.webContext.UserType, webContext.ToSessionContext());
                                }
                            }
                            // With no open cart, or one for a different account, pushInvoiceToCart
                            // is called with "CREATE_NEW_AND_USE", and its returned id becomes
                            // cartId.
                            if (StringUtil.equalsIgnoreCaseOr(strcartstatus, CartStatusTemp.NO_OPEN_CART_FOUND, CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND))
                            {
                                cartId = _paymentCommandService.pushInvoiceToCart(_EntInvoiceDto.SessionNbr, invoiceId, _EntInvoiceDto.AccountNo, webContext.LocId,
                                       webContext.WorkstationId, webContext.UserId, "IRP", "", "CREATE_NEW_AND_USE", "", "", this.webContext.UserType, webContext.ToSessionContext());
                            }
                        }
                    }
                }

                // When the invoice ended up in a cart other than the one originally found,
                // deleteOldCartDetails is given that original cart and its invoice link. A cartId
                // of zero or less skips this.
                if ((cartId > 0) && (cartId != _mvCartDto.CartId))
                {
                    _paymentCommandService.deleteOldCartDetails(_mvCartDto, _mvCartInvPayDto, webContext.ToSessionContext());
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Not routable as an action; it is called from inside the controller to render the
        /// dashboard. The session is refreshed from MCSToken first. Pending messages are then
        /// copied into ModelState and cleared, so they appear on this render and not on the next
        /// request.
        /// </summary>
        [NonAction]
        ActionResult Pageload()
        {
            // Check for MCS == If value is there.. a new session has to be created
            SessionContext _sessionContext = webContext.ToSessionContext();
            var qryString = Request.QueryString;
            // When MCSToken is present, ValidateCommunicationString runs on the session context.
            // The result is copied back into webContext so the steps below read the updated
            // values.
            if (Constants.AppUtil.getQueryStringValue("MCSToken") != null)
            {
                string MCStoken = Constants.AppUtil.getQueryStringValue("MCSToken");
                _ServiceUtil.ValidateCommunicationString(_sessionContext);
                webContext.FromSessionContextVO(_sessionContext);
            }

            UserDashboardVM _vm = new UserDashboardVM();
            ActionResult _ActionResult = null;
            // Load prior widget settings from user preference
            List<string> widgets = (webContext.UserWidgetList != null ? webContext.UserWidgetList.Split(new[] { "##" }, StringSplitOptions.RemoveEmptyEntries).ToList() : new List<string>());
            _vm.addWidgets = widgets.Select(a => new DashBoarWidgetConfigVo { WidgetType = a, IsSelected = true }).ToList();

            // Informational messages count as well as errors, so either kind is moved into
            // ModelState before the collection is cleared.
            if ((Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null) || (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null))
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();

            }
            int roleId = webContext.RoleId;
            bool isInternal = webContext.IsInternal;

            //Announcements
            _vm.isInternalUser = isInternal;
            DataSet _DSAnnouncements = _alertQueryService.getAnnouncementsForDisplay(roleId, isInternal);
            // A null or "0" ALERT_ID becomes an empty id. A null CONTENT becomes empty text before
            // any URLs in it are converted to links.
            _vm.Announcements = _DSAnnouncements.Tables[0].AsEnumerable().Select(t => new DisclaimerVM.AnnouncementVM()
            {
                Id = (t.Field<object>("ALERT_ID") ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("ALERT_ID").ToString(),
                Text = Constants.ConvertUrlsToLinks((t.Field<object>("CONTENT") ?? string.Empty).ToString())
            }).ToList();

            _ActionResult = View(ControllerConstants.DisplayPage.IRP_FUNCTIONS_DASHBOARD.ToString(), _vm);
            return _ActionResult;
        }

        // To Get All Pending Transactions

        public ActionResult GetPendingTransactions(JQueryDataTableParamModel param)
        {
            // Returns one page of pending transactions for the grid. colname is never read from
            // the request, so the sort column sent to the service is always ACCOUNT_NBR. Only the
            // sort direction comes from sSortDir_0.
            DataSet dsResult = null;
            int totalrecordcount = -1;
            string AppType = (string)Request.Form["AppType"];
            // A blank AccountNo becomes 0. Any other value goes through Convert.ToInt32, which
            // throws on non-numeric text.
            int AccountNo = (StringUtil.isBlank(Request.Form["AccountNo"].ToString() == null ? "" : Request.Form["AccountNo"].ToString()) ? 0 : Convert.ToInt32(Request.Form["AccountNo"]));
            string colname = string.Empty;
            SortDirection sortdir = SortDirection.DESC;

            Int32 sortColumnIndex = StringUtil.ConvertToInt(Request.Form["iSortCol_0"]);
            string sortDirection = Request.Form["sSortDir_0"].ToString();

            if (StringUtil.isBlank(colname))
            {
                colname = "ACCOUNT_NBR";
            }

            // Anything other than "asc" or null, including "desc" or an unexpected value, sorts
            // descending.
            if ((sortDirection == "asc") || (sortDirection == null))
            {
                sortdir = SortDirection.ASC;
            }
            else
            {
                sortdir = SortDirection.DESC;
            }

            // Converts the zero-based row offset into a 1-based page number. With a block size of
            // 10, iDisplayStart 0 gives page 1 and iDisplayStart 20 gives page 3.
            int currentpage = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;

            int blocksize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            // An internal user working in the CUST_DASHBOARD function queries with an empty user
            // id instead of their own.
            string userid = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CUST_DASHBOARD") && webContext.IsInternal ? "" : webContext.UserId;


            dsResult = _dashboardQueryService.getPendingTransationDetailsForUser(userid, AccountNo, currentpage, colname, sortdir, blocksize, ref totalrecordcount);

            List<string[]> _list = new List<string[]>();
            if (dsResult != null)
            {
                DataTable dt = dsResult.Tables[0];
                DataView dv = dsResult.Tables[0].DefaultView;
                // The page returned by the service is reordered in memory by newest
                // TRANSACTION_DATE. Rows within a page therefore appear by date, while the split
                // into pages is left to the service with colname ACCOUNT_NBR.
                dv.Sort = "TRANSACTION_DATE DESC";

                DataTable temp = dv.ToTable();

                // Column order must match the grid's column definitions. The first column shows
                // "IFTA" for IFTA, TAX and IFTAAUDIT rows. The last column is built from the raw
                // APP_TYPE joined as "APP_TYPE # STAT_IND # INVOICE_NBR # ACCOUNT_NBR #
                // RESUME_TRANS_PARAM" and passed to getCelticEncrypted.
                _list = temp.AsEnumerable().Select(t => new string[]{
                StringUtil.equalsIgnoreCaseOr(t.Field<string>("APP_TYPE").ToString(),new string[] {"IFTA","TAX","IFTAAUDIT"}) ? "IFTA":t.Field<string>("APP_TYPE").ToString(), //Fix the issue for blank + IRP value shown for IFTA transactions
                t.Field<object>("OLD_CARRIER_TYPE_IND").ToString(),
                t.Field<object>("ACCOUNT_NBR").ToString(),
                t.Field<object>("LEGAL_NAME").ToString(),
                t.Field<object>("TRANSACTION_DESC").ToString(),
                StringUtil.ChangeToProperCaseForSpecialWords(t.Field<object>("SUP_STATUS").ToString()),
                StringUtil.DateToString(t.Field<DateTime>("TRANSACTION_DATE")),
                _ServiceUtil.getCelticEncrypted(t.Field<object>("APP_TYPE").ToString() + " # " +  
                                                t.Field<object>("STAT_IND").ToString() + " # " + 
                                                t.Field<object>("INVOICE_NBR").ToString() + " # " +
                                                t.Field<object>("ACCOUNT_NBR").ToString() + " # " +
                                                t.Field<object>("RESUME_TRANS_PARAM").ToString())
                }).ToList();
            }
            // Totals come from the count returned by the service rather than the page size.
            // isCacheReset is true when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalrecordcount, iTotalDisplayRecords = totalrecordcount, aaData = _list, isCacheReset = (totalrecordcount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });

        }

        //Create Get Request For Auditing Tracking Dashboard
        public ActionResult getAuditTrackingTransactions(JQueryDataTableParamModel param)
        {
            // Returns audit tracking rows for the grid. After the service returns a page, the rows
            // are narrowed according to the current user's role.
            DataSet dsResult = null;
            int totalrecordcount = -1;
            string colname = string.Empty;
            SortDirection sortdir = SortDirection.DESC;
            //To Handle column sorting
            string[] _sortExpressions = new[] { "ACCOUNT_NBR", "AUDIT_ID", "APPLICATION_TYPE", "OPERATION_TYPE", "AUDIT_STATUS" }; //order should be aligned with # rows with the corresponding entry in the DataView sort checks
            // The helper fills colname and sortdir from the request using this array. Grid sort
            // column n maps to the nth entry, so a change to the grid's columns needs the same
            // change here.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, _sortExpressions, out colname, out sortdir);

            if (StringUtil.isBlank(colname))
            {
                colname = "ACCOUNT_NBR";
            }

            int currentpage = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int blocksize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            string userid = webContext.UserId;
            Dictionary<string, string> auditStatusDictionary = _CodeTableQueryService.getAllCodeTable("AUDSTAT", webContext.UserLanguagePref);
            Dictionary<string, string> operationTypes = _CodeTableQueryService.getAllCodeTable("AUTOPTYPE", webContext.UserLanguagePref);


            dsResult = _dashboardQueryService.getAuditTrackingTransationDetails(userid, currentpage, colname, sortdir, blocksize, ref totalrecordcount);

            var _list = new List<string[]>();
            string roleAssigned = webContext.Role;
            DataTable temp = null;
            // Single quotes are doubled because the id is placed inside a quoted literal in a
            // DataView RowFilter expression, where '' stands for one quote.
            string filterUserId = (userid ?? string.Empty).Replace("'", "''");
            // Each listed role keeps rows where that role's own column (SUPV_USER_ID, QCR_USERID,
            // QCR_SUPV_USERID, HEARING_OFFICER or GENERAL_COUNSELOR) or LAST_UPD_USERID equals the
            // user id. Any other role keeps every returned row.
            if (StringUtil.equalsIgnoreCase(roleAssigned, "SUPERVISOR"))
            {
                dsResult.Tables[0].DefaultView.RowFilter = "SUPV_USER_ID = '" + filterUserId + "' OR LAST_UPD_USERID = '" + filterUserId + "'";
                temp = dsResult.Tables[0].DefaultView.ToTable();
            }
            else if (StringUtil.equalsIgnoreCase(roleAssigned, "QCR"))
            {
                dsResult.Tables[0].DefaultView.RowFilter = "QCR_USERID = '" + filterUserId + "' OR LAST_UPD_USERID = '" + filterUserId + "'";
                temp = dsResult.Tables[0].DefaultView.ToTable();

            }
            else if (StringUtil.equalsIgnoreCase(roleAssigned, "QCRSUPERVISOR"))
            {
                dsResult.Tables[0].DefaultView.RowFilter = "QCR_SUPV_USERID = '" + filterUserId + "' OR LAST_UPD_USERID = '" + filterUserId + "'";
                temp = dsResult.Tables[0].DefaultView.ToTable();

            }
            else if (StringUtil.equalsIgnoreCase(roleAssigned, "HEARINGOFFICER"))
            {
                dsResult.Tables[0].DefaultView.RowFilter = "HEARING_OFFICER = '" + filterUserId + "' OR LAST_UPD_USERID = '" + filterUserId + "'";
                temp = dsResult.Tables[0].DefaultView.ToTable();

            }
            else if (StringUtil.equalsIgnoreCase(roleAssigned, "GENERALCOUNSELOR"))
            {
                dsResult.Tables[0].DefaultView.RowFilter = "GENERAL_COUNSELOR = '" + filterUserId + "' OR LAST_UPD_USERID = '" + filterUserId + "'";
                temp = dsResult.Tables[0].DefaultView.ToTable();
            }
            else
            {
                temp = dsResult.Tables[0].DefaultView.ToTable();
            }

            // The filtered view is copied into a new DataSet, so the rest of the method reads only
            // the kept rows.
            dsResult = new DataSet();
            dsResult.Tables.Add(temp);

            if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
            {
                // The first column is the fixed label "Resume". Operation type is looked up in the
                // AUTOPTYPE code table and left empty when blank or unknown. Audit status uses the
                // AUDSTAT description and falls back to the raw code. The last column joins
                // "AUDT", the status code, audit id, account and operation description with " # ".
                _list = dsResult.Tables[0].AsEnumerable().Select(t => new string[]{
                "Resume",
                t.Field<object>("ACCOUNT_NBR").ToString(),
                t.Field<object>("AUD_ID").ToString(),
                t.Field<object>("APPLICATION").ToString(),
                StringUtil.isNotBlank(t.Field<object>("OPERATION_TYPE").ToString()) && operationTypes.ContainsKey(t.Field<object>("OPERATION_TYPE").ToString()) ? operationTypes[t.Field<object>("OPERATION_TYPE").ToString()] : string.Empty,
                (auditStatusDictionary.ContainsKey(t.Field<object>("AUD_STAT_IND").ToString())) ? auditStatusDictionary[t.Field<object>("AUD_STAT_IND").ToString()] : t.Field<object>("AUD_STAT_IND").ToString(),
                _ServiceUtil.getCelticEncrypted("AUDT".ToString() + " # " +
                                                t.Field<object>("AUD_STAT_IND").ToString() + " # " +
                                                t.Field<object>("AUD_ID").ToString() + " # " +
                                                t.Field<object>("ACCOUNT_NBR").ToString() + " # " +
                                                (StringUtil.isNotBlank(t.Field<object>("OPERATION_TYPE").ToString()) && operationTypes.ContainsKey(t.Field<object>("OPERATION_TYPE").ToString()) ? operationTypes[t.Field<object>("OPERATION_TYPE").ToString()] : string.Empty))
                }).ToList();
            }

            // Both totals use the filtered list count rather than totalrecordcount, because the
            // role filter runs after the service has already paged the rows.
            return Json(new { sEcho = param.sEcho, iTotalRecords = _list.Count(), iTotalDisplayRecords = _list.Count(), aaData = _list, isCacheReset = (_list.Count() > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });

        }

        //Method to get all transactions for user With Invoice Details

        public ActionResult GetPendingTransactionswithInvoice(JQueryDataTableParamModel param)
        {
            // Reads the same source as GetPendingTransactions, but the sort column and direction
            // come from the request through the helper. Rows keep the service's order, and invoice
            // date and amount columns are added.
            DataSet dsResult = null;
            int totalrecordcount = -1;
            string AppType = (string)Request.Form["AppType"];
            int AccountNo = (StringUtil.isBlank(Request.Form["AccountNo"].ToString() == null ? "" : Request.Form["AccountNo"].ToString()) ? 0 : Convert.ToInt32(Request.Form["AccountNo"]));

            int currentpage = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;

            int blocksize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            string colname = string.Empty;
            SortDirection sortdir = SortDirection.DESC;
            // Sort entries are positional: grid sort column index n selects the nth name, so this
            // list must follow the grid's sortable column order.
            string[] _sortExpressions = new[] {"OLD_CARRIER_TYPE_IND", "ACCOUNT_NBR", "LEGAL_NAME", "TRANSACTION_DESC" , "SUP_STATUS",
                                               "TRANSACTION_DATE", "INVOICE_DATE", "INVOICE_AMT"}; //order should be aligned with # rows with the corresponding entry in the DataView sort checks
            _CoreUtil.getSortExpressionsForDataTable(Request, param, _sortExpressions, out colname, out sortdir);

            if (StringUtil.isBlank(colname))
            {
                colname = "ACCOUNT_NBR";
            }

            string userid = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CUST_DASHBOARD") && webContext.IsInternal ? "" : webContext.UserId;

            dsResult = _dashboardQueryService.getPendingTransationDetailsForUser(userid, AccountNo, currentpage, colname, sortdir, blocksize, ref totalrecordcount);

            List<string[]> _list = new List<string[]>();
            if (dsResult != null)
            {
                // Field<object> yields null for DBNull. A missing date is therefore converted from
                // "", and a missing INVOICE_AMT gives an empty cell instead of a formatted amount.
                _list = dsResult.Tables[0].AsEnumerable().Select(t => new string[]{
                StringUtil.equalsIgnoreCaseOr(t.Field<string>("APP_TYPE").ToString(),new string[] {"IFTA","TAX","IFTAAUDIT"}) ? "IFTA":t.Field<string>("APP_TYPE").ToString(), //Fix the issue for blank + IRP value shown for IFTA transactions
                t.Field<object>("OLD_CARRIER_TYPE_IND").ToString(),
                t.Field<object>("ACCOUNT_NBR").ToString(),
                t.Field<object>("LEGAL_NAME").ToString(),
                t.Field<object>("TRANSACTION_DESC").ToString(),
                StringUtil.ChangeToProperCaseForSpecialWords(t.Field<object>("SUP_STATUS").ToString()),
                StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("TRANSACTION_DATE") ?? "")),
                StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("INVOICE_DATE") ?? "")),
                (t.Field<object>("INVOICE_AMT") != null) ? StringUtil.amtToString(t.Field<Decimal>("INVOICE_AMT"), true) : "",
                _ServiceUtil.getCelticEncrypted(t.Field<object>("APP_TYPE").ToString() + " # " + 
                                                t.Field<object>("STAT_IND").ToString() + " # " + 
                                                t.Field<object>("INVOICE_NBR").ToString() + " # " +
                                                t.Field<object>("ACCOUNT_NBR").ToString() + " # " +
                                                t.Field<object>("RESUME_TRANS_PARAM").ToString()) 
                }).ToList();
            }
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalrecordcount, iTotalDisplayRecords = totalrecordcount, aaData = _list, isCacheReset = (totalrecordcount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });

        }
        /// <summary>
        /// Returns one page of announcements for the user's role and internal flag, always sorted
        /// by t.ALERT_ID descending. Unlike Pageload, this action sends CONTENT as stored, without
        /// link conversion.
        /// </summary>
        public ActionResult GetAnnouncementsWidgetData(JQueryDataTableParamModel param)
        {
            DataSet dsResult = null;
            int totalrecordcount = -1;
            string colname = string.Empty;
            colname = "t.ALERT_ID";
            SortDirection sortdir = SortDirection.DESC;

            int currentpage = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int blocksize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            int roleId = webContext.RoleId;
            bool isInternal = webContext.IsInternal;

            dsResult = _dashboardQueryService.getDsForAnnouncementWidget(roleId, isInternal, currentpage, colname, sortdir, blocksize, ref totalrecordcount);
            // The Select is left lazy and is enumerated when Json serializes the result. Each row
            // is a two-element array: id, with null or "0" mapped to empty, followed by content.
            var aaData = dsResult.Tables[0].AsEnumerable().Select(t => new string[]{(t.Field<object>("ALERT_ID") ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("ALERT_ID").ToString(),
                (t.Field<object>("CONTENT")??string.Empty).ToString()
                 });
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalrecordcount, iTotalDisplayRecords = totalrecordcount, aaData = aaData, isCacheReset = (totalrecordcount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }
        /// <summary>
        /// Returns activity counts from getDailyActivityLogData for the user's office and user id,
        /// with no paging or sorting. totalrecordcount is never passed to the service, so both
        /// totals are sent as -1.
        /// </summary>
        public ActionResult GetDailyActivityWidgetData(JQueryDataTableParamModel param)
        {
            DataSet dsResult = null;
            int totalrecordcount = -1;
            dsResult = _dashboardQueryService.getDailyActivityLogData(webContext.OfficeId, webContext.UserId);
            // When the service returns no DataSet, aaData stays an empty anonymous object rather
            // than an empty array.
            object aaData = new{};
            // Each row becomes APP_TYPE as stored, ACT_TYPE in proper case for special words, and
            // TOTAL_COUNT.
            if (dsResult != null)
                aaData = dsResult.Tables[0].AsEnumerable().Select(t => new object[]{t.Field<object>("APP_TYPE"), StringUtil.ChangeToProperCaseForSpecialWords(t.Field<object>("ACT_TYPE").ToString()),
                 t.Field<object>("TOTAL_COUNT")
                 });
            // isCacheReset compares -1 with CLIENT_SIDE_MAX_RECORDS, so it is false for any
            // non-negative setting.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalrecordcount, iTotalDisplayRecords = totalrecordcount, aaData = aaData, isCacheReset = (totalrecordcount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }
     }
}
