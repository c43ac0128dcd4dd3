/*
 * Feeds the dashboard's widgets and quick links. The three permit actions read the account number
 * and DataTables paging and sort fields from the posted form. They let internal users, users with
 * no service provider, and providers cleared by serviceProviderHasAccessPermit query
 * _dashboardQueryService for one page, then shape the rows into string arrays inside the
 * sEcho/iTotalRecords/aaData JSON that DataTables expects. The comment widget follows the same
 * paging pattern. The two quick-link actions read pageName from the query string, fill tab, header
 * and function fields on a session context, and pass a built URL to _BasePageController for the
 * redirect. The remaining actions return today's payment and transaction counts as small JSON
 * lists.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        /// <summary>
        /// Get permit/Transit application information based on account number
        /// </summary>
        /// <returns>permit application information</returns>
        public ActionResult GetPermitApplicationInfo(JQueryDataTableParamModel param)
        {
            // A blank or whitespace-only AccountNo becomes 0; any other value is converted
            // directly, so it must be numeric.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            // AppType chooses the transit layout, which changes both the sortable column names and
            // the fifth value of each row.
            bool isTransitType = StringUtil.ConvertToBool(Request.Form["AppType"]);
            DataSet ds = null;
            // Stays -1 when the access gate below skips the query, and that -1 is what the client
            // then receives as the total.
            int iTotalRecords = -1;

            string sortKey = "APPLICATION_NO";
            // iSortCol_0 is the index of the clicked DataTables column; it is mapped through
            // sortHeader, whose order must match the row arrays built below. For example, index 4
            // sorts on TOTAL_FEES for transit and on STATUS otherwise; an index outside 0..4 keeps
            // APPLICATION_NO.
            int col = StringUtil.ConvertToInt(Request.Form["iSortCol_0"]);
            string[] sortHeader = isTransitType
                ? new string[] { "APPLICATION_NO", "PERMIT_TYPE", "SUBMITTED_ON", "EFFECTIVE_DATE", "TOTAL_FEES" }
                : new string[] { "APPLICATION_NO", "PERMIT_TYPE", "SUBMITTED_ON", "EFFECTIVE_DATE", "STATUS" };
            if (col >= 0 && col < sortHeader.Length)
            {
                sortKey = sortHeader[col];
            }
            var sort = Request.Form["sSortDir_0"].ToString();
            // Only "asc" or null gives ascending; "desc", an empty string or any other value gives
            // descending.
            SortDirection sortDir = (sort == "asc" || sort == null) ? Utility.Standard.Vo.Enterprise.SortDirection.ASC : Utility.Standard.Vo.Enterprise.SortDirection.DESC;
            // Pages are 1-based and sized by the DASHBOARD_BLOCK_SIZE setting rather than by the
            // client's page length. With a block size of 10 and iDisplayStart 20, integer division
            // gives 20/10+1 = 3.
            int pageNumber = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);

            bool isValidSrvcProvider = false;
            // The provider-to-account check only runs for non-internal users with a positive
            // provider number; everyone else skips it.
            if (webContext.SrvcProviderCan > 0 && (!webContext.IsInternal))
            {
                isValidSrvcProvider = _dashboardQueryService.serviceProviderHasAccessPermit(webContext.SrvcProviderCan, accountNo);
            }

            // The query runs for internal users, for non-internal users with provider number 0, or
            // for a positive provider that passed the check. A non-internal user with a negative
            // provider number matches none of these, so ds stays null.
            if (((webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal)) || ((webContext.SrvcProviderCan > 0 && !webContext.IsInternal) && isValidSrvcProvider))
                ds = _dashboardQueryService.getPermitApplicationInfo(accountNo, pageNumber, sortKey, sortDir, pageSize,
                                                                      ref iTotalRecords, isTransitType);

            // When no DataSet comes back, this bare object goes out as aaData, so the client gets
            // an empty JSON object rather than an empty array.
            object result = new object();

            if (ds != null)
                if (isTransitType)
                {
                    // Select is deferred, so the rows are only read when the JSON is serialised.
                    // Field<DateTime> cannot return null, so both date columns must be filled, and
                    // APPLICATION_NO and PERMIT_TYPE must be non-null for ToString to work.
                    result = ds.Tables[0].AsEnumerable().Select(t => new[] {t.Field<object>("APPLICATION_NO").ToString(),
                                                                              t.Field<object>("PERMIT_TYPE").ToString(),
                                                                              StringUtil.DateToString(t.Field<DateTime>("SUBMITTED_ON")),
                                                                              StringUtil.DateToString(t.Field<DateTime>("EFFECTIVE_DATE")),
                                                                              StringUtil.amtToString(t.Field<decimal>("TOTAL_FEES"),true)
                                                                          });
                }
                else
                {
                    // Same shape as the transit branch, except that the fifth value is the STATUS
                    // text instead of the formatted fee amount.
                    result = ds.Tables[0].AsEnumerable().Select(t => new[] {t.Field<object>("APPLICATION_NO").ToString(),
                                                                              t.Field<object>("PERMIT_TYPE").ToString(),
                                                                              StringUtil.DateToString(t.Field<DateTime>("SUBMITTED_ON")),
                                                                              StringUtil.DateToString(t.Field<DateTime>("EFFECTIVE_DATE")),
                                                                              t.Field<object>("STATUS").ToString()
                                                                          });
                }

            // iTotalDisplayRecords repeats iTotalRecords because no separate filtered count is
            // computed. record_gt_setting is true only when the total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                // Tell the client if returned data needs paging or not
                record_gt_setting = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Get permit vehicle details based on account number
        /// </summary>
        /// <returns>permit vehicle details</returns>
        public ActionResult GetPermitVehicleDets(JQueryDataTableParamModel param)
        {
            // Same parsing as the other actions: blank gives 0, otherwise the value must be
            // numeric.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            DataSet ds = null;
            int iTotalRecords = -1;

            string order = string.Empty;
            SortDirection sortDir = SortDirection.DESC;
            // These names are the sortable columns in client column order;
            // getSortExpressionsForDataTable reads the request against them and returns the order
            // column and direction through its out parameters.
            string[] defaultHeader = new string[] { "VIN_ID", "PLATE_NBR", "UNIT_NBR" };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, defaultHeader, out order, out sortDir);

            // If the helper yields no column, sorting falls back to VIN_ID; the direction keeps
            // whatever the helper returned.
            if (StringUtil.isBlank(order))
            {
                order = "VIN_ID";
            }

            int pageNumber = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            bool isValidSrvcProvider = false;
            if (webContext.SrvcProviderCan > 0 && (!webContext.IsInternal))
            {
                isValidSrvcProvider = _dashboardQueryService.serviceProviderHasAccessPermit(webContext.SrvcProviderCan, accountNo);
            }

            // Same access gate as the application list; without a match, ds stays null and aaData
            // is an empty object.
            if (((webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal)) || ((webContext.SrvcProviderCan > 0 && !webContext.IsInternal) && isValidSrvcProvider))
                ds = _dashboardQueryService.getPermitVehicleDets(accountNo, pageNumber, order, sortDir, pageSize, ref iTotalRecords);


            object result = new object();

            // Each column is coalesced to an empty string, so a vehicle missing a plate or unit
            // number still yields a three-element row.
            if (ds != null)
                result = ds.Tables[0].AsEnumerable().Select(t => new[] {(t.Field<object>("VIN_ID") ?? string.Empty).ToString(),(t.Field<object>("PLATE_NBR") ?? string.Empty).ToString(),
                                                                              (t.Field<object>("UNIT_NBR") ?? string.Empty).ToString()
                                                                                });

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                // Tell the client if returned data needs paging or not
                record_gt_setting = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }


        /// <summary>
        /// Get permit active permit details based on account number
        /// </summary>
        /// <returns>Permit Active permit details</returns>
        public ActionResult GetActivePermits(JQueryDataTableParamModel param)
        {
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            DataSet ds = null;
            int iTotalRecords = -1;

            string order = string.Empty;
            SortDirection sortDir = SortDirection.DESC;
            // The second sortable column is PERMIT_CD, while the row built below shows Permit_Name
            // at that position.
            string[] defaultHeader = new string[] { "PERMIT_NBR", "PERMIT_CD", "PERMIT_ISSUE_TS", "EFFECTIVE_DATE", "END_DATE" };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, defaultHeader, out order, out sortDir);

            // Defaults to sorting by PERMIT_NBR when no column comes back from the request.
            if (StringUtil.isBlank(order))
            {
                order = "PERMIT_NBR";
            }

            int pageNumber = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);
            bool isValidSrvcProvider = false;
            if (webContext.SrvcProviderCan > 0 && (!webContext.IsInternal))
            {
                isValidSrvcProvider =  _dashboardQueryService.serviceProviderHasAccessPermit(webContext.SrvcProviderCan, accountNo);
            }

            if (((webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal)) || ((webContext.SrvcProviderCan > 0 && !webContext.IsInternal) && isValidSrvcProvider))
                if (Constants.IsPermitAppPresent)
                {
                    ds = _dashboardQueryService.getActivePermitDets(accountNo, pageNumber, order, sortDir, pageSize, ref iTotalRecords);
                }

            object result = new object();

            if (ds != null)
                result = ds.Tables[0].AsEnumerable().Select(t => new[] {(t.Field<object>("PERMIT_NBR") ?? string.Empty).ToString(),(t.Field<object>("Permit_Name") ?? string.Empty).ToString(),
                                                                              StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("PERMIT_ISSUE_TS") ?? DateTime.MinValue)),
                                                                              StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("EFFECTIVE_DATE") ?? DateTime.MinValue)),
                                                                              StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("END_DATE") ?? DateTime.MinValue))
                                                                                });

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                // Tell the client if returned data needs paging or not
                record_gt_setting = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Navigated to IRP tab and checks the application name and process it
        /// </summary>
        /// <returns>IRP Tab page</returns>
        public ActionResult HandleIRPQuickLinks()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            ActionResult actionResult = null;
            string strUrl = string.Empty;
            // pageName is matched case-insensitively against resource labels; a value that matches
            // none leaves strUrl empty.
            string appName = Constants.AppUtil.getQueryStringValue("pageName");

            // "12" is the default tab id set for the IRP quick links.
            sessionContext.DefaultTabId = "12";

            if (StringUtil.equalsIgnoreCaseOr(appName, AppResources.lblAddVehicle, AppResources.lblReplaceVehicle, AppResources.hdrReplacePlate))
            {
                // Inside this branch the header and IrpFunction are picked by exact comparison
                // with each label: add vehicle gives AVE, replace vehicle gives AXV, and anything
                // else gives RTG with the replace-plate header.
                sessionContext.SupplementDescHeader = appName == AppResources.lblAddVehicle ? AppResources.lblAddVehicle : appName == AppResources.lblReplaceVehicle ? AppResources.lblReplaceVehicle : AppResources.hdrReplacePlate;
                sessionContext.IrpFunction = appName == AppResources.lblAddVehicle ? "AVE" : appName == AppResources.lblReplaceVehicle ? "AXV" : "RTG";
                // The URL joins the start URL, the IRP path, the Supplement/ProcessRequest route
                // and the enum name of the display page.
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/Supplement/ProcessRequest/" + ControllerConstants.DisplayPage.IrpSupplement.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.lblRenewal))
            {
                sessionContext.SupplementDescHeader = AppResources.lblRenewal;
                // Renewal goes through the same supplement page as the vehicle changes and is told
                // apart only by the RWC function code.
                sessionContext.IrpFunction = "RWC";
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/Supplement/ProcessRequest/" + ControllerConstants.DisplayPage.IrpSupplement.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.hdrReprintCabCard))
            {
                // The cab card reprint sets no IrpFunction, so the value carried over from
                // ToSessionContext is left as it is.
                sessionContext.SupplementDescHeader = AppResources.hdrReprintCabCard;
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/Reprint/ProcessRequest/" + ControllerConstants.DisplayPage.IrpReprint.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.lblReprintTVC))
            {
                sessionContext.SupplementDescHeader = AppResources.lblReprintTVC;
                // TVC reprint shares the Reprint route and is told apart by the IrpReprintTVC
                // display page name.
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/Reprint/ProcessRequest/" + ControllerConstants.DisplayPage.IrpReprintTVC.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.lblNewAccount))
            {
                sessionContext.SupplementDescHeader = AppResources.lblNewAccount;
                // A new account uses function code AAC and the IRPAccount route rather than the
                // supplement route.
                sessionContext.IrpFunction = "AAC";
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IRPPath + "/IRPAccount/ProcessRequest/" + ControllerConstants.DisplayPage.NewIrpAccount.ToString();
            }

            // The redirect is always invoked, even with an empty URL when pageName matched
            // nothing; the tab id has been set either way.
            actionResult = _BasePageController.RedirectToIrpBydb(strUrl, sessionContext);
            return actionResult;
        }

        /// <summary>
        /// To Navigate to IFTA tab and process the IFTA quick links based on the values
        /// </summary>
        /// <returns>IFTA Tab page</returns>
        public ActionResult HandleFTAQuickLinks()
        {

            SessionContext sessionContext = webContext.ToSessionContext();
            ActionResult actionResult = null;
            string strUrl = string.Empty;
            string appName = Constants.AppUtil.getQueryStringValue("pageName");

            // "17" is the default tab id set for the IFTA quick links.
            sessionContext.DefaultTabId = "17";

            if (StringUtil.equalsIgnoreCase(appName, AppResources.hdrReprintInvoice))
            {
                // Invoice reprint stores the literal function "ReprintInvoice" and the invoice
                // label as its header.
                sessionContext.IrpFunction = "ReprintInvoice";
                sessionContext.SupplementDescHeader = AppResources.lblInvoice;
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/Reprint/ProcessRequest/" + ControllerConstants.DisplayPage.IFTAReprint.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.tbFleetBtn))
            {
                sessionContext.SupplementDescHeader = AppResources.tbFleetBtn;
                // Fleet license reprint uses the same IFTAReprint page as the invoice reprint and
                // is told apart by the PageActions.ReprintLicense function value.
                sessionContext.IrpFunction = PageActions.ReprintLicense;
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/Reprint/ProcessRequest/" + ControllerConstants.DisplayPage.IFTAReprint.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.lblTaxReturn))
            {
                // Tax return reprint has its own display page, IFTAReprintTaxReturn, on the same
                // Reprint route.
                sessionContext.IrpFunction = "ReprintTaxReturn";
                sessionContext.SupplementDescHeader = AppResources.lblTaxReturn;
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/Reprint/ProcessRequest/" + ControllerConstants.DisplayPage.IFTAReprintTaxReturn.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.lblNewAccount))
            {
                sessionContext.SupplementDescHeader = AppResources.lblNewAccount;
                // A new IFTA account goes through the IftaAccount route but reuses the
                // NewIrpAccount display page name and sets no IrpFunction.
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/IftaAccount/ProcessRequest/" + ControllerConstants.DisplayPage.NewIrpAccount.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.hdrfileamend))
            {
                sessionContext.SupplementDescHeader = AppResources.hdrfileamend;
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/TaxReturn/ProcessRequest/" + ControllerConstants.DisplayPage.IFTAFileAmend.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(appName, AppResources.hdrTaxReturnInquiry))
            {
                // Tax return inquiry shows the tax return label as its header, not the inquiry
                // header it was matched on.
                sessionContext.SupplementDescHeader = AppResources.lblTaxReturn;
                strUrl = Constants.UtilSettings.StartUrl + Constants.UtilSettings._IFTAPath + "/TaxReturn/ProcessRequest/" + ControllerConstants.DisplayPage.IFTATaxReturn.ToString();
            }
            // As with IRP, an unmatched pageName still redirects, with an empty URL and tab 17
            // set.
            actionResult = _BasePageController.RedirectToIFTABydb(strUrl, sessionContext);
            return actionResult;
        }

        /// <summary>
        /// Get details of auto or manual/workflow unresolved status for account comments
        /// </summary>
        /// <returns>Auto/Manual Unresolved status for workflow comments</returns>
        public ActionResult GetCommentWidgetsList(JQueryDataTableParamModel param)
        {
            DataSet ds = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            int iTotalRecords = -1;
            string ftaType = (string)Request.Form["AppType"];
            // A blank AccountNo becomes 0; otherwise the value is converted directly and must be
            // numeric.
            int accountNo = StringUtil.isBlank(Request.Form["AccountNo"] == string.Empty ? "" : Request.Form["AccountNo"].ToString()) ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);

            // Selects CLIENT comments indexed by account number for the ENT application; the index
            // value is the account number as a string.
            CommentRelCommonDto commonDto = new CommentRelCommonDto();
            commonDto.CommentType = "CLIENT";
            commonDto.CommentIdxType = "ACCOUNTNO";
            commonDto.ApplicationType = "ENT";
            commonDto.CommentIdx = StringUtil.numberToString(accountNo);
            //To get sort expression and sort direction from the param object
            string order = string.Empty;
            SortDirection sortDir = SortDirection.DESC;
            // Sortable columns in client order: the update timestamp first, then the comment text.
            string[] defaultHeader = new string[] { "LAST_UPD_TS", "COMMENT_TXT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, defaultHeader, out order, out sortDir);
            //To set the default sort column if any other column is not selected
            if (StringUtil.isBlank(order))
            {
                // The fallback sort column is ACCOUNT_NBR, which is not one of the two displayed
                // columns.
                order = "ACCOUNT_NBR";
            }

            int pageNumber = param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE) + 1;
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.DASHBOARD_BLOCK_SIZE);

            // An internal user whose session function is CUST_DASHBOARD passes an empty user id;
            // everyone else passes their own user id.
            var userId = StringUtil.equalsIgnoreCase(sessionContext.IrpFunction,"CUST_DASHBOARD") && sessionContext.IsInternal ? "" : sessionContext.UserId;

            ds = _dashboardQueryService.getCommentDetailsForCommentWidgets(userId, accountNo, pageNumber, order, sortDir, pageSize, ref iTotalRecords, commonDto, sessionContext.IsInternal);

            // Unlike the permit actions, this starts as a list and ToList runs the projection
            // immediately, so a missing DataSet returns an empty array. Both columns must be
            // non-null for ToString.
            List<string[]> result = new List<string[]>();
            if (ds != null)
            {
                result = ds.Tables[0].AsEnumerable().Select(t => new[] {t.Field<object>("LAST_UPD_TS").ToString(),
                                                                            t.Field<object>("COMMENT_TXT").ToString()
                                                                                }).ToList();
            }

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                // Tell the client if returned data needs paging or not
                record_gt_setting = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Get Payment details by type of payment
        /// </summary>
        /// <returns>payment details</returns>
        public ActionResult totalPayTypeCount()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            DateTime fromDate = DateTime.Today;
            List<CdPayTypeDto> includedPayTypes = null;
            List<object> sum = new List<object>();
            //Get all the possible types of payment from the database for the carrying out respecting jurisdiction
            List<CdPayTypeDto> payTypes = _CdTabQueryService.getPayTypeDtos(webContext.ToSessionContext());

            // Outside Canadian jurisdictions only USD pay types are counted; Canadian
            // jurisdictions keep every currency.
            if (!Constants.IsCanadianJurisdiction)
            {
                includedPayTypes = payTypes.Where(a => a.CurrencyType.Equals("USD")).ToList();
            }
            else
            {
                includedPayTypes = payTypes;
            }
            // Removes only the first UIVDPAY entry; when there is none, FirstOrDefault gives null
            // and Remove simply returns false.
            includedPayTypes.Remove(includedPayTypes.Where(a => a.PayType.Equals("UIVDPAY")).FirstOrDefault());
            // UIIPR and CIIPR are left out as well; the comparison ignores case.
            List<CdPayTypeDto> payDtos = includedPayTypes.Where(a => !StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "UIIPR", "CIIPR" })).ToList();

            //Retrieving summed payTypes
            List<WidgetsVO> mySum = _dashboardQueryService.getTotalPayTypeCount(sessionContext.LocId, fromDate);

            List<WidgetsVO> mySum1 = new List<WidgetsVO>();
            // Output order follows payDtos, so every remaining pay type appears once, plus once
            // more for each extra WidgetsVO with the same InvtType.
            foreach (CdPayTypeDto p in payDtos)
            {
                bool isAdded = false;
                foreach (WidgetsVO s in mySum)
                {
                    int count = mySum.Sum(x => x.Count);
                    if (StringUtil.equalsIgnoreCase(s.InvtType, p.PayType))
                    {
                        string payType = string.Empty;
                        // The label is currency plus description, for example "USD" and "Cash"
                        // give "USD Cash".
                        payType = p.CurrencyType + " " + p.PayTypeDesc;
                        // A matched count is sent as a string, while an unmatched pay type below
                        // sends the number 0, so the client receives both types.
                        var myselection = new { payType = payType, count = s.Count.ToString() };
                        isAdded = true;
                        sum.Add(myselection);

                    }
                }
                if (!isAdded)
                {
                    string payType1 = string.Empty;
                    payType1 = p.CurrencyType + " " + p.PayTypeDesc;
                    // Pay types with no total today still appear, with a count of 0.
                    var mySelection1 = new { payType = payType1, count = 0 };
                    sum.Add(mySelection1);
                }
            }
            return Json(new
            {
                aaData = sum
            });
        }

        /// <summary>
        /// Get open transaction count from today until a window after today based on user id
        /// </summary>
        /// <returns>Unpaid transactions</returns>
        public ActionResult getOpenTransactionPerUser()
        {
            var sessionContext = webContext.ToSessionContext();
            // The window runs from midnight today to midnight tomorrow for the signed-in user.
            DateTime fromDate = DateTime.Today; DateTime toDate = DateTime.Today.AddDays(1);
            var userInfo = _dashboardQueryService.getOpenTransPerClerk(sessionContext.UserId, fromDate, toDate);
            // Only the number of returned entries is sent, not the entries themselves.
            return Json(new
            {
                count = userInfo.Count
            });
        }

        /// <summary>
        /// Get todays unpaid transactions
        /// </summary>
        /// <returns>Unpaid transactions</returns>
        public ActionResult getTodaysUnpaidTrans()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            DateTime fromDate = DateTime.Today;
            DateTime toDate = DateTime.Today.AddDays(1);

            // Scoped to the session's office over the same one-day window.
            var invoiceTransactions = _dashboardQueryService.getTodaysOpenAndInvoiceTransactions(fromDate, toDate, sessionContext.OfficeId);
            List<object> newList = new List<object>();
            // An empty result skips the loop and returns an empty aaData array.
            if (invoiceTransactions.Count > 0)
            {
                for (int i = 0; i < invoiceTransactions.Count; i++)
                {
                    string user = invoiceTransactions[i].User;
                    int Count = invoiceTransactions[i].Count;
                    int irpCount = invoiceTransactions[i].IrpTrans;
                    // count1 holds the entry's Count and count2 its IrpTrans, both from the same
                    // row.
                    var myselection = new { user = user, count1 = Count, count2 = irpCount };

                    newList.Add(myselection);
                }
            }

            return Json(new
            {
                aaData = newList
            });

        }

        /// <summary>
        /// Get Todays Paid Transactions
        /// </summary>
        /// <returns>Today's Paid transactions</returns>
        public ActionResult getTodaysPaidTrans()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            DateTime fromDate = DateTime.Today;

            // Only a start date is passed here, unlike the unpaid query, which also takes an end
            // date.
            var invoicePaymentList = _dashboardQueryService.getPaymentDetailsPerUser(fromDate, sessionContext.OfficeId);
            List<object> newList = new List<object>();

            if (invoicePaymentList.Count > 0)
            {
                for (int i = 0; i < invoicePaymentList.Count; i++)
                {
                     // The amount is written into the label with default decimal formatting, so a
                     // user "A" with 125.50 gives "A: $125.50"; the same amount is also sent as
                     // the number count1.
                     string user = invoicePaymentList[i].User + ": $" + invoicePaymentList[i].FinPayAmt.ToString();
                    int count = invoicePaymentList[i].Count;
                    decimal count1 = invoicePaymentList[i].FinPayAmt;
                    var myselection = new { user = user, count = count, count1 = count1 };
                    newList.Add(myselection);
                }
            }
            return Json(new
            {
                aaData = newList
            });
        }
    }
}
