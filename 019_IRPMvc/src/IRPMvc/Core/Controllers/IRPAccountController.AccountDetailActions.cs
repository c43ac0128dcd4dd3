/*
 * Serves the account detail page, plus one JSON endpoint that builds a document-system popup call
 * from a '#'-delimited string. Form posts enter through HandleIRPAccountDetail, which binds an
 * AccountDetailVM and routes by the pressed button to cancel, proceed or refresh. Each action
 * gathers AppErrors from query and command services, then either redisplays the editable detail
 * view with model errors, shows the override authenticator, shows the read-only view, or redirects
 * to the working queue. Values kept between requests, such as IrpFunction, TransectionId,
 * registrant data and supplement headers, live on webContext.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.IRPAccount;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// Expects data as function#registrant#usdot#tin#docType#docStatuses, where docStatuses is
        /// a ';'-separated list of type:status pairs. For example, "SCAN#REG#12#34#X#A:Y;B:N"
        /// yields two McsDocumentDto entries (A/Y and B/N). The result JSON always carries errors
        /// and saveResult, and saveResult stays empty unless the service returns a URL string.
        /// </summary>
        public JsonResult DocumentTrackingFetchDmsLink(string data)
        {
            string saveResult = string.Empty;
            logger.debug("Entering CustomerController.DocumentTrackingFetchDmsLink()");
            string[] dataArray = data.Split(new string[] { "#" }, StringSplitOptions.None);
            AppErrors appErrors = new AppErrors();
            try
            {
                // With fewer than six fields, an index past the array end throws, and the catch
                // below turns that into a reported error rather than a failed request.
                string function = dataArray[0].ToUpper();
                string registrantName = dataArray[1].ToUpper();
                string usdotNumber = dataArray[2];
                string tin = dataArray[3];
                string docType = dataArray[4];
                string docStatInd = dataArray[5];
                string migrationId = string.Empty;
                string lastDmsDatetime = string.Empty;
                string dmsRedirectionUrl = string.Empty;
                List<McsDocumentDto> _mcsDocDtoList = new List<McsDocumentDto>();
                // RemoveEmptyEntries drops the empty piece a trailing ';' leaves. A pair without
                // ':' makes index [1] throw, which the catch reports.
                string[] docTypeAndDocStatIndStr = docStatInd.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in docTypeAndDocStatIndStr)
                {
                    McsDocumentDto mcsDocDto = new McsDocumentDto();
                    mcsDocDto.DocType = item.Split(new string[] { ":" }, StringSplitOptions.None)[0];
                    mcsDocDto.DocStatInd = item.Split(new string[] { ":" }, StringSplitOptions.None)[1];
                    _mcsDocDtoList.Add(mcsDocDto);
                }
                Base64Encoder encorder = new Base64Encoder();
                string decoderString = string.Empty;
                // SCAN stores the registrant identity on webContext before building the session
                // context, so the service call sees the new values.
                if (StringUtil.equalsIgnoreCase(function, "SCAN"))
                {
                    webContext.RegistrantName = registrantName;
                    webContext.Tin = StringUtil.ConvertToInt(tin);
                    webContext.UsdotNo = StringUtil.ConvertToInt(usdotNumber);
                    appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScan(webContext.ToSessionContext(), _mcsDocDtoList, "ENT", "TIN", tin, out decoderString));
                }
                else if (StringUtil.equalsIgnoreCase(function, "VIEW"))
                {

                    // VIEW reuses the fifth field, the docType slot, as a numeric transaction
                    // timestamp instead of a document type.
                    long transDtm = StringUtil.ConvertToLongInt(dataArray[4]);
                    appErrors.addAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForView(webContext.ToSessionContext(), transDtm, out decoderString));
                }
                if (StringUtil.isNotBlank(decoderString))
                {
                    // The returned string is embedded in a JavaScript call that the client runs to
                    // open the popup.
                    saveResult = "openPopupofDMS('" + decoderString + "');";
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + ex.Message, ex);
                appErrors.addAppError(new AppError("Exception in CustomerController.DocumentTrackingFetchDmsLink(): " + ex.ToString()));
            }
            logger.debug("Exiting CustomerController.DocumentTrackingFetchDmsLink()");
            return Json(new { errors = Constants.AppUtil.extractString(Constants.AppUtil.extractErrors(appErrors)), saveResult = saveResult });
        }


        /// <summary>
        /// Underscores become spaces, so "ADD_FLEET" gives "ADD FLEET" for both description and
        /// header. The header is then replaced by the proper-cased tab name linked to the function,
        /// in English or French. Any other language, or a missing function or tab, keeps the
        /// replaced text.
        /// </summary>
        private void setSupplementDescAndHeader(string temp)
        {
            webContext.SupplementDesc = temp.Replace("_", " ");
            webContext.SupplementDescHeader = temp.Replace("_", " ");
            CdFunctionDto fnDto = _iCdFunctionQueryService.getCdFunctionDto(temp);
            if (fnDto != null)
            {
                CdTabDto tabDto = _iCdTabQueryService.getCdTabDtoByFunctionID(fnDto.FunctionId);
                if (tabDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, LanguagePreferences.ENGLISH))
                        webContext.SupplementDescHeader = Constants.AppUtil.ChangeToProperCasing(tabDto.TabName);
                    else if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, LanguagePreferences.FRENCH))
                        webContext.SupplementDescHeader = Constants.AppUtil.ChangeToProperCasing(tabDto.TabNamef);
                }
            }
        }

        /// <summary>
        /// Null numbers and a null or empty MVID map to -1, meaning "not entered". More than one
        /// entered search key adds IRPACC19. For example, AccountNo 5 with MVID "7" counts 2 and
        /// fails, while AccountNo alone passes.
        /// </summary>
        public AppErrors validateErrors(AccountSearchVM mdlAccountSearch)
        {
            int accountNo = mdlAccountSearch.AccountNo ?? -1;
            int nscnu = mdlAccountSearch.NSCNu ?? -1;
            int mvid = StringUtil.ConvertToInt((mdlAccountSearch.MVID ?? string.Empty) == string.Empty ? "-1" : mdlAccountSearch.MVID);
            AppErrors appErrors = new AppErrors();
            int entered = 0;
            if (accountNo != -1)
                entered = entered + 1;
            if (nscnu != -1)
                entered = entered + 1;
            if (mvid != -1)
                entered = entered + 1;
            if (entered > 1)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC19));
            }
            return appErrors;
        }

        public ActionResult IRPAccountSearch_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Refresh simply reruns the search action, so the page is rebuilt from scratch.
        /// </summary>
        public ActionResult IRPAccountSearch_Refresh()
        {
            ActionResult actionResult = IRPAccountSearch();
            return actionResult;
        }

        /// <summary>
        /// The transaction history and search-for-customer buttons, and any unmatched button name,
        /// leave actionResult null. Quit returns directly instead of falling through to the shared
        /// return.
        /// </summary>
        public ActionResult HandleIRPAccountDetail(IFormCollection incommingFormCollection)
        {
            AccountDetailVM mdlAccountDetail = new AccountDetailVM();
            ActionResult actionResult = null;
            // Wait blocks until model binding finishes, so form_button_Name is populated before
            // the switch reads it.
            TryUpdateModelAsync(mdlAccountDetail).Wait();

            if (IsPostBack)
            {
                switch (mdlAccountDetail.form_button_Name)
                {
                    case Buttons.ACCOUNT_INQUIRY_SEARCH_TRANSACTION_HISTORY:
                        break;
                    case Buttons.ACCOUNT_DETAIL_CANCEL:
                    case Buttons.WEIGHT_CANCEL:
                        actionResult = AccountDetail_Cancel(mdlAccountDetail);
                        break;
                    case Buttons.ACCOUNT_INQUIRY_SEARCH_SEARCH_FOR_CUSTOMER:
                        break;
                    case Buttons.ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED:
                        actionResult = IRPAccountDetail_Proceed(mdlAccountDetail);
                        break;
                    case Buttons.ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_QUIT:
                        return Quit();
                    case Buttons.ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_REFRESH:
                        actionResult = IRPAccountDetail_Refresh();
                        break;
                }
            }
            else
            {
                actionResult = IRPAccountDetail();
            }
            return actionResult;
        }

        /// <summary>
        /// Order matters here: the vehicle count check feeds the override step, and only when that
        /// step passes are hard errors, then non-overridable messages, checked before the
        /// transaction is backed out.
        /// </summary>
        public ActionResult AccountDetail_Cancel(AccountDetailVM model)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            AppErrors appErrorsOutBound = new AppErrors();
            ModelState.Clear();
            IIrpTransLogCommandService iIrpTransLogCommandService = _iIrpTransLogCommandService;

            bool bCheckCountVehicle = false;
            // The weight-cancel button marks a repeat attempt, which is passed to
            // checkCountVehicle as true.
            if (StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Buttons.WEIGHT_CANCEL.ToString()))
                bCheckCountVehicle = true;
            // Only functions named in the comma-separated AllowedSuppCancel4LargeVehicles setting
            // run the vehicle count check.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.UtilSettings.AllowedSuppCancel4LargeVehicles.Split(',')))
            {
                appErrorsOutBound.addAppErrors(_iIrpTransLogQueryService.checkCountVehicle(sessionContext, bCheckCountVehicle));
                // appErrorsOutBound is kept apart so a later step can tell whether the check
                // itself produced messages.
                appErrors.addAppErrors(appErrorsOutBound);
            }
            bool isAuthenticateSuccess = true;

            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                // The authenticator result is read from route data. When authentication fails,
                // isAuthenticateSuccess turns false and the view is redisplayed with the
                // authenticator still shown.
                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    isAuthenticateSuccess = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    isAuthenticateSuccess = false;
                }
            }
            if (isAuthenticateSuccess)
            {
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    bindDropdownsForAccopuntDetail(model);
                    return View(ControllerConstants.DisplayPage.ACCOUNT_DETAIL.ToString(), model);
                }
                else if (Constants.AppUtil.extractMessagesNonOverridable(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    bindDropdownsForAccopuntDetail(model);
                    // When the count check produced messages, the button name is switched to
                    // WEIGHT_CANCEL, so the next cancel from this view sends the repeat flag.
                    if (appErrorsOutBound.size() > 0)
                        model.form_button_Name = Buttons.WEIGHT_CANCEL;
                    return View(ControllerConstants.DisplayPage.ACCOUNT_DETAIL.ToString(), model);
                }
                else
                {
                    // For update_fleet, IRPFLT02 is added and no backout is attempted.
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_fleet"))
                    {
                        appErrors.addAppError(new AppError(string.Empty, string.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT02), string.Empty));
                    }
                    else
                    {
                        // A positive old service transaction id for this session replaces
                        // webContext.TransectionId. Otherwise the current id is the one passed to
                        // backOut.
                        int transactionId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
                        if (transactionId > 0)
                        {
                            webContext.TransectionId = transactionId;
                        }
                        appErrors.addAppErrors(iIrpTransLogCommandService.backOut(webContext.TransectionId, string.Empty, sessionContext, string.Empty, Constants.UtilSettings.BaseJuris, (Hashtable)null));
                    }
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        // The view is redisplayed only when getIrpError is non-empty. Other errors
                        // fall through to the final return of the detail view without model errors
                        // set.
                        if (appErrors.getIrpError().Length > 0)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            bindDropdownsForAccopuntDetail(model);
                            return View(ControllerConstants.DisplayPage.ACCOUNT_DETAIL.ToString(), model);
                        }
                    }
                    else
                    {
                        // Messages are stored on webContext because ModelState does not survive
                        // the redirect to the working queue.
                        webContext.AppErrors.Set(Constants.AppUtil.extractMessagesNonOverridable(appErrors));
                        return RedirectToAction("ProcessRequest", "General", new { displayPage = ControllerConstants.DisplayPage.WORKING_QUEUE });
                    }
                }
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                bindDropdownsForAccopuntDetail(model);
            } return View(ControllerConstants.DisplayPage.ACCOUNT_DETAIL.ToString(), model);

        }

        public ActionResult IRPAccountDetail_Refresh()
        {
            ModelState.Clear();
            return IRPAccountDetail();
        }

        /// <summary>
        /// Adds to and returns the same AppErrors instance it is given. Statuses other than the
        /// four checked leave it unchanged.
        /// </summary>
        public AppErrors validatedocumentlist(AccountDetailVM mdlAccountDetail, AppErrors appErrors)
        {
            if ((StringUtil.equalsIgnoreCase(mdlAccountDetail.Document.ProofOfResidency, DocumentStatus.SYSTEMCOLLECTED))
                || (StringUtil.equalsIgnoreCase(mdlAccountDetail.Document.ProofOfResidency, DocumentStatus.SATISFIED)))
            {
                string docs = string.Empty;
                // Unchecked boxes add empty slots, so removing empty entries counts only checked
                // ones. For example, licence and title checked gives "DRVLIC,,,,,TTL,", which
                // counts 2, below 3, so ENTCLT157 is added.
                docs = docs + (mdlAccountDetail.Document.chkDriversLicense ? "DRVLIC".ToUpper() : "") + ",";
                docs = docs + (mdlAccountDetail.Document.chkIncomeTaxDocs ? "ITAXFILL".ToUpper() : "") + ",";
                docs = docs + (mdlAccountDetail.Document.chkTaxFilling ? "TAXFILL".ToUpper() : "") + ",";
                docs = docs + (mdlAccountDetail.Document.chkUtilityBills ? "UTLBILL".ToUpper() : "") + ",";
                docs = docs + (mdlAccountDetail.Document.chkCorporationDocs ? "CORP".ToUpper() : "") + ",";
                docs = docs + (mdlAccountDetail.Document.chkTitle ? "TTL".ToUpper() : "") + ",";
                int i = docs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Count();
                if (i < 3)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT157"));
                }
            }

            else if (StringUtil.equalsIgnoreCaseOr(mdlAccountDetail.Document.ProofOfResidency, DocumentStatus.OUTSTANDING, DocumentStatus.NOTREQUIRED))
            {
                // Outstanding or not-required proof of residency adds ENTCLT221 whatever the
                // checkboxes say.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT221"));
            }
            return appErrors;
        }

        public ActionResult IRPAccountDetail_Proceed(AccountDetailVM mdlAccountDetail)
        {
            // ModelState is cleared before rebinding, so stale entries from the earlier binding do
            // not mix with the fresh values.
            ModelState.Clear();
            TryUpdateModelAsync(mdlAccountDetail).Wait();
            AppErrors appErrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            if (!mdlAccountDetail.TAPrivilegeSuspension)
            {
                // An unchecked suspension clears the date, so a leftover date is neither validated
                // nor carried forward.
                mdlAccountDetail.LastDateTAPrivilegeSuspended = string.Empty;
            }
            // This assignment replaces appErrors, so the document and MVID checks must run after
            // it to append rather than be lost.
            appErrors = _iAccountQueryService.validateAccountDetailPage(mdlAccountDetail.ToAccountDetailVo(), sessionContext);

            if (Constants.UtilSettings.ShowCustomerDocumentsOnAccount)
            {

                appErrors = validatedocumentlist(mdlAccountDetail, appErrors);
            }
            // ParentRin is validated as an MVID, and its errors are appended to the same
            // collection.
            appErrors.addAppErrors(validateMVID(mdlAccountDetail.ParentRin));

            // Any hard error keeps the user on the editable detail view with its dropdowns
            // rebound.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                bindDropdownsForAccopuntDetail(mdlAccountDetail);
                return View(ControllerConstants.DisplayPage.ACCOUNT_DETAIL.ToString(), mdlAccountDetail);
            }

            // From here the model is prepared for the read-only confirmation view: descriptions
            // are looked up in the user's language.
            mdlAccountDetail.IrpFunction = ControllerConstants.DisplayPage.ACCOUNT_DETAIL.ToString();
            mdlAccountDetail = bindDropdownsForAccopuntDetail(mdlAccountDetail);
            // RWC skips the account status description, and AAC and RWC also skip the MCSIP level
            // description.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
            {
                mdlAccountDetail.AccountStatusDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("IACCSTS", mdlAccountDetail.AccountStatus, webContext.UserLanguagePref);
            }
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "RWC"))
            {
                if (mdlAccountDetail.MCSIPLevel != null || !StringUtil.isEmptyTrim(mdlAccountDetail.MCSIPLevel))
                {
                    mdlAccountDetail.MCSIPLevelDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("IOOSMSGS", mdlAccountDetail.MCSIPLevel, webContext.UserLanguagePref).Trim();
                }
            }
            // Only the first two addresses get their zip reformatted, each by its own
            // jurisdiction, and null zips are left alone.
            if (mdlAccountDetail.Addressess.Count > 0)
            {
                if (mdlAccountDetail.Addressess[0].Zip != null)
                {
                    mdlAccountDetail.Addressess[0].Zip = Constants.AppUtil.convertZipCode(mdlAccountDetail.Addressess[0].Zip, mdlAccountDetail.Addressess[0].Jur);
                }
                if (mdlAccountDetail.Addressess.Count > 1 && mdlAccountDetail.Addressess[1].Zip != null)
                {
                    mdlAccountDetail.Addressess[1].Zip = Constants.AppUtil.convertZipCode(mdlAccountDetail.Addressess[1].Zip, mdlAccountDetail.Addressess[1].Jur);
                }
            }
            // appErrors holds no hard errors at this point, so only remaining messages are shown
            // on the read-only view.
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View(ControllerConstants.DisplayPage.ACCOUNT_DETAIL_READ.ToString(), mdlAccountDetail);
        }
    }
}
