/*
 * Searches documents by account number, permit type, application number or legal name and shows
 * the hits in a paged, sortable grid. The first request sets up the help link, the validator
 * messages and the permit-type dropdown. Proceed, pager navigation and column sorting all fetch
 * rows through getDocumentDs, which reads the criteria straight from the controls, so every fetch
 * uses whatever is typed at that moment. The sort column and direction are kept on GridPager1
 * between postbacks, and ValidateAll carries the error text from both server validation and the
 * fetch. Selecting a row copies its keys into the session context and redirects to the details
 * page.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using PermitServiceLayer;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using WebApp.UserControl;

namespace PermitWebApp.Documents
{
    public partial class DocumentSearch : McsPage
    {
		#region Fields and Constants
		private static AppLogger logger = new AppLogger(typeof(DocumentSearch));
        private const string ASCENDING = " ASC";
        private const string DESCENDING = " DESC";
        #endregion Fields and Constants

        /// <summary>
        /// Setup runs only on the first request, so on postbacks the dropdown items and validator
        /// messages depend on the controls keeping them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
	        logger.debug("Staring of DocumentSearch.Page_Load()");   
            if (!Page.IsPostBack)
            {
                SessionContext sc = ODOWSettings.SessionContext;

                HelpUtil.setHelpLink(btnHelp, sc, "UpdateDocumentOO");
                // Both range validators use message GEN4031, filled with their own field's label
                // text, so each message names the field it checks.
                RangeValUOOAccountNumber.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblOOAccountNo }).getMessage();
                RangeValApplicationNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", new string[] { Resources.Text.lblApplicationNo }).getMessage();

                //-------- Fill dropdown for Permit Types --------
                var permitTypes = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
                AppUtil.fillDropdownPermitTypeList(ddlPermitVCEType, permitTypes, true);
                // Makes Enter inside the search panel act as a click on Proceed.
                AppUtil.setDefaultButton(pnlDocumentSearch, btnProceed);
            }
	        logger.debug("Ending of DocumentSearch.Page_Load()");
        }

        /// <summary>
        /// Fillgridview checks Page.IsValid again itself, so a search only runs after every
        /// validator, including ValidateAll_ServerValidate, has passed.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
	        logger.debug("Entering in DocumentSearch.btnProceed_Click()");
            if (!Page.IsPostBack)
            {
                //Back End  -- fill grid view
                Fillgridview();
            }
            else if (Page.IsValid)
            {
                Fillgridview();
            }
	        logger.debug("Ending in DocumentSearch.btnProceed_Click()");
        }

        /// <summary>
        /// Always starts a new search on page 1 in descending order; the empty sort expression
        /// becomes APPLICATION_NBR inside getDocumentDs. totalCount starts at -1 and is filled by
        /// the service through ref. A null or empty result clears the grid, hides the pager and
        /// shows GEN4032 through SetValidateMessage.
        /// </summary>
        protected void Fillgridview()
        {
            if (Page.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                DataSet ds = new DataSet();
                //Convert criterias to appropriate variables
                int accountNbr = txtAccNo.Text.Trim() == string.Empty ? 0 : Convert.ToInt32(txtAccNo.Text.Trim());
                string permitType = ddlPermitVCEType.SelectedValue.Trim();
                int applicationNbr = txtApplicationNo.Text.Trim() == string.Empty ? 0 : Convert.ToInt32(txtApplicationNo.Text.Trim());
                string legalName = txtLegalName.Text.Trim();

                int totalCount = -1;
                ds = getDocumentDs(ref totalCount, 1, "", SortDirection.Descending);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    GridPager1.Visible = true;
                    gvDocumentUpdate.Visible = true;
                    gvDocumentUpdate.DataSource = ds;
                    // Resets the pager to page 1 with the fetched total and the default sort, so
                    // later navigation continues from the search just shown.
                    GridPager1.Execute(ds, totalCount, 1, SortDirection.Descending, "APPLICATION_NBR");
                    gvDocumentUpdate.DataBind();
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                    gvDocumentUpdate.DataSource = null;
                    gvDocumentUpdate.DataBind();
                    GridPager1.Visible = false;
                    SetValidateMessage(appErrors);
                }
            }
        }
        /// <summary>
        /// Handles pager navigation and is also called by gvDocumentUpdate_Sorting with page 1. The
        /// sort column and direction come from the pager, not from the grid.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            int totalCount = -1;

            string sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;

            //WHITELIST sortExpression bound to database query
            string[] arSortColumnsFields = new string[]
           {
                "APPLICATION_NBR",
                "ACCOUNT_NBR",
                "PERMIT_APP_STATUS",
                "BUS_NAME",
                "NSC",
                "PARENT_RIN",
                "PERMIT_CD",
                "PERMIT_NAME",
                "PERMIT_NBR", 
                "PERMIT_STATUS",
                "PERMIT_CCYY",
                "PERMIT_EFF_DT",
                "PERMIT_EXP_DT3",
                "PERMIT_EXP_DT2",
                "PERMIT_EXP_DT1",
                "PERMIT_EXP_DT",
                "PERMIT_ISSUE_TS",
                "SRVC_LOCATION", 
                "SUP_TYPE_IND",
                "SUP_TYPE_DESC"
           };
            // The pager's sort expression is checked against the column list above before it is
            // passed into the database query.
            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, arSortColumnsFields);
            var ds = getDocumentDs(ref totalCount, navigateTo, sortExpression, sortDirection);
            // When getDocumentDs marked ValidateAll invalid (blank criteria or too many rows) the
            // pager is left unchanged. The pager keeps its own sender.TotalCount; the totalCount
            // returned by this fetch is not passed to it.
            if (ValidateAll.IsValid)
            {
                GridPager1.Execute(ds, sender.TotalCount, navigateTo, sortDirection, sortExpression);
            }
        }

        /// <summary>
        /// Builds the query from the current control values. Blank account or application boxes are
        /// sent as 0, and non-numeric text makes Convert.ToInt32 throw. The language is French only
        /// when the session preference equals the French constant and English for any other value.
        /// When all four criteria are blank it skips the service, sets GEN4001 on ValidateAll and
        /// returns a new DataSet with no tables, so the callers' Tables.Count checks treat it as no
        /// result.
        /// </summary>
        private DataSet getDocumentDs(ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection)
        {
            SessionContext sc = ODOWSettings.SessionContext;
            DataSet ds = new DataSet();

            //Convert criterias to appropriate variables
            string baseJuris = ODOWSettings.BaseJuris;
            int accountNbr = txtAccNo.Text.Trim() == string.Empty ? 0 : Convert.ToInt32(txtAccNo.Text.Trim());
            string permitType = ddlPermitVCEType.SelectedValue.Trim();
            int applicationNbr = txtApplicationNo.Text.Trim() == string.Empty ? 0 : Convert.ToInt32(txtApplicationNo.Text.Trim());
            string legalName = txtLegalName.Text.Trim();
            string languagePreference = (sc.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH)) ? (Constants.LanguagePreferences.FRENCH) : (Constants.LanguagePreferences.ENGLISH);

            if (SortExpression == "")
                SortExpression = "APPLICATION_NBR"; //sorting the default column name after application Nbr

            // The configured block size is sent with the current index so the service returns only
            // one page of rows.
            int blockSize = ODOWSettings.BlockSize;

            // For a DropDownList, Text is the selected value, so this is the same check that
            // ValidateAll_ServerValidate makes.
            if (StringUtil.isEmptyTrim(txtAccNo.Text)
                && StringUtil.isEmptyTrim(txtLegalName.Text)
                && StringUtil.isEmptyTrim(txtApplicationNo.Text)
                && StringUtil.isEmptyTrim(ddlPermitVCEType.Text))
            {
#pragma warning disable BEA004 // Unexpected exception was caught.
                ValidateAll.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
#pragma warning restore BEA004 // Unexpected exception was caught.
                ValidateAll.IsValid = false;

                gvDocumentUpdate.DataSource = null;
                gvDocumentUpdate.DataBind();
                GridPager1.Visible = false;
                
            }
            else
            {
                bool isTooManyRowsException = false;
                ds = GenServiceLayer.service.GenServiceFactory.getDocumentService().getDataSetForDocumentUpdateSearch(accountNbr, permitType, applicationNbr, legalName,
                                                                                                                ref totalCount, CurrentIndex, SortExpression, blockSize, sortDirection,
                                                                                                                languagePreference, baseJuris, out isTooManyRowsException);

                // The returned DataSet is still handed back when the row limit is hit; only
                // ValidateAll is marked invalid, with GEN4128.
                if (isTooManyRowsException)
                {
                    ValidateAll.IsValid = false;
#pragma warning disable BEA004 // Unexpected exception was caught.
                    ValidateAll.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
#pragma warning restore BEA004 // Unexpected exception was caught.
                }
            }
            return ds;
        }
        /// <summary>
        /// Redirecting to the same URL makes a fresh GET, so IsPostBack is false and Page_Load
        /// rebuilds the page with empty criteria and no grid.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // Clears the current action in the session before leaving for the main menu.
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        protected void gvDocumentUpdate_PageIndexChanged(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();

            //Convert criterias to appropriate variables
            int accountNbr = txtAccNo.Text.Trim() == string.Empty ? 0 : Convert.ToInt32(txtAccNo.Text.Trim());
            string permitType = ddlPermitVCEType.SelectedValue.Trim();
            int applicationNbr = txtApplicationNo.Text.Trim() == string.Empty ? 0 : Convert.ToInt32(txtApplicationNo.Text.Trim());
            string legalName = txtLegalName.Text.Trim();

            // ds is a new, empty DataSet here, so it has no tables and nothing is rebound.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                gvDocumentUpdate.DataSource = ds;
                gvDocumentUpdate.DataBind();
            }
        }
        protected void gvDocumentUpdate_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Only records the new page index; the grid is not rebound in this handler.
            gvDocumentUpdate.PageIndex = e.NewPageIndex;
        }
        /// <summary>
        /// Reads the keys from the selected row's template controls. FindControl yields null when a
        /// control id is absent, and each Convert call throws on non-numeric text. The account
        /// number is stored both as PermitAccountNo and as Can. Response.Redirect ends the current
        /// response, so nothing runs after it.
        /// </summary>
        protected void gvDocumentUpdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var sc = UtilSettings.SessionContext;
            //Get the selected row idx to get the Account No and other keys
            GridViewRow gridViewRow = gvDocumentUpdate.SelectedRow;

            Label lblAccNo = (Label)gridViewRow.FindControl("lblAccNo");
            Label lblAppNo = (Label)gridViewRow.FindControl("lblAppNo");

            HiddenField hdfPermitVCECode = (HiddenField)gridViewRow.FindControl("hdfPermitVCECode");
            HiddenField hdfSeqNbr = (HiddenField)gridViewRow.FindControl("hdfSeqNbr");
            HiddenField hdfsupNbr = (HiddenField)gridViewRow.FindControl("HdfSupNbr");
            HiddenField hdfPermitCcyy = (HiddenField)gridViewRow.FindControl("hdfPermitCcyy");
            HiddenField hdfPermitMm = (HiddenField)gridViewRow.FindControl("hdfPermitMm");
            HiddenField hdfPermitSeqNbr = (HiddenField)gridViewRow.FindControl("hdfPermitSeqNbr");
            HiddenField hdfSupTypeInd = (HiddenField)gridViewRow.FindControl("hdfSupTypeInd");
            HiddenField hdfPermitNbr = (HiddenField)gridViewRow.FindControl("hdfPermitNbr");

            //Set Session data
            sc.PermitAccountNo = Convert.ToInt32(lblAccNo.Text.Trim());
            sc.Can = Convert.ToInt32(lblAccNo.Text.Trim());
            sc.PermitCd = hdfPermitVCECode.Value.Trim();
            sc.PermitCategory = PermitServiceUtil.getPermitCategory(sc.PermitCd);
            sc.PermitSupSeqNo = Convert.ToInt32(hdfSeqNbr.Value.Trim());
            sc.SupplementNbr = Convert.ToInt16(hdfsupNbr.Value.Trim());
            sc.PermitCcYy = Convert.ToInt16(hdfPermitCcyy.Value.Trim());
            sc.PermitMm = Convert.ToInt16(hdfPermitMm.Value.Trim());
            sc.ApplNbr = Convert.ToInt32(lblAppNo.Text.Trim());
            sc.PermitSeqNbr = Convert.ToInt32(hdfPermitSeqNbr.Value.Trim());
            sc.SupplementDesc = hdfSupTypeInd.Value.Trim();
            sc.PermitNo = hdfPermitNbr.Value.Trim();
            Response.Redirect("~/Documents/DocumentDetails.aspx");
        }
        /// <summary>
        /// Clicking the current sort column toggles its direction. Clicking a different column
        /// stores it and also flips the previous direction: sorted ascending by APPLICATION_NBR, a
        /// click on BUS_NAME gives BUS_NAME descending. Either way the grid is reloaded from page
        /// 1.
        /// </summary>
        protected void gvDocumentUpdate_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = (GridPager1.ControlSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                GridPager1.ControlSortDirection = (GridPager1.ControlSortDirection == SortDirection.Ascending) ? SortDirection.Descending : SortDirection.Ascending;
            }
            OnNavigate_Handler(GridPager1, 1);
        }
        /// <summary>
        /// The first read stores Ascending in ViewState when nothing is there yet, so later reads
        /// and postbacks see that value.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                if (ViewState["sortDirection"] == null)
                {
                    ViewState["sortDirection"] = SortDirection.Ascending;
                }
                return (SortDirection)ViewState["sortDirection"];
            }
            set { ViewState["sortDirection"] = value; }
        }
        /// <summary>
        /// Returns false and fills ValidateAll with the combined text when appErrors holds any
        /// errors or messages; otherwise ValidateAll is left as it is.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool valid = true;

            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                valid = false;
                ValidateAll.IsValid = false;
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return valid;
        }

        /// <summary>
        /// Runs during page validation and fails only when account number, permit type, application
        /// number and legal name are all blank. In that case it hides the grid and pager and
        /// returns before the closing log line.
        /// </summary>
        protected void ValidateAll_ServerValidate(object source, ServerValidateEventArgs args)
        {
	        logger.debug("Entering in ReprintPermit.CustomValidator1_ServerValidate()");   
            args.IsValid = true;
            var appError = new AppErrors();
            
            //READ INPUT VARIABLES
            if (StringUtil.isBlank(txtAccNo.Text.Trim()) &&
                StringUtil.isBlank(ddlPermitVCEType.SelectedValue.Trim()) &&
                StringUtil.isBlank(txtApplicationNo.Text.Trim()) &&
                StringUtil.isBlank(txtLegalName.Text.Trim()))
            {
#pragma warning disable BEA004 // Unexpected exception was caught.
                ValidateAll.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
#pragma warning restore BEA004 // Unexpected exception was caught.
                args.IsValid = false;
                GridPager1.Visible = false;
                gvDocumentUpdate.Visible = false;
                return;
            }
	        logger.debug("Ending in ReprintPermit.CustomValidator1_ServerValidate()");   
        }


        /// <summary>
        /// Replaces each data row's permit code with its entry in PermitServiceUtil.PermitCDWoCode,
        /// looked up by the trimmed upper-case code; a blank code stays blank. Header and footer
        /// rows are skipped.
        /// </summary>
        protected void gvDocumentUpdate_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //REPLACING THE PERMIT CODE WITH ITS DESCRIPTION WHILE BINDING THE DATA
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lbPermitDesc = e.Row.FindControl("lblPermitVCEType") as Label;
                lbPermitDesc.Text = lbPermitDesc.Text.Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[lbPermitDesc.Text.Trim().ToUpper()];
            }
        }
	}
}
