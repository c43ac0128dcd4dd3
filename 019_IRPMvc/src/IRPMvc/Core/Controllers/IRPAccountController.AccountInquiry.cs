/*
 * Backs the IRP account inquiry and account-update search screens, plus the helpers that turn the
 * account detail panel into an AccountDto and fill jurisdiction drop-downs. The two Handle methods
 * bind a view model from the posted form and dispatch on the pressed button to the _Proceed,
 * _Quit, _Refresh or blank-page methods, then run DoWebProLogicForIrpOO on the model name of the
 * chosen result. Inquiry validation only decides whether the page shows its grid. The grid rows
 * come separately through the getAcctListForEnq JSON call. The update search, once valid, stores
 * the found account in webContext and redirects to the main menu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Core.Models;
using Utility.Core.Models.IRPAccount;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Vo.IRP;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Diagnostics;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Microsoft.AspNetCore.Http;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System.Data.Common;
using System.Text;
using Utility.Core.Interface;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// Builds the DTO from the detail panel, but takes the account number for both Can and
        /// AccountNbr from the session's webContext rather than the model. Every boolean checkbox
        /// becomes "Y" or "N". Null text fields become empty strings before conversion.
        /// </summary>
        private AccountDto CollectFromMainPnl(AccountDetailVM mdlAccountDetail)
        {
            AccountDto accountDto = new AccountDto();
            accountDto.Can = Convert.ToInt32(webContext.AccountNumber);
            accountDto.AccountNbr = Convert.ToInt32(webContext.AccountNumber);
            // A non-null IFTA number is trimmed. In the else branch the value is null, so the
            // coalesce always stores an empty string.
            if (mdlAccountDetail.IFTAAccountNo != null)
            {
                accountDto.IFTAAccountNo = mdlAccountDetail.IFTAAccountNo.Trim();
            }
            else
            {
                accountDto.IFTAAccountNo = mdlAccountDetail.IFTAAccountNo ?? string.Empty;
            }
            accountDto.SuspensionF = (mdlAccountDetail.NoSuspention) ? "Y" : "N";
            accountDto.AcRin = StringUtil.ConvertToInt(mdlAccountDetail.USDOTNo);
            accountDto.AcRetenInd = (mdlAccountDetail.RecordRetention) ? "Y" : "N";
            accountDto.AcStatusInd = mdlAccountDetail.AccountStatus ?? string.Empty;
            // When the current IRP function is "AAC" the status effective date is stamped with the
            // current time and the posted date is ignored. Otherwise the posted date is parsed.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
            {
                accountDto.AcStatEffDt = DateTime.Now;
            }
            else
            {
                accountDto.AcStatEffDt = StringUtil.ConvertToDateTime(mdlAccountDetail.StatusEffectiveDate ?? string.Empty);
            }
            // SelfIssuanceInventory is only assigned when the base jurisdiction is "MO". For any
            // other base jurisdiction it keeps whatever default AccountDto gives it.
            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
            {
                accountDto.SelfIssuanceInventory = (mdlAccountDetail.SelfIssuanceInventory) ? "Y" : "N";
            }
            accountDto.NoPurgeF = (mdlAccountDetail.NoPurge) ? "Y" : "N";
            accountDto.EmailInd = (mdlAccountDetail.EmailNotification) ? "Y" : "N";
            accountDto.FaxInd = (mdlAccountDetail.FaxNotification) ? "Y" : "N";
            accountDto.AuditLockF = (mdlAccountDetail.LockForAudit) ? "Y" : "N";
            accountDto.TearSusF = (mdlAccountDetail.TAPrivilegeSuspension) ? "Y" : "N";
            // The suspension date is only copied when the suspension box is ticked, so an unticked
            // box leaves TearSusDate at its default even if a date was posted.
            if (mdlAccountDetail.TAPrivilegeSuspension)
            {
                accountDto.TearSusDate = StringUtil.ConvertToDateTime(mdlAccountDetail.LastDateTAPrivilegeSuspended ?? string.Empty);
            }

            accountDto.NoTear = (mdlAccountDetail.LockForTA) ? "Y" : "N";
            accountDto.NoLockF = (mdlAccountDetail.NoLock) ? "Y" : "N";
            accountDto.AccountLockLatePF = (mdlAccountDetail.LockForLatePayment) ? "Y" : "N";
            accountDto.AccountLockPaymentPlanF = (mdlAccountDetail.LockForPaymentPlan) ? "Y" : "N";
            accountDto.AcLockF = (mdlAccountDetail.AccountLock) ? "Y" : "N";
            accountDto.CashOnlyF = (mdlAccountDetail.CashOnly) ? "Y" : "N";
            accountDto.CashOnlyLastDt = StringUtil.ConvertToDateTime(mdlAccountDetail.CashOnlyLastDate ?? string.Empty);
            accountDto.ContactSupervisorF = (mdlAccountDetail.ContactSupervisor) ? "Y" : "N";
            accountDto.ReturnNoticeF = (mdlAccountDetail.ReturnNotice) ? "Y" : "N";
            accountDto.ReturnNoticeType = mdlAccountDetail.ReturnNoticeType ?? string.Empty;
            accountDto.ReturnDate = StringUtil.ConvertToDateTime(mdlAccountDetail.ReturnDate ?? string.Empty);

            accountDto.MCSIP_LEVEL = (mdlAccountDetail.MCSIPLevel ?? string.Empty).ToString();

            accountDto.FeeCompInd = string.Empty;

            accountDto.AcOtherLockF = (mdlAccountDetail.Other) ? "Y" : "N";

            accountDto.NsfF = (mdlAccountDetail.CertifiedCheque) ? "Y" : "N";
            accountDto.NsfUsFlag = (mdlAccountDetail.NsfUS) ? "Y" : "N";
            // BadCheckLastDt is set when either the US NSF flag or the certified-cheque flag is
            // on. Both flags share the one CertifiedChequeDate field.
            if (mdlAccountDetail.NsfUS || mdlAccountDetail.CertifiedCheque)
            {
                accountDto.BadCheckLastDt = StringUtil.ConvertToDateTime(mdlAccountDetail.CertifiedChequeDate.ToString());
            }

            accountDto.AcParentRin = (mdlAccountDetail.ParentRin ?? string.Empty).ToString();
            accountDto.AcParentRinInd = mdlAccountDetail.CvorRinTypeID;

            // Office, workstation, user and last-update time come from the session and the clock,
            // never from the posted form.
            accountDto.OfficeId = webContext.OfficeId;
            accountDto.LastUpdTs = System.DateTime.Now;
            accountDto.LastUpdUserId = webContext.UserId;
            accountDto.CredLangPref = Utility.Standard.Util.Constants.LanguagePreferences.ENGLISH;
            accountDto.BatchRenewalF = string.Empty;
            accountDto.NoSplitYear = string.Empty;
            accountDto.PrismOos = string.Empty;
            accountDto.WorkStationId = webContext.WorkstationId;
            accountDto.AcPrivacyInd = (mdlAccountDetail.DelinquentTaxHold) ? "Y" : "N";

            return accountDto;
        }

        /// <summary>
        /// Loads every jurisdiction, then narrows the list to the allowed physical jurisdictions
        /// only when the OnlyAllowBaseJurForPhysicalJur setting is on and the customer type is "C"
        /// or empty. Any other type gets the full list. The list is converted to SelectListItems
        /// with false as the second argument, where fillPMJurisdiction passes true.
        /// </summary>
        private List<SelectListItem> fillPPJurisdiction(string CType)
        {
            List<SelectListItem> ddlrowPPJuris = new List<SelectListItem>();
            CdJurDto[] jurisdictionArrayPPJuris = _iCdJurQueryService.getAllJurisdiction().ToArray();
            if (Constants.OnlyAllowBaseJurForPhysicalJur && (StringUtil.equalsIgnoreCase(CType, "C") || StringUtil.equalsIgnoreCase(CType, string.Empty)))
            {
                jurisdictionArrayPPJuris = jurisdictionArrayPPJuris.Where(cdJur => StringUtil.equalsIgnoreCaseOr(cdJur.Jur, Constants.AllowedPhyscialJur)).ToArray();
            }
            ddlrowPPJuris.Clear();
            ddlrowPPJuris = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(jurisdictionArrayPPJuris, false, "").ToSelectListItems().ToList();
            return ddlrowPPJuris;
        }

        /// <summary>
        /// Same as fillPPJurisdiction but never filters the jurisdictions, and passes true instead
        /// of false to getJurisdictionSelectListItemsWithCode.
        /// </summary>
        private List<SelectListItem> fillPMJurisdiction()
        {
            List<SelectListItem> ddlrowPMJuris = new List<SelectListItem>();
            CdJurDto[] jurisdictionArrayPMJuris = _iCdJurQueryService.getAllJurisdiction().ToArray();
            ddlrowPMJuris.Clear();
            ddlrowPMJuris = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(jurisdictionArrayPMJuris, true, "").ToSelectListItems().ToList();
            return ddlrowPMJuris;
        }

        /// <summary>
        /// Binds the inquiry view model synchronously by blocking on TryUpdateModelAsync, then
        /// dispatches on form_button_Name. Only Next, Exit and Clear produce a result. Every other
        /// listed button and the default case leave result null, and that null is still handed to
        /// getModelNameFromActionResult and returned.
        /// </summary>
        [NonAction]
        public ActionResult HandleAccountInquiry(IFormCollection incommingFormCollection)
        {
            AccountInquiryVM accountdetailVM = new AccountInquiryVM();
            ActionResult result = null;
            TryUpdateModelAsync(accountdetailVM).GetAwaiter().GetResult();

            if (IsPostBack)
            {
                switch (accountdetailVM.form_button_Name)
                {
                    case Buttons.BTN_NX_VIEW_CERT_CHECKFUNDS:
                        break;
                    case Buttons.BTN_NX_ADD:
                        break;
                    case Buttons.BTN_NX_COPY:
                        break;
                    case Buttons.BTN_NX_CLEAR_SETREUSE:
                        break;
                    case Buttons.BTN_NX_COPY_MAIN:
                        break;
                    case Buttons.BTN_NX_MODIFY:
                        break;
                    case Buttons.BTN_NX_DELETE:
                        break;
                    case Buttons.BTN_NX_NEXT:
                        result = IRPAccountInquiry_Proceed(accountdetailVM, incommingFormCollection);
                        break;
                    case Buttons.BTN_NX_EXIT:
                        result = IRPAccountInquiry_Quit();
                        break;
                    case Buttons.BTN_NX_CLEAR:
                        result = IRPAccountInquiry();
                        break;
                    case Buttons.BTN_NX_ENQALL:
                        break;
                    case Buttons.BTN_NX_ADD_YEAR:
                        break;
                    case Buttons.BTN_NX_ADD_MULTIYEAR:
                        break;
                    case Buttons.BTN_NX_VIEW_LOST_PLATE:
                        break;
                    case Buttons.BTN_NX_SAVE:
                        break;
                    case Buttons.BTN_NX_RENEW:
                        break;
                    case Buttons.BTN_NX_NEW:
                        break;
                    case Buttons.BTN_NX_CONFIRM:
                        break;
                    case Buttons.BTN_NX_VIEW_REFUND_ISSUANCE:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // A first (non-postback) request shows the empty inquiry page.
                result = IRPAccountInquiry();
            }
            // Runs after every branch, including the null-result buttons, so the page bookkeeping
            // sees the model name of whatever view was chosen.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }

        /// <summary>
        /// Validates the search criteria and redisplays the inquiry page. isDisplayFlGrid tells the
        /// view whether to show the results grid. The rows themselves are fetched later by
        /// getAcctListForEnq. The event log write runs first and rethrows on failure, so a logging
        /// error aborts the request before any validation.
        /// </summary>
        [NonAction]
        public ActionResult IRPAccountInquiry_Proceed(AccountInquiryVM mdlAccountInquiry, IFormCollection incommingFormCollection)
        {
            var errorMsgObj = new AppErrors();
            string strAccountNum = string.Empty;
            string strUSDotNum = string.Empty;
            int ddlPagesizelistPageSize = Constants.UtilSettings.BlockSize;
            SetMcsEventLog(mdlAccountInquiry);
            // Unset criteria become -1, so -1 means "not entered". An entered 0 survives as 0 and
            // is rejected further down as out of the 1 to 999999999 range. For example, AccountNo
            // null gives -1 with no error, and AccountNo 0 gives GEN1225.
            int AccountNum = mdlAccountInquiry.AccountNo.GetValueOrDefault(-1);
            int ParenRin = StringUtil.ConvertToInt(mdlAccountInquiry.ParentRin ?? "-1");
            int Tin = StringUtil.ConvertToInt(mdlAccountInquiry.TIN ?? "-1");
            int usdotNbr = mdlAccountInquiry.USDOTNo.GetValueOrDefault(-1);
            string CustomerName = (mdlAccountInquiry.CustomerName ?? string.Empty);
            string DbaName = (mdlAccountInquiry.DBA ?? string.Empty);

            SessionContext sessionContext = webContext.ToSessionContext();
            // For external users errorMsgObj is replaced by the service-provider check result, so
            // later errors are added on top of it. The grid flag set here is always overwritten by
            // the final check below.
            if ((!(webContext.IsInternal)))
            {
                errorMsgObj = _webUserUtilityIRP.checkForServiceProvider((mdlAccountInquiry.AccountNo == null ? 0 : Convert.ToInt32(mdlAccountInquiry.AccountNo)), -1, -1, sessionContext);
                if (Constants.AppUtil.extractErrors(errorMsgObj) != null)
                {
                    mdlAccountInquiry.isDisplayFlGrid = false;
                }
                else
                {
                    mdlAccountInquiry.isDisplayFlGrid = true;
                }
            }
            // GEN1001 is raised only when every criterion is missing: all four numbers are -1 and
            // both names are blank or whitespace.
            if (AccountNum == -1 && ParenRin == -1 && usdotNbr == -1 && Tin == -1 && StringUtil.isEmptyTrim(CustomerName) && StringUtil.isEmptyTrim(DbaName))
            {
                errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
            }
            else
            {
                if (AccountNum == 0)
                {
                    errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblAccountNo, "1", "999999999" }));
                }
                // The parent RIN string is passed to validateMVID, and any errors it returns are
                // merged in.
                errorMsgObj.addAppErrors(validateMVID(mdlAccountInquiry.ParentRin));
                if (usdotNbr == 0)
                {
                    errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblUSDotNo, "1", "999999999" }));
                }
            }
            // Any accumulated error, including one from the service-provider check, is copied into
            // ModelState and hides the grid.
            if (Constants.AppUtil.extractErrors(errorMsgObj) != null)
            {
                _CoreUtil.setModelErrors(errorMsgObj, ModelState);
                mdlAccountInquiry.isDisplayFlGrid = false;
            }
            else
            {
                mdlAccountInquiry.isDisplayFlGrid = true;
            }
            return View(ControllerConstants.DisplayPage.AccountInquiry.ToString(), mdlAccountInquiry);
        }

        /// <summary>
        /// Writes one ACCOUNT_INQUIRY event per search. The account number and USDOT number default
        /// to 0 when null, unlike the -1 used in IRPAccountInquiry_Proceed, while TIN and parent
        /// RIN still default to -1.
        /// </summary>
        public void SetMcsEventLog(AccountInquiryVM mdlAccountInquiry)
        {
            logger.debug("Entering IRPAccountController.SetMcsEventLog()");
            McsEventLogDto mcsEventLogDto = new McsEventLogDto();
            try
            {
                int acctNo = Convert.ToInt32(mdlAccountInquiry.AccountNo.GetValueOrDefault());
                int tin = StringUtil.ConvertToInt(mdlAccountInquiry.TIN ?? "-1");
                int parentRinNo = StringUtil.ConvertToInt(mdlAccountInquiry.ParentRin ?? "-1");
                int usDot = Convert.ToInt32(mdlAccountInquiry.USDOTNo.GetValueOrDefault());
                string custName = mdlAccountInquiry.CustomerName;
                // No fleet or expiry period applies to an account inquiry, so these are fixed at
                // zero.
                short flNbr = Convert.ToInt16(0);
                short eventExpYear = Convert.ToInt16(0);
                short eventExpMonth = Convert.ToInt16(0);
                mcsEventLogDto.AccountNbr = acctNo;
                mcsEventLogDto.FlNbr = flNbr;
                mcsEventLogDto.FlExpCcyy = eventExpYear;
                mcsEventLogDto.FlExpMm = eventExpMonth;
                // Eventdata holds account, TIN, USDOT, parent RIN and customer name in that order,
                // each followed by CmndStrSep. For example, account 123, no TIN, no USDOT, no
                // parent RIN and name "ACME" gives 123, -1, 0, -1, ACME, each with a trailing
                // separator. A null name adds nothing between its separators.
                mcsEventLogDto.Eventdata = mcsEventLogDto.AccountNbr.ToString() + Constants.CmndStrSep + tin.ToString() + Constants.CmndStrSep + usDot.ToString() + Constants.CmndStrSep + parentRinNo.ToString() + Constants.CmndStrSep + custName + Constants.CmndStrSep;
                mcsEventLogDto.EventTs = DateTime.Now;
                mcsEventLogDto.EventType = Constants.EventLog.ACCOUNT_INQUIRY;
                mcsEventLogDto.ApplicationType = "IRP";
                mcsEventLogDto.WorkStationId = webContext.WorkstationId;
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown wrapped with the same message, so the exit
                // debug line is only written on success.
                logger.fatal("Exception in IRPAccountController.SetMcsEventLog(): " + ex.Message, ex);
                throw new Exception("Exception in IRPAccountController.SetMcsEventLog(): " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting IRPAccountController.SetMcsEventLog()");
        }

        /// <summary>
        /// Returns an anchor whose click calls TreeNodeClicked with ValuePath, coloured red when
        /// Selected. If Text holds both '&lt;' and '&gt;', only the part between the first '&gt;'
        /// and the last '&lt;' is kept. For example, "&lt;b&gt;Acct&lt;/b&gt;" becomes "Acct". If
        /// the first '&gt;' comes after the last '&lt;', Substring gets a negative length and
        /// throws.
        /// </summary>
        public string GiveTextForTreeNode(string Text, string ValuePath, bool Selected)
        {
            if (Text.Contains("<") && Text.Contains(">"))
                Text = Text.Substring(Text.IndexOf('>') + 1, Text.LastIndexOf('<') - Text.IndexOf('>') - 1).Trim();

            StringBuilder sb = new StringBuilder();

            sb.Append("<a href='#' onclick=\"javascript:TreeNodeClicked('");
            sb.Append(ValuePath);
            sb.Append("');\"");

            if (Selected) sb.Append(" style=\"color:Red\" ");

            sb.Append(">");
            sb.Append(Text);
            sb.Append("</a>");

            return sb.ToString();
        }

        /// <summary>
        /// Serves the inquiry grid's server-side paging request. It reads the criteria straight
        /// from Request.Form, queries one page of accounts, formats each row as a string array and
        /// returns the DataTables JSON shape. Blank or non-numeric numbers become 0 here, not the
        /// -1 used in IRPAccountInquiry_Proceed.
        /// </summary>
        public ActionResult getAcctListForEnq(JQueryDataTableParamModel param)
        {
            int AccountNum = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : (int.TryParse(Request.Form["AccountNo"].ToString(), out int parsedAccountNo) ? parsedAccountNo : 0);

            int usDotNum = Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : (int.TryParse(Request.Form["USDOT"].ToString(), out int parsedUsDot) ? parsedUsDot : 0);

            int ParenRin = Request.Form["ParentRin"].ToString().Trim() == string.Empty ? 0 : (int.TryParse(Request.Form["ParentRin"].ToString(), out int parsedParentRin) ? parsedParentRin : 0);

            int Tin = Request.Form["BN"].ToString().Trim() == string.Empty ? 0 : (int.TryParse(Request.Form["BN"].ToString(), out int parsedTin) ? parsedTin : 0);

            string CustomerName = (Request.Form["CustomerName"].ToString() ?? string.Empty).Trim();

            string DbaName = (Request.Form["DbaName"].ToString() ?? string.Empty).ToString().Trim();

            int totalRecord = -1;

            DataSet acctDtoDataSet = null;

            SortDirection sortingOrder = SortDirection.DESCENDING;

            string sortingCol = string.Empty;
            // These are the sortable database column names handed to
            // getSortExpressionsForDataTable. If it yields no sort column, the query falls back to
            // CAN.
            string[] Cols = { "CAN", "USDOT_NBR", "TIN", "NAME", "DBA_NAME", "CUSTOMER_TYPE", "AC_STAT_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, Cols, out sortingCol, out sortingOrder);

            if (StringUtil.isBlank(sortingCol))
            {
                sortingCol = "CAN";
            }

            // Converts the grid's zero-based start row into a one-based page number. For example,
            // with a block size of 10, iDisplayStart 20 gives 20 / 10 + 1 = 3.
            int startRowIndex = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;

            //No of records to display in the grid (page size)
            int pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);
            // totalRecord is passed by ref and receives the full match count, not just this page's
            // row count.
            acctDtoDataSet = _iAccountQueryService.getDsAccountDtosForInquiry(AccountNum, ParenRin, Tin, usDotNum, CustomerName, string.Empty, string.Empty, DbaName, startRowIndex, sortingCol, sortingOrder, pageSize, ref totalRecord);
            string URLForDetailsPage = string.Empty, ValueForTree = string.Empty;
            // When the returned page holds exactly one account, the URLs for its main menu and
            // history tree are built. The client can then jump straight to that account. Otherwise
            // both stay empty.
            if (acctDtoDataSet.Tables[0].Rows.Count == 1)
            {
                URLForDetailsPage = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.MainMenu.ToString() + Constants.CmndStrSep + acctDtoDataSet.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString());
                ValueForTree = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.AccountHistoryInquiry.ToString() + Constants.CmndStrSep + acctDtoDataSet.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString());   // the account's tree, as PVTreeView's getTreeView takes it
            }
            // The status and customer-type code tables are looked up by code to add a description
            // to each row. For example, a status code X is shown as "X - " followed by its
            // description.
            var AllItems = _iCodeTableQueryService.getAllCodeTable("IACCSTS", webContext.UserLanguagePref);
            var CustomerTypes = _iCodeTableQueryService.getAllCodeTable("REGTYP", webContext.UserLanguagePref);

            // Each row starts with an empty first cell. TIN and parent RIN are zero-padded to nine
            // digits, so "12345" shows as "000012345", and a value that converts to 0 is shown
            // blank. The last cell is the row's main-menu link.
            var result = acctDtoDataSet.Tables[0].AsEnumerable().Select(t => new string[]{string.Empty,
                                        t.Field<object>("ACCOUNT_NBR").ToString(),
                                        StringUtil.ConvertToInt(t.Field<object>("TIN").ToString().PadLeft(9, '0')) == 0 ? string.Empty : t.Field<object>("TIN").ToString().PadLeft(9, '0'),
                                        StringUtil.ConvertToInt(t.Field<object>("PARENT_RIN").ToString().PadLeft(9, '0')) == 0 ? string.Empty : t.Field<object>("PARENT_RIN").ToString().PadLeft(9, '0'),
                                        t.Field<object>("NAME").ToString(),
                                        t.Field<object>("DBA_NAME").ToString(),
                                        StringUtil.isNotBlank(Convert.ToString(t.Field<object>("REG_TYPE"))) ? t.Field<object>("REG_TYPE").ToString() + " - " + CustomerTypes[t.Field<object>("REG_TYPE").ToString().Trim()]:string.Empty, // a new account's client row has none (NULL)
                                        t.Field<object>("AC_STAT_IND").ToString() + " - " + AllItems[t.Field<object>("AC_STAT_IND").ToString()],
                                        _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.MainMenu.ToString() + Constants.CmndStrSep + t.Field<object>("ACCOUNT_NBR").ToString())
            });

            // showError is true when the total match count exceeds CLIENT_SIDE_MAX_RECORDS. The
            // redirect and tree values are URL-decoded before being sent.
            return Json(new { sEcho = param.sEcho, iTotalRecords = totalRecord, iTotalDisplayRecords = totalRecord, aaData = result, showError = (totalRecord > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)), RedirectTo = HttpUtility.UrlDecode(URLForDetailsPage), ValueForTree = HttpUtility.UrlDecode(ValueForTree) });
        }

        /// <summary>
        /// Turns the first table of the DataSet into one seven-cell string array per row: an empty
        /// cell, then CAN, TIN, USDOT, business name and DBA, then a link built from CAN. The
        /// null-conditional plus string.Empty turns a null cell into "".
        /// </summary>
        private List<string[]> GetResultofAccInqGrid(DataSet dt)
        {
            List<string[]> names = new List<string[]>();

            int columnCount = dt.Tables[0].Columns.Count;
            int RowCount = dt.Tables[0].Rows.Count;
            for (int j = 0; j < RowCount; j++)
            {
                List<string> column = new List<string>();
                column.Add(string.Empty);
                column.Add(dt.Tables[0].Rows[j]["CAN"]?.ToString() + string.Empty);
                column.Add(dt.Tables[0].Rows[j]["TIN"]?.ToString() + string.Empty);
                column.Add(dt.Tables[0].Rows[j]["USDOT_NBR"]?.ToString() + string.Empty);
                column.Add(dt.Tables[0].Rows[j]["BUS_NAME"]?.ToString() + string.Empty);
                column.Add(dt.Tables[0].Rows[j]["DBA_NAME"]?.ToString() + string.Empty);
                column.Add(_serviceUtil.getZenleVikForUrl(dt.Tables[0].Rows[j]["CAN"]?.ToString() + string.Empty));
                names.Add(column.ToArray());
            }
            return names;
        }

        [NonAction]
        public ActionResult IRPAccountInquiry_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Shows a fresh inquiry page but keeps ModelState. Unlike IRPAccountInquiry, posted values
        /// and errors already in ModelState can still reappear in the view.
        /// </summary>
        [NonAction]
        public ActionResult IRPAccountInquiry_Refresh()
        {
            AccountInquiryVM accountInquiryVM = new AccountInquiryVM();
            return View(ControllerConstants.DisplayPage.AccountInquiry.ToString(), accountInquiryVM);
        }

        /// <summary>
        /// Clearing ModelState makes the view render the new empty model rather than the values
        /// posted with the Clear button.
        /// </summary>
        [NonAction]
        public ActionResult IRPAccountInquiry()
        {
            AccountInquiryVM accountInquiryVM = new AccountInquiryVM();
            ModelState.Clear();
            return View(ControllerConstants.DisplayPage.AccountInquiry.ToString(), accountInquiryVM);
        }

        /// <summary>
        /// Dispatches the update-account search page by button, in the same way as
        /// HandleAccountInquiry. ModelState is cleared before binding, so only this model's binding
        /// errors decide ModelState.IsValid in IRPAccountUpdate_Proceed.
        /// </summary>
        public ActionResult HandleIRPAccountUpdateSearch(IFormCollection incommingFormCollection)
        {
            UpdateAccountSearchVM accountdetailVM = new UpdateAccountSearchVM();
            ActionResult result = null;

            ModelState.Clear();
            TryUpdateModelAsync(accountdetailVM).GetAwaiter().GetResult();

            if (IsPostBack)
            {
                switch (accountdetailVM.form_button_Name)
                {
                    case Buttons.BTN_NX_ADD:
                        break;
                    case Buttons.BTN_NX_COPY:
                        break;
                    case Buttons.BTN_NX_MODIFY:
                        break;
                    case Buttons.BTN_NX_NEXT:
                        result = IRPAccountUpdate_Proceed(accountdetailVM, incommingFormCollection);
                        break;
                    case Buttons.BTN_NX_EXIT:
                        // Exit returns immediately, so DoWebProLogicForIrpOO below does not run
                        // for it.
                        return Quit();
                    case Buttons.BTN_NX_CLEAR:
                        result = IRPAccountUpdate_Refresh();
                        break;
                    case Buttons.BTN_NX_SELECT:
                        result = UpdateAccountGrd_SelectedIndexChanged(accountdetailVM, incommingFormCollection);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = UpdateAccountSearch();
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }

        /// <summary>
        /// Rebuilds the empty search page with ModelState cleared and the default info message set.
        /// </summary>
        private ActionResult IRPAccountUpdate_Refresh()
        {
            UpdateAccountSearchVM accountInquiryVM = new UpdateAccountSearchVM();
            ModelState.Clear();
            SetDefaultInfoMessage();
            return View(ControllerConstants.DisplayPage.UpdateAccountSearch.ToString(), accountInquiryVM);
        }

        /// <summary>
        /// Runs only when binding left ModelState valid. It validates account number and parent
        /// RIN, confirms a client exists, loads its rows, and runs validateUpdateAccountPage. If
        /// all pass, it stores the first row's account identity in webContext and redirects to the
        /// main menu. Any error, or an invalid ModelState, redisplays the search page.
        /// </summary>
        private ActionResult IRPAccountUpdate_Proceed(UpdateAccountSearchVM mdlUpdateAccountSearch, IFormCollection incommingFormCollection)
        {
            var errorMsgObj = new AppErrors();
            if (ModelState.IsValid)
            {
                SessionContext sessionContext = webContext.ToSessionContext();
                DataSet entClientDtoDs = null;

                // An empty or null TIN becomes -1 before conversion.
                int tin = StringUtil.ConvertToInt(((mdlUpdateAccountSearch.TIN ?? string.Empty) == string.Empty) ? "-1" : mdlUpdateAccountSearch.TIN);

                if (!(webContext.IsInternal))
                {
                    errorMsgObj = _webUserUtilityIRP.checkForServiceProvider((mdlUpdateAccountSearch.AccountNo == null ? 0 : Convert.ToInt32(mdlUpdateAccountSearch.AccountNo)), -1, -1, sessionContext);
                    if (Constants.AppUtil.extractErrors(errorMsgObj) != null)
                    {
                        mdlUpdateAccountSearch.isDisplayGrid = false;
                    }
                    else
                    {
                        mdlUpdateAccountSearch.isDisplayGrid = false;
                    }
                }
                // The coalesce is null only when both AccountNo and ParentRin are null, so either
                // one alone is enough to search.
                if ((mdlUpdateAccountSearch.AccountNo ?? mdlUpdateAccountSearch.ParentRin) == null)
                {
                    errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
                }
                else
                {

                    if (mdlUpdateAccountSearch.AccountNo == 0)
                    {
                        errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblAccountNo, "1", "999999999" }));
                    }
                    // The TIN string is passed to validateMVID, and its errors are merged in.
                    errorMsgObj.addAppErrors(validateMVID(mdlUpdateAccountSearch.TIN));

                    if (mdlUpdateAccountSearch.ParentRin == 0)
                    {
                        errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblParentRin, "1", "999999999" }));
                    }
                }
                if (Constants.AppUtil.extractErrors(errorMsgObj) == null)
                {
                    // The client lookup takes the account number and parent RIN, with 0 for the
                    // third argument. A null result raises GEN1100 (see the else branch below).
                    var ecto = _iCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(StringUtil.ConvertToInt(mdlUpdateAccountSearch.AccountNo), StringUtil.ConvertToInt(mdlUpdateAccountSearch.ParentRin), 0);
                    if (ecto != null)
                    {
                        // A null DataSet adds no error, so the page is redisplayed without a
                        // message. An empty first table raises GEN1100.
                        entClientDtoDs = searchEntClientDtos(mdlUpdateAccountSearch);
                        if (entClientDtoDs != null)
                        {
                            if (entClientDtoDs.Tables[0].Rows.Count > 0)
                            {
                                // The session is only updated after validateUpdateAccountPage
                                // reports no errors for the loaded rows.
                                errorMsgObj.addAppErrors(_iSupplementQueryService.validateUpdateAccountPage(entClientDtoDs, webContext.IrpMessage));
                                if (Constants.AppUtil.extractErrors(errorMsgObj) == null)
                                {
                                    // Only the first row is used. Account number, TIN and USDOT
                                    // are converted from text, and the DBA name becomes the
                                    // session's account name.
                                    webContext.AccountNumber = StringUtil.ConvertToInt(entClientDtoDs.Tables[0].Rows[0]["CAN"].ToString());
                                    webContext.Tin = StringUtil.ConvertToInt(entClientDtoDs.Tables[0].Rows[0]["TIN"].ToString());
                                    webContext.UsdotNo = StringUtil.ConvertToInt(entClientDtoDs.Tables[0].Rows[0]["USDOT_NBR"].ToString());
                                    webContext.AccountName = entClientDtoDs.Tables[0].Rows[0]["DBA_NAME"].ToString();
                                    // This redirect is the only exit that leaves the search page.
                                    // It skips the error copy below.
                                    return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.MainMenu });
                                }
                            }
                            else
                            {
                                errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                            }
                        }

                    }
                    else
                    {
                        errorMsgObj.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                    }
                }

            }

            // Errors are copied into ModelState so the view can show them. Both branches set
            // isDisplayGrid to false.
            if (Constants.AppUtil.extractErrors(errorMsgObj) != null)
            {
                _CoreUtil.setModelErrors(errorMsgObj, ModelState);
                mdlUpdateAccountSearch.isDisplayGrid = false;
            }
            else
            {
                mdlUpdateAccountSearch.isDisplayGrid = false;
            }
            return View(ControllerConstants.DisplayPage.UpdateAccountSearch.ToString(), mdlUpdateAccountSearch);
        }
    }
}
