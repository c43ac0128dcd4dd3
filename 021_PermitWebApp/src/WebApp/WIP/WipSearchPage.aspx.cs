/*
 * Drives a search page for work-in-progress permit supplements and lists the results in a paged
 * grid. On first load it wires the help popup, fills the permit-type dropdown, sets validator
 * messages and the grid page size, and stores default sort values in ViewState. The Proceed click
 * runs the server validator first, which itself searches and fails when every field is blank or
 * nothing matches. Only after that does BindWIPGrid search and bind page one through GridPager1.
 * Sort clicks and pager navigation go through OnNavigate_Handler2 and getApplicationDs, which
 * query again with the pager's sort column and direction. Row binding makes extra service calls to
 * relabel status cells, and selecting a row sends that row's keys to WIPRedirect.
 */
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer;
using Service = PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Threading;
using Resources;
using WebApp.UserControl;

namespace WebApp.WIP
{
    public partial class WipSearchPage : McsPage
    {

        /// <summary>
        /// Static, so one logger is shared by every request that uses this page.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WipSearchPage));

        public string helpDic;
        /// <summary>
        /// Reads the help text from the application-wide cache under a key built from the WIP help
        /// page name, an underscore and the user's language preference, so each language is cached
        /// separately.
        /// </summary>
        public string HelpDic
        {
            get
            {
                if (HttpRuntime.Cache[OdowUtil.OOHelpPageName.WIP + "_" + UtilSettings.SessionContext.UserLanguagePref] == null)
                {
                    // Fills the cache on a miss; the read below expects this call to have stored
                    // the key for the current language.
                    OdowUtil.CreateOOHelpCatch();
                }

                return HttpRuntime.Cache[OdowUtil.OOHelpPageName.WIP + "_" + UtilSettings.SessionContext.UserLanguagePref].ToString();

            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            logger.debug("Staring of WipSearchPage.Page_Load()");
            // The client-side script runs on document ready and attaches the help popup only when
            // a helpDic variable exists in the page. It embeds the close image's ClientID because
            // the rendered id differs from the server id.
            string helpScript = " $(document).ready(function () {\r\n" +
                                "                if (typeof helpDic !== 'undefined') {\r\n" +
                                "                    $(\"[helpbutton='helpbutton']\").helpPopup({ ToolTipDiv: 'pnlToolTipHelp', HelpContainer: 'pnlhelpContainer', HelpDictionary: helpDic, CloseButtonID: '" + btnToolTipHelpClose.ClientID + "' });\r\n" +
                                "                }\r\n" +
                                "            });";

            // Sits outside the IsPostBack check, so the script is registered on every load,
            // postbacks included.
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "helpScript", helpScript, true);

            ((ScriptManager)(Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager)).RegisterPostBackControl(SupplementGV);

            // Setup that runs on the first GET only; later postbacks rely on ViewState and control
            // state to keep these values.
            if (!Page.IsPostBack)
            {
                ///////////////////// Added for Help Button

                SessionContext sessionContextH = ODOWSettings.SessionContext;
                // Points the help button at the "WIP" help entry for the current session.
                HelpUtil.setHelpLink(btnHelp, sessionContextH, "WIP");

                // *** Call to a common method to set the page title
                //  *** Terms in the book: Page Controller
                base.setPageTitle(Text.ttlWipSearchPage);

                //Set default Enter key press on button 
                AppUtil.setDefaultButton(PanelSearchWIP, ProceedBtn);

                // load permit code combo 
                loadPermitDetails();
                //Set default  sort expression and sort  direction 
                ViewState["direction"] = "ASC";
                // Default sort column kept in ViewState; SortGridView reads the "expression" key,
                // so it has to be set before any sort runs.
                ViewState["expression"] = "SUP_NBR";

                // Validator texts come from the application message catalog by code rather than
                // from markup.
                RangeValidatorCan.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT00").getMessage();
                RangeValidatorPermitYr.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT05").getMessage();
                // GEN4031 takes the application-number label text as its substitution argument.
                RangeValApplicationNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031", new string[] { Text.lblApplicationNo }).getMessage();


                //set page size to Wip grid from configuration
                SupplementGV.PageSize = Convert.ToInt32(UtilSettings.BlockSize);

                //check permit types and set focus
                AppUtil.DoWebProLogicForIrpOO(false, true, AccountnoTxt);

            }
            logger.debug("Ending of WipSearchPage.Page_Load()");
        }



