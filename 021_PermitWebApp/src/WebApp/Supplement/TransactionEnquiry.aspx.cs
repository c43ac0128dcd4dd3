/*
 * Backs a pop-up enquiry page that searches permit transactions by account, client, permit,
 * application, status, date and invoice criteria, and shows the matches in a paged, sortable grid.
 * The first request fills the drop-down lists and sets validator messages. For external users it
 * also locks the client fields and runs the search at once. Proceed runs the validators and then
 * Fillgridview, which checks the criteria and calls getApplicationDs to fetch one block of rows
 * from the permit service; sorting and paging go back to that same fetch through
 * OnNavigate_Handler. Picking a row writes its keys into the child session context and either
 * fills the inquiry tree or switches from the search form to the detail view.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using Resources;
using static GenServiceLayer.service.GenServiceFactory;
using static PermitServiceLayer.Service.odowServiceLocator;

namespace WebApp.Supplement
{
    /// <summary>
    /// State that lasts beyond a request lives in the child session context and in the visibility
    /// of pnlApplicationEnquiryMain and pnlView. These two panels are toggled as a pair: one is
    /// shown when the other is hidden.
    /// </summary>
    public class TransactionEnquiry : McsPageForPopUps
    {
        /// <summary>
        /// These controls are bound by id to the page markup. Their text and selected values are
        /// read afresh on each fetch, so the criteria sent to the service are what the form holds
        /// at that moment.
        /// </summary>
        protected ValidationSummary ValidationSummary1;
        protected Panel pnlApplicationEnquiryMain;
        protected Panel pnlApplicationEnquiryBody;
        protected Panel pnlApplicationEnquiryHeader;
        protected Label lblHdrOOAccountEnquiryLeft;
        protected Label lblHdrOOAccountEnquiryRight;
        protected Panel pnlBodyAccountEnquiry;
        protected Label lblAccountno;
        protected TextBox txtAccountNbr;
        protected RangeValidator RangeValAccountNbr;
        protected FilteredTextBoxExtender txtAccountNbr_FilteredTextBoxExtender3;
        protected Label lblCvor;
        protected TextBox txtCvor;
        protected RangeValidator RangeValCvor;
        protected FilteredTextBoxExtender txtCvor_FilteredTextBoxExtender;
        protected Label lblNscNumber;
        protected TextBox txtNscNumber;
        protected Label lblLegalName;
        protected TextBox txtLegalName;
        protected Label lblPermitVCETyp;
        protected DropDownList ddlPermitVCETyp;
        protected Label lblApplicationNo;
        protected TextBox txtApplicationNbr;
        protected RangeValidator RangeValApplicationNbr;
        protected FilteredTextBoxExtender txtApplicationNbr_FilteredTextBoxExtender;
        protected Label lblApplicationStatus;
        protected DropDownList ddlApplicationStatus;
        protected Label lblPermitVCEStatus;
        protected DropDownList ddlPermitVCEStatus;
        protected Label lblPermitVCENo;
        protected DropDownList ddlTransactionType;
        protected Label lblStartDate;
        protected TextBox txtStartDate;
        protected CalendarExtender txtStartDate_CalendarExtender;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected FilteredTextBoxExtender txtStartDate_FilteredTextBoxExtender;
        protected Label lblEndDate;
        protected TextBox txtEndDate;
        protected CalendarExtender txtEndDate_CalendarExtender;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected FilteredTextBoxExtender txtEndDate_FilteredTextBoxExtender;
        protected Label lblExpiryYear;
        protected TextBox txtExpiryYear;
        protected FilteredTextBoxExtender txtExpiryYear_FilteredTextBoxExtender;
        protected Label Label1;
        /// <summary>
        /// The issue from/to dates form a range separate from the start/end pair. Fillgridview
        /// checks both ranges for future dates and for order.
        /// </summary>
        protected TextBox txtIssueFrmoDt;
        protected CalendarExtender CalendarExtender1;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected Label Label2;
        protected TextBox txtIssueToDt;
        protected CalendarExtender CalendarExtender2;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender4;
        protected FilteredTextBoxExtender FilteredTextBoxExtender4;
        protected Label lblInvoiceNo;
        protected TextBox txtInvoiceNo;
        protected FilteredTextBoxExtender txtInvoiceNo_FilteredTextBoxExtender;
        protected CustomValidator CustValApplicationEnquiry;
        protected Panel pnlApplicationEnquiryButton;
        protected Button btnProceed;
        protected Button btnRefresh;
        protected Button btnQuit;
        protected Button btnHelp;
        protected Panel pnlGridView;
        protected UserControl.InquiryTreeDetails InquiryTree1;
        protected UserControl.GridPager GridPager1;
        protected GridView gvAccountEnquiry;
        protected Panel pnlView;
        protected UserControl.InquiryView InquiryView1;

        /// <summary>
        /// The tree and view events are wired on every request, because a delegate added in code
        /// belongs only to the current page instance and is gone on the next postback. Everything
        /// else here runs only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            InquiryTree1.TreeClick += InquiryTree1_TreeClick;
            InquiryView1.BackBtnEvent += InquiryView1_BackBtnEvent;
            SessionContext sessionContext = ODOWSettings.ChildSessionContext;
            if (!IsPostBack)
            {
                HelpUtil.setHelpLink(btnHelp, sessionContext, "Inquiry");
                setPageTitle(Text.ttlTransactionEnquiry);

                // GEN4031 is formatted with each field's label, so each of the three range
                // validators names the number field it rejects.
                RangeValAccountNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031",
                    Text.lblOOAccountNo).getMessage();

                RangeValCvor.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031",
                    Text.lblCVOR).getMessage();


                RangeValApplicationNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031",
                    Text.lblApplicationNo).getMessage();

                // This client script closes the pop-up window in the browser and returns false
                // from the click.
                btnQuit.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");

                // For the permit enquiry function, the header and the grid column at index 10 get
                // permit labels. Other functions keep the markup text.
                if (sessionContext.IrpFunction.ToUpper() == "~PERMITENQUIRY")
                {
                    lblHdrOOAccountEnquiryRight.Text = Text.lblPermitVCE;
                    sessionContext.IrpFunction.ToUpper();
                    gvAccountEnquiry.Columns[10].HeaderText = Text.lblPermitVCENo;
                }

                pnlApplicationEnquiryMain.Visible = true;
                fillDropDownList();
                pnlGridView.Visible = false;
                pnlView.Visible = false;

                // These pager defaults are the state GridView1_Sorting compares against on the
                // first header click.
                GridPager1.ControlSortDirection = SortDirection.Ascending;
                GridPager1.ControlSortExpression = "ACCOUNT_NBR";

                AppUtil.setDefaultButton(pnlApplicationEnquiryBody, btnProceed);
                AppUtil.DoWebProLogicForIrpOO(false, true, txtAccountNbr);

                // For external users, the client found by the account number box fills and locks
                // the legal name, NSC and CVOR boxes. Convert.ToInt32 is applied to the trimmed
                // box text, so it must hold a whole number at this point.
                if (!UtilSettings.SessionContext.IsInternal)
                {
                    EntClientDto entClientDto =
                        PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(Convert.ToInt32(txtAccountNbr.Text.Trim()));
                    if (entClientDto != null)
                    {
                        txtLegalName.Text = entClientDto.bussClient.BussName.Trim();
                        txtLegalName.ReadOnly = true;
                        // An NSC of "0" or a ParentRin of 0 is shown as an empty box rather than
                        // as 0.
                        txtNscNumber.Text = entClientDto.NscNo.Trim() == "0" ? string.Empty : entClientDto.NscNo;
                        txtNscNumber.ReadOnly = true;
                        txtCvor.Text = entClientDto.ParentRin.ToString().Trim() == "0" ? string.Empty : entClientDto.ParentRin.ToString().Trim();
                        txtCvor.ReadOnly = true;
                        // Calling the click handler directly on a first request takes its
                        // !IsPostBack branch. That branch runs the search without reading
                        // Page.IsValid, a property that throws before validation has run.
                        btnProceed_Click(new object(), new EventArgs());
                    }
                }
            }
        }
        /// <summary>
        /// Shows the detail view for a clicked tree node. The header text goes along with the node;
        /// Page_Load sets that text to the permit label for permit enquiries.
        /// </summary>
        private void InquiryTree1_TreeClick(object tree, TreeNode node)
        {
            string val = lblHdrOOAccountEnquiryRight.Text;

            pnlView.Visible = true;
            pnlApplicationEnquiryMain.Visible = false;
            InquiryView1.InquiryShowHidePnl(node, val);
        }

        /// <summary>
        /// Returns from the detail view to the search form without fetching again.
        /// </summary>
        private void InquiryView1_BackBtnEvent(object sender, EventArgs e)
        {
            pnlView.Visible = false;
            pnlApplicationEnquiryMain.Visible = true;
        }
        /// <summary>
        /// Clears the inquiry tree before each search, so nodes from an earlier row selection don't
        /// sit beside new results. On a postback the search runs only if every validator on the
        /// page passed, including CustValApplicationEnquiry.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            InquiryTree1.cleartree();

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
        /// <summary>
        /// Joins the nine fields back into one separator-delimited string and loads it into the
        /// inquiry tree for the account in values[1]. The local names don't reorder anything: the
        /// fields come out trimmed in exactly the order they came in. For a Select row, the tree
        /// therefore gets "Permit" followed by the row's command argument.
        /// </summary>
        protected void oneRecordforGrid(string[] values)
        {
            char[] delim = { ODOWConstants.CmndStrSep };
            string sep = ODOWConstants.CmndStrSep.ToString();
            string strTreeViewDetails = "";

            string type = values[0].Trim();
            string acct = values[1].Trim();
            string supsqno = values[2].Trim();
            string supno = values[3].Trim();
            string year = values[4].Trim().ToString();
            string mm = values[5].Trim();
            string cd = values[6].Trim();
            string no = values[7].Trim().ToString();
            string apseqno = values[8].Trim();

            strTreeViewDetails = type + sep + acct + sep + supsqno + sep + supno + sep + year + sep + mm + sep + cd + sep + no + sep + apseqno;

            // Convert.ToInt32 requires values[1] to be a whole number. When called from
            // GridView1_RowCommand, it is the row's account number.
            InquiryTree1.FillInquiryTree(Convert.ToInt32(acct), strTreeViewDetails);
        }

        /// <summary>
        /// Returns to the main menu, passing the page name through ServiceUtil.getCelticEncrypted
        /// before the redirect.
        /// </summary>
        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Redirecting to the same URL starts a fresh GET, so IsPostBack is false and the page
        /// rebuilds as on a first load.
        /// </summary>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Clicking the current sort column flips its direction. Clicking another column also flips
        /// the stored direction instead of starting ascending. For example, with ACCOUNT_NBR
        /// ascending, a click on BUS_NAME sorts BUS_NAME descending, and a second BUS_NAME click
        /// sorts it ascending. Either way the fetch restarts at page 1.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection =
                    GridPager1.ControlSortDirection == SortDirection.Descending ?
                    SortDirection.Ascending : SortDirection.Descending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                if (GridPager1.ControlSortDirection == SortDirection.Ascending)
                    GridPager1.ControlSortDirection = SortDirection.Descending;
                else
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
            }

            //Fetch records on this page
            OnNavigate_Handler(GridPager1, 1);
        }
        /// <summary>
        /// Adds an error for each non-blank date that AppUtil.ValidateDate rejects. It also adds
        /// one for an expiry year outside the open range 1900 to 2100: 1901 and 2099 pass, while
        /// 1900 and 2100 fail. IsValid is only ever set to false here, so the framework's default
        /// of true stands when nothing is wrong.
        /// </summary>
        protected void CustValApplicationEnquiry_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors errors = new AppErrors();

            if (StringUtil.isNotBlank(txtStartDate.Text.Trim()))
            {
                errors.addAppErrors(AppUtil.ValidateDate(lblStartDate.Text, txtStartDate.Text.Trim()));
            }
            if (StringUtil.isNotBlank(txtEndDate.Text.Trim()))
            {
                errors.addAppErrors(AppUtil.ValidateDate(lblEndDate.Text, txtEndDate.Text.Trim()));
            }
            if (StringUtil.isNotBlank(txtIssueFrmoDt.Text.Trim()))
            {
                // The issue date boxes are reported with the resource start and end date labels,
                // not with the on-page Label1 and Label2.
                errors.addAppErrors(AppUtil.ValidateDate(Text.lblStartDate, txtIssueFrmoDt.Text.Trim()));
            }
            if (StringUtil.isNotBlank(txtIssueToDt.Text.Trim()))
            {
                errors.addAppErrors(AppUtil.ValidateDate(Text.lblEndDate, txtIssueToDt.Text.Trim()));
            }

            // The year is parsed twice with Convert.ToInt32, so the text must be a whole number
            // for this check to run.
            if (txtExpiryYear.Text.Trim() != "")
            {
                if (Convert.ToInt32(txtExpiryYear.Text.Trim()) <= 1900 ||
                    Convert.ToInt32(txtExpiryYear.Text.Trim()) >= 2100)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4273",
                        Text.lblPermitExpiryYear, 1900.ToString(), 2100.ToString()));
                }
            }

            // On failure the grid and pager are hidden, and the collected messages become the
            // validator's text in the summary.
            if (AppUtil.extractMessages(errors) != null)
            {
                args.IsValid = false;
                GridPager1.Visible = false;
                pnlGridView.Visible = false;
                CustValApplicationEnquiry.ErrorMessage = AppUtil.extractString(errors);
            }
        }

        /// <summary>
        /// Handles a grid row's Select or View command. The command argument carries eight
        /// separator-delimited fields in this order: account number, permit year, month, permit
        /// code, supplement number, supplement sequence number, permit number and application
        /// number. Both branches copy these fields into the child session context and look up the
        /// permit type's sequence number for the code, so later pages read the chosen row from the
        /// session.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            SessionContext sessionContext = UtilSettings.ChildSessionContext;
            char[] delim = { ODOWConstants.CmndStrSep };
            string[] values = Convert.ToString(e.CommandArgument).Split(delim);
            string sep = ODOWConstants.CmndStrSep.ToString();

            string strFunc = "";
            strFunc = lblHdrOOAccountEnquiryRight.Text;
            if (e.CommandName == "Select")
            {
                // The account number is stored in both Can and PermitAccountNo.
                sessionContext.Can = Convert.ToInt32(values[0].Trim());
                sessionContext.PermitAccountNo = Convert.ToInt32(values[0].Trim());

                sessionContext.PermitCcYy = Convert.ToInt16(values[1].Trim());
                sessionContext.PermitMm = Convert.ToInt16(values[2].Trim());
                sessionContext.PermitCd = values[3].Trim().ToString();
                sessionContext.SupplementNbr = Convert.ToInt16(values[4].Trim());
                sessionContext.PermitSupSeqNo = Convert.ToInt32(values[5].Trim());
                sessionContext.PermitNo = values[6].Trim().ToString();
                sessionContext.ApplNbr = Convert.ToInt32(values[7].Trim());   

                CdPermitTypesDto pmtDto = getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris,
                        sessionContext.PermitCd);
                // Expects a permit type DTO back for the code, and stores its PermitSeqNbr next to
                // the row's keys.
                sessionContext.PermitSeqNbr = pmtDto.PermitSeqNbr;

                PermitServiceUtil.getPermitCategory(sessionContext.PermitCd);

                InquiryTree1.Visible = true;
                // Prefixing "Permit" shifts every field up by one, so oneRecordforGrid finds the
                // type at values[0] and the account at values[1]. For example, with separator s,
                // the argument A s Y s M s C… becomes Permit s A s Y s M s C….
                values = ("Permit" + sep + Convert.ToString(e.CommandArgument)).Split(delim);
                oneRecordforGrid(values);
            }
            else if (e.CommandName == "View")
            {
                sessionContext.Can = Convert.ToInt32(values[0].Trim());
                sessionContext.PermitAccountNo = Convert.ToInt32(values[0].Trim());

                sessionContext.PermitCcYy = Convert.ToInt16(values[1].Trim());
                sessionContext.PermitMm = Convert.ToInt16(values[2].Trim());
                sessionContext.PermitCd = values[3].Trim().ToString();
                sessionContext.SupplementNbr = Convert.ToInt16(values[4].Trim());
                sessionContext.PermitSupSeqNo = Convert.ToInt32(values[5].Trim());
                sessionContext.PermitNo = values[6].Trim().ToString();
                sessionContext.ApplNbr = Convert.ToInt32(values[7].Trim());   

                CdPermitTypesDto pmtDto = getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris,
                        sessionContext.PermitCd);
                sessionContext.PermitSeqNbr = pmtDto.PermitSeqNbr;

                // Only the VCE category is sent under its own name; every other category is sent
                // as "Permit".
                string type = PermitServiceUtil.getPermitCategory(sessionContext.PermitCd);

                if (type != ODOWConstants.PermitCategory.VCE)
                {
                    type = "Permit";
                }
                // Builds an eleven-field click string. After Split, the type is at index 0, the
                // eight argument fields run from account at 1 to application number at 8,
                // "Transaction" is at 9 and "-1" is at 10. strFunc, the header text, goes along to
                // the view.
                string strTreeViewClick = type + sep + Convert.ToString(e.CommandArgument) + sep + "Transaction" + sep + "-1";

                pnlView.Visible = true;

                values = strTreeViewClick.Split(delim);

                InquiryView1.DoShowHidePnls(values, strFunc, false);

                pnlApplicationEnquiryMain.Visible = false;
            }
        }

        /// <summary>
        /// Builds the first page of results. It refuses a search with every criterion blank
        /// (GEN4001). It rejects a start, issue-from or issue-to date later than now (ENTPAY26),
        /// and a start after its end for either pair (GEN4141). Only with no errors does it fetch
        /// page 1 sorted by APPLICATION_NBR descending; an empty result adds GEN4032 and hides the
        /// grid. Any collected error marks CustValApplicationEnquiry invalid and becomes its
        /// message.
        /// </summary>
        protected void Fillgridview()
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(txtAccountNbr.Text.Trim()) &&
                StringUtil.isBlank(txtCvor.Text.Trim()) &&
                StringUtil.isBlank(txtNscNumber.Text.Trim()) &&
                StringUtil.isBlank(txtLegalName.Text.Trim()) &&
                StringUtil.isBlank(ddlPermitVCETyp.SelectedValue.Trim()) &&
                StringUtil.isBlank(txtApplicationNbr.Text.Trim()) &&
                StringUtil.isBlank(ddlApplicationStatus.SelectedValue.Trim()) &&
                StringUtil.isBlank(ddlPermitVCEStatus.SelectedValue.Trim()) &&
                StringUtil.isBlank(ddlTransactionType.SelectedValue.Trim()) &&
                StringUtil.isBlank(txtExpiryYear.Text.Trim()) &&
                StringUtil.isBlank(txtStartDate.Text.Trim()) &&
                StringUtil.isBlank(txtEndDate.Text.Trim()) &&
                StringUtil.isBlank(txtIssueFrmoDt.Text.Trim()) &&
                StringUtil.isBlank(txtIssueToDt.Text.Trim()) &&
                StringUtil.isBlank(txtInvoiceNo.Text.Trim()))
            {
                errors.addAppError(IrpSettings.ApplicationMessages("GEN4001"));
                GridPager1.Visible = false;
                pnlGridView.Visible = false;
                // Binding a null source empties the grid, so rows from an earlier search don't
                // show alongside the error.
                gvAccountEnquiry.DataSource = null;
                gvAccountEnquiry.DataBind();
            }
            else
            {
                // Each date is compared only when present, and the end date is never checked
                // against now. For example, a start date ten days ahead fails ENTPAY26 even with a
                // later end date; if the end date comes before it, GEN4141 is added too.
                if (StringUtil.isNotBlank(txtStartDate.Text.Trim()) &&
                    StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()) > DateTime.Now)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", lblStartDate.Text));
                }
                if (StringUtil.isNotBlank(txtStartDate.Text.Trim()) &&
                    StringUtil.isNotBlank(txtEndDate.Text.Trim()) &&
                    StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()) > StringUtil.ConvertToDateTime(txtEndDate.Text.Trim()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4141", lblStartDate.Text, lblEndDate.Text));
                }
                if (StringUtil.isNotBlank(txtIssueFrmoDt.Text.Trim()) &&
                    StringUtil.ConvertToDateTime(txtIssueFrmoDt.Text.Trim()) > DateTime.Now)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblPmtIssueFrmDt));
                }
                if (StringUtil.isNotBlank(txtIssueToDt.Text.Trim()) && StringUtil.ConvertToDateTime(txtIssueToDt.Text.Trim()) > DateTime.Now)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblPmtIssueToDt));
                }

                if (StringUtil.isNotBlank(txtIssueFrmoDt.Text.Trim()) &&
                     StringUtil.isNotBlank(txtIssueToDt.Text.Trim()) &&
                     StringUtil.ConvertToDateTime(txtIssueFrmoDt.Text.Trim()) > StringUtil.ConvertToDateTime(txtIssueToDt.Text.Trim()))
                {
                    errors.addAppError(UtilSettings.ApplicationMessages("GEN4141", Resources.Text.lblPmtIssueFrmDt, Resources.Text.lblPmtIssueToDt));
                }
            }
            if (AppUtil.extractErrors(errors) == null)
            {
                DataSet dsAccountEnquiry = null;
                int totalCount = -1;

                // The empty sort expression makes getApplicationDs fall back to APPLICATION_NBR.
                // totalCount starts at -1 and is passed by ref to the service.
                dsAccountEnquiry = getApplicationDs(ref totalCount, 1, "", SortDirection.Descending);

                if (dsAccountEnquiry.Tables[0].Rows.Count == 0)
                {
                    GridPager1.Visible = false;
                    pnlGridView.Visible = false;
                    errors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                }
                else if (CustValApplicationEnquiry.IsValid)
                {
                    // Rows are bound only while the validator is still valid, because
                    // getApplicationDs marks it invalid when the service reports outbound errors.
                    GridPager1.Execute(dsAccountEnquiry, totalCount, 1, SortDirection.Descending, "APPLICATION_NBR");
                    GridPager1.Visible = true;
                    pnlGridView.Visible = true;

                    gvAccountEnquiry.DataSource = dsAccountEnquiry;
                    gvAccountEnquiry.DataBind();
                }
            }
            if (AppUtil.extractErrors(errors) != null)
            {
                CustValApplicationEnquiry.IsValid = false;
                CustValApplicationEnquiry.ErrorMessage = AppUtil.extractString(errors);
            }
            
        }

        /// <summary>
        /// Fetches the page the pager asks for, using the pager's stored sort column and direction.
        /// The sort expression goes through GridPager1.getSortExpressionsForGrid with the list of
        /// grid column names before the fetch. The pager is refreshed only while the validator is
        /// valid, and it gets its own TotalCount rather than the totalCount this fetch fills.
        /// </summary>
        protected void OnNavigate_Handler(UserControl.GridPager sender, int navigateTo)
        {
            DataSet gdDataApp = null;
            int totalCount = -1;

            string SortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;
            string[] Expressions = {"APPLICATION_NBR", "ACCOUNT_NBR", "BUS_NAME", "PARENT_RIN", "NSC", "EXEMPTION_CODE","PERMIT_CD",
            "PERMIT_APP_STATUS","PERMIT_NBR","PERMIT_CCYY","PERMIT_EFF_DT", "PERMIT_EXP_DT", "PERMIT_EXP_DT3", "PERMIT_EXP_DT2", "PERMIT_EXP_DT1", "PERMIT_ISSUE_TS", "SUP_NBR",
            "SUP_TYPE_IND", "INVOICE_NBR", "PERMIT_STATUS", "PERMIT_NAME"};

            SortExpression = GridPager1.getSortExpressionsForGrid(SortExpression, Expressions);

            gdDataApp = getApplicationDs(ref totalCount, navigateTo, SortExpression, sortDirection);

            if (CustValApplicationEnquiry.IsValid)
            {
                GridPager1.Execute(gdDataApp, sender.TotalCount, navigateTo, sortDirection, SortExpression);
            }
        }
        /// <summary>
        /// Reads every search field from the form and asks the permit service for one block of rows
        /// at CurrentIndex, with the block size taken from settings. Number boxes go through
        /// StringUtil.ConvertToInt, and a blank invoice number becomes -1. If every criterion is
        /// blank, it skips the service, marks the validator invalid and returns a new DataSet with
        /// no tables. An outbound error flag from the service turns into GEN4128 on the validator.
        /// </summary>
        private DataSet getApplicationDs(ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection)
        {
            SessionContext sessionContext = ODOWSettings.ChildSessionContext;
            DataSet dsAccountEnquiry = new DataSet();
            int AccountNo = StringUtil.ConvertToInt(txtAccountNbr.Text.Trim());
            int CVAN = StringUtil.ConvertToInt(txtCvor.Text.Trim());
            string NSC = txtNscNumber.Text.Trim();
            string LegalName = txtLegalName.Text.Trim();
            string PermitCD = ddlPermitVCETyp.SelectedValue.Trim();
            int ApplNbr = StringUtil.ConvertToInt(txtApplicationNbr.Text.Trim());
            string ApplStatus = ddlApplicationStatus.SelectedValue.Trim();
            string PermitNo = "";
            string strFunc = "";
            string PermitStatus = "";

            PermitStatus = ddlPermitVCEStatus.SelectedValue.Trim();
            // strFunc reaches the service only for the permit and transaction enquiries; for any
            // other function it stays empty. PermitStatus holds the selected status whichever
            // branch runs.
            if (sessionContext.IrpFunction.ToUpper() == "~PERMITENQUIRY")
            {
                strFunc = sessionContext.IrpFunction.ToUpper();
            }
            else if (sessionContext.IrpFunction.ToUpper() == "~TRANSACTIONENQUIRY")
            {
                strFunc = sessionContext.IrpFunction.ToUpper();
            }
            else if (sessionContext.IrpFunction.ToUpper() == "~APPLICATIONENQUIRY")
            {
                PermitStatus = ddlPermitVCEStatus.SelectedValue.Trim();
            }
            string txnType = ddlTransactionType.SelectedValue.Trim();
            int expYear = StringUtil.ConvertToInt(txtExpiryYear.Text.Trim());
            string startDt = txtStartDate.Text.Trim();
            string endDt = txtEndDate.Text.Trim();
            int invoiceNo = -1;
            if (StringUtil.isNotBlank(txtInvoiceNo.Text.Trim()))
            {
                invoiceNo = Convert.ToInt32(txtInvoiceNo.Text.Trim());
            }
            string startIssDate = txtIssueFrmoDt.Text.Trim();
            string endIssDate = txtIssueToDt.Text.Trim();

            if (SortExpression == "") SortExpression = "APPLICATION_NBR";

            int BlockSize = ODOWSettings.BlockSize;
            bool OutboundErrors = false;
            // Any language preference other than French is sent as English.
            string LangPref = sessionContext.UserLanguagePref.Equals(LanguagePreferences.FRENCH) ? LanguagePreferences.FRENCH :
                              LanguagePreferences.ENGLISH;

            AppErrors appErrors = new AppErrors();
            if (StringUtil.isBlank(txtAccountNbr.Text.Trim()) &&
                StringUtil.isBlank(txtCvor.Text.Trim()) &&
                StringUtil.isBlank(txtNscNumber.Text.Trim()) &&
                StringUtil.isBlank(txtLegalName.Text.Trim()) &&
                StringUtil.isBlank(ddlPermitVCETyp.SelectedValue.Trim()) &&
                StringUtil.isBlank(txtApplicationNbr.Text.Trim()) &&
                StringUtil.isBlank(ddlApplicationStatus.SelectedValue.Trim()) &&
                StringUtil.isBlank(ddlPermitVCEStatus.SelectedValue.Trim()) &&
                StringUtil.isBlank(ddlTransactionType.SelectedValue.Trim()) &&
                StringUtil.isBlank(txtExpiryYear.Text.Trim()) &&
                StringUtil.isBlank(txtStartDate.Text.Trim()) &&
                StringUtil.isBlank(txtEndDate.Text.Trim()) &&
                StringUtil.isBlank(txtIssueFrmoDt.Text.Trim()) &&
                StringUtil.isBlank(txtIssueToDt.Text.Trim()) &&
                StringUtil.isBlank(txtInvoiceNo.Text.Trim()))
            {
                CustValApplicationEnquiry.ErrorMessage = IrpSettings.ApplicationMessages("GEN4001").getMessage();
                CustValApplicationEnquiry.IsValid = false;
                gvAccountEnquiry.DataSource = null;
                gvAccountEnquiry.DataBind();
                GridPager1.Visible = false;
                pnlGridView.Visible = false;
            }
            else
            {
                // The service provider account is sent when SrvcProviderCan turns into non-blank
                // text; otherwise 0 is sent. The fixed arguments, such as "ON", true and the empty
                // strings, are passed as written.
                dsAccountEnquiry = getPermitService().getPermitDtoListForSearch(AccountNo, CVAN, NSC, LegalName, PermitCD, "",
                    true, "ON", ApplNbr, ApplStatus, "", "", PermitStatus, expYear,
                    0, txnType, startDt, endDt, CurrentIndex,
                    SortExpression, sortDirection, BlockSize, ref totalCount, strFunc, startIssDate, endIssDate, invoiceNo,
                    StringUtil.trimToEmpty(StringUtil.numberToString(UtilSettings.SessionContext.SrvcProviderCan)) != "" ?
                    Convert.ToInt32(UtilSettings.SessionContext.SrvcProviderCan) : 0, null, LangPref, out OutboundErrors);
            }
            // OutboundErrors is checked even on the all-blank path, where it keeps its initial
            // false.
            if (OutboundErrors)
            {
                CustValApplicationEnquiry.IsValid = false;
                CustValApplicationEnquiry.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();

            }

            return dsAccountEnquiry;
        }
        /// <summary>
        /// Turns each data row's codes into display text. When the row's two supplement hidden
        /// fields differ (ignoring case), it first fetches that supplement's history record and
        /// overwrites the status, start date, end date and issued date with its values. Column 14
        /// is set to 200 pixels wide on every data row.
        /// </summary>
        protected void gvAccountEnquiry_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SessionContext SessionContext = ODOWSettings.ChildSessionContext;

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblPermitType = e.Row.FindControl("lblPermitType") as Label;
                Label lblAppStatus = e.Row.FindControl("lblAppStatus") as Label;
                Label lblIssuedDate = e.Row.FindControl("lblIssuedDate") as Label;
                Label lblPermitStatus = e.Row.FindControl("lblPermitStatus") as Label;
                Label lblTransactionType = e.Row.FindControl("lblTransactionType") as Label;

                HiddenField hdfSeqNbr = e.Row.FindControl("hdfSeqNbr") as HiddenField;
                HiddenField hdfSupNbr = e.Row.FindControl("hdfSupNbr") as HiddenField;
                HiddenField hdfSupNbrS = e.Row.FindControl("hdfSupNbrS") as HiddenField;

                if (!StringUtil.equalsIgnoreCase(hdfSupNbr.Value, hdfSupNbrS.Value))
                {
                    Label lblAccountNbr = e.Row.FindControl("lblAccountNbr") as Label;
                    Label lblExpiryYear = e.Row.FindControl("lblExpiryYear") as Label;
                    HiddenField hdfPermitMm = e.Row.FindControl("hdfPermitMm") as HiddenField;
                    Label lblStartDate = e.Row.FindControl("lblStartDate") as Label;
                    Label lblEndDate = e.Row.FindControl("lblEndDate") as Label;

                    int acct = Convert.ToInt32(lblAccountNbr.Text.Trim());
                    string type = lblPermitType.Text.Trim().ToUpper();
                    short year = Convert.ToInt16(lblExpiryYear.Text.Trim());
                    short mm = Convert.ToInt16(hdfPermitMm.Value.Trim());
                    int seqno = Convert.ToInt32(hdfSeqNbr.Value.Trim());
                    int supno = Convert.ToInt32(hdfSupNbrS.Value.Trim());

                    ODPermitHistDto dto = getPermitService().getPermitHistDtoForEnq(acct, type, year, seqno, mm, supno);

                    lblPermitStatus.Text = dto.PermitStatus;

                    // The start label shows the history record's PermitEffDT.
                    DateTime permitEndDate = dto.PermitEffDT;
                    lblStartDate.Text = StringUtil.DateToString(permitEndDate);

                    // The end date takes the first set value among PermitExpDt3, PermitExpDt2 and
                    // PermitExpDT, where DateTime.MinValue counts as unset. For example, with
                    // ExpDt3 unset and ExpDt2 set, ExpDt2 is shown.
                    DateTime permitEffDt = dto.PermitExpDt3 != DateTime.MinValue ? dto.PermitExpDt3 :
                        dto.PermitExpDt2 != DateTime.MinValue ? dto.PermitExpDt2 : dto.PermitExpDT;

                    lblEndDate.Text = StringUtil.DateToString(permitEffDt);

                    lblIssuedDate.Text = dto.PermitIssueTS.ToString();
                }

                // The permit type is looked up in PermitCDWoCode by its trimmed upper-case code; a
                // blank code stays blank.
                lblPermitType.Text = lblPermitType.Text.Trim() == "" ? "" : PermitServiceUtil.PermitCDWoCode[lblPermitType.Text.Trim().ToUpper()];
                // Statuses and transaction types take their descriptions from the OOPMTSTS,
                // OOAPPSTS and PMTTRNS code tables, the same tables that fill the filter lists.
                lblPermitStatus.Text = getCodeTableService().getCodeTableDescNew("OOPMTSTS", lblPermitStatus.Text.Trim().ToUpper());
                lblAppStatus.Text = getCodeTableService().getCodeTableDescNew("OOAPPSTS", lblAppStatus.Text.Trim().ToUpper());
                lblIssuedDate.Text = StringUtil.isBlank(lblIssuedDate.Text.Trim()) ? "" : lblIssuedDate.Text.Trim().ToString();

                lblTransactionType.Text = getCodeTableService().getCodeTableDescNew("PMTTRNS", lblTransactionType.Text.Trim());

                gvAccountEnquiry.Columns[14].ItemStyle.Width = Unit.Pixel(200);
            }
        }

        /// <summary>
        /// Loads the application status, permit status and transaction type lists from their code
        /// tables. It then loads the permit types for the base jurisdiction.
        /// </summary>
        public void fillDropDownList()
        {
            var appStatusList = getCodeTableService().getAllCodeTable("OOAPPSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlApplicationStatus, appStatusList, true, true);

            var permitStatusList = getCodeTableService().getAllCodeTable("OOPMTSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlPermitVCEStatus, permitStatusList, true, true);

            var transactionTypeList = getCodeTableService().getAllCodeTable("PMTTRNS");
            AppUtil.fillDropdownlistWithoutCode(ddlTransactionType, transactionTypeList, true, true);

            loadPermitDetails();
        }

        /// <summary>
        /// Permit types are fetched for today's date, so the list reflects the types current when
        /// the page first loads.
        /// </summary>
        private void loadPermitDetails()
        {
            var list = getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
            AppUtil.fillDropdownPermitTypeList(ddlPermitVCETyp, list, true);
        }

    }
}
