/*
 * Drives the cash drawer reconcile, inquiry and deposit pages, plus the transaction report, the
 * cheque details report and the vehicle Excel export. Each Handle method binds the posted form
 * into a fresh view model, switches on form_button_Name, and then calls a query or command service
 * or rebuilds a page. A request that is not a postback falls back to a starting page. The
 * reconcile and new-deposit flows go from an entry page to a confirmation page and then save,
 * validating again on save, because only posted fields carry state between the pages.
 * webContext.IrpFunction is shared across requests: the inquiry, deposit and adjust paths set it,
 * and the confirmation handlers read it to choose between reconcile and adjustment, or between
 * deposit and adjust/discard.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;
using Constants = Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The cash drawer handlers ProcessRequest dispatches to for reconciling, inquiring and depositing drawers, the
    /// drawer's transaction report, its cheque details and the vehicle detail export. A grid row is picked through
    /// grid_argument, its values joined by '#'.
    /// </summary>
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// These are the values compared with or written to webContext.IrpFunction. That value
        /// outlives the request, so a handler that sets it changes how later confirmation pages
        /// save (reconcile versus adjustment, deposit versus adjust/discard) until another handler
        /// sets it again.
        /// </summary>
        private const string ReconcileInquiryFunction = "CASH_DR_RECONCILE_INQUIRY";
        private const string ReconcileAdjustmentFunction = "RECONCILE_ADJUSTMENT";
        private const string InquiryFunction = "CASH_DR_INQUIRY";
        private const string DepositFunction = "CASH_DR_DEPOSIT";
        private const string AdjustDiscardDepositFunction = "ADJUST_DISCARD_DEPOSIT";

        #region Reconcile CashDrawer
        /// <summary>
        /// The drawers of the location waiting to be reconciled (held ones; the adjustment function lists the
        /// reconciled ones still to be deposited). Select opens the chosen drawer's reconciliation.
        /// </summary>
        [NonAction]
        private ActionResult HandleReconcileCashDrawerSearch(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileCashDrawerSearch()");
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            // TryUpdateModelAsync is blocked on with Wait(). The binding only fills the model, and
            // form_button_Name, read below, decides the action.
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Select:
                    case Buttons.btnSelect:
                        // Splitting an empty string still yields one element, so args[0] always
                        // exists. The reconcile id is the second field when present, else 0. For
                        // "57#12" the drawer is 57 and the reconciliation is 12.
                        string[] args = (model.grid_argument ?? string.Empty).Split('#');
                        // false opens the editable reconcile page rather than the read-only
                        // inquiry view.
                        result = ReconcileCashDrawer(StringUtil.ConvertToInt(args[0]), args.Length > 1 ? StringUtil.ConvertToInt(args[1]) : 0, false);
                        break;
                    case Buttons.Btn_Refresh:
                        result = ReconcileCashDrawerSearch();
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = ReconcileCashDrawerSearch();
            }
            logger.info("Exiting HandleReconcileCashDrawerSearch()");
            return result;
        }

        [NonAction]
        private ActionResult ReconcileCashDrawerSearch()
        {
            // ModelState is cleared so values and errors bound from the posted form do not
            // override the freshly read list in the view.
            ModelState.Clear();
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            model.hfLocId = webContext.LocId;
            // The drawers come for the context location with the status code "H" and the current
            // IrpFunction, which the service also receives. A null answer becomes an empty list,
            // so the grid renders empty rather than failing.
            model.ReconcileCashDrawerVOList = _cashDrawerQueryService.cashDrawersToReconcile(webContext.LocId, "H", webContext.IrpFunction,
                webContext.ToSessionContext()) ?? new List<ReconcileCashDrawerVO>();
            return View(DisplayPage.ReconcileCashDrawerSearch.ToString(), model);
        }

        /// <summary>
        /// The reconcile page: per pay type what the system took beside what the user counts, the bills counted,
        /// the closing float and the comments. Proceed checks it; the confirmation page follows.
        /// </summary>
        [NonAction]
        private ActionResult HandleReconcileCashDrawer(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileCashDrawer()");
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        // The query service validates the posted counts. The errors go into
                        // ModelState first so that the reconcile page, shown again when any exist,
                        // can mark them.
                        AppErrors appErrors = validateReconcile(model);
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        // extractErrors returning null is the test for "no errors" throughout this
                        // file. Without errors the same posted model is rendered as the
                        // confirmation page, so every value the save needs must be posted back
                        // from there.
                        result = Constants.AppUtil.extractErrors(appErrors) != null
                            ? View(DisplayPage.ReconcileCashDrawer.ToString(), model)
                            : View(DisplayPage.ReconcileCashDrawerView.ToString(), model);
                        break;
                    case Buttons.btnCheckDetails:
                        // The setter lambda stores the report path on this model, since
                        // CheckDetails only knows the model as BaseViewModel.
                        result = CheckDetails(StringUtil.ConvertToInt(model.CashDrawerId), model, DisplayPage.ReconcileCashDrawer.ToString(),
                            path => model.hfCheckDetailFilePath = path);
                        break;
                    case Buttons.btnBack:
                    case Buttons.Btn_Refresh:
                        result = ReconcileCashDrawerSearch();
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = ReconcileCashDrawerSearch();
            }
            logger.info("Exiting HandleReconcileCashDrawer()");
            return result;
        }

        /// <summary>
        /// Proceed on the confirmation page reconciles the drawer (and closes it when asked) with the counts; Back
        /// returns to the reconcile page with what was entered.
        /// </summary>
        [NonAction]
        private ActionResult HandleReconcileCashDrawerView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileCashDrawerView()");
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        // The confirmation page's posted values are validated again before saving,
                        // because they come back from the browser rather than from the request
                        // that was validated.
                        AppErrors appErrors = validateReconcile(model);
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            // getCommentList turns the page's comment rows into the DTOs the
                            // command service takes. If no comment section was posted, the list is
                            // empty.
                            List<CommentDtoVO> comments = model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>();
                            // CAD rows come first, then USD. Each row's currency is stamped by
                            // reconPayTypes from the list the row came from, not from the posted
                            // row.
                            List<MvCdReconPayTypeVo> counted = reconPayTypes(model.ReconcileCashDrVoListCAD, "CAD").Concat(reconPayTypes(model.ReconcileCashDrVoList, "USD")).ToList();
                            // The adjustment function replaces the figures of a drawer already reconciled (its status stays).
                            appErrors.addAppErrors(StringUtil.equalsIgnoreCase(webContext.IrpFunction, ReconcileAdjustmentFunction)
                                ? _cashDrawerCommandService.reconcileAdjustCashDrawer(StringUtil.ConvertToInt(model.CashDrawerId), model.ReconId,
                                    model.denominationCAD.ToVOs() ?? new List<DenominationVo>(), model.denomination.ToVOs() ?? new List<DenominationVo>(),
                                    counted, comments, model.BankCode, webContext.ToSessionContext())
                                : _cashDrawerCommandService.reconcileCashDrawer(StringUtil.ConvertToInt(model.CashDrawerId), model.ReconId,
                                    model.CloseCashDrawerFlag, model.ClosingFloatCAD ?? 0m, model.ClosingFloat ?? 0m, counted,
                                    false, string.Empty, model.denominationCAD.ToVOs() ?? new List<DenominationVo>(),
                                    model.denomination.ToVOs() ?? new List<DenominationVo>(), comments, webContext.ToSessionContext(), model.BankCode));
                        }
                        // Validation errors and errors returned by the command service land in the
                        // same appErrors, so either one keeps the user on the confirmation page
                        // with what was entered.
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            result = View(DisplayPage.ReconcileCashDrawerView.ToString(), model);
                        }
                        else
                        {
                            // ReconcileCashDrawerSearch clears ModelState, so the messages are set
                            // after it. In the other order they would be wiped before the list
                            // page renders.
                            result = ReconcileCashDrawerSearch();
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                        break;
                    case Buttons.btnBack:
                        // Clearing ModelState lets the reconcile page render the posted values as
                        // bound, without errors left over from this request.
                        ModelState.Clear();
                        result = View(DisplayPage.ReconcileCashDrawer.ToString(), model);
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = ReconcileCashDrawerSearch();
            }
            logger.info("Exiting HandleReconcileCashDrawerView()");
            return result;
        }

        /// <summary>
        /// A drawer's reconciliation as the service gives it: its float, what it took per pay type (USD and CAD), the
        /// bills counted and the comments kept. An inquiry shows it read-only.
        /// </summary>
        [NonAction]
        private ActionResult ReconcileCashDrawer(int cashDrId, int reconId, bool isInquiry)
        {
            ModelState.Clear();
            // Each pay type from initializePayTypes is copied into an empty reconcile row that
            // carries only its code, description, currency and order. The service receives these
            // rows and returns its own list under the reconcile pay type key.
            List<MvCdReconPayTypeVo> payTypes = initializePayTypes().Select(a => new MvCdReconPayTypeVo
            {
                PayType = a.PayType,
                PayTypeDesc = a.PayTypeDesc,
                CurrencyType = a.CurrencyType,
                Priority_Order = a.Priority_Order,
            }).ToList();
            // The map is read by string keys the service writes. Each list key falls back to an
            // empty list when it is missing.
            CelticMap map = _cashDrawerQueryService.getReconcileDetailsMap(cashDrId, reconId, payTypes, webContext.ToSessionContext());
            ReconcileCashDrawerVO reconciled = (ReconcileCashDrawerVO)map.get("RECONCILE_CASH_DRAWER_VO");
            MvCashDrDto mvCashDrDto = (MvCashDrDto)map.get("MV_CASH_DR");
            // payTypes is replaced by the service's list. If the service returns none under that
            // key, both grids are empty.
            payTypes = (List<MvCdReconPayTypeVo>)map.get(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO) ?? new List<MvCdReconPayTypeVo>();
            CdLocationDto location = _CdLocationQueryService.getCdLocationDto(reconciled.LocId);

            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            model.IsReconEnquiry = isInquiry;
            model.CashDrawerId = reconciled.CashDrId.ToString();
            model.ReconId = reconciled.ReconcileId;
            model.CashDrawerUserId = reconciled.UserId;
            model.BusDt = reconciled.ReconDt;
            model.hfLocId = reconciled.LocId;
            // Without a location record the page shows the raw location id instead of a name.
            // DenFlag is true only when a location is found and its DenLog is "Y", case ignored.
            model.ServiseLoc = location != null ? location.LocName : reconciled.LocId;
            model.DenFlag = location != null && StringUtil.equalsIgnoreCase(location.DenLog, "Y");
            // Model fields without a suffix take the VO's Usd members, and the fields with a CAD
            // suffix take the VO's unsuffixed amounts.
            model.InitialFloat = reconciled.StartFlAmtUsd;
            model.InitialFloatCAD = reconciled.StartFlAmt;
            model.CurrentBal = reconciled.PayRecAmtUsd;
            model.CurrentBalCAD = reconciled.PayRecAmt;
            model.ClosingFloat = reconciled.EndFlAmtUsd;
            model.ClosingFloatCAD = reconciled.EndFlAmt;
            model.BankCode = mvCashDrDto != null ? mvCashDrDto.BankCd : null;
            // One service list is split into the USD and CAD grids by isCad, and each row is
            // converted by toReconcileAmt. On post, reconPayTypes rebuilds the service rows from
            // these two grids.
            model.ReconcileCashDrVoList = payTypes.Where(a => !isCad(a)).Select(toReconcileAmt).ToList();
            model.ReconcileCashDrVoListCAD = payTypes.Where(a => isCad(a)).Select(toReconcileAmt).ToList();
            // Bill counts are stored per currency under separate keys and converted to view models
            // with ToVMs. A missing key gives an empty bill grid.
            model.denomination = ((List<DenominationVo>)map.get("DENOMINATIONS_USD") ?? new List<DenominationVo>()).ToVMs();
            model.denominationCAD = ((List<DenominationVo>)map.get("DENOMINATIONS_CAD") ?? new List<DenominationVo>()).ToVMs();
            // CommentsVM is created with index "1" and an empty list, then its list is replaced by
            // what SetCommentList builds from the service's COMMENT_LIST entry.
            model.CommentsVM1 = new CommentsVM { index = "1", CommentList = new List<CommentsModel>() };
            model.CommentsVM1.CommentList = model.CommentsVM1.SetCommentList((List<CommentDtoVO>)map.get("COMMENT_LIST") ?? new List<CommentDtoVO>());
            return View((isInquiry ? DisplayPage.ReconcileInquiryView : DisplayPage.ReconcileCashDrawer).ToString(), model);
        }

        /// <summary>The service's reconcile rules (close flag, closing floats, counted pay types by currency).</summary>
        private AppErrors validateReconcile(CashDrawerReconcileVM model)
        {
            // Both currencies are passed separately here, unlike the save, which joins them into
            // one list. Null closing floats count as zero.
            return _cashDrawerQueryService.validateReconcilation(StringUtil.ConvertToInt(model.CashDrawerId), model.ReconId, model.CloseCashDrawerFlag,
                model.ClosingFloatCAD ?? 0m, model.ClosingFloat ?? 0m, reconPayTypes(model.ReconcileCashDrVoListCAD, "CAD"),
                reconPayTypes(model.ReconcileCashDrVoList, "USD"), webContext.ToSessionContext());
        }

        private static ReconcileCashDrAmtVo toReconcileAmt(MvCdReconPayTypeVo payType)
        {
            // Maps the service's amounts to grid columns: TotSysAmt to the system total,
            // UserAmount to the user's count, Amt to the corrected total and AdjAmt to the
            // difference. reconPayTypes maps them back.
            return new ReconcileCashDrAmtVo
            {
                PayType = payType.PayType,
                PayTypeDesc = payType.PayTypeDesc,
                Priority_Order = payType.Priority_Order,
                SystemTotal = payType.TotSysAmt,
                UserTotal = payType.UserAmount,
                CorrectTotal = payType.Amt,
                Difference = payType.AdjAmt,
                ReasonCode = payType.AdjReason,
            };
        }

        /// <summary>The pay types as counted on the page: the corrected count where given, else the user's count.</summary>
        private static List<MvCdReconPayTypeVo> reconPayTypes(List<ReconcileCashDrAmtVo> rows, string currencyType)
        {
            // A null grid, meaning nothing was posted for that currency, gives an empty list.
            return (rows ?? new List<ReconcileCashDrAmtVo>()).Select(a =>
            {
                // The corrected total wins when one is entered. With a system total of 100 and a
                // user count of 90, no correction gives Amt 90 and AdjAmt 10. A correction of 95
                // gives Amt 95 and AdjAmt 5.
                decimal counted = a.CorrectTotal ?? a.UserTotal;
                // The difference is recomputed from the system total and the count rather than
                // taken from the posted Difference column, so it is negative when more was counted
                // than the system took.
                return new MvCdReconPayTypeVo
                {
                    PayType = a.PayType,
                    PayTypeDesc = a.PayTypeDesc,
                    CurrencyType = currencyType,
                    TotSysAmt = a.SystemTotal,
                    UserAmount = a.UserTotal,
                    Amt = counted,
                    AdjAmt = a.SystemTotal - counted,
                    AdjReason = a.ReasonCode,
                };
            }).ToList();
        }
        #endregion

        #region Cash drawer inquiry
        /// <summary>
        /// The inquiry search (user, business dates, status); the grid reads getCashDrawerListForInquiry. Select opens
        /// the chosen drawer.
        /// </summary>
        [NonAction]
        private ActionResult HandleCashDrawerInquiry(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleCashDrawerInquiry()");
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            TryUpdateModelAsync(model).Wait();
            // fillDropdown runs before the switch so every page rendered from this model, error
            // pages included, has its lists. It also defaults hfLocId to the context location when
            // the form sent none.
            fillDropdown(model);
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Btn_Search:
                        // Only the criteria are checked here; the grid rows come from
                        // getCashDrawerListForInquiry. isDisplayGrid is set only when the criteria
                        // pass.
                        AppErrors appErrors = _cashDrawerQueryService.validateInquirySearch(model.CashDrawerUserId,
                            StringUtil.ConvertToDateTime(model.BusDtFrom), StringUtil.ConvertToDateTime(model.BusDtTo), model.Status);
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        model.isDisplayGrid = Constants.AppUtil.extractErrors(appErrors) == null;
                        result = View(DisplayPage.CashDrawerInquiry.ToString(), model);
                        break;
                    case Buttons.Select:
                    case Buttons.btnSelect:
                        // The inquiry grid's Select writes the drawer id as its argument, which is
                        // the last column of getCashDrawerListForInquiry's rows.
                        string[] args = (model.grid_argument ?? string.Empty).Split('#');
                        result = CashDrawerInquiryView(StringUtil.ConvertToInt(args[0]), model);
                        break;
                    case Buttons.Btn_Refresh:
                        result = CashDrawerInquiry();
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = CashDrawerInquiry();
            }
            logger.info("Exiting HandleCashDrawerInquiry()");
            return result;
        }

        [NonAction]
        private ActionResult CashDrawerInquiry()
        {
            ModelState.Clear();
            // A fresh model is used, so the search page opens with no criteria and only the
            // location defaulted from the context.
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            model.hfLocId = webContext.LocId;
            fillDropdown(model);
            return View(DisplayPage.CashDrawerInquiry.ToString(), model);
        }

        /// <summary>The users, statuses and locations of the inquiry search.</summary>
        private void fillDropdown(CashDrawerInquiryVM model)
        {
            if (StringUtil.isBlank(model.hfLocId))
            {
                model.hfLocId = webContext.LocId;
            }
            // The blank first entry lets the search run without a user. The users listed are those
            // the service gives for the selected location, which may differ from the context
            // location.
            model.UserList = new List<SelectListItem> { new SelectListItem { Text = "", Value = "" } };
            model.UserList.AddRange((_cashDrawerQueryService.getMvUserDtoList(model.hfLocId) ?? new List<MvUserDto>())
                .Select(a => new SelectListItem { Text = a.UserId, Value = a.UserId }));
            // The DRSTAT code table is read in the user's preferred language and passed to
            // getSelectListItemsWithCode with true.
            model.StatusList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DRSTAT", webContext.UserLanguagePref), true).ToSelectListItems();
            // Locations are those tied to the signed-in user. The one matching hfLocId is
            // preselected, and none is preselected when hfLocId is not among them.
            model.LocationList = (_CdLocationQueryService.getCdLocationGivenUserId(webContext.UserId) ?? new List<CdLocationDto>())
                .Select(a => new SelectListItem { Text = a.LocName, Value = a.LocId, Selected = a.LocId == model.hfLocId }).ToList();
        }

        /// <summary>
        /// The inquiry grid: the location's drawers of the user, business dates and status asked, a page at a time.
        /// Each row is drawer id, user, business date, status, location, float and closing float, then the
        /// grid_argument of its Select (drawer id).
        /// </summary>
        public ActionResult getCashDrawerListForInquiry(JQueryDataTableParamModel param)
        {
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            TryUpdateModelAsync(model).Wait();
            // The search criteria are bound from this request the same way as on the page. A blank
            // location falls back to the context location.
            string locId = StringUtil.isBlank(model.hfLocId) ? webContext.LocId : model.hfLocId;
            // -1 stands until the service sets the count through ref, and that count is the total
            // number of matching rows, which becomes iTotalRecords.
            int totalRowsReturned = -1;
            // The grid sends a row offset, but the service takes a 1-based block number. With a
            // block size of 50, offset 0 gives block 1 and offset 100 gives block 3. An offset
            // that is not a multiple of the block size falls into the block that contains it.
            int nextBlockStartRec = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            string sortcol; SortDirection sortdir;
            // The three names are the database columns for the grid's sortable columns. When no
            // sort column comes back, CASH_DR_ID is used.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, new string[] { "USER_ID", "BUS_DT", "DR_STAT" }, out sortcol, out sortdir);
            if (StringUtil.isBlank(sortcol))
            {
                sortcol = "CASH_DR_ID";
            }
            DataSet ds = _cashDrawerQueryService.searchByUserIdDrDtLocId(model.CashDrawerUserId, StringUtil.ConvertToDateTime(model.BusDtFrom),
                StringUtil.ConvertToDateTime(model.BusDtTo), locId, model.Status, nextBlockStartRec, sortcol, sortdir,
                StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref totalRowsReturned);
            // The column order here must match the grid's columns in the view. The drawer id is
            // repeated at the end as the row's Select argument.
            var result = ds.Tables[0].AsEnumerable().Select(t => new object[] {
                Convert.ToString(t["CASH_DR_ID"]),
                Convert.ToString(t["USER_ID"]),
                StringUtil.DateToString(StringUtil.ConvertToDateTime(t["BUS_DT"])),
                Convert.ToString(t["DR_STAT"]),
                Convert.ToString(t["LOC_NAME"]),
                StringUtil.amtToString(StringUtil.ConvertToDecimal(t["START_FL_AMT_USD"])),
                StringUtil.amtToString(StringUtil.ConvertToDecimal(t["END_FL_AMT_USD"])),
                Convert.ToString(t["CASH_DR_ID"]),
            });
            // sEcho is returned unchanged so the client can match the reply to its request.
            // isServerSide is true only when the total exceeds the CLIENT_SIDE_MAX_RECORDS
            // setting.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRowsReturned,
                iTotalDisplayRecords = totalRowsReturned,
                aaData = result,
                isServerSide = totalRowsReturned > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }

        /// <summary>
        /// One drawer as the inquiry shows it: float, balance, withdrawals and per pay type what it took; a drawer
        /// reconciled or closed shows its reconciliations (Select opens one).
        /// </summary>
        [NonAction]
        private ActionResult CashDrawerInquiryView(int cashDrId, CashDrawerInquiryVM search)
        {
            ModelState.Clear();
            // The drawer is read first to get the user and location that the init map call needs.
            // When it is missing, only the search criteria are filled.
            MvCashDrDto drawer = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrId);
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            // The search criteria ride along on the drawer page so Back can rebuild the search.
            // InqStatus keeps the searched status, because Status below is overwritten with the
            // drawer's own.
            model.InqStatus = search.Status;
            model.BusDtFrom = search.BusDtFrom;
            model.BusDtTo = search.BusDtTo;
            model.CashDrawerUserId = search.CashDrawerUserId;
            model.hfLocId = search.hfLocId;
            if (drawer != null)
            {
                // The drawer's user and location, today's date, the inquiry function name, the
                // drawer id and 0 are passed. The map returned holds the drawer, a reconcile
                // record, the location, pay types, amounts and comments under the keys read below.
                CelticMap map = _cashDrawerQueryService.getCashDrawerInitMap(drawer.UserId, drawer.LocId, DateTime.Today, InquiryFunction,
                    cashDrId, 0, initializePayTypes());
                // The map's drawer is preferred, and the one read by id is used when the map has
                // none.
                MvCashDrDto mvCashDrDto = (MvCashDrDto)map.get("MV_CASH_DR") ?? drawer;
                MvCdReconDto recon = (MvCdReconDto)map.get("MV_CD_RECON");
                CdLocationDto location = (CdLocationDto)map.get("CD_LOCATION");
                List<MvCdReconPayTypeDto> payTypes = (List<MvCdReconPayTypeDto>)map.get("MV_CD_RECON_PAY_TYPE") ?? new List<MvCdReconPayTypeDto>();
                model.CashDrawerId = mvCashDrDto.CashDrId.ToString();
                model.BusDt = mvCashDrDto.BusDt;
                model.Status = mvCashDrDto.DrStat;
                model.ServiseLoc = location != null ? location.LocName : mvCashDrDto.LocId;
                model.InitialFloat = mvCashDrDto.StartFlAmtUsd;
                // Each amount is read by the key the service writes, and a null entry converts to
                // 0 with Convert.ToDecimal.
                model.Float = Convert.ToDecimal(map.get("FLAOTAMT_USD"));
                model.FloatCAD = Convert.ToDecimal(map.get("FLAOTAMT_CAD"));
                model.CurrentBal = Convert.ToDecimal(map.get("CURRENTBALANCE_USD"));
                model.CurrentBalCAD = Convert.ToDecimal(map.get("CURRENTBALANCE_CAD"));
                model.Withdrawal = Convert.ToDecimal(map.get("WITH_AMT_USD"));
                model.WithdrawalCAD = Convert.ToDecimal(map.get("WITH_AMT_CAD"));
                // Without a reconcile record ReconId is 0.
                model.ReconId = recon != null ? recon.ReconId : 0;
                // Rows with currency USD, case ignored, go to the first grid. Every other row,
                // including one with a null currency, goes to the CAD grid.
                model.MvCdReconPayTypeList = payTypes.Where(a => StringUtil.equalsIgnoreCase(a.CurrencyType, "USD")).ToList();
                model.MvCdReconPayTypeListForCa = payTypes.Where(a => !StringUtil.equalsIgnoreCase(a.CurrencyType, "USD")).ToList();
                model.CommentsVM1 = new CommentsVM { index = "1", CommentList = new List<CommentsModel>() };
                model.CommentsVM1.CommentList = model.CommentsVM1.SetCommentList((List<CommentDtoVO>)map.get("COMMENT_LIST") ?? new List<CommentDtoVO>());
                // The reconciliations grid is shown only for drawer status "R" or "C", case
                // ignored.
                model.isDisplayGrid = StringUtil.equalsIgnoreCaseOr(mvCashDrDto.DrStat, "R", "C");
            }
            // This also runs when the drawer is missing, so the page still gets its lists.
            fillDropdown(model);
            return View(DisplayPage.CashDrawerInquiryView.ToString(), model);
        }

        /// <summary>
        /// The inquiry's drawer page: Select opens one of its reconciliations, the transaction report shows what it
        /// took, Back returns to the search.
        /// </summary>
        [NonAction]
        private ActionResult HandleCashDrawerInquiryView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleCashDrawerInquiryView()");
            CashDrawerInquiryVM model = new CashDrawerInquiryVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Select:
                    case Buttons.btnSelect:
                        // The function is set before opening, so the reconciliation page and later
                        // requests run under the reconcile inquiry function. That page's Back
                        // handler sets it back to the inquiry function.
                        webContext.IrpFunction = ReconcileInquiryFunction;
                        string[] args = (model.grid_argument ?? string.Empty).Split('#');
                        // The drawer id comes from the page's hidden field and the reconcile id
                        // from the reconciliation grid's argument. true opens the read-only view.
                        result = ReconcileCashDrawer(StringUtil.ConvertToInt(model.CashDrawerId), StringUtil.ConvertToInt(args[0]), true);
                        break;
                    case Buttons.btn_ViewReport:
                        // The drawer page sends its single id to CashDrawerTransReport, which also
                        // accepts several ids joined by '#'.
                        result = CashDrawerTransReport(model.CashDrawerId);
                        break;
                    case Buttons.btnBack:
                        ModelState.Clear();
                        // The search is rebuilt from the criteria the drawer page carried, with
                        // InqStatus restoring the searched status. fromBack and isDisplayGrid are
                        // both set true on the search page's model.
                        CashDrawerInquiryVM search = new CashDrawerInquiryVM
                        {
                            CashDrawerUserId = model.CashDrawerUserId,
                            BusDtFrom = model.BusDtFrom,
                            BusDtTo = model.BusDtTo,
                            Status = model.InqStatus,
                            hfLocId = model.hfLocId,
                            fromBack = true,
                            isDisplayGrid = true,
                        };
                        fillDropdown(search);
                        result = View(DisplayPage.CashDrawerInquiry.ToString(), search);
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = CashDrawerInquiry();
            }
            logger.info("Exiting HandleCashDrawerInquiryView()");
            return result;
        }

        /// <summary>A reconciliation as the inquiry shows it; Back returns to the drawer.</summary>
        [NonAction]
        private ActionResult HandleReconcileInquiryView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileInquiryView()");
            CashDrawerReconcileVM model = new CashDrawerReconcileVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.btnBack:
                        // Restores the inquiry function that HandleCashDrawerInquiryView replaced
                        // when it opened the reconciliation.
                        webContext.IrpFunction = InquiryFunction;
                        // The Inq* fields carry the original search through the reconciliation
                        // page, so the drawer page, and its own Back, still have it.
                        result = CashDrawerInquiryView(StringUtil.ConvertToInt(model.CashDrawerId), new CashDrawerInquiryVM
                        {
                            CashDrawerUserId = model.InqCashDrawerUserId,
                            BusDtFrom = model.InqBusDtFrom,
                            BusDtTo = model.InqBusDtTo,
                            Status = model.InqStatus,
                            hfLocId = model.hfLocId,
                        });
                        break;
                    case Buttons.btnCheckDetails:
                        result = CheckDetails(StringUtil.ConvertToInt(model.CashDrawerId), model, DisplayPage.ReconcileInquiryView.ToString(),
                            path => model.hfCheckDetailFilePath = path);
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = CashDrawerInquiry();
            }
            logger.info("Exiting HandleReconcileInquiryView()");
            return result;
        }
        #endregion

        #region Check details
        /// <summary>Check Details on the hold or maintain page: the drawer's cheque and EFT payments as a report.</summary>
        [NonAction]
        private ActionResult CashDrawerHoldMaintain_CheckDetails(IFormCollection incommingFormCollection, CashDrawerHoldVM model)
        {
            // The hold page passes its own view name and model, and the path is stored on the hold
            // model.
            return CheckDetails(StringUtil.ConvertToInt(model.CashDrawerId), model, DisplayPage.Hold_MaintainCashDrawer.ToString(),
                path => model.hfCheckDetailFilePath = path);
        }

        /// <summary>
        /// The cheque (CAD, USD) and EFT (CAD, USD) payments the drawer took, written as the cheque details report and
        /// opened; the report's path is kept on the page (the hold keeps it with the drawer).
        /// </summary>
        private ActionResult CheckDetails(int cashDrId, BaseViewModel model, string viewName, Action<string> keepPath)
        {
            // The context is captured before ShowOrPrintReport, which receives webContext, and
            // restored after it, so changes that call makes to the context do not persist.
            SessionContext originalContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            // Each section's pay type codes are passed together as one comma-separated list, so a
            // section holds the rows of all its codes.
            List<CheckDetailVO> chequesCad = payTypeDetails(cashDrId, "CICHQ", "CICEF");
            List<CheckDetailVO> chequesUsd = payTypeDetails(cashDrId, "UICHQ", "UICEF");
            List<CheckDetailVO> eftCad = payTypeDetails(cashDrId, "CIEFT");
            List<CheckDetailVO> eftUsd = payTypeDetails(cashDrId, "UIEFT");
            bool recordFound = false;
            // 0 goes in as the fifth argument beside the drawer id, and the report title comes
            // from the resources. recordFound is set through ref by the report call.
            string path = _EntGenerateReport.generateChequeDetailsReport(chequesCad, chequesUsd, eftCad, eftUsd, 0, cashDrId, ref recordFound,
                AppResources.CashDrawerTransationDetail, webContext.ToSessionContext());
            // The report sets recordFound for CAD cheques only; like the deposit statement's reprint, any section's rows count.
            if (chequesCad.Count + chequesUsd.Count + eftCad.Count + eftUsd.Count > 0 && StringUtil.isNotBlank(path))
            {
                // The path is stored only when there was something to show. keepPath runs before
                // the report is opened, so the model has the path even when opening adds errors.
                keepPath(path);
                string url;
                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(path, AppResources.CashDrawerTransationDetail, "D", Constants.UtilSettings.AppUrl, out url, webContext, null));
                webContext.FromSessionContextVO(originalContext);
                // ViewBag.javascript carries the URL produced by ShowOrPrintReport to the view.
                ViewBag.javascript = url;
            }
            else
            {
                // GEN1355 is shown when no section has rows or when no path came back.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));
            }
            // ModelState is cleared so the page renders the model as it stands, with only this
            // call's errors.
            ModelState.Clear();
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View(viewName, model);
        }

        private List<CheckDetailVO> payTypeDetails(int cashDrId, params string[] payTypes)
        {
            // Only the drawer id and the pay type codes narrow the query. The other filters are
            // passed as an empty string, DateTime.MinValue or null, and a null answer becomes an
            // empty list so the counts in CheckDetails can be taken.
            return _cashDrawerQueryService.getPayTypeDetails(cashDrId, string.Empty, DateTime.MinValue, null,
                StringUtil.getCommaSeparatedStringFromArray(payTypes), null) ?? new List<CheckDetailVO>();
        }
        #endregion

        #region Deposit CashDrawer
        /// <summary>
        /// The deposit search: the location's business dates between two dates with how many drawers are open, held
        /// and reconciled on each. Select opens the deposit of that business date.
        /// </summary>
        [NonAction]
        private ActionResult HandleDepositSearch(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleDepositSearch()");
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Btn_Search:
                        ModelState.Clear();
                        // The list is read from the service for the context location between the
                        // two dates. ModelState is cleared first so the new list, not the posted
                        // values, is rendered.
                        model.DepositSearchVoList = _cashDrawerQueryService.getListOfBusinessDateForDeposit(webContext.LocId,
                            StringUtil.ConvertToDateTime(model.BusDtFrom), StringUtil.ConvertToDateTime(model.BusDtTo)) ?? new List<DepositSearchVo>();
                        result = View(DisplayPage.DepositSearch.ToString(), model);
                        break;
                    case Buttons.Select:
                    case Buttons.btnSelect:
                        webContext.IrpFunction = DepositFunction;
                        // The first field of the argument is the business date, converted with
                        // StringUtil.ConvertToDateTime. true marks the deposit page as opened from
                        // the search, which sends its Back here.
                        result = DepositCashDrawer(StringUtil.ConvertToDateTime((model.grid_argument ?? string.Empty).Split('#')[0]), true);
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                ModelState.Clear();
                // The first visit shows the search with an empty grid.
                model = new CashDrawerDepositVM { DepositSearchVoList = new List<DepositSearchVo>() };
                result = View(DisplayPage.DepositSearch.ToString(), model);
            }
            logger.info("Exiting HandleDepositSearch()");
            return result;
        }

        /// <summary>
        /// The deposit page of the open business day: the reconciled drawers with what each took per pay type, the
        /// totals, and the amounts to deposit. Proceed shows the confirmation page.
        /// </summary>
        [NonAction]
        private ActionResult HandleDepositCashDrawer(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleDepositCashDrawer()");
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        // validateDeposit reads the posted ticks before refillDeposit rebuilds the
                        // lists. The errors are set after refillDeposit because it clears
                        // ModelState.
                        AppErrors appErrors = validateDeposit(model);
                        refillDeposit(model);
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        result = View((Constants.AppUtil.extractErrors(appErrors) != null ? DisplayPage.CashDrawerDeposit : DisplayPage.DepositCashDrawerView).ToString(), model);
                        break;
                    case Buttons.Btn_Refresh:
                        // Refresh reads the drawers again for the same business date, dropping
                        // what was entered, and keeps the flag that decides where Back goes.
                        result = DepositCashDrawer(model.BusDt, model.hffromDepositSearch);
                        break;
                    case Buttons.btnBack:
                        // Back returns to an empty deposit search only when the page was opened
                        // from it; otherwise it quits.
                        result = model.hffromDepositSearch ? View(DisplayPage.DepositSearch.ToString(), new CashDrawerDepositVM { DepositSearchVoList = new List<DepositSearchVo>() }) : Quit();
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                // Opened directly, the deposit runs under the deposit function on the location's
                // open ("O") business day. DateTime.MinValue is passed as the date, the first day
                // returned is taken, and today is used when no open day comes back.
                webContext.IrpFunction = DepositFunction;
                List<MvBusinessDayDto> businessDays = _businessDayQueryService.fetchBusinessDay(webContext.LocId, DateTime.MinValue, new string[] { "O" });
                result = DepositCashDrawer(businessDays != null && businessDays.Count > 0 ? businessDays[0].BusDt : DateTime.Today, false);
            }
            logger.info("Exiting HandleDepositCashDrawer()");
            return result;
        }

        /// <summary>
        /// Save on the confirmation page makes the deposit (or, for a deposit picked to adjust, adjusts or discards
        /// it); Back returns to the deposit page with what was entered.
        /// </summary>
        [NonAction]
        private ActionResult HandleDepositCashDrawerView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleDepositCashDrawerView()");
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                    case Buttons.cmdSave:
                    case Buttons.btnSave:
                    case Buttons.Save:
                        // The same Save makes a new deposit or adjusts a picked one, chosen by the
                        // function that AdjustDeposit sets.
                        result = StringUtil.equalsIgnoreCase(webContext.IrpFunction, AdjustDiscardDepositFunction)
                            ? SaveAdjustDiscardDeposit(model, AppResources.btnAdjust)
                            : SaveDeposit(model);
                        break;
                    case Buttons.cmdDiscard:
                    case Buttons.Discard:
                        // Discard always goes to the adjust/discard save, whatever the function,
                        // with the discard button's resource text as the action.
                        result = SaveAdjustDiscardDeposit(model, AppResources.btnDiscard);
                        break;
                    case Buttons.btnBack:
                        ModelState.Clear();
                        // A deposit id marks a deposit picked to adjust, so Back renders the
                        // adjust page with this model. Otherwise it renders the deposit page with
                        // what was posted.
                        result = View((model.DepId > 0 ? DisplayPage.AdjustDepositCashDrawer : DisplayPage.CashDrawerDeposit).ToString(), model);
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                // With no postback the page opens for today, not for the open business day that
                // HandleDepositCashDrawer looks up.
                result = DepositCashDrawer(DateTime.Today, false);
            }
            logger.info("Exiting HandleDepositCashDrawerView()");
            return result;
        }

        /// <summary>
        /// The deposits of a location that can still be adjusted or discarded (grid bindGridForAdjustDiscardDeposit);
        /// Select opens the deposit on the confirmation page.
        /// </summary>
        [NonAction]
        private ActionResult HandleAdjustDepositCashDrawer(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleAdjustDepositCashDrawer()");
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Select:
                    case Buttons.btnSelect:
                        // DepId#BusDt#DepositDt#end float#LocId, as the grid's Select writes it.
                        string[] args = (model.grid_argument ?? string.Empty).Split('#');
                        // Only the deposit id is used; the deposit's dates, floats and location
                        // are read again by AdjustDeposit.
                        result = AdjustDeposit(StringUtil.ConvertToInt(args[0]));
                        break;
                    case Buttons.Cancel:
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;
                }
            }
            else
            {
                result = AdjustDepositCashDrawer();
            }
            logger.info("Exiting HandleAdjustDepositCashDrawer()");
            return result;
        }

        [NonAction]
        private ActionResult AdjustDepositCashDrawer()
        {
            ModelState.Clear();
            // ServiseLoc holds the location id here, not its name.
            CashDrawerDepositVM model = new CashDrawerDepositVM { ServiseLoc = webContext.LocId };
            model.LocationList = (_CdLocationQueryService.getCdLocationGivenUserId(webContext.UserId) ?? new List<CdLocationDto>())
                .Select(a => new SelectListItem { Text = a.LocName, Value = a.LocId, Selected = a.LocId == webContext.LocId }).ToList();
            return View(DisplayPage.AdjustDepositCashDrawer.ToString(), model);
        }

        /// <summary>The adjust/discard grid: each deposit as DepId, business date, deposit date, (CAD end float,) USD end float, location.</summary>
        public ActionResult bindGridForAdjustDiscardDeposit(JQueryDataTableParamModel param)
        {
            // The location dropdown is posted as LocationId, and blank means the context location.
            string locId = StringUtil.isBlank(Request.Form["LocationId"].ToString()) ? webContext.LocId : Request.Form["LocationId"].ToString();
            List<MvDepositDto> deposits = _cashDrawerQueryService.getAdjustDiscardDepositList(locId) ?? new List<MvDepositDto>();
            // Canadian jurisdiction rows have six columns, with the CAD end float before the USD
            // one; other rows have five. The view's columns must match the jurisdiction.
            var result = deposits.Select(a => Constants.IsCanadianJurisdiction
                ? new object[] { a.DepId.ToString(), StringUtil.DateToString(a.BusDt), StringUtil.DateToString(a.DepositDt), StringUtil.amtToString(a.EndFlAmtCad), StringUtil.amtToString(a.EndFlAmtUsd), a.LocId }
                : new object[] { a.DepId.ToString(), StringUtil.DateToString(a.BusDt), StringUtil.DateToString(a.DepositDt), StringUtil.amtToString(a.EndFlAmtUsd), a.LocId });
            // Every deposit is sent in one reply, so both counts are the list size and paging
            // stays on the client.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = deposits.Count,
                iTotalDisplayRecords = deposits.Count,
                aaData = result,
                isServerSide = false
            });
        }

        /// <summary>The deposit page of a business date: the reconciled drawers of the location not yet deposited.</summary>
        [NonAction]
        private ActionResult DepositCashDrawer(DateTime busDt, bool fromDepositSearch)
        {
            ModelState.Clear();
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            model.hffromDepositSearch = fromDepositSearch;
            model.BusDt = busDt;
            // The deposit date defaults to today. The end floats come from the open business day
            // of busDt and stay unset when no open day is found for it.
            model.DepositDt = DateTime.Today;
            List<MvBusinessDayDto> businessDays = _businessDayQueryService.fetchBusinessDay(webContext.LocId, busDt, new string[] { "O" });
            if (businessDays != null && businessDays.Count > 0)
            {
                model.EndFloatAmt = businessDays[0].UsBusFlAmt;
                model.EndFloatAmtCAD = businessDays[0].BusFlAmt;
            }
            // No selection set is passed, so every drawer starts ticked and the totals cover them
            // all.
            fillDeposit(model, 0);
            // The amounts to deposit start equal to the reconciled totals, one per pay type, for
            // the user to change.
            model.ActualDepositByPaymentTypeUs = model.totalByPaymentTypeUs.Select(a => new DepositPayTypeTotalVM { payType = a.payType, TotalAmt = a.TotalAmt }).ToList();
            model.ActualDepositByPaymentTypeCa = model.totalByPaymentTypeCa.Select(a => new DepositPayTypeTotalVM { payType = a.payType, TotalAmt = a.TotalAmt }).ToList();
            return View(DisplayPage.CashDrawerDeposit.ToString(), model);
        }

        /// <summary>A deposit picked to adjust or discard: its drawers, totals, amounts deposited and bills counted.</summary>
        [NonAction]
        private ActionResult AdjustDeposit(int depId)
        {
            ModelState.Clear();
            // Setting the function here routes the confirmation page's Save to the adjust/discard
            // path.
            webContext.IrpFunction = AdjustDiscardDepositFunction;
            MvDepositDto deposit = _cashDrawerQueryService.getDepositDto(depId);
            CashDrawerDepositVM model = new CashDrawerDepositVM();
            model.DepId = depId;
            if (deposit != null)
            {
                model.BusDt = deposit.BusDt;
                model.DepositDt = deposit.DepositDt;
                model.EndFloatAmt = deposit.EndFlAmtUsd;
                model.EndFloatAmtCAD = deposit.EndFlAmtCad;
                // hfLocId is set from the deposit so fillDeposit reads the drawers of the
                // deposit's location. Without a deposit it stays blank and the context location is
                // used.
                model.hfLocId = deposit.LocId;
            }
            fillDeposit(model, depId);
            List<MvDepositPayTypeDto> deposited = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId) ?? new List<MvDepositPayTypeDto>();
            // The amounts deposited come from the saved pay types, matched by code and summed. A
            // pay type with no saved row shows 0, since Sum over no rows is 0.
            model.ActualDepositByPaymentTypeUs = model.totalByPaymentTypeUs.Select(a => new DepositPayTypeTotalVM
            { payType = a.payType, TotalAmt = deposited.Where(b => b.PayType == a.payType).Sum(b => b.TotalDepositAmtUsd) }).ToList();
            model.ActualDepositByPaymentTypeCa = model.totalByPaymentTypeCa.Select(a => new DepositPayTypeTotalVM
            { payType = a.payType, TotalAmt = deposited.Where(b => b.PayType == a.payType).Sum(b => b.TotalDepositAmtCad) }).ToList();
            // The bills saved with the deposit are read per currency and converted to denomination
            // rows for the page.
            model.denomination = _cashDrawerQueryService.convertFromMvDepositDenToDenomination(
                _cashDrawerQueryService.getDenominationForAdjustDiscardDeposit(depId, CashInLaneUsd) ?? new List<MvDepoDenominationDto>()).ToVMs();
            model.denominationCAD = _cashDrawerQueryService.convertFromMvDepositDenToDenomination(
                _cashDrawerQueryService.getDenominationForAdjustDiscardDeposit(depId, CashInLaneCad) ?? new List<MvDepoDenominationDto>()).ToVMs();
            return View(DisplayPage.DepositCashDrawerView.ToString(), model);
        }

        /// <summary>
        /// The drawers of the deposit (reconciled, or those of the deposit being adjusted) split by currency, with the
        /// pay types deposited in the bank (those not skipped) and the system total of each over the drawers
        /// <paramref name="selected"/> (all when none are named).
        /// </summary>
        private void fillDeposit(CashDrawerDepositVM model, int depId, HashSet<int> selected = null)
        {
            List<DepositCashDrawerVO> depositPayTypes;
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos;
            // The location comes from the model when set, as for an adjusted deposit, else from
            // the context.
            string locId = StringUtil.isBlank(model.hfLocId) ? webContext.LocId : model.hfLocId;
            List<ReconcileCashDrawerVO> drawers = depositDrawers(locId, model.BusDt, depId, out depositPayTypes, out mvDepositPayTypeDtos);
            // Drawers are matched by reconcile id. With selected null every drawer is ticked;
            // otherwise only the ones named are.
            drawers.ForEach(a => a.SelectedFlag = selected == null || selected.Contains(a.ReconcileId));
            CdLocationDto location = _CdLocationQueryService.getCdLocationDto(locId);
            // The model's location is reset to the id of the location read, or to the context
            // location when none is found.
            model.hfLocId = location != null ? location.LocId : webContext.LocId;
            model.ServiseLoc = location != null ? location.LocName : webContext.LocId;
            model.DenFlag = location != null && StringUtil.equalsIgnoreCase(location.DenLog, "Y");
            // Deposit pay types with currency CAD, case ignored, go to the CA list. Any other
            // currency, null included, goes to the first list.
            model.DepositCashDrawerVOList = depositPayTypes.Where(a => !isCadDeposit(a)).ToList();
            model.DepositCashDrawerVOListForCA = depositPayTypes.Where(isCadDeposit).ToList();
            // Each drawer appears in both lists, each copy holding only its payments in that
            // currency, and both copies carry the same tick.
            model.ReconcileCashDrawerVOList = drawers.Select(a => byCurrency(a, false)).ToList();
            model.ReconcileCashDrawerVOListForCa = drawers.Select(a => byCurrency(a, true)).ToList();
            // The ticked drawers' reconciled totals by pay type (the service sums every drawer it lists).
            model.totalByPaymentTypeUs = mvDepositPayTypeDtos.Where(a => !isCadDeposit(a.CurrType))
                .Select(a => new DepositPayTypeTotalVM { payType = a.PayType, TotalAmt = selectedTotal(drawers, a.PayType, false) }).ToList();
            model.totalByPaymentTypeCa = mvDepositPayTypeDtos.Where(a => isCadDeposit(a.CurrType))
                .Select(a => new DepositPayTypeTotalVM { payType = a.PayType, TotalAmt = selectedTotal(drawers, a.PayType, true) }).ToList();
            // The USD and CAD totals are added into one figure, so 100 in USD pay types and 50 in
            // CAD pay types give 150.
            model.TotalAmt = model.totalByPaymentTypeUs.Sum(a => a.TotalAmt) + model.totalByPaymentTypeCa.Sum(a => a.TotalAmt);
            model.ElecDelTypeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), true).ToSelectListItems();
            // Posted bills are kept, and only missing lists are replaced with empty ones. The
            // comments are handled the same way.
            model.denomination = model.denomination ?? new List<Utility.Core.Models.Payment.Denomination>();
            model.denominationCAD = model.denominationCAD ?? new List<Utility.Core.Models.Payment.Denomination>();
            model.CommentsVM1 = model.CommentsVM1 ?? new CommentsVM { index = "1", CommentList = new List<CommentsModel>() };
        }

        /// <summary>
        /// The posted deposit page carries what was entered (the drawers ticked, the amounts deposited, the bills); the drawers,
        /// their totals by pay type and the lists the confirmation page shows are read again (posted back they had none: the
        /// confirmation page threw on a drawer's pay types).
        /// </summary>
        private void refillDeposit(CashDrawerDepositVM model)
        {
            // The ticks must be read before fillDeposit replaces both lists. A drawer ticked in
            // either currency list counts as selected.
            HashSet<int> selected = new HashSet<int>((model.ReconcileCashDrawerVOList ?? new List<ReconcileCashDrawerVO>())
                .Concat(model.ReconcileCashDrawerVOListForCa ?? new List<ReconcileCashDrawerVO>()).Where(a => a.SelectedFlag).Select(a => a.ReconcileId));
            // ModelState is cleared so the rebuilt lists render rather than the posted values it
            // still holds.
            ModelState.Clear();
            fillDeposit(model, model.DepId, selected);
            // The amounts to deposit entered on the page are kept as posted, and only missing
            // lists become empty.
            model.ActualDepositByPaymentTypeUs = model.ActualDepositByPaymentTypeUs ?? new List<DepositPayTypeTotalVM>();
            model.ActualDepositByPaymentTypeCa = model.ActualDepositByPaymentTypeCa ?? new List<DepositPayTypeTotalVM>();
        }

        /// <summary>The service's reading of the deposit's drawers (it adds their totals to the deposit pay types).</summary>
        private List<ReconcileCashDrawerVO> depositDrawers(string locId, DateTime busDt, int depId, out List<DepositCashDrawerVO> depositPayTypes,
            out List<MvDepositPayTypeDto> mvDepositPayTypeDtos)
        {
            // The two out lists are built in step, in the order the code table returns the pay
            // types, from every pay type whose SkipBankDepositF is not "Y".
            depositPayTypes = new List<DepositCashDrawerVO>();
            mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
            foreach (CdPayTypeDto payType in _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext()))
            {
                if (!StringUtil.equalsIgnoreCase(payType.SkipBankDepositF, "Y"))
                {
                    depositPayTypes.Add(new DepositCashDrawerVO { PayType = payType.PayType, PayTypeDesc = payType.PayTypeDesc, CurrType = payType.CurrencyType });
                    mvDepositPayTypeDtos.Add(new MvDepositPayTypeDto { PayType = payType.PayType, PayTypeDesc = payType.PayTypeDesc, CurrType = payType.CurrencyType });
                }
            }
            // The codes "R", "R" and 0m are passed with the deposit id, which is 0 for a new
            // deposit. A null answer gives no drawers.
            return _cashDrawerQueryService.searchByTxnTypeStatInd("R", "R", locId, busDt, depositPayTypes, mvDepositPayTypeDtos, 0m,
                depId, webContext.ToSessionContext()) ?? new List<ReconcileCashDrawerVO>();
        }

        /// <summary>What the drawers ticked took in a pay type (CAD amounts or USD).</summary>
        private static decimal selectedTotal(List<ReconcileCashDrawerVO> drawers, string payType, bool cad)
        {
            // Unticked drawers and drawers without payments add nothing. Two ticked drawers that
            // took 40 and 60 in USD for a pay type give 100 with cad false; a third, unticked
            // drawer with 25 is left out.
            return drawers.Where(a => a.SelectedFlag).SelectMany(a => a.PaymentList ?? new List<DepositCashDrawerVO>())
                .Where(a => a.PayType == payType).Sum(a => cad ? a.TotAmt : a.TotAmtUsd);
        }

        private static bool isCadDeposit(DepositCashDrawerVO payType)
        {
            // The currency is compared with "CAD", case ignored.
            return isCadDeposit(payType.CurrType);
        }

        private static bool isCadDeposit(string currencyType)
        {
            return StringUtil.equalsIgnoreCase(currencyType, "CAD");
        }

        /// <summary>A drawer row with only the payments of one currency.</summary>
        private static ReconcileCashDrawerVO byCurrency(ReconcileCashDrawerVO drawer, bool cad)
        {
            // A new row is built so that splitting by currency leaves the drawer's own payment
            // list unchanged.
            return new ReconcileCashDrawerVO
            {
                CashDrId = drawer.CashDrId,
                ReconcileId = drawer.ReconcileId,
                LocId = drawer.LocId,
                UserId = drawer.UserId,
                ReconDt = drawer.ReconDt,
                DepId = drawer.DepId,
                SelectedFlag = drawer.SelectedFlag,
                PaymentList = (drawer.PaymentList ?? new List<DepositCashDrawerVO>()).Where(a => isCadDeposit(a.CurrType) == cad).ToList(),
            };
        }

        /// <summary>The deposit's rules: at least one drawer checked, and each amount deposited not negative.</summary>
        private AppErrors validateDeposit(CashDrawerDepositVM model)
        {
            AppErrors appErrors = new AppErrors();
            // A tick in either currency list is enough.
            bool anySelected = (model.ReconcileCashDrawerVOList ?? new List<ReconcileCashDrawerVO>()).Any(a => a.SelectedFlag)
                || (model.ReconcileCashDrawerVOListForCa ?? new List<ReconcileCashDrawerVO>()).Any(a => a.SelectedFlag);
            if (!anySelected)
            {
                // ENTCASH58 is filled with the business date as its only argument.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH58", new string[] { StringUtil.DateToString(model.BusDt) }));
            }
            return appErrors;
        }

        /// <summary>
        /// The deposit as entered: the drawers checked on the page, the amounts deposited per pay type, the bills
        /// counted and the comments, on the location's open business day.
        /// </summary>
        [NonAction]
        private ActionResult SaveDeposit(CashDrawerDepositVM model)
        {
            AppErrors appErrors = validateDeposit(model);
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                List<DepositCashDrawerVO> depositPayTypes;
                List<MvDepositPayTypeDto> mvDepositPayTypeDtos;
                // The drawers are read again for the context location with depId 0, so the save
                // uses the service's current drawers, not the posted rows. Posted ids not among
                // them are ignored.
                List<ReconcileCashDrawerVO> drawers = depositDrawers(webContext.LocId, model.BusDt, 0, out depositPayTypes, out mvDepositPayTypeDtos);
                HashSet<int> selected = new HashSet<int>((model.ReconcileCashDrawerVOList ?? new List<ReconcileCashDrawerVO>())
                    .Concat(model.ReconcileCashDrawerVOListForCa ?? new List<ReconcileCashDrawerVO>())
                    .Where(a => a.SelectedFlag).Select(a => a.ReconcileId));
                drawers.ForEach(a => a.SelectedFlag = selected.Contains(a.ReconcileId));
                // Saved, a pay type's reconciled total is that of the drawers ticked (as the page shows it), before
                // TotalDepositAmt takes the amount deposited.
                mvDepositPayTypeDtos.ForEach(a => { a.TotalReconAmtUsd = selectedTotal(drawers, a.PayType, false); a.TotalReconAmtCad = selectedTotal(drawers, a.PayType, true); });
                // applyDeposited then writes the amounts entered on the page into
                // TotalDepositAmtUsd and TotalDepositAmtCad.
                applyDeposited(model, mvDepositPayTypeDtos);
                List<MvBusinessDayDto> businessDays = _businessDayQueryService.fetchBusinessDay(webContext.LocId, model.BusDt, new string[] { "O" });
                // Without an open business day for that date, a new one carrying only the date and
                // location is passed.
                MvBusinessDayDto businessDay = businessDays != null && businessDays.Count > 0 ? businessDays[0] : new MvBusinessDayDto { BusDt = model.BusDt, LocId = webContext.LocId };
                // DepositDt is the current time, not the model's DepositDt.
                MvDepositDto mvDepositDto = new MvDepositDto
                {
                    BusDt = model.BusDt,
                    DepositDt = DateTime.Now,
                    EndFlAmtUsd = model.EndFloatAmt,
                    EndFlAmtCad = model.EndFloatAmtCAD,
                    LocId = webContext.LocId,
                };
                List<CommentDtoVO> comments = model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>();
                // The deposit, the ticked drawers, the pay types and the bills (CAD first, then
                // USD) go to the command service together with the user id.
                appErrors.addAppErrors(_cashDrawerCommandService.saveDepositCashDrawer(mvDepositDto, drawers, false, webContext.UserId, comments,
                    businessDay, mvDepositPayTypeDtos, model.denominationCAD.ToVOs() ?? new List<DenominationVo>(),
                    model.denomination.ToVOs() ?? new List<DenominationVo>(), webContext.ToSessionContext(), webContext.LocId));
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(DisplayPage.DepositCashDrawerView.ToString(), model);
            }
            // On success the deposit page is read again for the same date. The messages are set
            // after it, since DepositCashDrawer clears ModelState.
            ActionResult result = DepositCashDrawer(model.BusDt, model.hffromDepositSearch);
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return result;
        }

        /// <summary>Adjust (the amounts deposited and bills as now entered) or discard the deposit picked.</summary>
        [NonAction]
        private ActionResult SaveAdjustDiscardDeposit(CashDrawerDepositVM model, string buttonClicked)
        {
            // The deposit's saved pay types are the base, and applyDeposited overwrites only their
            // deposited amounts with those entered, so their other saved fields stay as read.
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(model.DepId) ?? new List<MvDepositPayTypeDto>();
            applyDeposited(model, mvDepositPayTypeDtos);
            // A missing deposit is replaced with one carrying only the id, business date and
            // location.
            MvDepositDto mvDepositDto = _cashDrawerQueryService.getDepositDto(model.DepId) ?? new MvDepositDto { DepId = model.DepId, BusDt = model.BusDt, LocId = webContext.LocId };
            List<CommentDtoVO> comments = model.CommentsVM1 != null ? model.CommentsVM1.getCommentList() : new List<CommentDtoVO>();
            AppErrors appErrors = _cashDrawerCommandService.saveAdjustDiscardDeposit(buttonClicked, mvDepositPayTypeDtos, mvDepositDto, comments, model.DepId,
                false, model.denominationCAD.ToVOs() ?? new List<DenominationVo>(), model.denomination.ToVOs() ?? new List<DenominationVo>(),
                webContext.ToSessionContext());
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(DisplayPage.DepositCashDrawerView.ToString(), model);
            }
            // After either action the adjust list is shown again, with the messages set after it
            // clears ModelState.
            ActionResult result = AdjustDepositCashDrawer();
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return result;
        }

        /// <summary>The amounts deposited per pay type as entered on the page.</summary>
        private static void applyDeposited(CashDrawerDepositVM model, List<MvDepositPayTypeDto> mvDepositPayTypeDtos)
        {
            foreach (MvDepositPayTypeDto payType in mvDepositPayTypeDtos)
            {
                // A pay type takes the posted amount for each currency list it appears in. A pay
                // type absent from a list keeps its current amount for that currency.
                DepositPayTypeTotalVM usd = (model.ActualDepositByPaymentTypeUs ?? new List<DepositPayTypeTotalVM>()).FirstOrDefault(a => a.payType == payType.PayType);
                DepositPayTypeTotalVM cad = (model.ActualDepositByPaymentTypeCa ?? new List<DepositPayTypeTotalVM>()).FirstOrDefault(a => a.payType == payType.PayType);
                if (usd != null)
                {
                    payType.TotalDepositAmtUsd = usd.TotalAmt;
                }
                if (cad != null)
                {
                    payType.TotalDepositAmtCad = cad.TotalAmt;
                }
            }
        }
        #endregion

        #region Transaction report and vehicle detail export
        /// <summary>
        /// What each drawer took ('#'-separated drawer ids; a drawer id may carry "-location"), cart by cart and grouped
        /// by payment date, with per pay type the date's subtotal and the grand total.
        /// </summary>
        [NonAction]
        private ActionResult CashDrawerTransReport(string cashDrawerIds)
        {
            CashDrawerTransReportVM model = new CashDrawerTransReportVM();
            List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());
            // Ids are joined by '#', and any id that converts to 0 is skipped.
            foreach (string cashDrawerId in (cashDrawerIds ?? string.Empty).Split('#'))
            {
                // Only the part before '-' is the drawer id, so "57-X" gives 57.
                int cashDrId = StringUtil.ConvertToInt(cashDrawerId.Split('-')[0]);
                if (cashDrId == 0)
                {
                    continue;
                }
                MvCashDrDto drawer = _cashDrawerQueryService.getCasgDrDtoByCashDrId(cashDrId);
                // 0 is passed with the drawer id. The map's two keys hold the carts grouped by
                // date and the totals per pay type.
                CelticMap map = _cashDrawerQueryService.getCashDrTransReportVOsByDate(cashDrId, 0, webContext.ToSessionContext());
                List<CashDrawerTransVOsByDt> byDate = (List<CashDrawerTransVOsByDt>)map.get("CASH_DRAWER_TRANS_VOS_BY_DATE") ?? new List<CashDrawerTransVOsByDt>();
                List<DepositCashDrawerVO> grandTotal = (List<DepositCashDrawerVO>)map.get("CASH_DRAWER_TRANS_GRAND_TOTAL") ?? new List<DepositCashDrawerVO>();
                CashDrawerTransReportVM drawerModel = new CashDrawerTransReportVM();
                if (drawer != null)
                {
                    CdLocationDto location = _CdLocationQueryService.getCdLocationDto(drawer.LocId);
                    drawerModel.CashDrawerId = drawer.CashDrId.ToString();
                    // A missing drawer still adds a section, with only the pay type columns and
                    // its rows.
                    drawerModel.CashDrawerUserId = (drawer.UserId ?? string.Empty).ToUpper();
                    drawerModel.BusDt = drawer.BusDt;
                    drawerModel.ServiseLoc = location != null ? location.LocName : drawer.LocId;
                }
                // The columns follow the order of the code table's pay types, and payTypeAmounts
                // lines every row up with it.
                drawerModel.PayType = cdPayTypeDtos.Select(a => a.PayTypeDesc).ToList();
                drawerModel.cashDrawerDetails = new List<CashDrawerDetails>();
                foreach (CashDrawerTransVOsByDt date in byDate)
                {
                    // shownDate resets for each date group, so the date appears on the group's
                    // first cart and is blank on later carts of the same day.
                    DateTime? shownDate = null;
                    foreach (CashDrawerTransReportVO cart in date.CashDrawerTransReportVOs)
                    {
                        // A name such as "A,B" shows as "A, B". Blank descriptions and keys are
                        // dropped before joining.
                        drawerModel.cashDrawerDetails.Add(new CashDrawerDetails
                        {
                            PaymentDate = shownDate == cart.FinPayDt.Date ? (DateTime?)null : cart.FinPayDt.Date,
                            AccountNo = cart.Can,
                            PayerNmae = (cart.Name ?? string.Empty).Replace(",", ", "),
                            cartId = cart.CartId,
                            TransactionDesc = string.Join(", ", (cart.TransDesc ?? new List<string>()).Where(a => StringUtil.isNotBlank(a))),
                            TransactionKey = string.Join(", ", (cart.TransKey ?? new List<string>()).Where(a => StringUtil.isNotBlank(a))),
                            PayTypeAmt = payTypeAmounts(cdPayTypeDtos, cart.PayTypeCashDrawerVOs),
                        });
                        shownDate = cart.FinPayDt.Date;
                    }
                    // Each date ends with a subtotal row taken from the service's totals for that
                    // date.
                    drawerModel.cashDrawerDetails.Add(new CashDrawerDetails { PayerNmae = AppResources.lblSubTotal, PayTypeAmt = payTypeAmounts(cdPayTypeDtos, date.TotalAmountPayTypeList) });
                }
                // The grand total row is added only when the drawer has at least one date.
                if (byDate.Count > 0)
                {
                    drawerModel.cashDrawerDetails.Add(new CashDrawerDetails { PayerNmae = AppResources.CashDrawerGrandTotal, PayTypeAmt = payTypeAmounts(cdPayTypeDtos, grandTotal) });
                }
                model.CashDrawerTransReportVMList.Add(drawerModel);
            }
            return View(DisplayPage.CashDrawerTransReport.ToString(), model);
        }

        private static List<decimal> payTypeAmounts(List<CdPayTypeDto> payTypes, List<DepositCashDrawerVO> amounts)
        {
            // Each column sums the amounts of that pay type, each first rounded to two places with
            // decimal.Round's default to-even rule, so 1.005 becomes 1.00 and 1.015 becomes 1.02.
            // A pay type with no amounts gives 0.
            return payTypes.Select(p => (amounts ?? new List<DepositCashDrawerVO>()).Where(a => a.PayType == p.PayType).Sum(a => decimal.Round(a.TotAmt, 2))).ToList();
        }

        /// <summary>
        /// Excel on the vehicle detail page: the drawer's vehicle supplement fees per GL code (the drawer id leads
        /// grid_argument) written to a workbook and opened.
        /// </summary>
        [NonAction]
        private ActionResult ExportToExcel(BaseViewModel model)
        {
            SessionContext originalContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            // The id is the text before the first '#' or '-', so "57-X#..." gives 57.
            int cashDrId = StringUtil.ConvertToInt((model.grid_argument ?? string.Empty).Split('#', '-')[0]);
            DataSet ds = _cashDrawerQueryService.getVehicelSuppFeeGLCodeForCashDrawerId(cashDrId);
            // A missing data set, a missing table or an empty table gives GEN1355 and no file.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));
            }
            else
            {
                ExcelFileUtility ef = new ExcelFileUtility(AppResources.lblViewVehicelByGL);
                ef.InitializeSheet(AppResources.lblViewVehicelByGL, true);
                ExcelFileUtility.CustomFont headerFont = new ExcelFileUtility.CustomFont();
                headerFont.Bold = true;
                DataTable table = ds.Tables[0];
                // Row 0 holds the column captions in bold, and the data rows start at row 1.
                for (int col = 0; col < table.Columns.Count; col++)
                {
                    ef.getCell(0, col);
                    ef.setCellValue(table.Columns[col].Caption);
                    ef.setCellStyle(headerFont, new ExcelFileUtility.CustomCellFormat(), true);
                }
                for (int row = 0; row < table.Rows.Count; row++)
                {
                    for (int col = 0; col < table.Columns.Count; col++)
                    {
                        // getCell selects the cell that setCellValue and setCellStyle then write,
                        // so the calls must stay in this order.
                        ef.getCell(row + 1, col);
                        ef.setCellValue(table.Rows[row][col]);
                    }
                }
                string folder = Constants.ReportFolderPath.Enterprise.TransactionInquiryVehicleByGLCodePath;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(folder);
                // The name carries the time to the millisecond and the user id, so two exports by
                // the same user differ unless made in the same millisecond.
                string fileName = Path.Combine(folder, "ENT" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff") + "_" + webContext.UserId + ".xlsx");
                ef.saveFile(fileName);
                string url;
                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(fileName, AppResources.lblViewVehicelByGL, "D", Constants.UtilSettings.AppUrl, out url, webContext, null));
                // As in CheckDetails, the context captured before ShowOrPrintReport is restored
                // after it.
                webContext.FromSessionContextVO(originalContext);
                ViewBag.javascript = url;
            }
            _CoreUtil.setModelErrors(appErrors, ModelState);
            // The vehicle detail page is rendered with its own model whether or not a file was
            // written.
            return View("CashDrawerViewVehicleDetail", model);
        }
        #endregion
    }
}
