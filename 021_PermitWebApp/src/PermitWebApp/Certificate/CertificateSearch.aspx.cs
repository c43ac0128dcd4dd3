/*
 * Runs a certificate search page whose labels, visible fields and search rules depend on the IRP
 * function held in the session context, with upload functions and validate functions, each in a
 * standard and an SN variant. Page_Load prepares the form on the first request and may start a
 * search at once when the session already carries a permit number. btnProceed_Click, and that
 * automatic start, call Fillgridview, which validates the input and then fetches page 1 through
 * getTowTruckCertificateDs. A single match on a permit number, and in upload mode any non-empty
 * result, redirects to ValidateCertificate.aspx after copying the first row's identifiers into the
 * session. Otherwise the results appear in the grid, where paging and sorting go back through
 * OnNavigate_Handler and selecting a row redirects with that row's identifiers. SetValidateMessage
 * is the shared point where errors are shown, the grid is hidden and the flow is stopped.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Util;
using PermitServiceLayer.Service.Impl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PermitGenUtil;
using System.Data.SqlClient;
using GenServiceLayer.Util;
using PermitServiceLayer.Service;
using GenUtil.Util.OO;

namespace PermitWebApp.Certificate
{
    public partial class CertificateSearchPage : McsPage
    {        
        #region constraints

        private const string ASCENDING = " ASC";
        private const string DESCENDING = " DESC";
        #endregion
        #region fields
        private static AppLogger logger = new AppLogger(typeof(CertificateSearchPage));
        /// <summary>
        /// Set to true only by the automatic search in Page_Load. A new page instance is built for
        /// each request, so on any later postback the field starts as false again, and only that
        /// first request can add fromQueue=Y to the redirect.
        /// </summary>
        private bool fromQueue = false;
        #endregion

        #region Page Methods

        #region Page_load

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in CertificateSearchPage.Page_Load()");

            // The labels, validator messages, visible cells and dropdown items are set only on the
            // first request, not on postbacks.
            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.Text.ttlCertificateSearch);

                RangeValUOOAccountNumber.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", lblAccNo.Text).getMessage();
                RangeValApplicationNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", Resources.Text.lblApplicationNo).getMessage();

                SessionContext sessionContext = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "CertificateSearch");

                // Only these four function codes change the header labels. Any other code leaves
                // the text that the markup gives.
                if (sessionContext.IrpFunction == "UPLOAD_CERTIFICATES")
                {
                    NewPermitLbl.Text = Resources.Text.hdrTransaction;
                    SearchPermitLbl.Text = Resources.Text.hdrUploadCertificate;
                }
                else if (sessionContext.IrpFunction == "UPLOAD_SN_CER")
                {
                    NewPermitLbl.Text = Resources.Text.hdrTransaction;
                    SearchPermitLbl.Text = Resources.Text.hdrUploadSnBatchCertificate;
                }
                else if (sessionContext.IrpFunction == "VALIDATE_CERTIFICATES")
                {
                    NewPermitLbl.Text = Resources.Text.hdrPermitMaintenance;
                    SearchPermitLbl.Text = Resources.Text.hdrValidateCertificate;
                }
                else if (sessionContext.IrpFunction == "VALIDATE_SN_CER")
                {
                    NewPermitLbl.Text = Resources.Text.hdrPermitMaintenance;
                    SearchPermitLbl.Text = Resources.Text.hdrValidateSnBatchCertificate;
                }

                
                // The request-date cells and the status cells are made visible only for the two
                // validate functions. In upload modes the status dropdown stays hidden, so
                // getTowTruckCertificateDs then sends an empty status code.
                if (sessionContext.IrpFunction.equalsIgnoreCaseOr("VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
                {
                    tdDt1.Visible = true;
                    tdDt2.Visible = true;
                    tdDt3.Visible = true;
                    tdDt4.Visible = true;
                    tdDt5.Visible = true;
                    tdDt6.Visible = true;

                    tdCerSts1.Visible = true;
                    tdCerSts2.Visible = true;
                    tdCerSts3.Visible = true;

                    List<CodeTableDto> listCertSts = GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTSTS");
                    // Of the OOPMTSTS code table, only the codes I, D and DR are offered.
                    // Fillgridview treats DR as special and skips its criteria check for that
                    // code.
                    listCertSts = listCertSts.Where(p=> p.TableCode == "I" || p.TableCode == "D" || p.TableCode == "DR").ToList();
                    AppUtil.fillDropdownlistWithoutCode(ddlCertificateStatus, listCertSts, false, true);
                }

                grvPermitDetailsCF.PageSize = ODOWSettings.BlockSize;

                // A permit number already in the session fills in the permit and status fields and
                // runs the search without a click. A single match then redirects straight on and
                // marks the redirect with fromQueue=Y.
                if (sessionContext.PermitNo.Trim() != string.Empty)
                {
                    txtPermitNo.Text = sessionContext.PermitNo;
                    ddlCertificateStatus.SelectedValue = sessionContext.PermitStatus;
                    fromQueue = true;
                    // Called directly with a placeholder sender. Because this is not a postback,
                    // btnProceed_Click goes to Fillgridview without reading Page.IsValid, which
                    // ASP.NET does not allow before validation has run.
                    btnProceed_Click(new object(), new EventArgs());
                }
                else
                {
                    // Without a session permit number, the status filter starts on code I.
                    ddlCertificateStatus.SelectedValue = "I";
                }
                AppUtil.DoWebProLogicForIrpOO(false, true, new WebControl[] { txtAccNo });
            }
            logger.debug("Ending in CertificateSearchPage.Page_Load()");
        }
        #endregion
        #region btnProceed_Click
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in CertificateSearchPage.btnProceed_Click()");
            // The first-request branch serves only the automatic search from Page_Load. A real
            // click is a postback and searches only when all page validators have passed.
            if (!Page.IsPostBack)
            {
                Fillgridview();
            }
            else if (Page.IsValid)
            {
                Fillgridview();
            }
            logger.debug("Ending in CertificateSearchPage.btnProceed_Click()");
        }
        #endregion

        #region Fillgridview

        /// <summary>
        /// Errors are collected in two rounds, each checked by SetValidateMessage before going
        /// further. The first round covers required criteria and date format, the second the date
        /// range. Only then is the search run and its outcome acted on: show no-result, redirect,
        /// or bind the grid.
        /// </summary>
        protected void Fillgridview()
        {
            logger.debug("Entering in CertificateSearchPage.Fillgridview()");
            AppErrors appErrors = new AppErrors();

            SessionContext sessionContext = UtilSettings.SessionContext;

            

            DataSet dsPermitRecord = null;

            // With status DR this check of required criteria is skipped. getTowTruckCertificateDs
            // still rejects a search with every field empty (GEN4001), so DR only relaxes the rule
            // that changes with the function.
            if (!ddlCertificateStatus.SelectedValue.Trim().Equals("DR"))
            {
                if (sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                {
                    // Upload functions need at least one of account, certificate or application
                    // number. Validate functions also accept the request-date range as the only
                    // criterion.
                    if (txtAccNo.Text.Trim() == "" && txtPermitNo.Text.Trim() == "" && txtApplicationNo.Text.Trim() == "")
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4055", Resources.Text.lblAccNo, Resources.Text.lblCertificateNo, Resources.Text.lblApplicationNo));
                    }
                }
                else if (sessionContext.IrpFunction.equalsIgnoreCaseOr("VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
                {
                    if (txtAccNo.Text.Trim() == "" && txtPermitNo.Text.Trim() == "" && txtApplicationNo.Text.Trim() == "" && txtPmtStsFrom.Text.Trim() == "" && txtPmtStsTo.Text.Trim() == "")
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4122", Resources.Text.lblAccNo, Resources.Text.lblCertificateNo, Resources.Text.lblApplicationNo, Resources.Text.lblReqFromDt, Resources.Text.lblReqToDt, string.Empty));
                    }
                }
            }
           
            // In validate modes both dates must be given or neither. A date entered on its own
            // adds GEN4223 naming the missing one, and each date that is filled in is also checked
            // for format.
            if (sessionContext.IrpFunction.equalsIgnoreCaseOr("VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
            {
                if (txtPmtStsFrom.Text.Trim() != "")
                {
                    AppErrors appErrs = AppUtil.ValidateDate(Resources.Text.lblReqFromDt, txtPmtStsFrom.Text.Trim());
                    if (appErrs.size() > 0)
                    {
                        appErrors.addAppErrors(appErrs);
                    }
                    if(txtPmtStsTo.Text.Trim() == "")
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.lblReqToDt));
                    }
                }

                if (txtPmtStsTo.Text.Trim() != "")
                {
                    AppErrors appErrs = AppUtil.ValidateDate(Resources.Text.lblReqToDt, txtPmtStsTo.Text.Trim());
                    if (appErrs.size() > 0)
                    {
                        appErrors.addAppErrors(appErrs);
                    }
                    if (txtPmtStsFrom.Text.Trim() == "")
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4223", Resources.Text.lblReqFromDt));
                    }
                }
            }
            
            // This stops the search here if any required-field or date-format error was found, so
            // the range check below only parses dates that have already passed ValidateDate.
            bool isContinue = SetValidateMessage(appErrors);


            if (isContinue)
            {
                if (!ddlCertificateStatus.SelectedValue.Trim().Equals("DR"))
                {
                    if (sessionContext.IrpFunction.equalsIgnoreCaseOr("VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
                    {
                        if (txtPmtStsFrom.Text.Trim() != "" && txtPmtStsTo.Text.Trim() != "")
                        {
                            DateTime expPermitFromDt = StringUtil.ConvertToDateTime(txtPmtStsFrom.Text.Trim());
                            DateTime expPermitToDt = StringUtil.ConvertToDateTime(txtPmtStsTo.Text.Trim());

                            // The range must be shorter than one calendar month. From 15 Jan to 14
                            // Feb passes, but 15 Jan to 15 Feb fails because To >=
                            // From.AddMonths(1). AddMonths clamps to the last day of the month, so
                            // from 31 Jan the limit is 28 or 29 Feb.
                            if (expPermitToDt >= expPermitFromDt.AddMonths(1))
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4131", Resources.Text.lblReqFromDt, Resources.Text.lblReqToDt));
                            }
                        }
                    }
                }

                isContinue = SetValidateMessage(appErrors);
                if (isContinue)
                {
                    // -1 is only a starting value. The service fills the total row count through
                    // the ref parameter, and the pager uses it.
                    int totalCount = -1;

                    // Always fetches page 1 in descending order. The empty sort expression becomes
                    // APPLICATION_NBR inside getTowTruckCertificateDs, the same column given to
                    // the pager below.
                    dsPermitRecord = getTowTruckCertificateDs(ref totalCount, 1, "", SortDirection.Descending);

                    // A result with no rows hides the pager. The message added here is shown by
                    // the no-rows branch further down, which calls SetValidateMessage.
                    if (dsPermitRecord != null && dsPermitRecord.Tables.Count > 0 && dsPermitRecord.Tables[0].Rows.Count == 0)
                    {
                        GridPager1.Visible = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                    }
                    else if (ValidateAll.IsValid)
                    {
                        GridPager1.Visible = true;
                        grvPermitDetailsCF.Visible = true;
                        GridPager1.Execute(dsPermitRecord, totalCount, 1, 
                            SortDirection.Descending, "APPLICATION_NBR");
                    }
                    // A DataSet with no tables is skipped here, as in the check above.
                    if (dsPermitRecord != null && dsPermitRecord.Tables.Count > 0 && dsPermitRecord.Tables[0] != null )
                    {
                        if (dsPermitRecord.Tables[0].Rows.Count > 0)
                        {
                            // In upload modes any non-empty result leads to a redirect that uses
                            // only the first row, even when several rows matched.
                            if (sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                            {
                                if (txtPermitNo.Text.Trim() != string.Empty)
                                {
                                    // A searched permit number whose first row has an empty
                                    // PERMIT_STATUS is refused with GEN4313, and the search stops
                                    // without a redirect.
                                    if (txtPermitNo.Text.Trim() != string.Empty && dsPermitRecord.Tables[0].Rows[0]["PERMIT_STATUS"].ToString().Trim() == string.Empty)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4313"));
                                        SetValidateMessage(appErrors);
                                        return;
                                    }
                                    else
                                    {
                                        sessionContext.PermitNo = dsPermitRecord.Tables[0].Rows[0]["PERMIT_NBR"].ToString().Trim();
                                    }
                                }

                                sessionContext.Can = Convert.ToInt32(dsPermitRecord.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                                sessionContext.PermitAccountNo = Convert.ToInt32(dsPermitRecord.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                                // Response.Redirect with one argument ends the response, so the
                                // closing debug log in this method does not run on this path.
                                Response.Redirect("~/Certificate/ValidateCertificate.aspx");
                            }
                            else
                            {
                                // In validate modes a redirect happens only when a permit number
                                // was entered. Searches by account, application or date fill the
                                // grid instead and let the user pick a row.
                                if (txtPermitNo.Text.Trim() != string.Empty)
                                {
                                    if(txtPermitNo.Text.Trim() != string.Empty && dsPermitRecord.Tables[0].Rows[0]["PERMIT_STATUS"].ToString().Trim() == string.Empty)
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4313"));
                                        SetValidateMessage(appErrors);
                                        return;
                                    }
                                    else
                                    {
                                        sessionContext.PermitNo = dsPermitRecord.Tables[0].Rows[0]["PERMIT_NBR"].ToString().Trim();
                                        sessionContext.Can = Convert.ToInt32(dsPermitRecord.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                                        sessionContext.PermitAccountNo = Convert.ToInt32(dsPermitRecord.Tables[0].Rows[0]["ACCOUNT_NBR"]);
                                        // The chosen status filter is kept in the session for the
                                        // validation page. Page_Load also reads it back if this
                                        // page is loaded again with a permit number in the
                                        // session.
                                        sessionContext.PermitStatus = ddlCertificateStatus.SelectedValue;                                        

                                        if (fromQueue)
                                        {
                                            Response.Redirect("~/Certificate/ValidateCertificate.aspx?fromQueue=Y");
                                        }
                                        else
                                        {
                                            Response.Redirect("~/Certificate/ValidateCertificate.aspx");
                                        }
                                    }
                                }
                                else
                                {
                                    GridPager1.Visible = true;
                                    grvPermitDetailsCF.Visible = true;
                                    // Binds the first-page DataSet straight to the grid so the
                                    // rows are visible for selection.
                                    grvPermitDetailsCF.DataSource = dsPermitRecord;
                                    grvPermitDetailsCF.DataBind();
                                   
                                }
                                
                            }
                        }
                        else
                        {
                            // Reached only when the first table exists but has no rows. The grid
                            // is bound to the empty table before the errors are shown, and
                            // SetValidateMessage then hides the grid.
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                            grvPermitDetailsCF.DataSource = dsPermitRecord;
                            grvPermitDetailsCF.DataBind();
                            SetValidateMessage(appErrors);
                        }
                    }
                }
            }
            logger.debug("Ending in CertificateSearchPage.Fillgridview()");
        }

        #endregion

        #endregion

        /// <summary>
        /// Reloads the same URL as a new first request, so every field goes back to its default. If
        /// the session still carries a permit number, Page_Load searches again.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Clears the current action in the session before leaving for the main menu.
        /// </summary>
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        #region Grdviewpages

        #region "gridview events code for only DisplayGrid and DisplayEditGrid "
        protected void grvPermitDetailsCF_PageIndexChanged(object sender, EventArgs e)
        {
            DataSet dsPermit = new DataSet();

            int accountNbr = 0;
            int applNo = 0;
            DateTime permitFrmDt = DateTime.MinValue;
            DateTime permitToDt = DateTime.MinValue;
          

            SessionContext sessionContext = UtilSettings.SessionContext;

            if (!txtAccNo.Text.Trim().Equals(""))
                accountNbr = Convert.ToInt32(txtAccNo.Text.Trim());

            if (!txtApplicationNo.Text.Trim().Equals(""))
                applNo = Convert.ToInt32(txtApplicationNo.Text.Trim());

            if (!txtPmtStsFrom.Text.Trim().Equals(""))
                permitFrmDt = StringUtil.ConvertToDateTime(txtPmtStsFrom.Text);
            else
                permitFrmDt = DateTime.MinValue;

            if (!txtPmtStsTo.Text.Trim().Equals(""))
                permitToDt = StringUtil.ConvertToDateTime(txtPmtStsTo.Text);
            else
                permitToDt = DateTime.MinValue;

            string PermitStatusCode = string.Empty;
            if (ddlCertificateStatus.Visible)
                PermitStatusCode = ddlCertificateStatus.SelectedValue;

            string certificateTypeCd = string.Empty;
            if (sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_SN_CER", "VALIDATE_SN_CER"))
            {
                certificateTypeCd = ODOWSettings.SingleTripBatchCertificates;
            }
            else
            {
                certificateTypeCd = ODOWSettings.TowTruckCertificates;
            }


            grvPermitDetailsCF.DataSource = dsPermit;
            grvPermitDetailsCF.DataBind();
        }

        /// <summary>
        /// Only stores the new page index. The rows come from the pager control, whose navigation
        /// runs OnNavigate_Handler.
        /// </summary>
        protected void grvPermitDetailsCF_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grvPermitDetailsCF.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// Builds the session keys for the validation page from the labels and hidden fields of the
        /// selected row's template. Convert.ToInt32 and Convert.ToInt16 throw FormatException if
        /// any of these fields are not numeric, so the template must always fill them.
        /// </summary>
        protected void grvPermitDetailsCF_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();

            SessionContext sessionContext = UtilSettings.SessionContext;

            GridViewRow row = grvPermitDetailsCF.SelectedRow;
            Label lblAccNo = (Label)row.FindControl("lblAccNo");
            Label lblPermiNo = (Label)row.FindControl("lblPermiNo");
            Label lblAppNo = (Label)row.FindControl("lblAppNo");
            HiddenField hFPermitCd = (HiddenField)row.FindControl("hFPermitCd");
            HiddenField hFPermitYear = (HiddenField)row.FindControl("hFPermitYear");
            HiddenField hfPermitMm = (HiddenField)row.FindControl("hfPermitMm");
            HiddenField hFSeqNbr = (HiddenField)row.FindControl("hFSeqNbr");
            HiddenField HFSupNbr = (HiddenField)row.FindControl("HFSupNbr");
            HiddenField hfPermitStatus = (HiddenField)row.FindControl("hfPermitStatus");
            // A row whose status is empty cannot be opened. GEN4313 is shown and the session is
            // left unchanged.
            if (hfPermitStatus.Value.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4313"));
                SetValidateMessage(appErrors);
                return;
            }
            else
            {
                sessionContext.setCan(Convert.ToInt32(lblAccNo.Text));
                sessionContext.setPermitAccountNo(Convert.ToInt32(lblAccNo.Text));
                sessionContext.PermitNo = lblPermiNo.Text;
                sessionContext.ApplNbr = Convert.ToInt32(lblAppNo.Text);
                sessionContext.PermitCd = hFPermitCd.Value;
                sessionContext.PermitCcYy = Convert.ToInt16(hFPermitYear.Value);
                sessionContext.PermitMm = Convert.ToInt16(hfPermitMm.Value);
                sessionContext.PermitSeqNbr = Convert.ToInt32(hFSeqNbr.Value);
                sessionContext.PermitSupSeqNo = Convert.ToInt32(HFSupNbr.Value);
                // In upload modes the dropdown is hidden, so the status passed on is empty.
                if (ddlCertificateStatus.Visible)
                    sessionContext.PermitStatus = ddlCertificateStatus.SelectedValue;
                else
                    sessionContext.PermitStatus = "";
                Response.Redirect("~/Certificate/ValidateCertificate.aspx");
            }
        }

        /// <summary>
        /// Clicking the current sort column flips its direction. A new column also flips the
        /// pager's current direction: if the grid was Ascending on one column, clicking another
        /// gives Descending. The data is then fetched again from page 1.
        /// </summary>
        protected void grvPermitDetailsCF_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection =
                    GridPager1.ControlSortDirection == SortDirection.Ascending ?
                    SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                GridPager1.ControlSortDirection =
                    GridPager1.ControlSortDirection == SortDirection.Ascending ?
                    SortDirection.Descending : SortDirection.Ascending;


            }
            OnNavigate_Handler(GridPager1, 1);
        }

        public SortDirection GridViewSortDirection
        {
            get
            {

                if (ViewState["sortDirection"] == null)
                    ViewState["sortDirection"] = SortDirection.Ascending;
                return (SortDirection)ViewState["sortDirection"];
            }
            set { ViewState["sortDirection"] = value; }
        }

        /// <summary>
        /// Returns true when appErrors holds no errors and no messages. Otherwise it puts the
        /// combined text into the ValidateAll validator, marks it invalid and hides both pager and
        /// grid, so callers must stop when it returns false.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool ret = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                ret = false;
                ValidateAll.IsValid = false;
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);
                GridPager1.Visible = false;
                grvPermitDetailsCF.Visible = false;
            }
            return ret;
        }

        protected void ValidateAll_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }


        #endregion

        #endregion

        #region GridPager

        /// <summary>
        /// Called on pager navigation and from sorting. The sort expression is mapped through the
        /// four sortable columns before fetching. Execute receives the pager's stored TotalCount
        /// rather than the count just returned, and runs only when the search passed the
        /// empty-criteria check.
        /// </summary>
        protected void OnNavigate_Handler(WebApp.UserControl.GridPager sender, int navigateTo)
        {
            int totalCount = -1;
            string sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;
            string[] sortExpressions = { "APPLICATION_NBR", "ACCOUNT_NBR", "PERMIT_NBR", "PERMIT_STATUS_DT" };
            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, sortExpressions);

            DataSet dstAddInterSt = getTowTruckCertificateDs(ref totalCount, navigateTo, sortExpression, sortDirection);
            if (ValidateAll.IsValid)
                GridPager1.Execute(dstAddInterSt, sender.TotalCount, navigateTo,
                    sortDirection, sortExpression);
           
        }

        /// <summary>
        /// Turns the form into service arguments. Empty number fields become 0, empty dates become
        /// DateTime.MinValue, and the status is empty while the dropdown is hidden. Upload
        /// functions send U and all others V. Non-numeric number text makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        private DataSet getTowTruckCertificateDs(ref int totalCount, int navigateTo, string sortExpression, SortDirection sortDirection)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            DataSet dsPermitRecord = null;
            int accountNbr = txtAccNo.Text.Trim() == "" ? 0 : Convert.ToInt32(txtAccNo.Text.Trim());
            int applNbr = txtApplicationNo.Text.Trim() == "" ? 0 : Convert.ToInt32(txtApplicationNo.Text.Trim());
            DateTime permitFromDt = txtPmtStsFrom.Text.Trim() == ""? DateTime.MinValue: StringUtil.ConvertToDateTime(txtPmtStsFrom.Text);
            DateTime permitToDt = txtPmtStsTo.Text.Trim() == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtPmtStsTo.Text);
            string PermitStatusCode = ddlCertificateStatus.Visible ? ddlCertificateStatus.SelectedValue : "";
            string irpFunction = sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_CERTIFICATES", "UPLOAD_SN_CER") ? "U": "V";
            string certificateTypeCd = "";

            // In both outer branches the certificate type is chosen the same way: the two SN
            // functions use the single-trip batch type and every other function the tow truck
            // type.
            if (sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
            {
                if (sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_SN_CER", "VALIDATE_SN_CER"))
                {
                    certificateTypeCd = ODOWSettings.SingleTripBatchCertificates;
                }
                else
                {
                    certificateTypeCd = ODOWSettings.TowTruckCertificates;
                }
            }
            else
            {
                if (sessionContext.IrpFunction.equalsIgnoreCaseOr("UPLOAD_SN_CER", "VALIDATE_SN_CER"))
                {
                    certificateTypeCd = ODOWSettings.SingleTripBatchCertificates;
                }
                else
                {
                    certificateTypeCd = ODOWSettings.TowTruckCertificates;
                }
            }

            // An empty or blank sort expression falls back to APPLICATION_NBR, which is how
            // Fillgridview's empty expression is resolved.
            if (StringUtil.isEmptyTrim(sortExpression))
                sortExpression = "APPLICATION_NBR"; 

            // With all five inputs blank the service is not called. GEN4001 is shown through
            // ValidateAll, the grid is cleared, the pager is hidden and null is returned, which
            // Fillgridview's null checks expect.
            if (StringUtil.isEmptyTrim(txtAccNo.Text) && StringUtil.isEmptyTrim(txtApplicationNo.Text.Trim())
                && StringUtil.isEmptyTrim(txtPmtStsFrom.Text) && StringUtil.isEmptyTrim(txtPmtStsTo.Text)
                && StringUtil.isEmptyTrim(txtPermitNo.Text))
            {
                ValidateAll.ErrorMessage = (IrpSettings.ApplicationMessages("GEN4001")).getMessage();
                ValidateAll.IsValid = false;
                grvPermitDetailsCF.DataSource = null;
                grvPermitDetailsCF.DataBind();
                GridPager1.Visible = false;
            }
            else
            {
                // The service returns one page of rows for navigateTo in the given sort and fills
                // totalCount with the total match count. The second and seventh arguments are
                // always passed as empty strings.
                dsPermitRecord = odowServiceLocator.getPermitService().getTowTruckCertificateSearchRecords 
                        ( accountNbr, "", txtPermitNo.Text.Trim()
                        , applNbr, permitFromDt, permitToDt, "", 
                        PermitStatusCode, irpFunction, certificateTypeCd,
                        ref totalCount, navigateTo, sortExpression, sortDirection);

            }

            return dsPermitRecord;
        }        
        #endregion        
    }


}
