/*
 * Serves the supplement inquiry screens through three paths. A search postback checks
 * service-provider access for external users and validates the criteria before querying fleets. A
 * popup view decodes its "id" query value into fleet keys and collects that fleet's comments into
 * client, account, fleet, mileage, weight-group, vehicle and invoice panels. A DataTables endpoint
 * pages fleet rows back as JSON. The comment loader reuses one SessionContext, setting its
 * account, fleet, expiry and supplement fields before each IRP comment query, so the order of
 * those assignments decides what each query returns. Fleet paging goes through searchFleetDto,
 * which picks a service query from the current IRP function.
 */
namespace IRPMvc.Core.Controllers
{
    using IRPServiceLayer.Standard.Service.IQuery;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Utility.Core.Extensions;
    using Utility.Core.Models.Comments;
    using Utility.Standard.Util;
    using Buttons = Utility.Core.Util.Buttons;
    using Constants = Utility.Standard.Util.Constants;
    using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
    using SortDirection = Utility.Standard.Vo.Enterprise.SortDirection;

    /// <summary>
    /// SupplementController
    /// </summary>
    /// <seealso cref="BaseController" />
    public partial class SupplementController : BaseController
    {
        #region CommentInquiry

        /// <summary>
        /// commentInquiryProceed
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns>
        /// ActionResult
        /// </returns>
        [NonAction]
        private ActionResult commentInquiryProceed(Utility.Core.Models.Supplement.SupplementInquiryVM model, IFormCollection incommingFormCollection)
        {
            // This collection holds only the service-provider check result and is used only for
            // users who are not internal.
            AppErrors appErrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            // External users must be confirmed as a service provider for the account, fleet and
            // expiry year before any search runs.
            if (!webContext.IsInternal)
            {
                // A null account, fleet or expiry year is passed to the check as 0. The search
                // below uses -1 for the same absent values instead.
                appErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNO == null ? Convert.ToInt32(0) : Convert.ToInt32(model.AccountNO), model.FleetNo == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetNo), model.FleetExpiryYear == null ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetExpiryYear), sessionContext);
                // A non-null result from extractErrors means errors were found. The inquiry view
                // is then returned with the grid hidden and the errors copied into ModelState.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    model.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(DisplayPage.SupplementInquiry.ToString(), model);
                }
                model.isDisplayGrid = true;
            }
            DataSet dsResult = null;

            SetMcsEventLog(model);
            // Rebinds the model from the request and blocks until binding finishes, because the
            // action itself is synchronous.
            TryUpdateModelAsync(model).Wait();
            if (ModelState.IsValid)
            {
                // Clears the binding messages so that only the service validation errors added
                // next can reach the view.
                ModelState.Clear();
                // The service validation result is added to the controller's shared errors
                // collection, which the two extractErrors checks below read.
                errors.addAppErrors(_iSupplementQueryService.validateSupplementInquirySearch(model.ToSupplementInquiryVo()));
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // -1 marks a criterion the user left empty. Example: a blank FleetNo becomes
                    // -1, while an entered 12 stays 12.
                    int iAccountNo = model.AccountNO ?? -1;
                    short iFleetNo = model.FleetNo ?? -1;
                    short iYear = model.FleetExpiryYear ?? -1;
                    int iUSDOTNumber = model.USDOTNo ?? -1;
                    int iTin = model.Tin ?? -1;
                    string sLegalName = !StringUtil.isEmpty(model.LegalName) ? model.LegalName : String.Empty;
                    // Passed by ref so the service can write back the total number of matching
                    // fleets.
                    int iMaxTotalFleetCount = -1;
                    string sSortExpression = string.Empty;
                    sSortExpression = "ACCOUNT_NBR, FL_EXP_CCYY ";
                    SortDirection eSortDirection = SortDirection.ASC;
                    int iBlockSize = Constants.UtilSettings.BlockSize;
                    // Fetches one block of fleets, sorted ascending by account number and then by
                    // expiry year.
                    dsResult = _iFleetQueryService.getDsFleetDtoForInquiry(iAccountNo, iFleetNo, iYear, 0, iTin, iUSDOTNumber, sLegalName, String.Empty, false, 0, sSortExpression, eSortDirection, iBlockSize, ref iMaxTotalFleetCount);
                    // With exactly one match, the page is flagged as a single record. ValueForTree
                    // is built from the FleetMasterInquiry page name and that row's account
                    // number, joined by CmndStrSep and passed through getZenleVikForUrl.
                    if (dsResult.Tables[0].Rows.Count == 1)
                    {
                        model.isDisplayGrid = true;
                        model.isOneRecord = true;
                        model.ValueForTree = _serviceUtil.getZenleVikForUrl(DisplayPage.FleetMasterInquiry.ToString() + Constants.CmndStrSep + dsResult.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString());
                    }
                    model.isDisplayGrid = true;
                }
                // Only validation errors from the service reach this branch. They hide the grid
                // and are copied into ModelState before the view is returned.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    model.isDisplayGrid = false;
                    return View(DisplayPage.SupplementInquiry.ToString(), model);
                }
            }
            // Reached when the search succeeded or when ModelState was already invalid after
            // binding. Both cases show the grid.
            model.isDisplayGrid = true;
            return View(DisplayPage.SupplementInquiry.ToString(), model);
        }
        /// <summary>
        /// Handle Comment Inquiry View 
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        private ActionResult HandleCommentInquiryView(IFormCollection incommingFormCollection)
        {
            // A fresh view model is filled only from the request, so nothing carries over from an
            // earlier visit.
            Utility.Core.Models.Supplement.SupplementInquiryViewVM model = new Utility.Core.Models.Supplement.SupplementInquiryViewVM();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait();
            TryValidateModel(model);
            // On postback only the Quit button is handled. Any other button leaves result null.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    #region RETURN BUTTONS

                    case Buttons.Quit:
                        return Quit();
                    #endregion
                }
            }
            else //Reset events and first time page events...
            {
                // A first visit or a reset loads the popup view, which decodes the query string
                // and fills the comment panels.
                result = loadCommentInquiryView(model, incommingFormCollection);
            }
            // Runs after every branch except Quit and receives the model name taken from the
            // result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            return result;
        }
        /// <summary>
        /// loadCommentInquiryView
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ActionResult loadCommentInquiryView(Utility.Core.Models.Supplement.SupplementInquiryViewVM model, IFormCollection incommingFormCollection)
        {
            // The "id" value carries the encrypted fleet keys that the popup needs.
            string sEncryptedString = Constants.AppUtil.getQueryStringValue("id");
            String sEncryptedSearchString = Constants.AppUtil.getQueryStringValue("search");
            TryUpdateModelAsync(model).Wait();
            // Without an id the popup renders with only the values bound from the request.
            if (StringUtil.isNotBlank(sEncryptedString))
            {
                string sCelticString = _serviceUtil.getCelticDecryptionForUrl(sEncryptedString);
                // The decrypted text is expected to hold, in order: page name, account, fleet,
                // expiry year, TIN, USDOT, legal name and expiry month. When the first token
                // matches, fewer than eight parts cause an index exception.
                string[] sSelectedFleetDtoValues = sCelticString.Split(Constants.CmndStrSep);
                if (sSelectedFleetDtoValues != null && sSelectedFleetDtoValues.Length > 0)
                {
                    // Tokens are used only when the first part names the SupplementInquiryPopUp
                    // page. Any other page name leaves the model as bound.
                    if (sSelectedFleetDtoValues[0].Trim().Equals(DisplayPage.SupplementInquiryPopUp.ToString()))
                    {
                        model.IrpFunction = DisplayPage.SupplementInquiryPopUp.ToString();
                        model.AccountNO = sSelectedFleetDtoValues[1];
                        model.FleetNo = sSelectedFleetDtoValues[2];
                        model.FleetExpiryYear = sSelectedFleetDtoValues[3];
                        model.Tin = sSelectedFleetDtoValues[4];
                        model.USDOTNo = sSelectedFleetDtoValues[5];
                        model.LegalName = sSelectedFleetDtoValues[6];
                        model.FleetExpiryMonth = sSelectedFleetDtoValues[7];
                        // Joins the expiry month and the expiry year with a slash for display.
                        model.FleetExpiryMonthYear = model.FleetExpiryMonth + "/" + model.FleetExpiryYear;
                        // Calls the void overload, which fills every comment panel from the keys
                        // just set.
                        loadCommentInquiryView(model);
                    }
                }

            }
            // Returns the popup view whether or not the keys were decoded.
            return View(DisplayPage.SupplementInquiryPopUp.ToString(), model);
        }
        /// <summary>
        /// loadCommentInquiryView
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public void loadCommentInquiryView(Utility.Core.Models.Supplement.SupplementInquiryViewVM model)
        {
            int iAccountNo = StringUtil.ConvertToInt(model.AccountNO);
            short iFleetNo = StringUtil.ConvertToShort(model.FleetNo);
            short iExpMm = StringUtil.ConvertToShort(model.FleetExpiryMonth);
            short iSuppNbr = StringUtil.ConvertToShort(model.SupplementNo);
            short iExpCcyy = StringUtil.ConvertToShort(model.FleetExpiryYear);
            string sLegalName = model.LegalName;
            string sTin = model.Tin;
            String sUsDotNo = model.USDOTNo;
            // This single context is changed step by step below. Each comment query reads the
            // account, fleet, expiry and supplement values set on it at that moment.
            SessionContext sessionContext = webContext.ToSessionContext();
            FillMainPanel(model);
            // Client comments are looked up by account number text under ENT/ACCOUNTNO/CLIENT
            // rather than through the session context.
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> clientComments =
                  _iCommentQueryService.getCommentDtosForCommon("ENT",
                      StringUtil.numberToString(iAccountNo),
                      "ACCOUNTNO",
                      "CLIENT");
            // External users see only comments they last updated themselves or comments with
            // access level "P". The same filter is repeated for the account, fleet, mileage,
            // weight-group and vehicle lists, but not for the invoice list.
            if (!webContext.IsInternal)
                clientComments = clientComments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            // This panel's view model is created only when comments exist, so an empty result
            // leaves commentsVM5 unset. Panels 6 to 9 follow the same rule.
            if (clientComments.Count > 0)
            {
                model.commentsVM5 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
                model.commentsVM5.editComment = new Utility.Core.Models.Comments.CommentsModel();
                model.commentsVM5.editComment.commentType = "CLIENT";
                model.commentsVM5.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                model.commentsVM5.CommentList = _iCommentQueryService.getCommentsModelList(clientComments).ToVMs();
                model.commentsVM5.commentType = "CLIENT";
            }



            // The account number must be on the context before the ACT query. The fleet fields are
            // set only afterwards, so this query runs with the fleet values as ToSessionContext
            // produced them.
            sessionContext.AccountNumber = iAccountNo;
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> accountComments =
                _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "ACT", -1);
            if (!webContext.IsInternal)
                accountComments = accountComments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            if (accountComments.Count > 0)
            {
                model.commentsVM6 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
                model.commentsVM6.editComment = new Utility.Core.Models.Comments.CommentsModel();
                model.commentsVM6.editComment.commentType = "ACT";
                model.commentsVM6.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                model.commentsVM6.CommentList = _iCommentQueryService.getCommentsModelList(accountComments).ToVMs();
                model.commentsVM6.commentType = "ACT";
            }

            //FleetComment Panel
            sessionContext.FleetNumber = iFleetNo;
            // Fleet number, expiry year and expiry month are set here and then reused unchanged by
            // the FLT, MLG and WGT queries.
            sessionContext.FleetExpCcYy = iExpCcyy;
            sessionContext.FleetExpMm = iExpMm;
            // The row picked names no supplement: the fleet's distance and weight-group comments of every supplement.
            sessionContext.setSupplementNbr(StringUtil.isBlank(model.SupplementNo) ? (short)-1 : iSuppNbr);
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> FleetComments =
                _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "FLT", -1);
            if (!webContext.IsInternal)
                FleetComments = FleetComments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            if (FleetComments.Count > 0)
            {
                model.commentsVM7 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
                model.commentsVM7.editComment = new Utility.Core.Models.Comments.CommentsModel();
                model.commentsVM7.editComment.commentType = "FLT";
                model.commentsVM7.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                model.commentsVM7.CommentList = _iCommentQueryService.getCommentsModelList(FleetComments).ToVMs();
                model.commentsVM7.commentType = "FLT";
            }


            //Mileage Panel
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> MileageComments =
                _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "MLG", -1);
            // The mileage query reuses the context exactly as the fleet panel left it, including
            // the supplement number chosen above.
            if (!webContext.IsInternal)
                MileageComments = MileageComments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            if (MileageComments.Count > 0)
            {
                model.commentsVM8 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
                model.commentsVM8.editComment = new Utility.Core.Models.Comments.CommentsModel();
                model.commentsVM8.editComment.commentType = "MLG";
                model.commentsVM8.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                model.commentsVM8.CommentList = _iCommentQueryService.getCommentsModelList(MileageComments).ToVMs();
                model.commentsVM8.commentType = "MLG";
            }

            //Weight Group Panel
            List<Utility.Standard.Vo.Enterprise.CommentDtoVO> WeightGroupComments =
                           _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "WGT", -1);
            if (!webContext.IsInternal)
                WeightGroupComments = WeightGroupComments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            if (WeightGroupComments.Count > 0)
            {
                model.commentsVM9 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
                model.commentsVM9.editComment = new Utility.Core.Models.Comments.CommentsModel();
                model.commentsVM9.editComment.commentType = "WGT";
                model.commentsVM9.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                model.commentsVM9.CommentList = _iCommentQueryService.getCommentsModelList(WeightGroupComments).ToVMs();
                // One index addresses both lists. This relies on getCommentsModelList returning
                // one model per DTO in the same order. Each comment's weight group number is
                // fetched separately by its comment number.
                for (int count = 0; count < WeightGroupComments.Count; count++)
                {
                    // Issues one extra service call per weight-group comment to read its related
                    // IRP record.
                    Utility.Standard.Dto.IRP.McsCommentRelIrpDto mcsCommentRelIrpDto = _iCommentQueryService.getMcsCommentRelIrpDto(WeightGroupComments[count].CommentNbr);
                    model.commentsVM9.CommentList[count].WgtGrpNo = mcsCommentRelIrpDto.WeightGroupNbr.ToString();
                }
                model.commentsVM9.commentType = "WGT";
            }

            //Vehicle Panel

            int iMaxTotalVehicleCount = -1;

            // This first call asks for a block of size 1 only to learn, through the ref argument,
            // how many vehicles the fleet has.
            _iVehicleQueryService.commonSearchVehicleSupp(Convert.ToInt32(sessionContext.AccountNumber), sessionContext.FleetNumber, sessionContext.FleetExpCcYy,
                              -1, -1, string.Empty, string.Empty, string.Empty, string.Empty, 1, "ACCOUNT_NBR", SortDirection.ASC,
                                     1, ref iMaxTotalVehicleCount);

            // The total from the first call becomes the block size, so every vehicle comes back in
            // one block. Example: a first call that reports 37 vehicles makes this call request a
            // block of 37.
            DataSet dsResult = _iVehicleQueryService.commonSearchVehicleSupp(Convert.ToInt32(sessionContext.AccountNumber), sessionContext.FleetNumber, sessionContext.FleetExpCcYy,
                -1, -1, string.Empty, string.Empty, string.Empty, string.Empty, 1, "ACCOUNT_NBR", SortDirection.ASC, iMaxTotalVehicleCount, ref iMaxTotalVehicleCount);

            // Unlike the earlier panels, the vehicle panel is always created, even when no vehicle
            // has comments.
            model.commentsVM10 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
            model.commentsVM10.editComment = new Utility.Core.Models.Comments.CommentsModel();
            model.commentsVM10.editComment.commentType = "VEH";
            model.commentsVM10.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
            foreach (DataRow dr in dsResult.Tables[0].Rows)
            {
                int iVehId = StringUtil.ConvertToInt(dr["VEH_ID"].ToString());
                short iSupNo = StringUtil.ConvertToShort(dr["SUP_NBR"].ToString());
                // VEH comments are queried by supplement number and not by vehicle id. Each row
                // therefore overwrites the context's supplement number before its query.
                sessionContext.setSupplementNbr(iSupNo);
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> vehicleComments =
                _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "VEH", -1);
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> vehiclecommentVOList = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
                if (!webContext.IsInternal)
                    vehicleComments = vehicleComments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
                List<CommentsModel> vehiclecommentModelList = new List<CommentsModel>();
                if (vehicleComments.Count > 0)
                {
                    vehiclecommentModelList = _iCommentQueryService.getCommentsModelList(vehicleComments).ToVMs();
                    for (int count = 0; count < vehiclecommentModelList.Count; count++)
                    {
                        // Each comment is stamped with its row's supplement number, VIN and
                        // service type so the grid can show which vehicle it belongs to.
                        vehiclecommentModelList[count].SuppNo = iSupNo.ToString();
                        vehiclecommentModelList[count].VIN = dr["VIN_ID"].ToString();
                        vehiclecommentModelList[count].SuppType = dr["SRVC_TYPE_IND"].ToString();
                    }
                    // The panel's type is set only when at least one vehicle row returned
                    // comments.
                    model.commentsVM10.commentType = "VEH";
                }
                // Rows with no comments add an empty list, so CommentList always stays non-null.
                model.commentsVM10.CommentList.AddRange(vehiclecommentModelList);
            }

            //Supplement Panel
            Utility.Standard.Dto.IRP.SupplementDto[] supplementDtos = _iSupplementQueryService.fetchSupplementForInqiry(sessionContext.AccountNumber,
                sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm);

            // The invoice panel is also always created. It holds comments for every supplement of
            // the fleet and expiry.
            model.commentsVM11 = new Utility.Standard.Vo.Enterprise.CommentInquiryVM();
            model.commentsVM11.editComment = new Utility.Core.Models.Comments.CommentsModel();
            model.commentsVM11.editComment.commentType = "ACT";
            model.commentsVM11.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
            foreach (Utility.Standard.Dto.IRP.SupplementDto supplementDto in supplementDtos)
            {
                // After the loop ends, the context keeps the supplement number of the last
                // supplement fetched.
                sessionContext.SupplementNbr = supplementDto.SuppNbr;
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> supplementcommentVOList = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();


                // Four invoice comment types are queried for each supplement and merged into one
                // list. The list is not filtered by user for external users.
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> comInvComments =
                   _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "INV", -1);
                supplementcommentVOList.AddRange(comInvComments);

                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> comInvfoComments =
                   _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "INVFO", -1);
                supplementcommentVOList.AddRange(comInvfoComments);

                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> comINVMAComments =
                  _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "INVMA", -1);
                supplementcommentVOList.AddRange(comINVMAComments);

                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> comINVCHComments =
                  _iCommentQueryService.getCommentDtosForIRP(sessionContext, -1, "INVCH", -1);
                supplementcommentVOList.AddRange(comINVCHComments);

                List<Utility.Core.Models.Comments.CommentsModel> invoiceCommentModelList = new List<Utility.Core.Models.Comments.CommentsModel>();
                if (supplementcommentVOList.Count > 0)
                {
                    invoiceCommentModelList = _iCommentQueryService.getCommentsModelList(supplementcommentVOList).ToVMs();

                    // Each comment gets its supplement's invoice number, and each known type code
                    // is replaced by its display label. Any other code keeps its raw value.
                    for (int count = 0; count < invoiceCommentModelList.Count; count++)
                    {
                        invoiceCommentModelList[count].InvNo = supplementDto.InvoiceNbrInd.ToString();

                        if (StringUtil.equalsIgnoreCase(invoiceCommentModelList[count].commentType, "INV"))
                            invoiceCommentModelList[count].commentType = Utility.Standard.Resources.AppResources.lblInvoice;
                        else if (StringUtil.equalsIgnoreCase(invoiceCommentModelList[count].commentType, "INVFO"))
                            invoiceCommentModelList[count].commentType = Utility.Standard.Resources.AppResources.lblFeesOverrideType;
                        else if (StringUtil.equalsIgnoreCase(invoiceCommentModelList[count].commentType, "INVMA"))
                            invoiceCommentModelList[count].commentType = Utility.Standard.Resources.AppResources.lblManualAdjustmentType;
                        else if (StringUtil.equalsIgnoreCase(invoiceCommentModelList[count].commentType, "INVCH"))
                            invoiceCommentModelList[count].commentType = Utility.Standard.Resources.AppResources.lblClearingHouseType;
                    }
                    // Set only when some supplement had invoice comments.
                    model.commentsVM11.commentType = "INV";
                }

                // Appends this supplement's comments. An empty list adds nothing.
                model.commentsVM11.CommentList.AddRange(invoiceCommentModelList);
            }

        }
        #endregion

        /// <summary>
        /// Index
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // Returns the controller's default view with no model.
            return View();
        }

        /// <summary>
        /// getFeetList
        /// </summary>
        /// <param name="param">The data table parameters.</param>
        /// <returns></returns>
        public ActionResult getFeetList(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            // The search criteria are bound from the request into a fresh model, separate from the
            // DataTables paging parameters.
            Utility.Core.Models.SupplementSearchViewModel model = new Utility.Core.Models.SupplementSearchViewModel();
            TryUpdateModelAsync(model).Wait();
            // Missing criteria become -1. An account of -1 makes searchFleetDto return null, which
            // produces the empty JSON response below.
            if (!model.AccountNo.HasValue)
            {
                model.AccountNo = -1;
            }
            if (!model.FleetNbr.HasValue)
            {
                model.FleetNbr = -1;
            }
            if (!model.FltExpYear.HasValue)
            {
                model.FltExpYear = -1;
            }
            if (!model.FltExpMonth.HasValue)
            {
                model.FltExpMonth = -1;
            }
            // Page length comes from BLOCK_SIZE, while the page number at the search call divides
            // by BlockSize.
            int iBlockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            int iTotalCount = -1;
            string sSortExpression = string.Empty;
            // Only a starting value. getSortExpressionsForDataTable overwrites both the direction
            // and the expression through its out arguments.
            SortDirection eSortDirection = SortDirection.DESC;
            // The candidate sort columns passed to getSortExpressionsForDataTable, which picks one
            // using the request and the DataTables parameters.
            string[] sortColumns = new string[] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_MM", "FL_EXP_CCYY", "CMV_FL_TYPE", "FL_STATUS_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumns, out sSortExpression, out eSortDirection);
            // Falls back to sorting by account number when no sort column is resolved.
            if (StringUtil.isBlank(sSortExpression))
            {
                sSortExpression = "ACCOUNT_NBR";
            }
            bool isDisplayOnlyIrpFleets = false;
            // When the current IRP function is one of these, only IRP fleets are returned. Six
            // more functions join the list when the base jurisdiction equals "WELRALIX".
            List<string> irpFunctions = new List<string> { "AJU", "REI", "CWT", "CFF", "XFF" };
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WELRALIX"))
            {
                irpFunctions.Add("AXV");
                irpFunctions.Add("CVF");
                irpFunctions.Add("CVN");
                irpFunctions.Add("DEV");
                irpFunctions.Add("CMB");
                irpFunctions.Add("RST");
            }
            // The function is matched case-insensitively against the whole list.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, irpFunctions.ToArray()))
            {
                isDisplayOnlyIrpFleets = true;
            }
            // Turns the row offset into a 1-based page number using integer division. Example:
            // iDisplayStart 50 with a BlockSize of 25 gives 50 / 25 + 1 = 3.
            DataSet dsResult = searchFleetDto(model.AccountNo.Value, model.FleetNbr.Value, model.FltExpYear.Value, model.FltExpMonth.Value, sSortExpression, eSortDirection, param.iDisplayStart / Constants.UtilSettings.BlockSize + 1, iBlockSize, ref iTotalCount, isDisplayOnlyIrpFleets);
            // A null data set only arises from an account of -1. It is answered with zero totals
            // and no rows, keeping the same sEcho.
            if (dsResult == null)
            {
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = 0,
                    iTotalDisplayRecords = 0,
                    aaData = new string[0][],
                    isMaxRecordsExceeded = false
                });
            }
            // Each row starts with an empty cell for the grid's first column. Fleet number, month
            // and year are zero-padded to 3, 2 and 4 digits, so fleet 7 becomes "007". The status
            // shows its FLTSTS description. The projection is deferred, so the code-table lookups
            // run while the JSON is written.
            EnumerableRowCollection<string[]> result = dsResult.Tables[0].AsEnumerable().Select(x => new string[]
            {
                "",
                x.Field<object>("ACCOUNT_NBR").ToString(),
                x.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
                x.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0'),
                x.Field<object>("FL_EXP_CCYY").ToString().PadLeft(4, '0'),
                x.Field<object>("FL_CARRIER_TYPE_IND").ToString(),
                _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTSTS", x.Field<object>("FL_STATUS_IND").ToString(), webContext.UserLanguagePref)
            });
            // The ref total is used both for the grid's total and filtered counts, and to flag
            // results above CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalCount,
                iTotalDisplayRecords = iTotalCount,
                aaData = result,
                isMaxRecordsExceeded = iTotalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }

        /// <summary>
        /// searchFleetDto
        /// </summary>
        /// <returns></returns>
        private DataSet searchFleetDto(int accountNo, short fleetNo, short expYear, short expMonth, string sortExpression, SortDirection sortDirection, int currentindex, int count, ref int totalCount, bool isDisplayOnlyIrpFleets = false)
        {
            // The IRP function decides which fleet query runs.
            string sIrpFunction = webContext.IrpFunction;
            DataSet dsResult = null;
            // An account of -1 skips both queries, leaving the result null and totalCount as the
            // caller passed it.
            if (accountNo != -1)
            {
                // For RWC, RNC and REI the max-year query is used, and it receives the expiry
                // month. Every other function uses the update query, which is not given expMonth.
                if (sIrpFunction.Equals("RWC") || sIrpFunction.Equals("RNC") || sIrpFunction.Equals("REI"))
                {
                    dsResult = _iFleetQueryService.getFleetDtoForMaxYear(accountNo, fleetNo, expYear, expMonth, sortExpression, sortDirection, currentindex, count, ref totalCount);
                }
                else
                {
                    dsResult = _iFleetQueryService.getFleetDtoForUpdate(accountNo, fleetNo, expYear, -1, -1, string.Empty, string.Empty, "", "", false, sortExpression, sortDirection, currentindex, count, ref totalCount, true, isDisplayOnlyIrpFleets);
                }
            }
            return dsResult;
        }

        /// <summary>
        /// searchFleetDtoToGetFleetDtos
        /// </summary>
        /// <returns></returns>
        private Utility.Standard.Dto.IRP.FleetDto[] searchFleetDtoToGetFleetDtos(int accountNo, short fleetNo, short expYear, short expMonth, string sortExpression, SortDirection sortDirection)
        {
            // Makes the same choice of query by IRP function as searchFleetDto, but returns DTO
            // arrays without paging or a total count.
            string sIrpFunction = webContext.IrpFunction;
            Utility.Standard.Dto.IRP.FleetDto[] fleetDtos = null;
            if (accountNo != -1)
            {
                if (sIrpFunction.Equals("RWC") || sIrpFunction.Equals("RNC") || sIrpFunction.Equals("REI"))
                {
                    fleetDtos = _iFleetQueryService.searchFleetForMaxYear(accountNo, fleetNo, expYear, expMonth, sortExpression, sortDirection);
                }
                else
                {
                    fleetDtos = _iFleetQueryService.getFleetDtoFor(accountNo, fleetNo, expYear, expMonth, sortExpression, sortDirection);
                }
            }
            // Null when the account number is -1.
            return fleetDtos;
        }
    }
}
