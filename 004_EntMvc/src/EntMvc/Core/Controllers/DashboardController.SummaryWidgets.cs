/*
 * Serves the customer dashboard. One action builds the Customer 360 page view model for an
 * account, and the others answer the page's summary widgets with JSON. The 360 action loads the
 * client record, turns code-table keys into display text, adds escrow balances, and for one base
 * jurisdiction puts an account-lock message into ModelState. Most widget actions read the account
 * number from the posted form and derive page number and size from the DataTables paging fields
 * and DASHBOARD_BLOCK_SIZE. They then call a dashboard query service that returns a DataSet plus a
 * total count by ref, and project the first table's rows into arrays for aaData. All actions share
 * webContext, whose SrvcProviderCan decides whether some queries run at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Dashboard;
using Utility.Core.Models.Permit;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Core.Interface;

namespace EntMvc.Core.Controllers
{
    public partial class DashboardController : BaseController
    {
        /// <summary>
        /// Query services and helpers shared by the actions below; each is readonly, so it can only
        /// be assigned during construction.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        /// <summary>
        /// Supplies getCelticEncrypted, which wraps the composite row keys returned in the IRP and
        /// IFTA grids.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        /// <summary>
        /// Turns DataTables sort requests into column names and directions, and copies AppErrors
        /// into ModelState.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        private readonly IDashboardQueryService _dashboardQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IIRPQueryService _irpQueryService;
        
        #region- Region CUSTOMER 360 VIEW

        /// <summary>
        /// Builds and renders the Customer 360 view for an account number passed as a string.
        /// Errors found here go into ModelState rather than stopping the render, so the page still
        /// shows.
        /// </summary>
        public ActionResult PopulateCustomer360Info(string accountNbr)
        {
            Customer360ViewVM vm = new Customer360ViewVM();
            AppErrors appErrors = new AppErrors();
            var lclwebContext = webContext;
            //Default Add widgets list
            List<string> addWidgetsList = lclwebContext.CustomerWidgetList != null ? lclwebContext.CustomerWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).ToList() : new List<string>();

            // Every listed widget type is marked selected, so the page opens with exactly those
            // widgets selected.
            vm.addWidgets = addWidgetsList.Select(a => new DashBoarWidgetConfigVo { WidgetType = a, IsSelected = true }).ToList<DashBoarWidgetConfigVo>();


            // The account number string is converted to int again for each service call below;
            // clientDets feeds both the overview and the code lookups that follow.
            EntClientDto clientDets = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(accountNbr));

            #region Customer Details
            //Customer Overview
            vm.setCustomer360ViewModel(clientDets);
            #endregion

            // Code tables come back as code-to-text dictionaries in the user's language; this one
            // becomes the CVOR dropdown list.
            Dictionary<string, string> cvorRinType = _CodeTableQueryService.getAllCodeTable("CVORIND", webContext.UserLanguagePref);
            vm.CvorRinTypeList = AppUtil.getSelectListItemsWithCode(cvorRinType, true).ToSelectListItems();

            Dictionary<string, string> RegistrationType = _CodeTableQueryService.getAllCodeTable("REGTYP", webContext.UserLanguagePref);
            // Key B is removed before the lookup, so a client whose regType is B gets no
            // registration type text.
            RegistrationType.Remove("B");
            // FirstOrDefault on a dictionary yields a default KeyValuePair when no key matches
            // case-insensitively. An unknown or removed code therefore leaves the display value
            // null instead of throwing, and the same holds for carrier type and status below.
            KeyValuePair<string, string> rtype = RegistrationType.FirstOrDefault(a => a.Key.equalsIgnoreCase(clientDets.regType));
            vm.RegistrationType = rtype.Value;

            Dictionary<string, string> carrierType = _CodeTableQueryService.getAllCodeTable("CARRTYP", webContext.UserLanguagePref);
            KeyValuePair<string, string> ctype = carrierType.FirstOrDefault(a => a.Key.equalsIgnoreCase(clientDets.carrierType));
            vm.CarrierType = ctype.Value;

            Dictionary<string, string> cusstatus = _CodeTableQueryService.getAllCodeTable("ENTCLSTS", webContext.UserLanguagePref);
            KeyValuePair<string, string> status = cusstatus.FirstOrDefault(a => a.Key.equalsIgnoreCase(clientDets.clientStatus));
            vm.CutomerStatus = status.Value;

            // Escrow balances are assigned only when the account has escrow rows; with an empty
            // list both balance fields keep their default values.
            List<MvCustCrEscrowDto> escrowDtos = _paymentQueryService.getMvCustCrEscrowDtosAll(StringUtil.ConvertToInt(accountNbr));
            if (escrowDtos.Count > 0)
            {
                // Each balance takes the first row of its pay type. A missing pay type shows as 0
                // formatted through amtToString, not as blank.
                MvCustCrEscrowDto currEscrow = escrowDtos.Where(x => x.EscrowPayType == "UIESCENT").FirstOrDefault();
                vm.CurrEscrowBal = (currEscrow == null ? 0 : currEscrow.CrAmtCur).amtToString(true);

                MvCustCrEscrowDto plannedIrpEscrow = escrowDtos.Where(x => x.EscrowPayType == "UIESCIRP").FirstOrDefault();
                vm.IRPescrow = (plannedIrpEscrow == null ? 0 : plannedIrpEscrow.CrAmtCur).amtToString(true);
            }

            // Account Lock Check
            AccountDto irpAccountDto = _irpQueryService.getAccountDto(StringUtil.ConvertToInt(accountNbr));
            // The lock check applies only when an IRP account exists and the BaseJuris setting is
            // ID, compared case-insensitively.
            if (irpAccountDto != null && UtilSettings.BaseJuris.equalsIgnoreCase("ID"))
            {
                // Any one of the payment-plan lock, late-payment lock or audit lock flags set to Y
                // triggers the message.
                if ((irpAccountDto.AccountLockPaymentPlanF.equalsIgnoreCase("Y") ||
                    irpAccountDto.AccountLockLatePF.equalsIgnoreCase("Y")) ||
                    irpAccountDto.AuditLockF.equalsIgnoreCase("Y"))
                {                    
                    // Message ENTCLT271 takes the RINST service fee as its single argument,
                    // converted from decimal? and formatted as an amount. setModelErrors then
                    // copies it into ModelState so the view can display it.
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT271", new string[] { ((decimal?)_CodeTableQueryService.getCdSrvcTransDto("RINST").SrvcFeeAmt).ConvertToDecimal().amtToString(true) }));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }

            }
            // Audit tracking loads last, after the view model is filled, and only when the audit
            // application is present; it keys on vm.Can and fills vm.AuditTrackingDashboardVM.
            if (Constants.IsAuditAppPresent) { LoadAuditTrackingDetails(vm.Can.ToString(), vm.AuditTrackingDashboardVM); }
            return View(ControllerConstants.DisplayPage.Customer360View.ToString(), vm);
        }
        #endregion

        #region GetIRPSummaryWidgetDets

        /// <summary>
        /// Answers the IRP summary grid's DataTables request with one page of fleet rows plus the
        /// first row's old account number and account status.
        /// </summary>
        public ActionResult GetIRPSummaryWidgetDets(JQueryDataTableParamModel param)
        {
            // A blank or whitespace AccountNo becomes 0; the service provider CAN comes from the
            // session context, not from the posted form.
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);

            bool srvcProviderF = Request.Form["AppType"].ToString().ConvertToBool();

            int srvcProviderCan = webContext.SrvcProviderCan;

            DataSet irpSummaryDs = null;
            // Starts at -1 and is set by the query through ref; it becomes both total counts in
            // the response.
            int iTotalRecords = -1;

            //Sorting
            string sortColumnName = string.Empty;
            SortDirection direction;

            // Sortable columns, listed in the same order as the first six cells built for each row
            // below.
            string[] columnNames = { "FL_NBR", "FL_CARRIER_TYPE_IND", "FL_EXP_CCYY", "FL_DBA_NAME", "FL_STATUS_IND", "TOTAL_VEHICLE_COUNT" };

            // Fills sortColumnName and direction from the request and columnNames; when no name
            // results, FL_NBR is used.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortColumnName, out direction);

            if (sortColumnName.isBlank())
            {
                sortColumnName = "FL_NBR";
            }

            // Page number is one-based. With a block size of 10 and iDisplayStart 20, pageNo is 20
            // / 10 + 1 = 3, and integer division maps a start of 25 to the same page 3.
            int pageNo = param.iDisplayStart / UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt() + 1;
            int pageSize = UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt();

            irpSummaryDs = _dashboardQueryService.getIRPSummaryInfo(accountNo, srvcProviderCan,
                                                                    pageNo, sortColumnName, direction,
                                                                    pageSize, ref iTotalRecords, true);

            // data starts as a plain object, so when no DataSet comes back aaData serializes as an
            // empty object rather than an array.
            object data = new object();
            string accountNbr = string.Empty;
            string AccStatus = string.Empty;
            if (irpSummaryDs != null)
            {
                // Old account number and status come from the first row only. A database null
                // becomes "0" for the number and an empty string for the status, and with no rows
                // both stay empty.
                if (irpSummaryDs.Tables[0].Rows.Count > 0)
                {
                    accountNbr = (irpSummaryDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("OLD_ACCOUNT_NBR") ?? "0").ToString();

                    AccStatus = (irpSummaryDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("ACC_STATUS_DESC") ?? string.Empty).ToString();
                }
                // Each row becomes seven cells: fleet number via leftPad(3,'0'), carrier type, and
                // expiry as two-digit month, " / ", year (month 3 gives "03 / " plus the year).
                // Then come DBA name, status, vehicle count, and a last cell from
                // getCelticEncrypted over ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY and FL_EXP_MM joined
                // with " # ".
                data = irpSummaryDs.Tables[0].AsEnumerable()

                                             .Select(t => new object[]
                                             {
                                                 (t.Field<object>("FL_NBR") ?? string.Empty).ToString().leftPad(3,'0'),
                                                 t.Field<object>("FL_CARRIER_TYPE_IND"),
                                                 Convert.ToInt32(t.Field<object>("FL_EXP_MM")).ToString("00") + " / " + t.Field<object>("FL_EXP_CCYY").ToString(),
                                                 t.Field<object>("FL_DBA_NAME").ToString(),
                                                 t.Field<object>("FL_STATUS_IND").ToString().ChangeToProperCaseForSpecialWords(),
                                                 t.Field<object>("TOTAL_VEHICLE_COUNT"),
                                                 _ServiceUtil.getCelticEncrypted( t.Field<object>("ACCOUNT_NBR").ToString() + " # "
                                                                                 + t.Field<object>("FL_NBR").ToString() + " # "
                                                                                 + t.Field<object>("FL_EXP_CCYY").ToString()+ " # "
                                                                                 + t.Field<object>("FL_EXP_MM").ToString())                                
                                             });
            }

            // sEcho is echoed back unchanged and both totals carry the query's count.
            // IsToDisplayWarning is true once that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = iTotalRecords,
                iTotalRecords = iTotalRecords,
                aaData = data,
                IsToDisplayWarning = (iTotalRecords > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                OldAccountNbr = accountNbr,
                AccStatusDesc = AccStatus.ChangeToProperCaseForSpecialWords()
            });
        }
        #endregion

        #region GetIFTASummaryWidgetDets

        /// <summary>
        /// Same flow as the IRP widget, but for IFTA licences, with a default sort on FL_EXP_CCYY
        /// and five string cells per row.
        /// </summary>
        public ActionResult GetIFTASummaryWidgetDets(JQueryDataTableParamModel param)
        {
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);

            bool srvcProviderF = Request.Form["AppType"].ToString().ConvertToBool();

            int srvcProviderCan = webContext.SrvcProviderCan;

            DataSet iftaSummaryDs = null;
            int iTotalRecords = -1;

            //Sorting
            string sortColumnName = string.Empty;
            SortDirection direction;

            // Sortable columns, in the same order as the first four cells built below; the
            // encrypted last cell has no sort entry.
            string[] columnNames = { "FL_NBR", "FL_EXP_CCYY", "FL_DBA_NAME", "FL_STATUS_DESC"};

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortColumnName, out direction);

            if (sortColumnName.isBlank())
            {
                sortColumnName = "FL_EXP_CCYY";
            }

            int pageNo = param.iDisplayStart / UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt() + 1;
            int pageSize = UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt();

            iftaSummaryDs = _dashboardQueryService.getIFTASummaryInfo(accountNo, srvcProviderCan, pageNo,
                                                                        sortColumnName, direction, pageSize, ref iTotalRecords);

            object data = new object();
            string accountNbr = string.Empty;
            string AccStatus = string.Empty;
            if (iftaSummaryDs != null)
            {
                if (iftaSummaryDs.Tables[0].Rows.Count >0)
                {
                    accountNbr = (iftaSummaryDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("OLD_ACCOUNT_NBR") ?? "0").ToString();

                    AccStatus = (iftaSummaryDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("ACC_STATUS_DESC") ?? string.Empty).ToString();
                }
                // Rows become string arrays: licence number via leftPad(3,'0'), expiry year, DBA
                // name, status, and a key. The key is CAN, FL_NBR and FL_EXP_CCYY joined with " #
                // " and passed to getCelticEncrypted; unlike IRP, no month is included.
                data = iftaSummaryDs.Tables[0].AsEnumerable()

                                             .Select(t => new string[]
                                             {
                                                 (t.Field<object>("FL_NBR") ?? string.Empty).ToString().leftPad(3,'0'),
                                                 t.Field<object>("FL_EXP_CCYY").ToString(),
                                                 t.Field<object>("FL_DBA_NAME").ToString(),
                                                 t.Field<object>("FL_STATUS_DESC").ToString().ChangeToProperCaseForSpecialWords(),
                                                 _ServiceUtil.getCelticEncrypted(t.Field<object>("CAN").ToString() + " # "
                                                                                 + t.Field<object>("FL_NBR").ToString() + " # "
                                                                                 + t.Field<object>("FL_EXP_CCYY").ToString())
                                                                   
                                             });
            }
         

            // Same response shape as the IRP widget.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = iTotalRecords,
                iTotalRecords = iTotalRecords,
                aaData = data,
                IsToDisplayWarning = (iTotalRecords > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                OldAccountNbr = accountNbr,
                AccStatusDesc = AccStatus.ChangeToProperCaseForSpecialWords()
            });
        }
        #endregion

        #region GetFuelTaxSummaryWidgetDets

        /// <summary>
        /// Returns fuel tax locations for the account; only a request without a service provider
        /// CAN queries anything.
        /// </summary>
        public ActionResult GetFuelTaxSummaryWidgetDets(JQueryDataTableParamModel param)
        {
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);            

            DataSet fuelTaxSummaryDs = null;
            int iTotalRecords = -1;
            
            //Sorting
            string sortColumnName = string.Empty;
            SortDirection direction;

            string[] columnNames = { "LOC_NBR", "FL_DBA_NAME", "LOC_STATUS_DESC", "FUEL_TYPE" };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortColumnName, out direction);

            if (sortColumnName.isBlank())
            {
                sortColumnName = "LOC_NBR";
            }

            int pageNo = param.iDisplayStart / UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt() + 1;
            int pageSize = UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt();

            // With a service provider in context the query is skipped. The response then carries
            // iTotalRecords -1, an empty aaData object and empty account fields.
            if (webContext.SrvcProviderCan == 0)
                fuelTaxSummaryDs = _dashboardQueryService.getFuelTaxSummaryInfo(accountNo, pageNo,
                                                                            sortColumnName, direction,
                                                                            pageSize, ref iTotalRecords);

            object data = new object();
            string accountNbr = string.Empty;
            string AccStatus = string.Empty;
            // Repeats the gate above; a DataSet only exists when that gate passed.
            if (fuelTaxSummaryDs != null && webContext.SrvcProviderCan == 0)
            {
                if (fuelTaxSummaryDs.Tables[0].Rows.Count > 0)
                {
                    // A non-empty result always reports "0" as the old account number; only the
                    // status is read from the first row.
                    accountNbr = "0";
                    AccStatus = (fuelTaxSummaryDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("ACC_STATUS_DESC") ?? string.Empty).ToString();
                }
                // Each row gives the location number via leftPad(3,'0'), the location DBA name,
                // the status text and the raw FUEL_TYPE value.
                data = fuelTaxSummaryDs.Tables[0].AsEnumerable()

                                             .Select(t => new object[]
                                             {
                                                 (t.Field<object>("LOC_NBR") ?? string.Empty).ToString().leftPad(3,'0'),
                                                 t.Field<object>("LOC_DBA_NAME").ToString(),
                                                 t.Field<object>("LOC_STATUS_DESC").ToString().ChangeToProperCaseForSpecialWords(),
                                                 t.Field<object>("FUEL_TYPE")
                                             });
            }

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = iTotalRecords,
                iTotalRecords = iTotalRecords,
                aaData = data,
                IsToDisplayWarning = (iTotalRecords > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                OldAccountNbr = accountNbr,
                AccStatusDesc = AccStatus.ChangeToProperCaseForSpecialWords()
            });
        }
        #endregion

        #region PermitSummaryWidget
        /// <summary>
        /// Returns account status, DBA name and, when allowed, insurance details for the permit
        /// widget. Inputs arrive as action parameters rather than form fields, and the response has
        /// no paging envelope.
        /// </summary>
        public ActionResult GetPermitSummaryWidgetDets(string accountNbr
                                                      , string serviceProviderF)

        {
            // A blank account number becomes 0.
            int accountNo = accountNbr.isBlank() ? 0 : Convert.ToInt32(accountNbr);

            bool srvcProviderF = serviceProviderF.ConvertToBool();

            int srvcProviderCan = webContext.SrvcProviderCan;

            DataSet PermitSummaryInfoDs = null;
            int iTotalRecords = -1;
            PermitInsuranceVo permitInsurance = null;

            // The sort column is fixed. Only the direction comes from sSortDir_0: asc or null
            // means ascending, anything else descending.
            string sortColumnName = "ACC_STATUS_DESC";
            int sortColIndex = ((string)Request.Form["iSortCol_0"]).ConvertToInt();
            string sortDirection = Request.Form["sSortDir_0"].ToString();
            SortDirection direction;
            if (sortDirection == "asc" || sortDirection == null)
            {
                direction = SortDirection.Ascending;
            }
            else
            {
                direction = SortDirection.Descending;
            }

            // Page 1 with size 1 asks the summary query for just the first row, which is all this
            // widget reads.
            int pageNo = 1;
            int pageSize = 1;
            bool hasAccessPermit = false;
            // Permit access is looked up only for an external service provider; internal users and
            // requests without a provider keep hasAccessPermit false.
            if (webContext.SrvcProviderCan > 0 && !webContext.IsInternal)
            {
                hasAccessPermit = _dashboardQueryService.serviceProviderHasAccessPermit(webContext.SrvcProviderCan, accountNo);
            }

            // Insurance loads only when the permit application is present and the caller is either
            // not a service provider, internal, or an external provider with permit access to this
            // account.
            if (Constants.IsPermitAppPresent && (webContext.SrvcProviderCan == 0 || webContext.IsInternal ||
                (webContext.SrvcProviderCan > 0 && !webContext.IsInternal && hasAccessPermit)))
            {
                PermitSummaryInfoDs = _dashboardQueryService.getPermitInsuranceDets(((int?)accountNo).ConvertToInt());
                if (PermitSummaryInfoDs != null && PermitSummaryInfoDs.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is read. Null columns fall back to empty text,
                    // DateTime.MinValue for the expiry date and 0.00 for the combined liability
                    // before formatting.
                    var firstRow = PermitSummaryInfoDs.Tables[0].AsEnumerable().FirstOrDefault();
                    if (firstRow != null)
                    {
                        permitInsurance = new PermitInsuranceVo();
                        permitInsurance.InsCompanyName = (firstRow.Field<object>("INS_COMPANY_NAME") ?? string.Empty).ToString();
                        permitInsurance.InsExpDt = (firstRow.Field<object>("INS_EXP_DT") ?? DateTime.MinValue).ConvertToDateTime().DateToString();
                        permitInsurance.InsPolicyNbr = (firstRow.Field<object>("INS_POLICY_NBR") ?? string.Empty).ToString();
                        permitInsurance.CombLiability = Convert.ToDecimal(firstRow.Field<object>("COMB_LIABILITY") ?? 0.00m).amtToString(true);
                    }
                   
                }
            }

            // Clear empties the insurance rows before the variable is pointed at the summary
            // DataSet. The summary query below runs whether or not insurance was loaded.
            if (PermitSummaryInfoDs != null)
            {
                PermitSummaryInfoDs.Clear();
            }

            PermitSummaryInfoDs = _dashboardQueryService.getPermitSummaryInfo(accountNo, srvcProviderCan, pageNo,
                                                                        sortColumnName, direction,
                                                                        pageSize, ref iTotalRecords);

            object data = new object();
            string accountNbrStr = string.Empty;
            string AccStatus = string.Empty;
            string dbaName = string.Empty;
            if (PermitSummaryInfoDs != null)
            {
                // As with fuel tax, a non-empty result reports the old account number as "0";
                // status and DBA name come from the single returned row.
                if (PermitSummaryInfoDs.Tables[0].Rows.Count > 0)
                {
                    accountNbrStr = "0";
                    AccStatus = (PermitSummaryInfoDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("ACC_STATUS_DESC") ?? string.Empty).ToString();
                    dbaName = (PermitSummaryInfoDs.Tables[0].AsEnumerable().FirstOrDefault()
                            .Field<object>("DBA_NAME") ?? string.Empty).ToString();
                }
            }
            // PermitInsurance is null whenever insurance was not loaded.
            return Json(new
            {
                OldAccountNbr = accountNbrStr,
                AccStatusDesc = AccStatus.ChangeToProperCaseForSpecialWords(),
                DbaName = dbaName,
                PermitInsurance = permitInsurance
            });
        }
        #endregion

        #region GetDelinquentReturnWidgetDets

        /// <summary>
        /// Lists delinquent IFTA returns for the account and turns fuel type and quarter status
        /// codes into "code - description" text.
        /// </summary>
        public ActionResult GetDelinquentReturnWidgetDets(JQueryDataTableParamModel param)
        {
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            
            DataSet delRtnSummaryDs = null;
            int iTotalRecords = -1;
            
            //Sorting
            string sortColumnName = string.Empty;
            SortDirection direction;

            // Sortable columns, in the same order as the cells built below; with no usable sort,
            // rows sort by RETURN_YEAR.
            string[] columnNames = { "FL_NBR", "RETURN_YEAR", "RETURN_QTR", "FUEL_TYPE", "QTR_STATUS" };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortColumnName, out direction);

            if (sortColumnName.isBlank())
            {
                sortColumnName = "RETURN_YEAR";
            }

            int pageNo = param.iDisplayStart / UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt() + 1;
            int pageSize = UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt();

            // This query receives the service provider CAN itself rather than being skipped for
            // providers.
            delRtnSummaryDs = _dashboardQueryService.getIFTADelinquentInfo(accountNo, pageNo,
                                                                        sortColumnName, direction,
                                                                        pageSize, ref iTotalRecords, webContext.SrvcProviderCan);
            // Fuel types are described from the IFFUEL code table and quarter statuses from a
            // fixed constant map. Both are read with the dictionary indexer, so a code missing
            // from either map throws KeyNotFoundException instead of showing blank.
            Dictionary<string, string> FuelType = _CodeTableQueryService.getAllCodeTable("IFFUEL", webContext.UserLanguagePref);
            Dictionary<string, string> NonFilesPayerStatus = IFTAConstants.NonFilerNonPayerBatchProcessTypes;

            object data = new object();
            if (delRtnSummaryDs !=null)
            data = delRtnSummaryDs.Tables[0].AsEnumerable()
                                         .Select(t => new string[]
                                         {
                                             Convert.ToInt16(t.Field<object>("FL_NBR")).ToString("000"),
                                             t.Field<object>("RETURN_YEAR").ToString(),
                                             t.Field<object>("RETURN_QTR").ToString(),
                                             t.Field<object>("FUEL_TYPE").ToString() +" - " +  FuelType[t.Field<object>("FUEL_TYPE").ToString()],
                                             t.Field<object>("QTR_STATUS").ToString() +" - " +   NonFilesPayerStatus[t.Field<object>("QTR_STATUS").ToString()]
                                         });

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = iTotalRecords,
                iTotalRecords = iTotalRecords,
                aaData = data,
                IsToDisplayWarning = (iTotalRecords > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
        #endregion

        #region GetFuelTaxDelinquentReturnWidgetDets

        /// <summary>
        /// Returns delinquent fuel tax returns as raw year, quarter, fuel type and status values,
        /// with no code lookups.
        /// </summary>
        public ActionResult GetFuelTaxDelinquentReturnWidgetDets(JQueryDataTableParamModel param)
        {
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);

            DataSet delRtnSummaryDs = null;
            int iTotalRecords = -1;

            //Sorting
            string sortColumnName = "RETURN_YEAR";
            int sortColIndex = ((string)Request.Form["iSortCol_0"]).ConvertToInt();
            string sortDirection = Request.Form["sSortDir_0"].ToString();
            SortDirection direction;
            if (sortDirection == "asc" || sortDirection == null)
            {
                direction = SortDirection.Ascending;
            }
            else
            {
                direction = SortDirection.Descending;
            }

            // Same one-based paging as the other grids: iDisplayStart 20 with a block size of 10
            // gives page 3.
            int pageNo = param.iDisplayStart / UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt() + 1;
            int pageSize = UtilSettings.DASHBOARD_BLOCK_SIZE.ConvertToInt();

            // Queried only when no service provider is in context; otherwise the response reports
            // -1 records and an empty aaData object.
            if (webContext.SrvcProviderCan == 0)
            delRtnSummaryDs = _dashboardQueryService.getFTAXDelinquentInfo(accountNo, pageNo,
                                                                       sortColumnName,
                                                                       direction,
                                                                       pageSize,
                                                                       ref iTotalRecords);


            object data = new object();
            if (delRtnSummaryDs != null)
                data = delRtnSummaryDs.Tables[0].AsEnumerable().Select(t => new string[]
                                                                                {

                                                                                t.Field<object>("RETURN_YEAR").ToString(),
                                                                                t.Field<object>("RETURN_QTR").ToString(),
                                                                                t.Field<object>("FUEL_TYPE").ToString(),
                                                                                t.Field<object>("QTR_STATUS").ToString()                                                                                

                                                                                });

            // No account number or status fields here, only the DataTables envelope and the
            // warning flag.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = iTotalRecords,
                iTotalRecords = iTotalRecords,
                aaData = data,
                IsToDisplayWarning = (iTotalRecords > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
        #endregion
    }
}
