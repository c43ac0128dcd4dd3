/*
 * Drives the cash drawer transaction inquiry screen: it builds the empty form, answers server-side
 * grid paging requests with JSON rows, validates and runs searches that re-render the view, and
 * produces the detail and vehicle-by-GL reports. A search may be narrowed by invoice number or
 * cart id, which is resolved to a financial transaction and then to the cash drawer that took the
 * payment; the location filter is then cleared. The choice "ALL" for the user id changes every
 * path: the grid returns one summary row for the date range, and the reports cover every drawer in
 * that range. The report methods split grid_argument on '-', reading the first part as a cash
 * drawer id and the second as a location, the same shape as the id-location key each grid row
 * carries. Both report methods snapshot webContext before ShowOrPrintReport and restore it
 * afterwards.
 */
using Utility.Core.Models;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.CashDrawer;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.StringUtil;

namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// Joins the GL distribution rows of one financial transaction to the GL codes effective
        /// now on GlCd, then keeps only rows whose fee type appears as a SrvcTransFeeNm in the
        /// given list. An empty fee list yields no rows, and a GL code with no effective match
        /// drops its distribution row.
        /// </summary>
        private IEnumerable<GLCodeDistibution> getEvrevanCodeDistributionForCashDrawerTransactionInquiry(List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, int FinTransId)
        {
            var mvEVREVANGlDistDtoList = _cashDrawerQueryService.getMvEvrevanGlDistDtosByFinancialTrans(FinTransId);
            // Effectiveness is judged at the current clock time, not at the transaction's date.
            var glCodeDto = _CodeTableQueryService.getAllEffectiveCdGlCodeDtos(System.DateTime.Now);
            // The join and the later Where are deferred query steps, so they run only when the
            // caller enumerates the result; the two service calls above have already run.
            var evrevanAccountDistributionCmd = (from evrevanGlDist in mvEVREVANGlDistDtoList
                                                join glCode in glCodeDto
                                                                        on evrevanGlDist.GlCd equals glCode.GlCd
                                                select new GLCodeDistibution
                                                {
                                                    FeeType = evrevanGlDist.SrvcFeeType,
                                                    Description = glCode.EvrevanDesc,
                                                    EVREVANAccountCode = glCode.EvrevanAccount,
                                                    EVREVANAccountFund = glCode.EvrevanFund,
                                                    EVREVANOrg = glCode.EvrevanOrg,
                                                    FeeAmt = ConvertToDecimal(evrevanGlDist.GlAmt.ToString("0.00"))
                                                });
            evrevanAccountDistributionCmd = evrevanAccountDistributionCmd.Where(a => mvSrvcTransFeeDtoList.Any(b => a.FeeType == b.SrvcTransFeeNm));
            return evrevanAccountDistributionCmd;
        }

        [NonAction]
        private ActionResult transactionInquiry(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
            // Clearing ModelState stops posted values from repopulating the fields, and the
            // incoming model is replaced, so the form always opens blank.
            ModelState.Clear();
            model = new TransactionInquiryVM();
            fillDropdown_transactionInq(model);
            return View("TransactionInquiry", model);
        }

        private void fillDropdown_transactionInq(TransactionInquiryVM model)
        {
            List<Utility.Standard.Dto.Enterprise.CdAppDto> cdAppList = _cdAppQueryService.getCdAppDtoList();
            // RES is always excluded; IRP, IFTA and FTAX are removed only when their feature flags
            // say the app is not present.
            cdAppList = cdAppList.Where(m => m.AppId != "RES").ToList();
            if (!Constants.IsIRPAppPresent)
            {
                cdAppList = cdAppList.Where(a => a.AppId != "IRP").ToList();
            }
            if (!Constants.IsIFTAAppPresent)
            {
                cdAppList = cdAppList.Where(a => a.AppId != "IFTA").ToList();
            }

            if (!Constants.IsFuelTaxAppPresent)
            {
                cdAppList = cdAppList.Where(a => a.AppId != "FTAX").ToList();
            }
            var ddlValues = new Dictionary<string, string>();
            foreach (Utility.Standard.Dto.Enterprise.CdAppDto cdAppDto in cdAppList)
            {
                // ENT, CVW and AUDT are also kept out of the dropdown, with matching left to
                // StringUtil.equalsIgnoreCaseOr.
                if (!StringUtil.equalsIgnoreCaseOr(cdAppDto.AppId, "ENT", "CVW", "AUDT"))
                {
                    // Dictionary.Add throws if two entries share an AppId, so the app list must
                    // have unique ids.
                    ddlValues.Add(cdAppDto.AppId, cdAppDto.AppDesc);
                }
            }

            model.AppTypeList = Constants.AppUtil.getSelectListItemsWithCode(ddlValues, true).ToSelectListItems();
            // Users are looked up by webContext.LocId, while the searches in this class filter by
            // webContext.OfficeId.
            List<MvUserDto> mvUserDto = _cashDrawerQueryService.getMvUserDtoList(webContext.LocId);
            //fill cash drawer userid dropdown
            model.CashDrawerUserIdList = new List<SelectListItem>();
            // The blank first entry lets the form be submitted with no user chosen.
            model.CashDrawerUserIdList.Add(new SelectListItem() { Text = "", Value = "" });
            model.CashDrawerUserIdList.AddRange(from a in mvUserDto
                                                select new SelectListItem { Text = a.UserId, Value = a.UserId });

        }


        /// <summary>
        /// Serves the grid's server-side paging: it reads filters from the posted form, fetches one
        /// block of cash drawers and returns DataTables-style JSON, echoing sEcho so the grid can
        /// match replies to requests.
        /// </summary>
        public ActionResult getCAshDrawerListForEnq(JQueryDataTableParamModel param)
        {
            TransactionInquiryVM model = new TransactionInquiryVM();
            // Binding the model is forced to finish synchronously; only CashDrawerUserId is taken
            // from the bound model, and the other filters are read straight from Request.Form.
            TryUpdateModelAsync(model).Wait();
            // A blank field becomes -1, a value the checks below treat as "not given" because they
            // test for greater than zero.
            int cashDrawerId = Request.Form["CashDrawerId"].ToString().Trim() == string.Empty ? -1 :
                Convert.ToInt32(Request.Form["CashDrawerId"]);

            string cashDrawerUserId = Request.Form["CashDrawerUserId"].ToString().Trim();
            DateTime fromDate = Request.Form["FromDate"].ToString().ConvertToDateTime();
            DateTime toDate = Request.Form["ToDate"].ToString().ConvertToDateTime();
            string appType = Request.Form["AppType"].ToString().Trim();
            int? cartId = Request.Form["CartId"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["CartId"]);
            int? invNbr = Request.Form["InvoiceNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["InvoiceNo"]);

            string locId = webContext.OfficeId;
            int totalRowsReturned = -1;
            // The service pages by block number, not row offset, counting from 1; if BLOCK_SIZE
            // were 10, an iDisplayStart of 20 gives 20 / 10 + 1 = block 3.
            int nextBlockStartRec = param.iDisplayStart / Convert.ToInt32(UtilSettings.BLOCK_SIZE) + 1;
            string sortcol; SortDirection sortdir;


            // Only these columns may drive sorting; when the request names none of them, the sort
            // falls back to CASH_DR_ID.
            string[] allowedColumns = new string[] { "USER_ID", "BUS_DT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, allowedColumns,
                out sortcol, out sortdir);
            if (sortcol.isBlank())
            {
                sortcol = "CASH_DR_ID";
            }

            System.Data.DataSet ds = null;
            // An invoice number takes precedence over a cart id, and a cart uses the FinTransId of
            // its first payment row only.
            if (cartId > 0 || invNbr > 0)
            {
                int finTransId = 0;
                if (invNbr > 0)
                {
                    MvInvPayDto mvInvPayDto = _CartQueryService.getMvInvPayDtoByInvId(StringUtil.ConvertToInt(invNbr));
                    if (mvInvPayDto != null)
                    {
                        finTransId = StringUtil.ConvertToInt(mvInvPayDto.FinTransId);
                    }

                }
                else if (cartId > 0)
                {

                    List<MvInvPayDto> mvInvPayDtoList = _CartQueryService.getInvPayDtosGivenCartId(StringUtil.ConvertToInt(cartId));
                    if (mvInvPayDtoList != null && mvInvPayDtoList.Count > 0)
                    {
                        finTransId = StringUtil.ConvertToInt(mvInvPayDtoList[0].FinTransId);
                    }
                }

                // When the payment is found, its cash drawer replaces any typed drawer id and the
                // location is cleared so the search is not limited to the current office; when it
                // is not found, the search runs with the original filters and no error.
                if (finTransId > 0)
                {
                    var mvFinPayDto = _paymentQueryService.getMvFinPayDto(finTransId);
                    cashDrawerId = mvFinPayDto.CashDrId;
                    locId = string.Empty;
                }
            }

            if (model.CashDrawerUserId != "ALL")
            {
                ds = _cashDrawerQueryService.searchByCashDrIdUserId(cashDrawerId, model.CashDrawerUserId, fromDate, toDate,
                   locId, nextBlockStartRec, sortcol, sortdir, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE), ref totalRowsReturned);
                // An empty page is answered with an empty JSON result, because the request
                // came from the grid.
                if (ds.Tables[0].Rows.Count != 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        model.isDisplayGrid = true;
                    }

                    // Each row becomes an array of drawer id, user, business date, location, an
                    // id-date-location key, an id-location key and the raw id, in the column order
                    // the grid expects.
                    var result = ds.Tables[0].AsEnumerable().Select(t => new object[] {
                                t.Field<object>("CASH_DR_ID").ToString(),
                                t.Field<string>("USER_ID").ToString(),
                                t.Field<object>("BUS_DT").ConvertToDateTime().DateToString(),
                                t.Field<string>("LOC_ID").ToString(),
                                t.Field<object>("CASH_DR_ID").ToString()+"-"+ t.Field<object>("BUS_DT").ConvertToDateTime().DateToString()+"-"+t.Field<string>("LOC_ID").ToString(),
                                t.Field<object>("CASH_DR_ID").ToString() + "-" + t.Field<string>("LOC_ID").ToString(),
                                t.Field<object>("CASH_DR_ID")
                            });

                    return Json(new
                    {
                        sEcho = param.sEcho,
                        iTotalRecords = totalRowsReturned,
                        iTotalDisplayRecords = totalRowsReturned,
                        aaData = result,
                        isAllowPrint = totalRowsReturned > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
                    });
                }
                else
                {
                    return Json(new
                    {
                        sEcho = param.sEcho,
                        iTotalRecords = 0,
                        iTotalDisplayRecords = 0,
                        aaData = new object[0]
                    });
                }
            }
            else
            {
                // For "ALL" no query is made; a single summary row is built by hand, so the total
                // count is fixed at 1.
                totalRowsReturned = 1;
                System.Data.DataSet dataSet = new System.Data.DataSet();
                System.Data.DataTable dataTable = new System.Data.DataTable();
                dataTable.Columns.Add("CASH_DR_ID", typeof(string));
                dataTable.Columns.Add("USER_ID", typeof(string));
                dataTable.Columns.Add("BUS_DT", typeof(string));
                dataTable.Columns.Add("LOC_ID", typeof(string));
                DataRow dataRow = dataTable.NewRow();
                dataRow["CASH_DR_ID"] = "ALL";
                dataRow["USER_ID"] = "ALL";
                // The date range becomes one text value: slashes in each formatted date are
                // swapped for dots and the two dates are joined with "TO".
                dataRow["BUS_DT"] = fromDate.DateToString().Replace("/", ".") + "TO" + toDate.DateToString().Replace("/", ".");
                // The location is always the current office here, whatever a cart or invoice
                // lookup did to locId.
                dataRow["LOC_ID"] = webContext.OfficeId;
                dataTable.Rows.Add(dataRow);
                dataSet.Tables.Add(dataTable);
                ds = dataSet;

                if (ds.Tables[0].Rows.Count != 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        model.isDisplayGrid = true;
                    }

                    // BUS_DT already holds text in this row, so it is written as is rather than
                    // converted as a date.
                    var result = ds.Tables[0].AsEnumerable().Select(t => new object[] {
                                t.Field<object>("CASH_DR_ID").ToString(),
                                t.Field<string>("USER_ID").ToString(),
                                t.Field<object>("BUS_DT").ToString(),
                                t.Field<string>("LOC_ID").ToString(),
                                t.Field<object>("CASH_DR_ID").ToString()+"-"+ t.Field<object>("BUS_DT").ToString()+"-"+t.Field<string>("LOC_ID").ToString(),
                                t.Field<object>("CASH_DR_ID").ToString() + "-" + t.Field<string>("LOC_ID").ToString(),
                                t.Field<object>("CASH_DR_ID")
                            });

                    return Json(new
                    {
                        sEcho = param.sEcho,
                        iTotalRecords = totalRowsReturned,
                        iTotalDisplayRecords = totalRowsReturned,
                        aaData = result,

                    });
                }
                else
                {
                    return View("TransactionInquiry", model);
                }
            }

        }

        /// <summary>
        /// Handles the search button: validates the form, resolves an invoice or cart to its cash
        /// drawer, loads the first block sorted by CASH_DR_ID ascending and re-renders the view,
        /// setting isDisplayGrid only when rows came back.
        /// </summary>
        private ActionResult TransactionInquirySearch(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {

            DataSet ds = null;
            var appErrors = new AppErrors();
            int totalRowsReturned = -1;
            string locId = webContext.OfficeId;
            // The validator writes its errors into ModelState, so it must run before the IsValid
            // check below.
            CustomValidator1_ServerValidate(model);
            if (ModelState.IsValid)
            {
                if ((StringUtil.ConvertToInt(model.InvoiceNbr) > 0) || (StringUtil.ConvertToInt(model.CartId) > 0))
                {
                    int finTransId = 0;
                    if (StringUtil.ConvertToInt(model.InvoiceNbr) > 0)
                    {
                        MvInvPayDto mvInvPayDto = _CartQueryService.getMvInvPayDtoByInvId(StringUtil.ConvertToInt(model.InvoiceNbr));
                        if (mvInvPayDto != null)
                        {
                            finTransId = StringUtil.ConvertToInt(mvInvPayDto.FinTransId);
                        }

                    }
                    else if (StringUtil.ConvertToInt(model.CartId) > 0)
                    {

                        List<MvInvPayDto> mvInvPayDtoList = _CartQueryService.getInvPayDtosGivenCartId(StringUtil.ConvertToInt(model.CartId));
                        if (mvInvPayDtoList != null && mvInvPayDtoList.Count > 0)
                        {
                            finTransId = StringUtil.ConvertToInt(mvInvPayDtoList[0].FinTransId);
                        }
                    }

                    if (finTransId > 0)
                    {
                        var mvFinPayDto = _paymentQueryService.getMvFinPayDto(finTransId);
                        model.CashDrawerId = mvFinPayDto.CashDrId;
                        locId = string.Empty;
                    }
                    else
                    {
                        // Unlike the grid endpoint, a failed invoice or cart lookup here records
                        // ENTCLT104 and stops the search.
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT104"));
                    }

                }

                // A null result from extractErrors means nothing was recorded, so the search may
                // proceed.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (model.CashDrawerUserId != "ALL")
                    {
                        // A missing drawer id becomes 0 and missing dates become DateTime.MinValue
                        // before they reach the query.
                        int cashDrawerId = !model.CashDrawerId.HasValue ? 0 : model.CashDrawerId.Value;
                        DateTime fromBusDt = !model.FromBusDt.HasValue ? DateTime.MinValue : model.FromBusDt.Value;
                        DateTime toBusDt = !model.ToBusDt.HasValue ? DateTime.MinValue : model.ToBusDt.Value;
                        ds = _cashDrawerQueryService.searchByCashDrIdUserId(cashDrawerId, model.CashDrawerUserId, fromBusDt, toBusDt,
                           locId, 1, "CASH_DR_ID", SortDirection.ASC, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE), ref totalRowsReturned);
                        if (ds.Tables[0].Rows.Count != 0)
                        {
                            model.isDisplayGrid = true;
                        }
                        else
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT104"));
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                    else
                    {
                        // For "ALL" the drawer id is 0 and the user id empty, so only the date
                        // range and location narrow the search.
                        ds = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty, StringUtil.ConvertToDateTime(model.FromBusDt), StringUtil.ConvertToDateTime(model.ToBusDt),
                          locId, 1, "CASH_DR_ID", SortDirection.ASC, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE), ref totalRowsReturned);
                        if (ds.Tables[0].Rows.Count != 0)
                        {
                            model.isDisplayGrid = true;
                        }
                        else
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT104"));
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }

            return View("TransactionInquiry", model);
        }


        /// <summary>
        /// Collects every rule failure before reporting, so one submit can show several messages:
        /// no criteria at all, only one of the two dates, from date after to date, a zero drawer,
        /// cart or invoice id, and "ALL" without both dates.
        /// </summary>
        protected void CustomValidator1_ServerValidate(TransactionInquiryVM model)
        {
            AppErrors errors = new AppErrors();
            // ENTCUST0 is raised only when every criterion, the user id included, is empty.
            if (!model.CashDrawerId.HasValue && (model.CashDrawerUserId == null || model.CashDrawerUserId.Equals(""))
                 && !model.FromBusDt.HasValue && !model.ToBusDt.HasValue && !model.CartId.HasValue && !model.InvoiceNbr.HasValue)
            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTCUST0"));
            }
            // The two business dates must be given together or not at all.
            if ((!model.FromBusDt.HasValue && model.ToBusDt.HasValue) || (model.FromBusDt.HasValue && !model.ToBusDt.HasValue))

            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTCASH17"));
            }

            if (model.FromBusDt.HasValue)
            {
                // ValidateDate checks each date that was entered on its own, labelled by its
                // field.
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDtFrom, model.FromBusDt.HasValue ? model.FromBusDt.Value : DateTime.MinValue));
            }
            if (model.ToBusDt.HasValue)
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDtTo, model.ToBusDt.HasValue ? model.ToBusDt.Value : DateTime.MinValue));
            }

            if ((model.FromBusDt.IsNotNull()) && (model.ToBusDt.IsNotNull()))
            {
                // A from date later than the to date is rejected; equal dates pass, since only a
                // positive comparison fails.
                if ((DateTime.Compare(model.FromBusDt.ConvertToDateTime(), model.ToBusDt.ConvertToDateTime()) > 0))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages("ENTUSER11")));
                }

            }
            // A value of 0 counts as entered but invalid, unlike a missing value, which is
            // allowed.
            if (model.CashDrawerId.HasValue && Convert.ToInt32(model.CashDrawerId) == 0)
            {
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"),
                    AppResources.CashDrawerDrawerId));
            }

            if (model.CartId.HasValue && Convert.ToInt32(model.CartId) == 0)
            {
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"),
                    AppResources.lblCartId));
            }

            if (model.InvoiceNbr.HasValue && Convert.ToInt32(model.InvoiceNbr) == 0)
            {
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"),
                AppResources.lblInvoiceNo));
            }



            if (model.CashDrawerUserId == "ALL" && (!model.FromBusDt.HasValue || !model.ToBusDt.HasValue))
            {
                // String.Replace changes every "is" in the message to "are", turning the one-field
                // message into a plural one for both dates.
                errors.addAppError(string.Format(UtilSettings.ErrorMessages("ENTCLT101").Replace("is", "are"), "Both Dates "));
            }

            // Errors reach ModelState only if something was recorded, and the caller's IsValid
            // check depends on them being there.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
        }

        /// <summary>
        /// Generates the transaction detail report for the selected drawer, or for all drawers in
        /// the date range when the user is "ALL", and passes the resulting URL to the view through
        /// ViewBag.javascript.
        /// </summary>
        private ActionResult TransactionInquiryViewReport(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
            SessionContext originalContext = webContext.ToSessionContext();
            String objectKey = "";
            // A null AppType is replaced with an empty string before it reaches the report
            // generator.
            model.AppType = model.AppType.IsNotNull() ? model.AppType : "";
            if (model.CashDrawerUserId == "ALL")
            {
                // Reading .Value needs both dates set, which the "ALL" rule in the validator
                // demands during search.
                objectKey = _EntGenerateReport.generateTransactionEnquiryForAlluser(model.FromBusDt.Value, model.ToBusDt.Value, webContext.ToSessionContext(), model.AppType);
            }
            else
            {
                // The drawer id is taken from the part of grid_argument before the first '-'.
                objectKey = _EntGenerateReport.generateTransactionEnquiry(StringUtil.ConvertToInt(model.grid_argument.Split('-')[0]), webContext.ToSessionContext(), model.AppType);
            }
            string url = "";
            AppErrors appErrorsToBePassed = new AppErrors();
            appErrorsToBePassed.addAppErrors(_CoreUtil.ShowOrPrintReport(objectKey, AppResources.CashDrawerTransationDetail, "D", UtilSettings.AppUrl, out url, webContext, null));
            // ShowOrPrintReport receives webContext, and the snapshot taken at the start is
            // restored after it returns.
            webContext.FromSessionContextVO(originalContext);

            ViewBag.javascript = url;

            model.isDisplayGrid = true;
            _CoreUtil.setModelErrors(appErrorsToBePassed, this.ModelState);
            return View("TransactionInquiry", model);
        }

        /// <summary>
        /// Builds the vehicle-by-GL supplement report for the selected drawer or, for "ALL", for
        /// every drawer found in the date range at the grid row's location.
        /// </summary>
        private ActionResult TransactionInquiryVehicleByGL(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
            SessionContext originalContext = webContext.ToSessionContext();
            string url = string.Empty;


            #region getAllsupplementforTransactionInquiry
            bool printSignature = false;
            AppErrors appErrorsToBePassed = new AppErrors();
            if (model.CashDrawerUserId == "ALL")
            {
                int totalRowsReturned = -1;
                DataSet ds = null;
                // For "ALL" the search is run again with the second part of grid_argument as the
                // location, and the whole DataSet goes to the report query.
                ds = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty, model.FromBusDt.Value, model.ToBusDt.Value,
                                                                     model.grid_argument.Split('-')[1], 1, "CASH_DR_ID", SortDirection.ASC, StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE), ref totalRowsReturned);
                url = _irpQueryService.getAllsupplementforTransactionInquiryForAllUser(ds, ref printSignature);
            }
            else
            {
                url = _irpQueryService.getAllsupplementforTransactionInquiry(StringUtil.ConvertToInt(model.grid_argument.Split('-')[0]), ref printSignature);
            }

            #endregion getAllsupplementforTransactionInquiry
            // An empty URL means there is nothing to show, so no report is opened and no errors
            // are added.
            if (url.Trim() != string.Empty)
            {
                string urlToBeGiven = "";
                appErrorsToBePassed.addAppErrors(_CoreUtil.ShowOrPrintReport(url, AppResources.lblViewVehicelByGL, "D", UtilSettings.AppUrl, out urlToBeGiven, webContext, null));
                webContext.FromSessionContextVO(originalContext);
                // Without a printable signature, any errors from showing the report are discarded
                // and replaced by the single GEN1355 message.
                if (!printSignature)
                {
                    appErrorsToBePassed = new AppErrors();
                    appErrorsToBePassed.addAppError(UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));
                }

                ViewBag.javascript = urlToBeGiven;
            }

            // The grid is shown again in every case, so the user stays on the selected results.
            model.isDisplayGrid = true;
            _CoreUtil.setModelErrors(appErrorsToBePassed, this.ModelState);
            return View("TransactionInquiry", model);
        }
    }
}
