/*
 * Drives an account search page: the user enters account number, CVOR, NSC number, legal name or
 * status, and the page queries the account service and shows matching rows in a paged, sortable
 * grid. Choosing a row either fills an inquiry tree or switches to a detail view, and the tree and
 * view raise events that swap which panel is visible. External users get the status filter hidden,
 * their own client details prefilled and locked, and the search run at once on first load. The
 * page number, sort column and direction are kept on GridPager1 and reused each time the grid is
 * re-queried.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using WebApp.UserControl;
using Resources;

namespace WebApp.Account

{
    /// <summary>
    /// Account Enquiry UIC
    /// </summary>
    public partial class AccountInquiry : McsPageForPopUps
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because event
            // subscriptions are not kept between requests; without this, tree clicks and the
            // view's back button would not reach this page.
            InquiryTree1.TreeClick += InquiryTree1_TreeClick;
            InquiryView1.BackBtnEvent += InquiryView1_BackBtnEvent;

            if (!Page.IsPostBack)
            {
                var context = UtilSettings.ChildSessionContext;

                HelpUtil.setHelpLink(btnHelp, context, "Inquiry");

                setPageTitle(Resources.Text.ttlAccountEnquiry);

                RangeValAccountNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031",
                                                      new string[] { Resources.Text.lblOOAccountNo }).getMessage();
                RangeValCvor.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031",
                                                      new string[] { Resources.Text.lblCVOR }).getMessage();

                // The trailing return false cancels the form submit, so the click closes the
                // window in the browser instead of posting back.
                btnQuit.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");

                pnlAccountEnquiryMain.Visible = true;
                fillAccountStatusDdl();
                pnlGridView.Visible = false;
                pnlView.Visible = false;
                // These defaults match the sort that Fillgridview uses for its first query, so the
                // pager's later sort toggling starts from ACCOUNT_NBR ascending.
                GridPager1.ControlSortDirection = SortDirection.Ascending;
                GridPager1.ControlSortExpression = "ACCOUNT_NBR";
                AppUtil.setDefaultButton(pnlAccountEnquiry, btnProceed);
                AppUtil.DoWebProLogicForIrpOO(false,true,new WebControl[]{txtAccountNbr});


                if (!context.IsInternal)
                {
                    doForExternalUser(context);
                    // Requires txtAccountNbr to hold a number by this point, since Convert.ToInt32
                    // throws on empty or non-numeric text; a null result leaves the fields
                    // editable and runs no search.
                    var c = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(txtAccountNbr.Text.Trim()));
                    if (c != null)
                    {
                        txtLegalName.Text = c.bussClient.BussName.Trim();
                        txtLegalName.ReadOnly = true;
                        // A stored "0" means no value, so it is shown as blank; for example an
                        // NscNo of "0" leaves the box empty.
                        txtNscNumber.Text = c.NscNo.Trim()== "0" ? string.Empty :c.NscNo;
                        txtNscNumber.ReadOnly = true;
                        txtCvor.Text = c.ParentRin.ToString().Trim()== "0" ? string.Empty : c.ParentRin.ToString().Trim();
                        txtCvor.ReadOnly = true;
                        // Runs the search immediately so an external user sees their own account
                        // without pressing Proceed.
                        btnProceed_Click(new object(), new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Fill the DropDown lists so users can choose one
        /// </summary>
        private void fillAccountStatusDdl()
        {
            List<CodeTableDto> cdAccountStatus = GenServiceFactory.getCodeTableService().getAllCodeTable("OACCSTS");

            var context = UtilSettings.ChildSessionContext;
            
            // Filling only when the list is empty stops duplicate items if the method is called
            // again while view state still holds the items.
            if (ddlAccountStatus.Items.Count == 0)
            {
                ddlAccountStatus.Items.Clear();
                AppUtil.fillDropdownlistWithoutCode(ddlAccountStatus, cdAccountStatus, true, true);
            }
        }

        //Helper Functions

        private void InquiryTree1_TreeClick(object tree, TreeNode node)
        {
            // The header text is passed on so the detail view can show the same heading as this
            // page.
            var headerTableLbl = "";

            headerTableLbl = lblHdrOOAccountEnquiryRigth.Text;

            pnlView.Visible = true;
            pnlAccountEnquiryMain.Visible = false;
            InquiryView1.InquiryShowHidePnl(node, headerTableLbl);
        }

        private void InquiryView1_BackBtnEvent(object sender, EventArgs e)
        {
            pnlView.Visible = false;
            pnlAccountEnquiryMain.Visible = true;
        }

        /// <summary>
        /// Process Panel
        /// </summary>

        protected void btnProceed_Click(object sender, EventArgs e)
        {

            // The tree is cleared before each search so it never shows details of an account from
            // an earlier result set.
            InquiryTree1.cleartree();

            // On first load no validation has run, and reading Page.IsValid before Validate
            // throws, so the call from Page_Load goes straight to the query; on postback the
            // button's validation, including CustValAccountEnquiry_ServerValidate, must have
            // passed.
            if (!Page.IsPostBack)
            {

                Fillgridview();
                return;
            }
            if (Page.IsValid)
            {
                Fillgridview();
            }
        }

        protected void Fillgridview()
        {
            var errors = new AppErrors();
            // The query runs only when the new, empty error collection reports no errors; the
            // second check below then reports any "no rows" error added by the query branch.
            if (AppUtil.extractErrors(errors) == null)
            {
                int count = -1;
                DataSet ds = new DataSet();
                // Always asks for page 1 sorted by ACCOUNT_NBR ascending; count is passed by
                // reference and comes back as the total number of matches, which the pager needs
                // to work out its page links.
                ds = odowServiceLocator.getAccountService().getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(
                    StringUtil.ConvertToInt(txtAccountNbr.Text.Trim())
                    , StringUtil.ConvertToInt(txtCvor.Text.Trim())
                    , txtNscNumber.Text.Trim()
                    , txtLegalName.Text.Trim()
                    , ddlAccountStatus.SelectedValue.Trim()
                    , 1, "ACCOUNT_NBR", SortDirection.Ascending, ref count);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    pnlGridView.Visible = false;
                    errors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                }
                else
                {

                    GridPager1.Execute(ds, count, 1, SortDirection.Ascending, "ACCOUNT_NBR");
                    pnlGridView.Visible = true;
                }
                
            }
            if (AppUtil.extractErrors(errors) != null)
            {
                // Errors are shown through the custom validator so they appear in the validation
                // summary with the other field messages.
                CustValAccountEnquiry.IsValid = false;
                CustValAccountEnquiry.ErrorMessage = AppUtil.extractString(errors);
                return;
            }
           
        }

        /// <summary>
        /// Fills the inquiry tree for the selected account row
        /// </summary>
        /// <param name="values"></param>
        protected void oneRecordforGrid(string[] values)
        {
            int canNbr = 0;
            string seperator = ODOWConstants.CmndStrSep.ToString();
            // values[0] must be the account number as an integer string; the first two fields of
            // the row's command argument are converted, and the conversion throws if either is not
            // numeric.
            canNbr = Convert.ToInt32(values[0]);        
            int bankruptStatus = Convert.ToInt32(values[1]);
            string bankruptDescription = Convert.ToString(values[1]);

            // The tree gets the account number both as an integer and as a tagged string, for
            // example an account 1234 gives "account", the separator and then "1234".
            string combinedValue = "account" + seperator + canNbr.ToString();

            InquiryTree1.FillInquiryTree(canNbr, combinedValue);
        }

        /// <summary>
        /// The method is for the Quit button and it redirects to the main menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"),
                                                   false, false, true);
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {

            // Clicking the current sort column flips its direction; clicking another column makes
            // it the sort key and also flips the stored direction, so the result depends on the
            // previous state.
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = GridPager1.ControlSortDirection == SortDirection.Ascending
                                                      ? SortDirection.Descending
                                                      : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                GridPager1.ControlSortDirection = (GridPager1.ControlSortDirection == SortDirection.Ascending
                                                       ? SortDirection.Descending
                                                       : SortDirection.Ascending);
            }

            // The grid is reloaded from page 1 so that a new sort never leaves the user on a page
            // that no longer fits the results.
            OnNavigate_Handler(GridPager1, 1);

        }

        protected void CustValAccountEnquiry_ServerValidate(object source, ServerValidateEventArgs args)
        {
            var errors = new AppErrors();
            //validate search criteria
            if (StringUtil.isBlank(txtAccountNbr.Text)
                && StringUtil.isBlank(txtNscNumber.Text)
                && StringUtil.isBlank(txtCvor.Text)
                && StringUtil.isBlank(txtLegalName.Text)
                && StringUtil.isBlank(ddlAccountStatus.SelectedValue))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4001"));
                pnlGridView.Visible = false;
            }

            //return application error
            if (AppUtil.extractErrors(errors) != null)
            {
                args.IsValid = false;
                CustValAccountEnquiry.ErrorMessage =
                    AppUtil.extractString(errors);
                return;
            }

        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            var context = UtilSettings.ChildSessionContext;

            char[] seps = { ODOWConstants.CmndStrSep };
            string seperator = ODOWConstants.CmndStrSep.ToString();
            var headerTableLbl = "";
            
            headerTableLbl = lblHdrOOAccountEnquiryRigth.Text;

            if (e.CommandName == "Select")
            {

                InquiryTree1.Visible = true;
                // Select expects the command argument to carry separator-joined fields, with the
                // account number first, as oneRecordforGrid reads them.
                string[] values = Convert.ToString(e.CommandArgument).Split(seps);
                oneRecordforGrid(values);

            }
            else if (e.CommandName == "View")
            {

                // Prefixing "account" makes the argument's first field land at index 1; for
                // example an argument of "1234" splits into ["account", "1234"], so the session
                // account becomes 1234.
                string combinedValue = "account" + seperator + Convert.ToString(e.CommandArgument);
                string[] sepRows = combinedValue.Split(seps);
                // The chosen account is stored in the session context before the view opens, so
                // the detail view can work with that account.
                context.setCan(Convert.ToInt32(sepRows[1].Trim()));

                InquiryView1.DoShowHidePnls(sepRows, headerTableLbl, false);
                pnlView.Visible = true;
                pnlAccountEnquiryMain.Visible = false;
            }
        }

        protected void gvAccountEnquiry_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblAccountStat = e.Row.FindControl("lblAccountStat") as Label;
                // Each data row's status code is swapped for its description from the OACCSTS code
                // table, one lookup per row; header, footer and pager rows are skipped.
                lblAccountStat.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("OACCSTS",
                                                                                  lblAccountStat.Text.Trim());
            }
        }

        /// <summary>
        /// Reloads the grid for the requested page and sort order
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="navigateTo"></param>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            DataSet ds = null;
            var count = -1;

            string sortExpr = sender.ControlSortExpression;
            SortDirection sortDir = sender.ControlSortDirection;
            string[] GridBoundFieldNames = { "ACCOUNT_NBR",
                                             "PARENT_RIN",
                                             "NSC",
                                             "BUS_NAME",
                                             "AC_STAT_IND" };
            // The grid's sort expression is turned into a field name from this list before it goes
            // to the query.
            sortExpr = GridPager1.getSortExpressionsForGrid(sortExpr, GridBoundFieldNames);

            ds = odowServiceLocator.getAccountService().getAccountVoByAccountNbrCvorNscNbrLegalNameAccStatus(
                StringUtil.ConvertToInt(txtAccountNbr.Text.Trim()),
                StringUtil.ConvertToInt(txtCvor.Text.Trim()), txtNscNumber.Text.Trim(), txtLegalName.Text.Trim(),
                ddlAccountStatus.SelectedValue.Trim(),
                navigateTo, sortExpr, sortDir, ref count);

            // The total from the query is saved on the pager so the page links stay right when the
            // number of matches changes between requests.
            sender.TotalCount = count;

            GridPager1.Execute(ds, sender.TotalCount, navigateTo, sortDir, sortExpr);
        }

        private void doForExternalUser(SessionContext context)
        {
            // Hiding the status list also hides its labels.
            lblAccSts.Visible = false;
            lblAccStsCol.Visible = false;
            ddlAccountStatus.Visible = false;
            
        }
    }
}