        /// <summary>
        /// load permit combo and applicant details 
        /// </summary>
        private void loadPermitDetails()
        {
            // Load Permit type combo
            List<CdPermitTypesDto> permitTypeDetailsList = Service.
                    odowServiceLocator.getCdPermitTypesService().
                    getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);

            // The list holds only permit types for the base jurisdiction that are effective on
            // today's date.
            AppUtil.fillDropdownPermitTypeList(ddlPermitCode, permitTypeDetailsList, true);

        }

        /// <summary>
        /// ProceedBtn_Click event method to find services from permit info
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in WipSearchPage.ProceedBtn_Click()");

            // IsValid includes the customvaliacc server check, which already runs a search. A
            // valid page therefore means at least one field was filled and that search returned
            // rows.
            if (Page.IsValid)
            {
                BindWIPGrid();
            }
            logger.debug("Ending in WipSearchPage.ProceedBtn_Click()");
        }


        /// <summary>
        /// Searches only when the session's function is "WIPPermitSearch" or "WZRD", ignoring case.
        /// For any other function the grid is left untouched.
        /// </summary>
        private void BindWIPGrid()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;

            if (StringUtil.equalsIgnoreCaseOr(sessionContext.getIrpFunction(),
              new String[] { "WIPPermitSearch", "WZRD" }))
            {
                DataSet result = null;
                int totalCount = -1;
                string permitCode = sessionContext.PermitCd;
                string SortExpression = "";
                int blockSize = ODOWSettings.BlockSize;

                // SortExpression is set to "" just above, so this branch always applies and the
                // search is ordered by ACCOUNT_NBR.
                if (SortExpression == "")
                {
                    SortExpression = "ACCOUNT_NBR";
                }

                // The service fills totalCount through ref. The service-provider number is sent as
                // an int only when it converts to a non-empty string, otherwise as 0. These field
                // values are passed untrimmed, unlike in getApplicationDs.
                result = Service.odowServiceLocator.getODSupplementService().SearchWIP(
                       AccountnoTxt.Text, PermityearTxt.Text, txtPermitNbr.Text, ddlPermitCode.SelectedValue, RegNameTxt.Text,
                       txtAppNo.Text, string.Empty, string.Empty, string.Empty,
                       StringUtil.trimToEmpty(StringUtil.numberToString(sessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(sessionContext.SrvcProviderCan) : 0
                       , 1, SortExpression, ref totalCount, permitCode, blockSize, SortDirection.Ascending);

                // Expects the service to return at least one table; with zero rows the grid keeps
                // whatever it showed before.
                if (result.Tables[0].Rows.Count != 0)
                {
                    SupplementGV.Visible = true;

                    // An in-memory sort is used only when ViewState holds both "sortExpression"
                    // and "direction"; otherwise the pager binds page 1 ascending by ACCOUNT_NBR.
                    if (this.ViewState["sortExpression"] != null && this.ViewState["direction"] != null)
                    {
                        SortGridView(result, SupplementGV.PageIndex, this.ViewState["sortExpression"].ToString(),
                            this.ViewState["direction"].ToString());
                    }
                    else
                    {
                        SupplementGV.DataSource = result;
                        GridPager1.Execute(SupplementGV.DataSource, totalCount, 1, SortDirection.Ascending, "ACCOUNT_NBR");
                        GridPager1.Visible = true;
                        SupplementGV.Visible = true;
                    }
                }
            }
        }


        /// <summary>
        /// Clicking the current column flips its direction. Clicking a new column also flips the
        /// pager's previous direction rather than resetting it. Example: sorted ascending by
        /// ACCOUNT_NBR, a click on PERMIT_NBR gives PERMIT_NBR descending. Either way the query
        /// restarts at page 1.
        /// </summary>
        protected void SupplementGV_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = GridPager1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                if (GridPager1.ControlSortDirection == SortDirection.Ascending)
                {
                    GridPager1.ControlSortDirection = SortDirection.Descending;
                }
                else
                {
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
                }
            }
            OnNavigate_Handler2(GridPager1, 1);
        }


        /// <summary>
        /// Handles navigation raised by the pager. It takes the sort column and direction from the
        /// sender, checks the column against the list below, then queries the requested page.
        /// </summary>
        protected void OnNavigate_Handler2(GridPager sender, int navigateTo)
        {
            int totalCount = -1;
            string sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;

            // Column names handed to getSortExpressionsForGrid; that method decides what happens
            // to a requested column not in this list.
            String[] allowedSortColumns = new String[] { "ACCOUNT_NBR", "PERMIT_CCYY", "PERMIT_NAME", "APPLICATION_NBR", "PERMIT_NBR", "PARENT_RIN", "PERMIT_NAME", "PERMIT_NBR", "SUP_TYPE_DESC", "LAST_UPD_TS", "CREATE_USERID", "PERMIT_MM", "SUP_TYPE_IND", "BUS_NAME", "WIP" };
            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, allowedSortColumns);

            DataSet result = getApplicationDs(ref totalCount, navigateTo, sortExpression, sortDirection);

            // When getApplicationDs refused to search, totalCount stays -1. The grid then stays as
            // that method cleared it.
            if (totalCount > 0)
            {
                SupplementGV.DataSource = result;

                // Call the Execute method
                GridPager1.Execute(SupplementGV.DataSource, totalCount, navigateTo, sortDirection, sortExpression);
            }
        }

        /// <summary>
        /// Re-queries one page of results using the trimmed search fields. It returns null and
        /// leaves totalCount unchanged when the empty-field check stops the search.
        /// </summary>
        private DataSet getApplicationDs(ref int totalCount, int CurrentIndex,
               string SortExpression, SortDirection sortDirection)
        {

            SessionContext sessionContext = ODOWSettings.SessionContext;
            DataSet result = null;
            string permitAcctId = AccountnoTxt.Text.Trim();
            string permitYear = PermityearTxt.Text.Trim();
            string permitNumber = txtPermitNbr.Text.Trim();
            string applicationNumber = txtAppNo.Text.Trim();
            string Name = RegNameTxt.Text.Trim();
            string permitCode = ddlPermitCode.SelectedValue.Trim();
            if (SortExpression == "")
            {
                // Default order when the pager supplies no column; BindWIPGrid and the validator
                // default to ACCOUNT_NBR instead.
                SortExpression = "PERMIT_EXP_DT";
            }
            int blockSize = ODOWSettings.BlockSize;
            // The all-empty check applies only to page 1. Navigating to page 2 or later with empty
            // fields still runs the search.
            if (StringUtil.isEmptyTrim(AccountnoTxt.Text) &&
               StringUtil.isEmptyTrim(PermityearTxt.Text.Trim()) &&
               StringUtil.isEmptyTrim(permitNumber) &&
               StringUtil.isEmptyTrim(txtAppNo.Text) &&
               StringUtil.isEmptyTrim(Name) &&
               StringUtil.isEmptyTrim(permitCode)
                && CurrentIndex == 1 //For wip search pop, When the "Search" button clicked the atleast one search field is mandatory. The browser back or clicking on the page number link wont show the pop
                                     //the page navigation works as earlier.
            )
            {
                //  Change the property of validator, so that on the Postback 
                //  this custom validator could display the error message.
                customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
                // Marking the validator invalid here, after validation has run, makes its GEN4001
                // message show in this response.
                customvaliacc.IsValid = false;
                SupplementGV.DataSource = null;
                SupplementGV.DataBind();
                GridPager1.Visible = false;
            }
            else
            {
                // The permit code is passed twice, once among the search fields and again ahead of
                // the block size. The service provider number falls back to 0 the same way as in
                // BindWIPGrid.
                result = Service.odowServiceLocator.getODSupplementService().SearchWIP(
                    permitAcctId, permitYear, permitNumber, permitCode, Name, applicationNumber,
                    string.Empty, string.Empty, string.Empty, StringUtil.trimToEmpty(StringUtil.numberToString(sessionContext.SrvcProviderCan)) != "" ?
                    Convert.ToInt32(sessionContext.SrvcProviderCan) : 0, CurrentIndex, SortExpression, ref totalCount, permitCode, blockSize, sortDirection);
            }

            return result;
        }

        /// <summary>
        /// RefreshBtn_Click method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL turns the next request into a GET, so the first-load
            // setup runs again and the fields and grid start empty.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// QuitBtn_Click method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // Goes to the main menu by its encrypted page name.
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }


        /// <summary>
        /// Reads the selected row's keys and hands them to WIPRedirect. Cells 4 and 5 hold the
        /// account id and permit year, and cell 11 holds the WIP label, so these indexes must match
        /// the column order in the markup.
        /// </summary>
        protected void SupplementGV_SelectedIndexChanged(object sender, EventArgs e)
        {

            logger.debug("Entering in WipSearchPage.SupplementGV_SelectedIndexChanged()");

            // Parse failures, such as non-numeric cell text, land in the general catch and come
            // out as a BusinessException.
            try
            {
                AppErrors appErrors = new AppErrors();
                SessionContext sessionContext = ODOWSettings.SessionContext;
                short supplementNumber = Convert.ToInt16((SupplementGV.SelectedRow.FindControl("SupNbrGdvLbl") as Label).Text.Trim());
                short permitYr = Convert.ToInt16(SupplementGV.SelectedRow.Cells[5].Text);
                string permitCode = (SupplementGV.SelectedRow.FindControl("PermitCdLbl") as Label).Text.Trim();
                int seqNumber = Convert.ToInt32((SupplementGV.SelectedRow.FindControl("SeqNbrGdvLbl") as Label).Text.Trim());
                string permitNumber = (SupplementGV.SelectedRow.FindControl("PermitNoLbl") as Label).Text.Trim();
                string wip = (SupplementGV.SelectedRow.FindControl("Transaction") as Label).Text.Trim();
                short mmNumber = Convert.ToInt16((SupplementGV.SelectedRow.FindControl("lblGvPermitMm") as Label).Text.Trim());
                // Relies on the label being the second child control of cell 11.
                Label lblWip = (Label)SupplementGV.SelectedRow.Cells[11].Controls[1];
                int permitAccountId = Convert.ToInt32(SupplementGV.SelectedRow.Cells[4].Text);

                Service.odowServiceLocator.getODSupplementService().WIPRedirect(appErrors, customvaliacc, sessionContext,
                    permitAccountId, supplementNumber, permitYr, permitCode, seqNumber,
                    permitNumber, wip, mmNumber, lblWip.Text);

            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  WipSearchPage.SupplementGV_SelectedIndexChanged() - Exception : " + ex);
                // Wraps the exception with the method name and keeps the original as the inner
                // exception.
                throw new BusinessException("Exception in  WipSearchPage.SupplementGV_SelectedIndexChanged() - " + ex.Message, ex);
            }

            logger.debug("Ending in WipSearchPage.SupplementGV_SelectedIndexChanged()");


        }

        /// <summary>
        /// Runs once for each bound row. Each data row makes up to three service calls (supplement,
        /// work queue, latest route), so the cost grows with the page size.
        /// </summary>
        protected void SupplementGV_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            logger.debug("Entering in WipSearchPage.SupplementGV_RowDataBound()");
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                int permitAccountId = Convert.ToInt32(e.Row.Cells[4].Text.Trim());
                string permitCode = (e.Row.FindControl("PermitCdLbl") as Label).Text.Trim();
                short permitYr = Convert.ToInt16(e.Row.Cells[5].Text.Trim());
                int seqNumber = Convert.ToInt32((e.Row.FindControl("SeqNbrGdvLbl") as Label).Text.Trim());
                short supplementNumber = Convert.ToInt16((e.Row.FindControl("SupNbrGdvLbl") as Label).Text.Trim());
                short mmNumber = Convert.ToInt16((e.Row.FindControl("lblGvPermitMm") as Label).Text.Trim());
                Label lblWip = e.Row.FindControl("Transaction") as Label;
                Label lblWipDescription = (Label)e.Row.FindControl("TransactionDesc") as Label;
                ODSupplementDto odSupplementDto = new ODSupplementDto();
                odSupplementDto = Service.odowServiceLocator.getODSupplementService().getSupplement(permitAccountId, permitCode, permitYr, seqNumber, supplementNumber, mmNumber);
                if (odSupplementDto != null)
                {

                    ODWorkQueueDto WorkQueueDto = new ODWorkQueueDto();
                    WorkQueueDto = Service.odowServiceLocator.getODWorkQueueService().getWorkQueueDto(odSupplementDto.QueueId);
                    McsPermitRouteDto McsPermitRouteDto = Service.odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);


                    // Cell 10 is overwritten only when both the queue entry and the route exist
                    // and the queue status is "A". Otherwise the bound text stays.
                    if (WorkQueueDto != null && McsPermitRouteDto != null)
                    {
                        // Example: queue created at 10:00 and route last updated at 10:05 gives
                        // Compare < 0, so with status "A" the row shows ROUTE.
                        if (DateTime.Compare(WorkQueueDto.CreateTS, McsPermitRouteDto.LastUpdTs) < 0
                            && WorkQueueDto.Status.Trim() == "A")
                        {
                            e.Row.Cells[10].Text = "ROUTE";
                        }
                        else if (StringUtil.equalsIgnoreCase(WorkQueueDto.QueueType, "RouteRequest")
                           && WorkQueueDto.Status.Trim() == "A")
                        {
                            e.Row.Cells[10].Text = "ROUTE";
                        }
                        else if (!StringUtil.equalsIgnoreCase(WorkQueueDto.QueueType, "RouteRequest")
                           && DateTime.Compare(WorkQueueDto.CreateTS, McsPermitRouteDto.LastUpdTs) == 0
                           && WorkQueueDto.Status.Trim() == "A")
                        {
                            // BILLING needs the queue creation time to equal the route's last
                            // update exactly, and the queue type must not be RouteRequest.
                            e.Row.Cells[10].Text = "BILLING";
                        }
                    }
                }

                Label lblSavePoint = (Label)e.Row.FindControl("lblSavePoint") as Label;

                // For external users, when the view page setting is NO, the CONDITIONS save point
                // is shown as LOAD. This runs before the checks below, so an RPT row at CONDITIONS
                // ends up as VERIFICATION.
                if (ODOWSettings.IsDisplayViewPage == Constants.NO && !UtilSettings.SessionContext.IsInternal &&
                    StringUtil.equalsIgnoreCase(lblSavePoint.Text, "CONDITIONS"))
                {
                    lblSavePoint.Text = "LOAD";
                }
                // Uses the description text before the first '-'; with no '-' the whole text is
                // compared.
                if (StringUtil.equalsIgnoreCaseOr(lblWipDescription.Text.Split('-')[0].Trim(), new string[] { "RPT" }))
                {
                    // For RPT rows the save points PERMIT, SVC, LOAD, ROUTE and CONDITIONS all
                    // display as VERIFICATION; any other save point is left as is.
                    if (StringUtil.equalsIgnoreCaseOr(lblSavePoint.Text, new string[] { "PERMIT", "SVC", "LOAD", "ROUTE", "CONDITIONS" }))

                        lblSavePoint.Text = "VERIFICATION";
                }
                else if (odSupplementDto != null && StringUtil.equalsIgnoreCaseOr(lblWipDescription.Text.Split('-')[0].Trim(), new string[] { "RWC" }))
                {
                    // This branch needs the supplement record because the permit code and
                    // definition sequence come from it. The bridge posting type is read from the
                    // permit definition for the base jurisdiction.
                    string supPostingType = Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, PermitPropertyType.BridgePostingType, odSupplementDto.PermitDefSeqNbr).PropertyValue;
                    string permitCategory = PermitServiceUtil.getPermitCategory(permitCode);
                    // based on bridge posting type option 1 /2 show verfication option.
                    if (StringUtil.equalsIgnoreCaseOr(supPostingType, new string[] { "OPT-1", "OPT-2" })
                        && StringUtil.equalsIgnoreCaseOr(lblSavePoint.Text, new string[] { "PERMIT", "SVC", "LOAD", "ROUTE", "CONDITIONS" }))
                        lblSavePoint.Text = "VERIFICATION";
                }
            }
            logger.debug("Ending in WipSearchPage.SupplementGV_RowDataBound()");
        }

        /// <summary>
        /// This method sets the input irpSessionContext based on do_all_complete and do_post_all conditions
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="oDSupplementDto"></param>
        /// <param name="isPaymentCollectionCompleteAndPostPaymentFail"></param>
        /// <returns></returns>
        private SessionContext setIrpSessionContext(SessionContext irpSessionContext, ODSupplementDto oDSupplementDto, bool isPaymentCollectionCompleteAndPostPaymentFail)
        {
            // The post-payment flag wins over everything else. A null supplement sets "NEW
            // PERMIT", and in any other case the function is left as it was. The same context
            // object is changed and returned.
            if (isPaymentCollectionCompleteAndPostPaymentFail)
            {
                irpSessionContext.setIrpFunction("if_wip_post_payment");
            }
            else if (oDSupplementDto == null)
            {
                irpSessionContext.setIrpFunction("NEW PERMIT");
            }
            return irpSessionContext;
        }


        /// <summary>
        /// supplement grid page index changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SupplementGV_PageIndexChanged(object sender, EventArgs e)
        {
            logger.debug("Entering in WipSearchPage.SupplementGV_PageIndexChanged()");
            // Runs after PageIndexChanging has stored the new index. BindWIPGrid still asks the
            // service for page 1, and the stored index is applied only on the in-memory sort path.
            BindWIPGrid();
            logger.debug("Ending in WipSearchPage.SupplementGV_PageIndexChanged()");
        }

        /// <summary>
        /// supplement grid page index changing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SupplementGV_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            logger.debug("Entering in WipSearchPage.SupplementGV_PageIndexChanging()");
            // Must be set here, before PageIndexChanged fires, so the rebind sees the new page.
            SupplementGV.PageIndex = e.NewPageIndex;
            logger.debug("Ending in WipSearchPage.SupplementGV_PageIndexChanging()");
        }

        protected void customvaliacc_ServerValidate(object source, ServerValidateEventArgs args)
        {
            logger.debug("Entering in WipSearchPage.customvaliacc_ServerValidate()");
            // Starts valid, and only the two failure cases below turn it false.
            args.IsValid = true;
            int CurrentIndex = 1;
            int TotalCount = -1;
            string SortExpression = "";
            int blockSize = ODOWSettings.BlockSize;
            if (SortExpression == "")
            {
                // SortExpression is always "" at this point, so the check search always orders by
                // ACCOUNT_NBR.
                SortExpression = "ACCOUNT_NBR";
            }
            // Uses isBlank where getApplicationDs uses isEmptyTrim; both cases see already-trimmed
            // text.
            if (StringUtil.isBlank(AccountnoTxt.Text.Trim()) &&
                StringUtil.isBlank(PermityearTxt.Text.Trim()) &&
                StringUtil.isBlank(txtPermitNbr.Text.Trim()) &&
                StringUtil.isBlank(ddlPermitCode.SelectedValue.Trim()) &&
                StringUtil.isBlank(RegNameTxt.Text.Trim()) &&
                StringUtil.isBlank(txtAppNo.Text.Trim()))
            {
                //  Change the property of validator, so that on the Postback 
                //  this custom validator could display the error message.

                args.IsValid = false;
                // GEN4001 is shown when all six search fields are blank, and the grid and pager
                // are hidden.
                customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();

                SupplementGV.Visible = false;
                GridPager1.Visible = false;

            }
            else
            {

                // Searches page 1 with an empty permit-code argument. TotalCount is read for the
                // block-size argument before the call runs, so the service receives -1 there even
                // though the same variable is passed by ref.
                DataSet result = Service.odowServiceLocator.getODSupplementService().SearchWIP(AccountnoTxt.Text, PermityearTxt.Text,
                    txtPermitNbr.Text, ddlPermitCode.SelectedValue, RegNameTxt.Text, txtAppNo.Text, string.Empty, string.Empty, string.Empty,
                    StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ? Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0,
                    CurrentIndex, SortExpression, ref TotalCount,
                    string.Empty, TotalCount, SortDirection.Ascending);

                // Assumes the result has a first table. A search with no rows fails validation
                // with GEN4032, so Proceed then skips BindWIPGrid.
                if (result.Tables[0].Rows.Count == 0)
                {
                    args.IsValid = false;

                    this.customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("GEN4032").getMessage();
                    // Binding the empty result clears any rows left from an earlier search before
                    // the grid is hidden.
                    SupplementGV.DataSource = result;
                    SupplementGV.DataBind();
                    GridPager1.Visible = false;
                    SupplementGV.Visible = false;
                }
            }

            logger.debug("Ending in WipSearchPage.customvaliacc_ServerValidate()");
        }


        /// <summary>
        /// Sorts the first table's default view in memory and binds it directly to the grid,
        /// bypassing GridPager1. Sorting the default view changes the order of that DataTable's
        /// view for any later reader of the same result.
        /// </summary>
        private void SortGridView(DataSet result, int pageNo, string sortExp, string direction)
        {

            DataView dataView = new DataView();
            // Sort the result
            dataView = result.Tables[0].DefaultView;
            //Declare the order direction - ASC or DESC

            string currentSortExpression = this.ViewState["expression"].ToString();
            // Builds a DataView sort string. Example: "PERMIT_NBR" and "DESC" give "PERMIT_NBR
            // DESC".
            dataView.Sort = string.Format("{0} {1}", sortExp, direction);

            // The page index is set before DataBind so the grid opens on that page of the sorted
            // view.
            SupplementGV.PageIndex = pageNo;
            SupplementGV.DataSource = dataView;
            SupplementGV.DataBind();

        }

    }
}
