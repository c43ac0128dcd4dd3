/*
 * Lets a user search web-processing submissions, pick one, and then update its status, priority,
 * service location, comments and attached document. On the first request, Page_Load fills the
 * dropdowns. If every required "wp" session key is set, it pre-fills the form in update mode.
 * External users get a reduced form, and when they arrive from billing the first matching row is
 * selected for them. Searches run through getWebProcessSubmitRecords into the GridPager, and
 * clicking a row's account link unpacks a '#'-separated argument into the fields. Uploads wait in
 * a temp folder until ProceedBtn_Click validates, moves the file, saves the record and raises a
 * notification or a denial email.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Permit.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using WebApp.UserControl;
using EmailVo = GenUtil.Util.EmailVo;
using MailSender = GenUtil.Util.MailSender;
using ODOWConstants = GenUtil.Util.OO.ODOWConstants;

namespace PermitWebApp.WebProcess
{
    public partial class WebProcessingSubmit : GenUtil.Util.McsPage
    {
        public string helpDic;
        /// <summary>
        /// Fetched once in the constructor. This service handles record lookup, search and update
        /// for the whole request.
        /// </summary>
        private PermitServiceLayer.Service.WebProcessingService webProcessService;

        public WebProcessingSubmit()
        {
            webProcessService = PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService();
        }
  

        /// <summary>
        /// Returns the help text cached in HttpRuntime.Cache under the page's help name, "_" and
        /// the user's language preference, so each language has its own entry. On a miss,
        /// CreateOOHelpCatch rebuilds the cache and the lookup is repeated. That second read
        /// expects the rebuild to have added the key; if it did not, ToString on the null entry
        /// throws.
        /// </summary>
        public String HelpDic
        {
            get
            {
                if (System.Web.HttpRuntime.Cache[PermitGenUtil.Util.OdowUtil.OOHelpPageName.WEB_PROCESSING_SUBMIT + "_" + UtilSettings.SessionContext.UserLanguagePref] != null)
                {
                    return System.Web.HttpRuntime.Cache[PermitGenUtil.Util.OdowUtil.OOHelpPageName.WEB_PROCESSING_SUBMIT + "_" + UtilSettings.SessionContext.UserLanguagePref].ToString();
                }                
                else
                {
                    // HttpRuntime.Cache is shared by all sessions in the application, so one
                    // rebuild serves later requests from every user.
                    PermitGenUtil.Util.OdowUtil.CreateOOHelpCatch();
                    return System.Web.HttpRuntime.Cache[PermitGenUtil.Util.OdowUtil.OOHelpPageName.WEB_PROCESSING_SUBMIT + "_" + UtilSettings.SessionContext.UserLanguagePref].ToString();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built and registered outside the IsPostBack check, so the popup is wired again after
            // every full or partial postback. The script only acts when a client-side helpDic
            // variable exists, and it passes the close image's rendered ClientID so the popup can
            // find it.
            string script = " $(document).ready(function () {" +
              " if (typeof helpDic !== 'undefined') {" +
              "     $(\"[helpbutton='helpbutton']\").helpPopup({ ToolTipDiv: 'pnlToolTipHelp', HelpContainer: 'pnlhelpContainer', HelpDictionary: helpDic, CloseButtonID: '" + btnToolTipHelpClose.ClientID + "' });" +
              " }" +
              " });";

            // ScriptManager registration makes the script run after asynchronous postbacks too.
            // The "helpScript" key stops the same script being added twice in one response.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "helpScript", script, true);

            // First-request setup only. On postbacks, the dropdown contents and field values come
            // back from ViewState.
            if (!IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;

                GenUtil.Util.HelpUtil.setHelpLink(btnHelp, sessionContext, "Submit");
                setPageTitle(Resources.Text.ttlWebProcessingSubmit);
                // The dropdowns must be filled before any SelectedValue assignment below. Setting
                // a value that is not among the items throws ArgumentOutOfRangeException.
                loadPermitTypes();

                loadOfficeID();
                loadWPPriority();
                loadWPStatus();

                RangeValidatorPermitYr.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT05").getMessage();
                RangeValidatorCan.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT00").getMessage();


                // Messages for the first display are gathered here and shown together by
                // SetValidateMessage.
                AppErrors appErrors = new AppErrors();

                if (!sessionContext.IsInternal)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB06").getMessage());
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB05").getMessage());
                }

                // Messages left in the session by an earlier request are shown once. They are then
                // cleared so they do not appear again on the next load.
                if (sessionContext.AppErrors != null)
                {
                    appErrors.addAppErrors(sessionContext.AppErrors);
                    sessionContext.AppErrors.clear();
                }

                // The return value is not needed here; the call only puts any messages into the
                // validator.
                SetValidateMessage(appErrors);

                // Update mode needs all seven keys. wpPermitMm and wpSeqNbr have no visible field,
                // but they are needed for the supplement lookup. If any key is missing, the page
                // stays in entry mode.
                if (Session["wpAccountNbr"] != null
                    && Session["wpPermitType"] != null
                    && Session["wpPermitYear"] != null
                    && Session["wpPermitMm"] != null
                    && Session["wpApplicationNbr"] != null
                    && Session["wpTransactionNbr"] != null
                    && Session["wpSeqNbr"] != null)
                {
                    // emptyEnabled(true) locks the key fields and also clears them and the comment
                    // grid. The assignments below must follow it, or they would be wiped.
                    emptyEnabled(true);
                    TxtAccountNo.Text = Session["wpAccountNbr"].ToString();
                    ddlPermitCode.SelectedValue = Session["wpPermitType"].ToString();
                    txtAppNo.Text = Session["wpApplicationNbr"].ToString();
                    TxtPermityear.Text = Session["wpPermitYear"].ToString();
                    txtAppNo.Text = Session["wpApplicationNbr"].ToString();
                    txtTransactionNo.Text = Session["wpTransactionNbr"].ToString();

                    // The session values go through Convert, so a non-numeric value, or one
                    // outside the Int16 range, throws here.
                    ODSupplementDto supplementDto = odowServiceLocator
                        .getODSupplementService()
                        .getSupplement(Convert.ToInt32(Session["wpAccountNbr"]),
                        Session["wpPermitType"].ToString(),
                        Convert.ToInt16(Session["wpPermitYear"]),
                        Convert.ToInt32(Session["wpSeqNbr"]),
                        Convert.ToInt16(Session["wpTransactionNbr"]),
                        Convert.ToInt16(Session["wpPermitMm"])                        
                        );

                    if (supplementDto != null)
                    {
                        // The web-process record is found by the supplement's own key fields, not
                        // by the raw session values.
                        PermitWebProcessDto webprocessDto = 
                            webProcessService
                            .getMcsPermitWebProcessDto(
                            supplementDto.AccountNbr,
                            supplementDto.PermitCode,
                            supplementDto.PermitYear,
                            supplementDto.SupplimentSeqNbr,
                            supplementDto.SuppNbr,
                            supplementDto.PermitMm);
                        if (webprocessDto != null)
                        {
                            // The stored codes are trimmed so they match the list item values. A
                            // code that is not in the list throws.
                            ddlWPStatus.SelectedValue = webprocessDto.StatusInd.Trim();
                            ddlPriority.SelectedValue = webprocessDto.PriorityInd.Trim();
                            ddlOfficeID.SelectedValue = webprocessDto.SrvcLocation.Trim();
                        }
                    }

                    // ProceedBtn_Click compares the button text with Resources.Text.btnUpdate to
                    // tell update mode from submit mode. Changing this label therefore changes
                    // that flow.
                    trFileUpload.Visible = false;
                    gvDocuments.Visible = false;
                    ProceedBtn.Text = Resources.Text.btnUpdate;
                    btnBack.Visible = true;
                    // The stored comment history for the record is loaded with the same session
                    // keys and shown through bindComment.
                    List<CommentDtoVO> commentDto = GenServiceLayer.service.GenServiceFactory
                        .getCommentService().getCommentVOList(Convert.ToInt32(Session["wpAccountNbr"]),
                        Convert.ToInt32(Session["wpPermitYear"]),
                        Convert.ToInt32(Session["wpSeqNbr"]),
                        Convert.ToInt32(Session["wpTransactionNbr"]),
                        String.Empty,
                        Session["wpPermitType"].ToString(), CommentView1.CommentType,
                        Convert.ToInt16(Session["wpPermitMm"]));
                    bindComment(commentDto);
                    btnViewList.Visible = false;
                }
                
                // Runs after the update-mode block, so an external user's reduced form is applied
                // even in update mode.
                if (!sessionContext.IsInternal)
                {
                    doForExternalUser(sessionContext);
                    if (Session["IsFromBilling"] != null &&
                        Session["IsFromBilling"].ToString().Trim() == Constants.YES)
                    {
                        //Load Application number from billings

                        txtAppNo.Text = sessionContext.ApplNbr.ToString();
                        // For billing arrivals, the application number and office come from the
                        // session context, and priority is fixed to low before the search runs.
                        ddlPriority.SelectedValue = ODOWConstants.WebprocessingPriority.LOW;
                        ddlOfficeID.SelectedValue = sessionContext.OfficeId;
                        
                        // The search handler is called directly with the pre-filled application
                        // number. If it returns at least one row, the first row's account link
                        // click is replayed so the form fills from that row.
                        btnViewList_Click(new object(), new EventArgs());
                        if (gvWebSubmit.Rows.Count > 0)
                        {
                            LinkButton btn = gvWebSubmit.Rows[0].FindControl("lblAccountNbr") as LinkButton;
                            if (btn != null)
                            {
                                lblAccountNbr_Click(btn, new EventArgs());
                            }
                        }
                    }
                }
                // The same call ends emptyEnabled, so it is made again here after any pre-fill.
                AppUtil.DoWebProLogicForIrpOO(false, true, new WebControl[] { TxtAccountNo });
            }

            ((ScriptManager)(((ToolkitScriptManager)Master.FindControl("ToolkitScriptManager1")))).RegisterPostBackControl(btnUpload);
        }

        //load status combo box
        private void loadWPStatus()
        {
                SessionContext sessionContext = UtilSettings.SessionContext;
                List<CodeTableDto> codeList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(Constants.WebProcessing.STATUS);
              
                // External users can only choose the Pending status, so the list is cut down to
                // that one code.
                if (!sessionContext.IsInternal)
                {
                    codeList = codeList.Where(a => a.TableCode == ODOWConstants.WebprocessingStatus.Pending).ToList<CodeTableDto>();
                }

                AppUtil.fillDropdownlistWithoutCode(ddlWPStatus, codeList, false, true);
        }

        //load priority combo box
        private void loadWPPriority()
        {
                // Every priority code is offered. getWebProcessSubmitRecords sends the chosen
                // value only for internal users.
                List<CodeTableDto> codeList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable(Constants.WebProcessing.PRIORITY);
                AppUtil.fillDropdownlistWithoutCode(ddlPriority, codeList, false, true);
        }

        //load permit type combo box
        private void loadPermitTypes()
        {
            // Permit types are requested for the base jurisdiction, with today's date passed as
            // the reference date.
            List< CdPermitTypesDto > permitTypeCollection = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);

            AppUtil.fillDropdownPermitTypeList(ddlPermitCode, permitTypeCollection, true);
        }

        //load office ids combo box
        private void loadOfficeID()
        {
                // Only locations whose OffType is "O" are kept. Ids listed in the comma-separated
                // ExcludeServiceLocations setting are then removed, compared without regard to
                // case.
                List<CdLocationDto> cdLocDtoCollection = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                cdLocDtoCollection = cdLocDtoCollection.Where(a => a.OffType == "O").ToList<CdLocationDto>();
                // Split entries are not trimmed, so a space after a comma in the setting becomes
                // part of the id. Such an entry then matches no LocId.
                var loclIds = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                cdLocDtoCollection = cdLocDtoCollection.Where<CdLocationDto>(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, loclIds)).ToList<CdLocationDto>();

                {
                    ddlOfficeID.Items.Clear();
                    // The empty first item lets "no office" be chosen. The reset in
                    // ProceedBtn_Click relies on it when it selects string.Empty.
                    ddlOfficeID.Items.Add(new ListItem(string.Empty, string.Empty));
                    // The ids are sorted as strings, so "10" comes before "9".
                    cdLocDtoCollection = cdLocDtoCollection.OrderBy<CdLocationDto, string>(a => a.LocId).ToList<CdLocationDto>();
                    for (int i = 0; i < cdLocDtoCollection.Count; i++)
                    {
                        // Each item shows "id-name" and carries the id as its value.
                        ddlOfficeID.Items.Add(new ListItem(cdLocDtoCollection[i].LocId.ToString() + "-" + cdLocDtoCollection[i].LocName,
                            cdLocDtoCollection[i].LocId.ToString()));
                    }
                    // This default must be among the filtered ids, or the assignment throws.
                    // doForExternalUser selects the same value.
                    ddlOfficeID.SelectedValue = "61";

                }
        }
        
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL gives a fresh GET, so Page_Load runs its first-request
            // setup again. The wp session keys are not cleared, so update mode returns if they are
            // still set.
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // sessionNull does not clear wpPermitMm or wpSeqNbr. Clearing the other keys is
            // enough, because update mode in Page_Load needs all seven.
            sessionNull();
            
            // The target page is chosen by the button's current label: the Back text leads to the
            // pending list, and anything else leads to the main menu.
            if (QuitBtn.Text == Resources.Text.btnBack)
            {
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("PENDING_OO"), false, false, true);
            }
            else
            {
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }
        }

        /// <summary>
        /// Nothing is checked here. The page sets CustomValidator.IsValid and ErrorMessage directly
        /// wherever it reports a message.
        /// </summary>
        protected void CustomValidator_ServerValidate(Object source, ServerValidateEventArgs args)
        {
        }

        /// <summary>
        /// Needs at least one row in gvDocuments, which the caller checks. The file named in the
        /// first row is moved from the temp upload folder into the image folder, and that name is
        /// written onto the DTO.
        /// </summary>
        private PermitWebProcessDto uploadImage(PermitWebProcessDto webProcessingDto)
        {
            if (!System.IO.Directory.Exists(ODOWConstants.ReportFolderPath.Permit.WebProUserImagePathOO))
            {
                System.IO.Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.WebProUserImagePathOO);
            }

            // Paths are built by plain concatenation, so both folder constants must end with a
            // directory separator.
            Label lblFile = (Label)gvDocuments.Rows[0].FindControl("lblFile");
            FileInfo tempFile = new FileInfo(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + lblFile.Text.Trim());
            string filePath = ODOWConstants.ReportFolderPath.Permit.WebProUserImagePathOO + lblFile.Text.Trim();

            FileInfo actualFile = new FileInfo(filePath);
            // The existing target is deleted only when a temp file is there to replace it, because
            // FileInfo.MoveTo throws if the destination exists.
            if (actualFile.Exists && tempFile.Exists)
            {
                actualFile.Delete();
            }

            // If the temp file is already gone, nothing is moved, but the name is still recorded
            // on the DTO.
            if (tempFile.Exists)
            {
                tempFile.MoveTo(filePath);
            }

            webProcessingDto.setImagefile(lblFile.Text.Trim());
            return webProcessingDto;
        }

        /// <summary>
        /// Returns true when appErrors holds no errors and no messages. Otherwise it marks the
        /// validator invalid and shows the combined text. An empty collection leaves the validator
        /// as it was, so an earlier message set on it stays visible.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool allValid = true;
            if (AppUtil.extractErrors(appErrors) != null
                || AppUtil.extractMessages(appErrors) != null)
            {
                allValid = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }

            return allValid;
        }

        protected void btnViewList_Click(object sender, EventArgs e)
        {
            // Passing -1 as the total count starts a fresh search on page 1, sorted by ACCOUNT_NBR
            // ascending. Clearing the selection afterwards keeps the highlight from landing on an
            // unrelated row of the new result.
            getWebProcessSubmitRecords(-1, 1, "ACCOUNT_NBR", SortDirection.Ascending);
            gvWebSubmit.SelectedIndex = -1;
        }

        /// <summary>
        /// Called by the pager when the page or sort changes. The sort expression the grid holds is
        /// mapped to a database column through dbFields, and the pager's known total is reused.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            String sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;
            // The database columns that getSortExpressionsForGrid can map a grid sort expression
            // onto.
            string[] dbFields = new string[] {    "ACCOUNT_NBR",
                "PERMIT_CD",
                "PERMIT_NAME",
                "APPLICATION_NBR",
                "PERMIT_CCYY",
                "SUP_NBR",
                "SUBMITTED_DT",
                "STATUS_IND",
                "IMAGEFILE",
                "SRVC_LOCATION",
                "PERMIT_MM",
                "UID1",
                "SUP_TYPE_IND",
                "PRIORITY_IND"
                };
            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, dbFields);
            getWebProcessSubmitRecords(sender.TotalCount, navigateTo, sortExpression, sortDirection);
        }

        protected void FillGvQueueDetails()
        {
            AppErrors appErrors = new AppErrors();

            // Runs the default first-page search and then shows or hides the pager, grid and panel
            // depending on whether any row came back.
            DataSet data = getWebProcessSubmitRecords(-1, 1, "ACCOUNT_NBR", SortDirection.Ascending);

            if (data.Tables[0].Rows.Count == 0)
            {
                GridPager1.Visible = false;
                gvWebSubmit.Visible = false;
                viewListPnl.Visible = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
            }
            else
            {
                // Here the row count of the returned block is given to the pager as the total.
                GridPager1.Execute(data, data.Tables[0].Rows.Count, 1, SortDirection.Ascending, "ACCOUNT_NBR");
                
                viewListPnl.Visible = true;
                GridPager1.Visible = true;
                gvWebSubmit.Visible = true;
            }
        }

        /// <summary>
        /// Turns the search fields into service filters. Blank text fields are sent as -1, and
        /// office and priority are sent only for internal users, empty for external ones.
        /// Non-numeric input throws from Convert; for example, a permit year of 40000 overflows
        /// Int16.
        /// </summary>
        private DataSet getWebProcessSubmitRecords(int totalCount, int CurrentIndex, String SortExpression, SortDirection sortDirection)
        {
            // Block size from settings is the number of rows fetched per page.
            int blockSize = ODOWSettings.BlockSize;
            SessionContext sessionContext = ODOWSettings.SessionContext;

            // For example, a blank account field gives -1, and "  1234 " gives 1234 once trimmed.
            int permiclId =
                TxtAccountNo.Text.Trim().Equals(string.Empty) ? -1 : Convert.ToInt32(TxtAccountNo.Text.Trim());
            int applicationNo =
                txtAppNo.Text.Trim().Equals(string.Empty) ? -1 : Convert.ToInt32(txtAppNo.Text.Trim());
            short permitYear =
                TxtPermityear.Text.Trim().Equals(string.Empty) ? (short)(-1) : Convert.ToInt16(TxtPermityear.Text.Trim());
            string permitCode = ddlPermitCode.SelectedValue.Trim();
            string webProcessingStatus = ddlWPStatus.SelectedValue.Trim();
            string priorityIndicator = sessionContext.IsInternal ? ddlPriority.SelectedValue.Trim() : string.Empty;
            short transactionNo =
                txtTransactionNo.Text.Trim().Equals(string.Empty) ? (short)(-1) : Convert.ToInt16(txtTransactionNo.Text.Trim());
            string officeId = sessionContext.IsInternal ? ddlOfficeID.SelectedValue.Trim() : string.Empty;

            // Filled by the service through ref with the total number of matches, which the pager
            // needs to size its page links.
            int mTotalCount = -1;

            // Both date arguments are DateTime.MinValue, so no submission-date bounds come from
            // this page.
            DataSet result =
            webProcessService.searchWebInformation(sortDirection,
                                                   SortExpression,
                                                   blockSize,
                                                   CurrentIndex,
                                                   permiclId,
                                                   permitYear, 
                                                   permitCode,
                                                   transactionNo,
                                                   webProcessingStatus,
                                                   DateTime.MinValue,
                                                   DateTime.MinValue,
                                                   applicationNo,
                                                   ref mTotalCount,
                                                   officeId,
                                                   priorityIndicator);

            // With no rows, a message is shown and the pager and panel are hidden. The grid keeps
            // whatever it was last bound to, inside the hidden panel.
            if (result.Tables[0].Rows.Count == 0)
            {

                CustomValidator.ErrorMessage = IrpSettings.ErrorMessages("ENTCLT104");
                CustomValidator.IsValid = false;
                GridPager1.Visible = false;
                viewListPnl.Visible = false;
            }
            else
            {
                GridPager1.Execute(result, mTotalCount, CurrentIndex, sortDirection, SortExpression);                
                GridPager1.Visible = true;
                viewListPnl.Visible = true;
            }
           
            // The result is returned even when empty, so FillGvQueueDetails can check Tables[0]
            // itself.
            return result;
        }

        /// <summary>
        /// Saves the form onto the web-process record in order: field checks, the service-provider
        /// check, supplement lookup by application number, a key match check, status rules, and
        /// then the update with its side effects. Errors stop the flow at each gate.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            // validateAll reports a blank account or application number and, for external users, a
            // missing required document.
            validateAll(appErrors);
            SessionContext sessionContext = UtilSettings.SessionContext;

                // Errors from the check that the account belongs to the session's service provider
                // join the same collection, so they are shown with the field errors.
                appErrors.addAppErrors(PermitServiceLayer.Service.odowServiceLocator.getAccountService().
                    validateServiceProvider(StringUtil.ConvertToInt(TxtAccountNo.Text.Trim()), sessionContext.SrvcProviderCan));

                if (SetValidateMessage(appErrors))
                {
                    // txtAppNo is non-blank here because validateAll reports a blank value as an
                    // error. A non-numeric value would still throw.
                    int applNbr = Convert.ToInt32(txtAppNo.Text.Trim());

                    // A blank year becomes 0, and the comparison below treats 0 as "not entered".
                    short permityear = TxtPermityear.Text.Trim().Length == 0 ? (short)0 : Convert.ToInt16(TxtPermityear.Text.Trim());
                    string permitCode = ddlPermitCode.SelectedValue.Trim();
                    string wpStatus = ddlWPStatus.SelectedValue.Trim();
                    string priority = ddlPriority.SelectedValue.Trim();
                    short? transactionNbr = txtTransactionNo.Text.Trim().Equals(string.Empty) ? (short?)null : Convert.ToInt16(txtTransactionNo.Text.Trim());
                    string serviceLoc = ddlOfficeID.SelectedValue.Trim();
                    List<CommentDtoVO> commentVoList = CommentView1.getCommentList();

                    // The supplement is found by application number alone. The entered account,
                    // year and permit code are then checked against it.
                    ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(applNbr);
                    if (supplementDto != null)
                    {
                        // The entered year and permit code count only when given, but the account
                        // is always compared. For example, if application 500 belongs to account 7
                        // and the user typed 8, isDifferent is true and GEN4032 is shown.
                        bool isDifferent = false;
                        if (permityear != 0 && supplementDto.PermitYear != permityear)
                        {
                            isDifferent = true;
                        }
                        if (permitCode.Trim() != string.Empty && supplementDto.PermitCode != permitCode.Trim())
                        {
                            isDifferent = true;
                        }
                        if (supplementDto.AccountNbr != StringUtil.ConvertToInt(TxtAccountNo.Text.Trim()))
                        {
                            isDifferent = true;
                        }

                        PermitWebProcessDto webprocessingDto = webProcessService.getMcsPermitWebProcessDto(supplementDto.AccountNbr, supplementDto.PermitCode,
                                                           supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr, supplementDto.PermitMm);
                        if (webprocessingDto != null && !isDifferent)
                        {
                            // This is the status stored before this save. The branches below are
                            // chosen by it, not by the newly selected wpStatus.
                            string statusIndicator = webprocessingDto.StatusInd.Trim();

                            // A comment is required when changing to Denied from any other stored
                            // status, or whenever a document is attached.
                            if ((wpStatus.Trim().ToUpper() == ODOWConstants.WebprocessingStatus.Denied 
                                && statusIndicator.Trim().ToUpper() != ODOWConstants.WebprocessingStatus.Denied )
                                || gvDocuments.Rows.Count > 0)
                            {
                                if (commentVoList.Count == 0)
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblComment }));
                                }
                            }

                            // For internal users, approving a record whose definition has
                            // mandatory documents, with no image stored, adds GEN4324. hdfWarning
                            // is then set, so the warning blocks only the first attempt and the
                            // next click with the same data goes through.
                            if (sessionContext.IsInternal)
                            {
                                List<McsPermitDefDocDto> mcsdefDocCollection = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, supplementDto.PermitCode, 
                                    supplementDto.PermitDefSeqNbr, supplementDto.SuppTypeInd);

                                if (mcsdefDocCollection.Count() > 0)
                                {
                                    if (mcsdefDocCollection.Where(a => a.IsMandatory == Constants.YES).Count() > 0 && webprocessingDto != null
                                         && StringUtil.trimToEmpty(webprocessingDto.Imagefile) == "" && hdfWarning.Value.Trim() == ""
                                         && ddlWPStatus.SelectedValue == ODOWConstants.WebprocessingStatus.Approved)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4324"));
                                        hdfWarning.Value = "Warning";
                                    }
                                }
                            }

                            // Second gate: only when every rule above passed does the stored
                            // status decide the outcome. Closed, Approved and Denied give an
                            // error, and InProcess or Pending save the changes.
                            if (SetValidateMessage(appErrors))
                            {
                                if (statusIndicator == ODOWConstants.WebprocessingStatus.Closed)
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB03", new string[] { Resources.Text.lblClosed }));
                                }
                                else if (statusIndicator == ODOWConstants.WebprocessingStatus.InProcess || webprocessingDto.StatusInd.Trim() == ODOWConstants.WebprocessingStatus.Pending)
                                {
                                    // The chosen status, priority and location replace the stored
                                    // values on the loaded DTO, which is then saved.
                                    webprocessingDto.StatusInd = wpStatus;
                                    webprocessingDto.PriorityInd = priority;
                                    webprocessingDto.SrvcLocation = serviceLoc;

                                    // Only external users' attached files are moved into the image
                                    // folder and recorded here.
                                    if (!sessionContext.IsInternal && gvDocuments.Rows.Count > 0)
                                    {
                                        webprocessingDto = uploadImage(webprocessingDto);
                                    }

                                    // The record's keys are copied into the session context, which
                                    // is passed to the update call below.
                                    sessionContext.Can = webprocessingDto.AccountNbr;
                                    sessionContext.PermitCcYy = webprocessingDto.PermitCcyy;
                                    sessionContext.PermitSupSeqNo = webprocessingDto.SeqNbr;
                                    sessionContext.SupplementNbr = webprocessingDto.SupNbr;
                                    sessionContext.PermitCd = webprocessingDto.PermitCd;
                                    sessionContext.PermitMm = webprocessingDto.PermitMm;

                                    // In submit mode only, a work queue whose status equals "A"
                                    // (ignoring case) forces the status to Approved, whatever was
                                    // selected.
                                    ODWorkQueueDto workQueueDto = odowServiceLocator.getODWorkQueueService()
                                        .getWorkQueueDto(supplementDto.QueueId);
                                    if (ProceedBtn.Text != Resources.Text.btnUpdate && workQueueDto !=null && StringUtil.equalsIgnoreCase(workQueueDto.Status, "A"))
                                    {
                                        webprocessingDto.StatusInd = ODOWConstants.WebprocessingStatus.Approved;
                                    }

                                    webProcessService.updateMcsPermitWebProcessDto(sessionContext, webprocessingDto, commentVoList);

                                    // When the saved status is Pending, the notification flag for
                                    // that service location is set to "Y". A new row is inserted
                                    // if none exists, otherwise the existing one is updated.
                                    if (StringUtil.equalsIgnoreCase(webprocessingDto.StatusInd, ODOWConstants.WebprocessingStatus.Pending))
                                    {
                                        McsWebNotificationDto genSrvcLocationDto = GenServiceFactory.getMcsWebNotificationService()
                                            .getMcsWebNotificationDto(webprocessingDto.SrvcLocation);
                                        if (genSrvcLocationDto == null)
                                        {
                                            genSrvcLocationDto = new McsWebNotificationDto();
                                            genSrvcLocationDto.OfficeId = webprocessingDto.SrvcLocation;
                                            genSrvcLocationDto.NotifyF = "Y";
                                            genSrvcLocationDto.CreateTs = DateTime.Now;
                                            genSrvcLocationDto.CreateUserid = sessionContext.getUserId();
                                            genSrvcLocationDto.LastUpdTs = DateTime.Now;
                                            genSrvcLocationDto.LastUpdUserid = sessionContext.getUserId();

                                            GenServiceFactory.getMcsWebNotificationService().insertMcsWebnotification(genSrvcLocationDto);
                                        }
                                        else
                                        {
                                            genSrvcLocationDto.NotifyF = "Y";
                                            genSrvcLocationDto.LastUpdTs = DateTime.Now;
                                            genSrvcLocationDto.LastUpdUserid = sessionContext.getUserId();
                                            GenServiceFactory.getMcsWebNotificationService().updateMcsWebNotificationDto(genSrvcLocationDto);
                                        }

                                    }
                                    // The outcome messages are shown through the validator even on
                                    // success, which is why IsValid is set to false below.
                                    AppErrors msgErr = new AppErrors();
                                    // Submitting a record whose stored status was InProcess yields
                                    // PERMITWEB01 alone. Any other path may send a denial email
                                    // and then adds PERMITWEB02.
                                    if (statusIndicator == ODOWConstants.WebprocessingStatus.InProcess && ProceedBtn.Text!=Resources.Text.btnUpdate)
                                    {
                                        msgErr.addAppError(IrpSettings.ErrorMessages("PERMITWEB01"));
                                    }
                                    else
                                    {
                                        if (webprocessingDto.StatusInd == ODOWConstants.WebprocessingStatus.Denied)
                                        {
                                            // The client is looked up by the session Can, which
                                            // was set from the record just above. So the email
                                            // goes to that record's account.
                                            EntClientDto clientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sessionContext.getCan());

                                            if (clientDto.bussClient.emailId.Trim() != String.Empty)
                                            {
                                                msgErr.addAppErrors(email(String.Empty, clientDto.bussClient.emailId.Trim(), commentVoList, clientDto, applNbr));
                                            }
                                        }
                                        msgErr.addAppError(IrpSettings.ErrorMessages("PERMITWEB02"));
                                    }
                                    CustomValidator.ErrorMessage = AppUtil.extractString(msgErr);
                                    CustomValidator.IsValid = false;
                                    // In submit mode the form is cleared for the next entry: key
                                    // fields are unlocked, the grids are emptied and the office is
                                    // set to the blank item. Update mode keeps everything as
                                    // shown.
                                    if (ProceedBtn.Text != Resources.Text.btnUpdate)
                                    {
                                        gvWebSubmit.SelectedIndex = -1;
                                        emptyEnabled(false);
                                        ddlOfficeID.SelectedValue = string.Empty;
                                        gvWebSubmit.DataSource = null;
                                        gvWebSubmit.DataBind();
                                        GridPager1.Visible = false;
                                        viewListPnl.Visible = false;

                                        List<string> tmpgvDocuments = new List<string>();
                                        gvDocuments.DataSource = tmpgvDocuments;
                                        gvDocuments.DataBind();

                                        // For billing arrivals the flags decide the next page. "N"
                                        // returns to billing, and "Y" keeps the outcome messages
                                        // in the session context and goes to the main menu.
                                        if (Session["IsFromBilling"] != null &&
                                            Session["IsFromBilling"].ToString().Trim() == Constants.YES)
                                        {
                                            Session["IsFromBilling"] = null;
                                            if (Session["IsEligibleForQueue"] != null &&
                                                Session["IsEligibleForQueue"].ToString().Trim() == Constants.NO)
                                            {                                                
                                                Session["IsEligibleForQueue"] = null;
                                                // Response.Redirect(string) ends the response, so
                                                // the lines after it do not run on this path.
                                                Response.Redirect("~/Billing/Billing.aspx");
                                            }
                                            else if (Session["IsEligibleForQueue"] != null &&
                                                Session["IsEligibleForQueue"].ToString().Trim() == Constants.YES)
                                            {                                                
                                                Session["IsEligibleForQueue"] = null;

                                                // The messages are carried in
                                                // sessionContext.AppErrors, the same place Page_Load
                                                // reads from and clears.
                                                if (sessionContext.AppErrors == null)
                                                {
                                                    sessionContext.AppErrors = new AppErrors();
                                                }
                                                sessionContext.AppErrors.addAppErrors(msgErr);

                                                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
                                            }
                                        }
                                        // Both flags are cleared whatever happened above, so a
                                        // later visit is not treated as coming from billing.
                                        Session["IsFromBilling"] = null;
                                        Session["IsEligibleForQueue"] = null;
                                    }
                                }
                                else if (statusIndicator == ODOWConstants.WebprocessingStatus.Approved)
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB03", new string[] { Resources.Text.lblApproved }));
                                }
                                else if (statusIndicator == ODOWConstants.WebprocessingStatus.Denied)
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB03", new string[] { Resources.Text.lblDenied }));
                                }
                            }

                            // Shows any error added by the Closed, Approved or Denied branches.
                            // When there is none, the validator keeps the outcome text set above.
                            SetValidateMessage(appErrors);
                        }
                        else
                        {
                            // Reached when no web-process record exists or the entered keys do not
                            // match the supplement.
                            CustomValidator.ErrorMessage = IrpSettings.ErrorMessages("GEN4032");
                            CustomValidator.IsValid = false;
                        }
                    }
                    else
                    {
                        CustomValidator.ErrorMessage = IrpSettings.ErrorMessages("GEN4032");
                        CustomValidator.IsValid = false;
                    }
                }

        }

        /// <summary>
        /// Clicking a new column starts it in descending order, and clicking the same column again
        /// flips the direction. Either way the grid goes back to page 1.
        /// </summary>
        protected void gvWebSubmit_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression != e.SortExpression)
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                GridPager1.ControlSortDirection = SortDirection.Descending;
            }
            else
            {
                GridPager1.ControlSortDirection = (GridPager1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending);
            }
            OnNavigate_Handler(GridPager1, 1);
        }

        /// <summary>
        /// true makes the key fields read-only and disables the permit code list, while false
        /// unlocks them. Both clear those fields, the comments and the required-documents grid.
        /// </summary>
        public void emptyEnabled(bool notvisible)
        {
            TxtAccountNo.ReadOnly = notvisible;
            txtAppNo.ReadOnly = notvisible;
            TxtPermityear.ReadOnly = notvisible;
            ddlPermitCode.Enabled = !notvisible;
            txtTransactionNo.ReadOnly = notvisible;

            TxtAccountNo.Text = string.Empty;
            txtAppNo.Text = string.Empty;
            TxtPermityear.Text = string.Empty;
            // The permit code list needs an item whose value is empty, or this assignment throws.
            ddlPermitCode.SelectedValue = string.Empty;
            txtTransactionNo.Text = string.Empty;


            CommentView1.FillDataSource = new List<CommentDtoVO>();
            CommentView1.DataBind();

            gvReqDocuments.DataSource = new List<McsPermitDefDocDto>();
            gvReqDocuments.DataBind();

            AppUtil.DoWebProLogicForIrpOO(false, true, new WebControl[] { TxtAccountNo });
        }

        /// <summary>
        /// The link's CommandArgument is a '#'-separated list with at least 15 parts. Index 0 fills
        /// the account field, 4 is the month, and 11 to 13 identify the document definition. For
        /// example, a part 4 of "6" gives permitMm 6.
        /// </summary>
        protected void lblAccountNbr_Click(object sender, EventArgs e)
        {
            string[] keys = (sender as LinkButton).CommandArgument.Split('#');
            string queueId = keys[0].Trim(); ;
            string permitCode = keys[1].Trim(); ;
            string applicationNo = keys[2].Trim(); ;
            string permitYear = keys[3].Trim();
            // Convert.ToInt16 throws when the month part is blank. The definition sequence at
            // index 13 behaves the same way with Convert.ToInt32.
            short permitMm = Convert.ToInt16(keys[4].Trim());
            string seqNbr = keys[5].Trim();
            string transactionNbr = keys[6].Trim();
            string priorityInd = keys[9].Trim();
            string serviceLoc = keys[10].Trim();
            string defDocPermitCode = keys[11].Trim();
            string stype = keys[12].Trim();
            int permitDefSeqNbr = Convert.ToInt32(keys[13].Trim());
            string uploadedFileName = keys[14].Trim();

            // Unlike emptyEnabled, the fields are filled first and then locked. A read-only
            // txtAppNo is what validateAll later takes as a selected record.
            TxtAccountNo.Text = queueId.Trim();
            txtAppNo.Text = applicationNo.Trim();
            TxtPermityear.Text = permitYear.Trim();
            ddlPermitCode.SelectedValue = permitCode.Trim();
            txtTransactionNo.Text = transactionNbr.Trim();
            ddlOfficeID.SelectedValue = serviceLoc.Trim();
            ddlPriority.SelectedValue = priorityInd.Trim();



            TxtAccountNo.ReadOnly = true;
            txtAppNo.ReadOnly = true;
            TxtPermityear.ReadOnly = true;
            ddlPermitCode.Enabled = false;
            txtTransactionNo.ReadOnly = true;

            // Comments are loaded with the account from part 0 and the other keys from the
            // argument.
            List<CommentDtoVO> commentVoList = GenServiceLayer.service.GenServiceFactory.getCommentService()
                .getCommentVOList(Convert.ToInt32(queueId), Convert.ToInt32(permitYear), Convert.ToInt32(seqNbr), Convert.ToInt32(transactionNbr),
                String.Empty, permitCode, CommentView1.CommentType, permitMm);

            bindComment(commentVoList);

            // Only the mandatory documents are listed. Any row in gvReqDocuments makes validateAll
            // require an attachment from external users.
            List<McsPermitDefDocDto> defDoc = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, defDocPermitCode, permitDefSeqNbr, stype);

            gvReqDocuments.DataSource = defDoc.Where(a=>a.IsMandatory == Constants.YES).ToList();
            gvReqDocuments.DataBind();

            // A file uploaded earlier is shown as attached. This makes ProceedBtn_Click treat a
            // document as present and btnUpload_Click refuse another.
            if (uploadedFileName != string.Empty)
            {
                List<string> tmpGrid = new List<string>();
                tmpGrid.Add(uploadedFileName);
                gvDocuments.DataSource = tmpGrid;
                gvDocuments.DataBind();
            }
        }

        /// <summary>
        /// Sets CommentNbr to -1 on every item of the caller's list before binding, so the caller
        /// sees that change too. An empty list binds a fresh empty list, and a null list throws.
        /// </summary>
        public void bindComment(List< CommentDtoVO > commentVoList)
        {
            commentVoList.ForEach(a => a.CommentNbr = -1);
            if (commentVoList.Count > 0)
            {
                CommentView1.FillDataSource = commentVoList;
                CommentView1.DataBind();
            }
            else
            {
                CommentView1.FillDataSource = new List<CommentDtoVO>();
                CommentView1.DataBind();
            }
        }

        /// <summary>
        /// Clears the wp record keys and both billing flags. Any one of the cleared record keys is
        /// enough to keep Page_Load out of update mode.
        /// </summary>
        public void sessionNull()
        {
            Session["wpAccountNbr"] = null;
            Session["wpPermitType"] = null;
            Session["wpApplicationNbr"] = null;
            Session["wpPermitYear"] = null;
            Session["wpApplicationNbr"] = null;
            Session["wpTransactionNbr"] = null;
            Session["wpStatusInd"] = null;
            Session["wpPriorityInd"] = null;
            Session["wpSrvcLocation"] = null;
            Session["IsFromBilling"] = null;
            Session["IsEligibleForQueue"] = null;
        }

        /// <summary>
        /// Builds and sends the denial email and returns one message saying whether it was sent.
        /// The last template in the returned list is used, so an empty list throws.
        /// </summary>
        public AppErrors email(string path, String address, List<CommentDtoVO> commentDto, EntClientDto entClientDto, int applicationNbr)
        {
            AppErrors appErrors = new AppErrors();

            List<LetterTemplateDto> clientEmails
                = GenServiceLayer.service.GenServiceFactory
                .getCorrespondenceService()
                .getLetterTemplateDtos("WEBPROC", null, "E", string.Empty);

            EmailVo emailVo = new EmailVo();

            // Set its values
            emailVo.Subject = applicationNbr.ToString() + "  - Elreria O/O Permit denial / Refus de délivrance de permis PDE de l'Elreria"; ;
            emailVo.FeedbackComment = string.Empty;
            // The comments become an HTML list. For example, "late" and "fee" give
            // "<ul><li>LATE</li><li>FEE</li></ul>". Only "&" is escaped afterwards, so the tags
            // stay intact.
            string comments = "";

            if (commentDto.Count > 0)
            {
                for (int i = 0; i < commentDto.Count; i++)
                {
                    comments = comments + "<li>" + commentDto[i].CommentTxt.ToUpper() + "</li>";
                    if (i == commentDto.Count - 1)
                    {
                        comments = "<ul>" + comments + "</ul>";
                    }
                }
                emailVo.FeedbackComment = comments.Trim().Replace("&", "&amp;");
            }

            emailVo.LegalName = entClientDto.bussClient.BussName.ToString();
            emailVo.ApplicationNbr = applicationNbr;
            emailVo.JALROTORContactNo = ODOWSettings.TelNoHelp;
            emailVo.JALROTORContactNo_Fr = ODOWSettings.TelNoHelp_Fr;
            emailVo.PermitNumber = "PREMITNBR001";
            // The template file comes from the last LetterTemplateDto returned by the
            // correspondence service.
            string templateFullPath = clientEmails[clientEmails.Count - 1].FileName;

            MailSender mailSender = new MailSender(address.Trim(), "", string.Empty);

            // A file is attached only when path names an existing directory. The caller on this
            // page passes an empty string, which does not.
            if (Directory.Exists(path))
            {
                mailSender.attachFile(path);
            }

            String[] bcc = null;

            // Success adds GEN4091 and failure adds GEN4138, both with the recipient address. The
            // caller shows these with the other outcome messages.
            if (mailSender.SendEmailFromTemplate(templateFullPath, emailVo, "ENT", bcc))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4091", new string[] { address.Trim() }));
            }
            else
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4138", new string[] { address.Trim() }));
            }
            return appErrors;
        }

        /// <summary>
        /// Removes the listed file. Path.GetFileName strips any directory part of the shown name
        /// before it is joined to the temp folder. FileInfo.Delete does not throw when the file is
        /// already gone, for example after uploadImage moved it.
        /// </summary>
        protected void gvDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            Label lblFile = (Label)gvDocuments.SelectedRow.FindControl("lblFile");
            string filePath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + Path.GetFileName(lblFile.Text.Trim());
            FileInfo file = new FileInfo(filePath);
            file.Delete();
            List<string> tmpgvDocuments = new List<string>();
            gvDocuments.DataSource = tmpgvDocuments;
            gvDocuments.DataBind();
        }

        /// <summary>
        /// Accepts one file at a time: a second upload is refused while gvDocuments lists one. The
        /// file is saved under a timestamped name in the temp folder and stays there until
        /// ProceedBtn_Click moves it.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();

            if (gvDocuments.Rows.Count == 0) 
            {
                // An empty posted file counts as no file and gets the same "required" message.
                if (FileUploadjpg.HasFile && FileUploadjpg.FileContent.Length > 0) 
                {
                    string fileName = Path.GetFileName(FileUploadjpg.FileName);
                    string fileSuffix = Path.GetExtension(FileUploadjpg.FileName);

                    // Only the extension is checked, without regard to case, against six allowed
                    // suffixes. The file content itself is not inspected.
                    if (!StringUtil.equalsIgnoreCaseOr(fileSuffix.ToUpper(), Constants.CredentialFileSuffix.JPG.ToUpper(),
                        Constants.CredentialFileSuffix.PDF.ToUpper(), Constants.CredentialFileSuffix.JPEG.ToUpper(),
                        Constants.CredentialFileSuffix.GIF.ToUpper(), Constants.CredentialFileSuffix.PNG.ToUpper(),
                        Constants.CredentialFileSuffix.BMP.ToUpper()
                        ))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB04"));                        
                    }
                    else if (FileUploadjpg.PostedFile.ContentLength > 4194304) 
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB08"));
                    }                    

                    if (SetValidateMessage(appErrors))
                    {
                        // The timestamp keeps names unique. For example, "scan.PDF" becomes "scan"
                        // plus the "dd_MM_yyyy_HH_mm_ss" time plus ".PDF". Replace removes every
                        // occurrence of the suffix text, not only the last one.
                        fileName = fileName.Replace(fileSuffix, "") + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss") + fileSuffix;

                        string filePath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + fileName;

                        if (!System.IO.Directory.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath))
                        {
                            System.IO.Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath);
                        }

                        FileUploadjpg.SaveAs(filePath);

                        // The document grid holds the single saved name. Its row count is the
                        // page's record of whether a file is attached.
                        List<string> tmpgvDocuments = new List<string>();
                        tmpgvDocuments.Add(fileName);
                        gvDocuments.DataSource = tmpgvDocuments;
                        gvDocuments.DataBind();
                    }
                }
                else 
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblUpload }));
                    SetValidateMessage(appErrors);
                }
            }
            else 
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4297"));
                SetValidateMessage(appErrors);
            }
        }

        /// <summary>
        /// Adds field errors to appErrors without showing them. The caller decides when to display
        /// the collection.
        /// </summary>
        private void validateAll(AppErrors appErrors)
        {
            if (TxtAccountNo.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOOAccountNo }).getMessage());
            }

            if (txtAppNo.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblApplicationNo }).getMessage());
            }

            // External users must attach a document when a row was selected (txtAppNo read-only)
            // or required documents are listed. Otherwise the application is looked up to see
            // whether mandatory documents exist and no image is stored yet.
            if (!UtilSettings.SessionContext.IsInternal)
            {
                if (txtAppNo.Text != "")
                {
                    if (txtAppNo.ReadOnly || gvReqDocuments.Rows.Count > 0)
                    {
                        if (gvDocuments.Rows.Count == 0)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4323"));
                        }
                    }
                    else
                    {
                        // Convert.ToInt32 throws on a non-numeric application number. An unknown
                        // number skips the document check, and ProceedBtn_Click then reports
                        // GEN4032.
                        ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(Convert.ToInt32(txtAppNo.Text));
                        if (supplementDto != null)
                        {
                            PermitWebProcessDto webprocessingDto =
                                webProcessService.getMcsPermitWebProcessDto(supplementDto.AccountNbr, supplementDto.PermitCode,
                                        supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr, supplementDto.PermitMm);

                            List<McsPermitDefDocDto> mcsdefDocCollection = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, supplementDto.PermitCode,
                                    supplementDto.PermitDefSeqNbr, supplementDto.SuppTypeInd);

                            List<McsPermitDefDocDto> mcsMudDefDocDto = mcsdefDocCollection.Where(a => a.IsMandatory == Constants.YES).ToList<McsPermitDefDocDto>();

                            // When mandatory documents are still missing, they are listed on the
                            // form together with the error, so the user sees which ones are
                            // required.
                            if (mcsdefDocCollection.Count() > 0 && mcsMudDefDocDto.Count > 0 && webprocessingDto != null && StringUtil.trimToEmpty(webprocessingDto.Imagefile) == "")
                            {
                                gvReqDocuments.DataSource = mcsMudDefDocDto;
                                gvReqDocuments.DataBind();

                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4323"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides the transaction, office, priority and status fields that are only for internal
        /// users. The hidden office list keeps the value selected here, and that is the service
        /// location ProceedBtn_Click saves.
        /// </summary>
        private void doForExternalUser(SessionContext context)
        {
            lblTransactionNo.Visible = false;
            lblTranNoCol.Visible = false;
            txtTransactionNo.Visible = false;
            lblOfficeID.Visible = false;
            lblSrvcLocCol.Visible = false;
            ddlOfficeID.Visible = false;
            ddlOfficeID.SelectedValue = "61";
            lblPriority.Visible = false;
            lblPriorityCol.Visible = false;
            ddlPriority.Visible = false;
            lblStatus.Visible = false;
            lblStatusCol.Visible = false;
            ddlWPStatus.Visible = false;
        }

        /// <summary>
        /// Unlike QuitBtn_Click, this leaves the wp session keys and billing flags as they are.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("PENDING_OO"), false, false, true);
        }
                         
    }
}
