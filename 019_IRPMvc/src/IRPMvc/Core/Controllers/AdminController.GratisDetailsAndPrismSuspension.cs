/*
 * Handles the posted form steps of several admin screens: gratis work queue comment entry, the
 * prism suspension search, enclosure and letter flow, and the county distribution report start
 * page. Each handle method shown builds a fresh view model, binds it from the posted form and
 * dispatches on the submitted button name to a step method that returns a view. In the suspension
 * flow, the search and the customer grid produce an encrypted "account#TIN#USDOT" key.
 * gridSelectPrism decrypts that key to fill the enclosure page, and the final step saves or reuses
 * a comment, stamps the matching suspension rows and produces the letter. Step methods gather
 * messages in an AppErrors object and copy them into ModelState before the view renders.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using static Utility.Standard.Util.ControllerConstants;
using Enterprise = Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Microsoft.AspNetCore.Routing.Matching;
using static GenServiceLayer.Standard.Util.TransLog;
using System;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Description : This class contains the UI code for the functions within the Administration Section.
    /// The user can get to this page from Admin section
    /// </summary>
    public partial class AdminController : BaseController
    {
        #region Gratis Work Queue
        /// <summary>
        /// Rebuilds an empty work queue details model that keeps only the posted QueueId.
        /// ModelState is cleared so stale posted values and errors do not show. A list holding only
        /// "Status" is passed to setRequiredProps, and the dropdowns are filled before the details
        /// view is returned.
        /// </summary>
        ActionResult GratisWorkQueueDetailsLoad(GratisWorkQueueVM model)
        {

            int queueId = model.QueueId;
            model = new GratisWorkQueueVM();
            SessionContext sessionContext = webContext.ToSessionContext();
            ModelState.Clear();
            model.QueueId = queueId;
            List<string> disableProps = new List<string>() { "Status" };
            model.setRequiredProps(disableProps);
            BindAllDropdowns(model);
            return View(DisplayPage.GratisWorkQueueDetails.ToString(), model);
        }

        private ActionResult GratisWorkQueueDetails_Proceed(GratisWorkQueueVM model)
        {
            AppErrors appErrors = new AppErrors();
            ActionResult action = null;
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // Saving needs at least one comment whose CommentNbr is -1, the same number the
                // enclosure step gives a freshly built comment before inserting it. A null or
                // empty list, or one holding only numbered comments, goes to the GEN1226 comment
                // error branch instead.
                if (model.CommentsVM1 != null && model.CommentsVM1.CommentList != null && model.CommentsVM1.CommentList.Count > 0 && model.CommentsVM1.CommentList.Where(m => m.CommentNbr.GetValueOrDefault() == -1).Count() > 0)
                {
                    // Every comment not marked deleted is passed along, not only the -1 ones.
                    List<CommentDtoVO> comments = getCommentList(model.CommentsVM1.CommentList);
                    _iMcsWorkQueueCommandService.insertGratisWorkQueueDetails(model.QueueId, model.Status, model.Email, comments, appErrors, webContext.ToSessionContext());
                    // The success message goes into the same AppErrors that is copied into
                    // ModelState at the end, after GratisWorkQueueLoad has built its result.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1412));
                    action = GratisWorkQueueLoad(model);
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, new string[] { AppResources.lblComment }));
                    BindAllDropdowns(model);
                    action = View(DisplayPage.GratisWorkQueueDetails.ToString(), model);
                }
            }
            else
            {
                BindAllDropdowns(model);
                action = View(DisplayPage.GratisWorkQueueDetails.ToString(), model);
            }
            // Runs after the view result is built. This still takes effect because the view
            // renders only when the result executes, after the action returns.
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return action;
        }

        /// <summary>
        /// Dropdowns are bound first so both outcomes have their lists. On a valid model the grid
        /// page is shown with the grid visible and an empty list given to setRequiredProps.
        /// Otherwise the details page is redisplayed with the posted values and their validation
        /// errors.
        /// </summary>
        private ActionResult GratisWorkQueueDetails_Back(GratisWorkQueueVM model)
        {
            ActionResult action = null;
            BindAllDropdowns(model);
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                model.isDisplayGrid = true;
                List<string> disableProps = new List<string>();
                model.setRequiredProps(disableProps);
                action = View(DisplayPage.GratisWorkQueue.ToString(), model);
            }
            else
            {
                action = View(DisplayPage.GratisWorkQueueDetails.ToString(), model);
            }
            return action;
        }

        /// <summary>
        /// Maps posted comment rows to service objects, skipping every row flagged CmntDeleted. The
        /// remaining rows keep their input order, and an empty input gives an empty list.
        /// </summary>
        public List<CommentDtoVO> getCommentList(IEnumerable<CommentsModel> commentList)
        {
            List<CommentDtoVO> comments = new List<CommentDtoVO>();
            CommentDtoVO cmnt = null;
            foreach (CommentsModel cm in commentList)
            {
                // A new object is made for each row but is kept only when the row is not deleted.
                cmnt = new CommentDtoVO();
                if (!cm.CmntDeleted)
                {
                    cmnt.TempRowIndex = 0;
                    cmnt.CommentTxt = cm.CommentTxt;
                    cmnt.CommentType = cm.commentType;
                    cmnt.AccessLevel = cm.AccessLevel;
                    cmnt.LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(cm.LastUpdTs);
                    cmnt.LastUpdUserid = cm.LastUpdUserid;
                    // Convert.ToInt32 on a null nullable int gives 0, so a row with no number
                    // becomes 0, while -1 stays -1.
                    cmnt.CommentNbr = Convert.ToInt32(cm.CommentNbr);
                    // The boolean flag becomes a one-letter string, for example true becomes "Y"
                    // and false becomes "N".
                    cmnt.setDelAllowed(cm.DelAllowed ? "Y" : "N");
                    comments.Add(cmnt);
                }
            }
            return comments;
        }


        #endregion

        #region Prism Suspension
        /// <summary>
        /// Entry point for the suspension search page. A first visit shows the empty search page. A
        /// postback binds the form into a new model and dispatches on the pressed button.
        /// </summary>
        private ActionResult handlePrismSuspensionSearch()
        {
            PrismSuspensionSearchVM model = new PrismSuspensionSearchVM();
            ActionResult action = null;
            if (IsPostBack)
            {
                // Wait blocks until binding finishes, so the switch reads the bound button name.
                TryUpdateModelAsync<PrismSuspensionSearchVM>(model).Wait();
                switch (model.form_button_Name)
                {

                    case Buttons.btn_Proceed:
                        action = PrismSuspensionSearch_Proceed(model);
                        break;
                    case Buttons.btn_Quit:
                        webContext.AppErrors.Clear();
                        // Returns at once, skipping the type list assignment below.
                        return Quit();
                    case Buttons.btn_NavigateBack:
                        action = LoadPrismSuspension();
                        break;
                    case Buttons.btn_Select:
                        action = gridSelectPrism(model);
                        break;
                }
            }
            else
            {
                action = LoadPrismSuspension();
            }

            // Set after the step has produced its view. Proceed and Select return views that hold
            // this same model instance and render later, so their dropdown is filled too.
            // LoadPrismSuspension builds its own model and fills the list itself.
            model.PrismSuspensionTypeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("PRISMSUSTYPE", webContext.UserLanguagePref), false);
            return action;

        }

        /// <summary>
        /// Validates the search keys, then either finds suspension rows for the grid or generates a
        /// renewal plate return letter for non-renewed fleets. In every case the search page is
        /// returned with the same model.
        /// </summary>
        private ActionResult PrismSuspensionSearch_Proceed(PrismSuspensionSearchVM model)
        {
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                // Missing keys become 0 so they can be passed to the query as integers.
                int AccountNo = model.AccountNo == null ? 0 : model.AccountNo.Value;
                int USDOTNo = model.USDOTNo == null ? 0 : Convert.ToInt32(model.USDOTNo);
                int TIN = model.TIN == null ? 0 : Convert.ToInt32(model.TIN);

                // At least one of account, TIN or USDOT must be given. If all three are missing,
                // ENTCLT105 is added.
                if (model.AccountNo == null && model.TIN == null && model.USDOTNo == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
                }
                // A TIN or USDOT that is present but converts to 0 gets the range message with
                // bounds 000000001 to 999999999. For example, a TIN of "000000000" fails here.
                if (model.TIN != null && StringUtil.ConvertToInt(model.TIN) == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblTin, "000000001", "999999999" }));
                }
                if (model.USDOTNo != null && StringUtil.ConvertToInt(model.USDOTNo) == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblUsdot, "000000001", "999999999" }));
                }

                // Any error stops the search; the errors are copied and the page is redisplayed.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                else
                {
                    // The suspension row search runs when the chosen type matches the prism
                    // suspension letter code, or whenever
                    // IsAllowRenewalPlateReturnLetterInSuspensionLetter is off. The letter path
                    // runs only when that setting is on and another type is chosen.
                    if (StringUtil.equalsIgnoreCase(model.prismsuspensiontype, SuspensionLetterCodes.PrismSuspensionLetter) || !IsAllowRenewalPlateReturnLetterInSuspensionLetter)
                    {
                        List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDto = _iMcsIrPrismSuspVehQueryService.CheckDataForPeismSuspensionMT(AccountNo, USDOTNo, TIN);
                        // Only rows with status PND or PRC are kept. If none remain, GEN1100 is
                        // shown and the grid stays hidden.
                        mcsIrPrismSuspVehDto = mcsIrPrismSuspVehDto.Where(a => a.ProcStatus == "PND" || a.ProcStatus == "PRC").ToList();
                        if (mcsIrPrismSuspVehDto.Count > 0)
                        {
                            // The rows are not stored on the model. getCustomerList runs the same
                            // query from posted form keys to fill the grid.
                            model.IsDisplayGrid = true;
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                    else
                    {

                        string strEidScript = null;
                        // Year and month come from DateTime.Now and are cast to short, together
                        // with the account and fleet number.
                        List<FleetDto> fleetDto = _iFleetQueryService.getNonRenewedFleets(StringUtil.ConvertToInt(model.AccountNo), (short)DateTime.Now.Date.Year, (short)DateTime.Now.Date.Month, StringUtil.ConvertToInt(model.FleetNbr));
                        if (fleetDto.Count > 0)
                        {
                            var objGenerateReport = _iUnityContainer.Resolve<GenerateReport>();
                            // The report object is resolved from the Unity container. Its result
                            // goes to ShowOrPrintReport, which returns messages and a script that
                            // is placed in ViewBag.JavaScript.
                            var _ = objGenerateReport.generaterenewalPlateReturnLetter(fleetDto, model.ToPrismSuspensionSearchVo(), sessionContext);

                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(_, AppResources.lblRenewalPlateReturnLetter, "D", Constants.UtilSettings.AppUrl, out strEidScript, webContext));
                            // Copies the session context back into the web context after report
                            // generation.
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = strEidScript;
                            // Cleared so the page renders from the model rather than from posted
                            // values.
                            ModelState.Clear();
                        }
                        else
                        {
                            // When no fleets are found, GEN09 is shown.
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN09"));
                        }
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }
            }
            return View(DisplayPage.PrismSuspensionSearch.ToString(), model);
        }

        /// <summary>
        /// Builds the empty search page, with the suspension type list loaded from the PRISMSUSTYPE
        /// code table in the user's language. ModelState is cleared so nothing from the previous
        /// post shows.
        /// </summary>
        private ActionResult LoadPrismSuspension()
        {

            PrismSuspensionSearchVM model = new PrismSuspensionSearchVM();
            ModelState.Clear();
            model.PrismSuspensionTypeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("PRISMSUSTYPE", webContext.UserLanguagePref), false);
            return View(DisplayPage.PrismSuspensionSearch.ToString(), model);

        }

        /// <summary>
        /// Fills the enclosure page for one grid row. grid_argument holds the encrypted key built
        /// by getCustomerList, which is split on '#' after decryption. For example, "1234#56789#0"
        /// gives account 1234, TIN "56789" and USDOT "0".
        /// </summary>
        private ActionResult gridSelectPrism(PrismSuspensionSearchVM model)
        {
            string[] cryptionValue = _serviceUtil.getCelticDecryptionForUrl(model.grid_argument).Split('#');
            ModelState.Clear();
            model.AccountNo = Convert.ToInt32(cryptionValue[0]);
            model.TIN = cryptionValue[1];
            model.USDOTNo = cryptionValue[2];
            List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDto;
            // USDOT and TIN go through Convert.ToInt32, so the key parts must be numeric.
            mcsIrPrismSuspVehDto = _iMcsIrPrismSuspVehQueryService.CheckDataForPeismSuspensionMT(model.AccountNo.Value, Convert.ToInt32(model.USDOTNo), Convert.ToInt32(model.TIN));
            // When PND rows exist they take priority, so in a mix of PND and PRC rows the first
            // PND row decides the status. Otherwise the first row of the full result decides. The
            // code reads that row directly, so the query is expected to return at least one row.
            if (mcsIrPrismSuspVehDto.Where(a => a.ProcStatus == "PND").ToList().Count > 0)
            {
                mcsIrPrismSuspVehDto = mcsIrPrismSuspVehDto.Where(a => a.ProcStatus == "PND").ToList();
            }
            string ProcessStatus = mcsIrPrismSuspVehDto[0].ProcStatus;
            // PRC is the status the final step stamps on rows after saving their comment. That
            // comment is loaded and locked when non-blank, and function is set to the reprint
            // header so the final step reuses the comment instead of inserting a new one.
            if (ProcessStatus == "PRC")
            {
                var comment = _iCommentQueryService.getMcsCommentDto(mcsIrPrismSuspVehDto[0].CommentNbr);
                model.addressInfo = comment != null ? comment.CommentTxt : string.Empty;
                List<string> disableProps = new List<string>();
                if (model.addressInfo != null && model.addressInfo.Trim() != "") disableProps.Add("addressInfo");
                model.setDisableProp(disableProps);
                model.function = AppResources.hdrReprint;
                // A missing comment leaves commentNbr at 0.
                model.commentNbr = comment != null ? comment.CommentNbr : 0;
            }
            EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(model.AccountNo.Value);
            model.carrierName = entClientDto.bussClient.BussName;
            // An address of type M with a non-blank first line is preferred; if there is none,
            // type P addresses are used. The first match fills every address field, so at least
            // one such address must exist.
            List<EntClientAddressDto> address = entClientDto.address.Where(a => a.addrType == "M" && a.addrlineOne.Trim() != "").ToList();
            if (address.Count == 0)
                address = entClientDto.address.Where(a => a.addrType == "P").ToList();
            model.street = address[0].addrlineOne;
            model.zipCode = address[0].zip;
            model.jur = address[0].juris;
            model.city = address[0].city;
            model.county = address[0].county;
            model.country = address[0].country;

            List<string> disableProp = new List<string>();
            // RequiredProps is reset to null before setRequiredProps gets an empty list, so no
            // setting from the bound form carries over.
            model.RequiredProps = null;
            model.setRequiredProps(disableProp);
            return View(DisplayPage.PrismSuspInfoEnclosure.ToString(), model);
        }

        /// <summary>
        /// Serves the customer grid as JSON in the DataTables format (sEcho, iTotalRecords,
        /// aaData). Blank AccountNo, TIN or USDOT form fields become 0 before the same suspension
        /// query used by the search step runs.
        /// </summary>
        public ActionResult getCustomerList(JQueryDataTableParamModel param)
        {
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt((string)this.Request.Form["AccountNo"]);
            int tinNo = this.Request.Form["TIN"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt((string)this.Request.Form["TIN"]);
            int usdotNo = this.Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToInt((string)this.Request.Form["USDOT"]);
            int recordCount = -1;
            string sortColumn = string.Empty;
            // iSortCol_0 picks a name out of the comma-separated sColumns list.
            int sortColumnIndex = Convert.ToInt32((string)this.Request.Form["iSortCol_0"]);
            sortColumn = param.sColumns.Split(',')[sortColumnIndex];

            List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDto = _iMcsIrPrismSuspVehQueryService.CheckDataForPeismSuspensionMT(accountNo, usdotNo, tinNo);
            // Only the first row is kept, so the grid shows at most one line per search.
            if (mcsIrPrismSuspVehDto.Count > 1)
                mcsIrPrismSuspVehDto.RemoveRange(1, mcsIrPrismSuspVehDto.Count - 1);
            // Each row has an empty first cell, the account, the TIN left-padded to nine digits,
            // the USDOT padded the same way or left blank when it is 0, and the encrypted key read
            // by gridSelectPrism. For example, TIN 12345 shows as "000012345".
            var result = from t in mcsIrPrismSuspVehDto select new[] { "", t.AccountNo.ToString(), t.Tin.ToString().PadLeft(9, '0'), t.UsdotNo.ToString() == "0" ? string.Empty : t.UsdotNo.ToString().PadLeft(9, '0'), _serviceUtil.getCelticEncrypted(t.AccountNo.ToString() + "#" + t.Tin.ToString() + "#" + t.UsdotNo.ToString()) };

            // Both record counts are sent as -1, and removeControl compares that count with the
            // CLIENT_SIDE_MAX_RECORDS setting.
            return Json(new { param.sEcho, iTotalRecords = recordCount, iTotalDisplayRecords = recordCount, aaData = result, removeControl = recordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS) });
        }

        /// <summary>
        /// Handles the enclosure page. NavigateBack reruns gridSelectPrism with the posted
        /// grid_argument, so the page is rebuilt from stored data. Quit clears pending errors
        /// first, and a non-postback request goes to the empty search page.
        /// </summary>
        private ActionResult handlePrismSuspInfoEnclosure()
        {
            PrismSuspensionSearchVM model = new PrismSuspensionSearchVM();
            ActionResult action = null;
            if (IsPostBack)
            {
                TryUpdateModelAsync<PrismSuspensionSearchVM>(model).Wait();
                switch (model.form_button_Name)
                {

                    case Buttons.btn_Proceed:
                        action = PrismSuspInfoEnclosure_Proceed(model);
                        break;
                    case Buttons.btn_NavigateBack:
                        action = gridSelectPrism(model);
                        break;
                    case Buttons.btn_Quit:
                        webContext.AppErrors.Clear();
                        action = Quit();
                        break;
                }
            }
            else
            {
                action = LoadPrismSuspension();
            }
            return action;
        }

        /// <summary>
        /// Checks the address text before moving on to the preview page. A null addressInfo adds
        /// GEN1429, and the preview view is returned with that message copied into ModelState. An
        /// invalid model redisplays the enclosure page.
        /// </summary>
        private ActionResult PrismSuspInfoEnclosure_Proceed(PrismSuspensionSearchVM model)
        {
            ActionResult action = null;
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                if (model.addressInfo == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1429));
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                action = View(DisplayPage.PrismSuspInfoEnclosureView.ToString(), model);
            }
            else
            {
                action = View(DisplayPage.PrismSuspInfoEnclosure.ToString(), model);
            }
            return action;
        }

        /// <summary>
        /// Handles the preview page: Proceed produces the letter, Previous returns the enclosure
        /// page at once with the posted model, Quit leaves, and a first visit shows the empty
        /// search page.
        /// </summary>
        private ActionResult handlePrismSuspInfoEnclosureView()
        {
            PrismSuspensionSearchVM model = new PrismSuspensionSearchVM();
            ActionResult action = null;
            if (IsPostBack)
            {
                TryUpdateModelAsync<PrismSuspensionSearchVM>(model).Wait();
                switch (model.form_button_Name)
                {

                    case Buttons.btn_Proceed:
                        action = PrismSuspInfoEnclosureView_Proceed(model);
                        break;
                    case Buttons.btn_Previous:
                        return View(DisplayPage.PrismSuspInfoEnclosure.ToString(), model);
                    case Buttons.btn_Quit:
                        action = Quit();
                        break;
                }
            }
            else
            {
                action = LoadPrismSuspension();
            }
            // This list reaches the page only when the returned view holds this model instance.
            // Proceed's view does, since it returns the same model.
            model.PrismSuspensionTypeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("PRISMSUSTYPE", webContext.UserLanguagePref), false);
            return action;

        }

        /// <summary>
        /// Final step of the suspension flow. When function is null it saves the address text as a
        /// new comment and stamps every suspension row of the account with it; otherwise it reuses
        /// the stored comment. In both cases the letter is generated from the account's rows and
        /// the search page is returned.
        /// </summary>
        private ActionResult PrismSuspInfoEnclosureView_Proceed(PrismSuspensionSearchVM model)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            string strEidScript = null;
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                List<McsIrPrismSuspVehDto> mcsIrPrismSuspVehDtos = new List<McsIrPrismSuspVehDto>();
                // function is set to the reprint header only by gridSelectPrism, and it reaches
                // this step through the posted form.
                if (model.function == null)
                {
                    webContext.AccountNumber = model.AccountNo.Value;

                    List<CommentDtoVO> comments = new List<CommentDtoVO>();
                    CommentDtoVO commentDtoVO = new CommentDtoVO();
                    // -1 is the same marker the gratis step looks for on new comments.
                    commentDtoVO.CommentNbr = -1;
                    commentDtoVO.ApplicationType = AppType.IRP;
                    commentDtoVO.AccessLevel = "I";
                    commentDtoVO.CommentTxt = model.addressInfo != null ? model.addressInfo.Trim() : model.addressInfo;
                    commentDtoVO.DelAllowed = "N";// yes=Y, No=N
                    commentDtoVO.LastUpdTs = DateTime.Now;
                    commentDtoVO.LastUpdUserid = webContext.UserId;
                    commentDtoVO.LogDel = "N";
                    commentDtoVO.CommentType = "PRISMSUSP";
                    commentDtoVO.OfficeId = webContext.OfficeId;
                    comments.Add(commentDtoVO);
                    // Stores the comment against the account number under the PRISMSUSP type.
                    _iCommentCommandService.insertupdateCommentDto(AppType.IRP, sessionContext, comments, (int)model.AccountNo, "ACCOUNTNO", "PRISMSUSP", GenServiceLayer.Standard.Util.TransLog.BLANK);


                    // Passing 0 for USDOT and TIN makes the query search by account only.
                    mcsIrPrismSuspVehDtos = _iMcsIrPrismSuspVehQueryService.CheckDataForPeismSuspensionMT(webContext.AccountNumber, 0, 0);

                    if (mcsIrPrismSuspVehDtos.Count > 0)
                    {
                        foreach (McsIrPrismSuspVehDto mcs in mcsIrPrismSuspVehDtos)
                        {
                            // Each row takes the number held by the first comment object after the
                            // insert call and gets status PRC. That status makes a later grid
                            // selection take the reprint path.
                            mcs.CommentNbr = comments[0].CommentNbr;
                            mcs.ProcStatus = "PRC";
                            mcs.LastUpdTs = DateTime.Now;
                            mcs.LastUpdUserid = webContext.UserId;
                            _iMcsIrPrismSuspVehCommandService.updateMcsIrPrismSuspVehDto(mcs);
                        }
                    }

                }
                else
                {
                    var comment = _iCommentQueryService.getMcsCommentDto(model.commentNbr);
                    // The stored text is filled in only when it is blank and new text was entered,
                    // so existing text is never overwritten here.
                    if (comment != null && StringUtil.isBlank(comment.CommentTxt) && StringUtil.isNotBlank(model.addressInfo))
                    {
                        comment.CommentTxt = model.addressInfo != null ? model.addressInfo.Trim() : model.addressInfo;
                        comment.LastUpdTs = DateTime.Now;
                        comment.LastUpdUserid = webContext.UserId;
                        _iCommentCommandService.updateCommentDto(comment);
                    }
                    webContext.AccountNumber = model.AccountNo.Value;
                    mcsIrPrismSuspVehDtos = _iMcsIrPrismSuspVehQueryService.CheckDataForPeismSuspensionMT(webContext.AccountNumber, 0, 0);
                }
                var objGenerateReport = _iUnityContainer.Resolve<GenerateReport>();
                // The report receives the rows, the model as a search value object and the user
                // id. ShowOrPrintReport turns the result into messages and a script for
                // ViewBag.JavaScript.
                var _ = objGenerateReport.generateprismSuspension(mcsIrPrismSuspVehDtos, model.ToPrismSuspensionSearchVo(), webContext.UserId);
                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(_, AppResources.lblPrismSuspension, "D", Constants.UtilSettings.AppUrl, out strEidScript, webContext));
                webContext.FromSessionContextVO(sessionContext);
                ViewBag.JavaScript = strEidScript;
                ModelState.Clear();
            }
            // Both errors and plain messages are copied into ModelState. On an invalid model
            // appErrors stays empty, so only the model's own validation errors show.
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(DisplayPage.PrismSuspensionSearch.ToString(), model);
        }
        #endregion
        #region County Distribution Report
        /// <summary>
        /// Starts the county distribution report page and is marked NonAction, so it is not routed
        /// as an action. The form is bound before the postback check, then Proceed, Demo and the
        /// two back buttons are dispatched. Both back buttons and a first visit reload the empty
        /// page.
        /// </summary>
        [NonAction]
        private ActionResult HandleCountyDistributionReport(IFormCollection incommingFormCollection)
        {
            CountyDistributionReportVM model = new CountyDistributionReportVM();
            ActionResult action = null;
            TryUpdateModelAsync<CountyDistributionReportVM>(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    case Buttons.btn_Proceed:
                        action = CountyDistributionReportProceed(model);
                        break;
                    case Buttons.btn_Quit:
                        return Quit();
                    case Buttons.btn_NavigateBack:
                        action = CountyDistributionReportPageLoad(incommingFormCollection, model);
                        break;
                    case Buttons.btn_Demo:
                        action = CountyDistributionReportCustom(model);
                        break;
                    case Buttons.btn_Back:
                        action = CountyDistributionReportPageLoad(incommingFormCollection, model);
                        break;
                }
            }
            else
            {
                action = CountyDistributionReportPageLoad(incommingFormCollection, model);
            }
            return action;
        }

        /// <summary>
        /// Discards the passed model and builds a fresh one, clears ModelState and binds its
        /// dropdowns, so every reload shows a blank form.
        /// </summary>
        private ActionResult CountyDistributionReportPageLoad(IFormCollection incommingFormCollection, CountyDistributionReportVM model)
        {
            model = new CountyDistributionReportVM();
            ModelState.Clear();
            bindCountyDistributionReportDDL(model);
            return View(DisplayPage.CountyDistributionReport.ToString(), model);
        }
        #endregion
    }
}
