/*
 * Searches permit definitions in a popup and shows the results in a paged grid. On the first load
 * the category list is filled from code table OOPMTCAT, and picking a category reloads the permit
 * types. Proceed fetches page 1 through getPermitDs and binds it to both the grid and GridPager1.
 * Pager navigation and column sorting fetch again, using the sort expression and direction that
 * GridPager1 keeps across requests. Row commands either fill the tree control or store the permit
 * code and sequence in the child session context and swap the search panel for the definition
 * view. The view's Back event and tree clicks toggle the same panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebApp.UserControl;
using System.Text;
using GenServiceLayer.Util;
using PermitGenUtil.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto;

namespace WebApp.Permit
{
    public partial class PermitDefinitionInquirySearch : GenUtil.Util.McsPageForPopUps
    {
        /// <summary>
        /// This separator joins the permit code and sequence in GetCommandArg, and
        /// GridView1_RowCommand splits on the same character, so both sides depend on it.
        /// </summary>
        private string sepChar = Convert.ToString(ODOWConstants.CmndStrSep);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers for the user controls' custom events are attached on every request,
            // postbacks included, because event subscriptions do not survive between requests;
            // without this, Back and tree clicks would go unhandled after the first load.
            InquiryPermitDefinitionView1.BackBtnEvent += new InquiryPermitDefinitionView.BackBtnDelegate(InquiryPermitDefinitionView1_BackBtnEvent);
            InquiryTree1.TreeClick += new InquiryTreeDetails.TreeClickDelegate(InquiryTree1_TreeClick);

            if (!IsPostBack)
            {
                initializeComponent();

                // The starting state shows only the search panel; the grid appears after a search
                // that returns rows, and the view panel after View or a tree click.
                pnlDefinitionEnquiryMain.Visible = true;
                pnlGridView.Visible = false;
                pnlView.Visible = false;

                // Attaching the Client side event to the Quit Button
                btnQuit.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");

                // This default matches the PROP_VAL ascending sort that Fillgridview uses for its
                // first fetch, so the first header click compares against it.
                GridPager1.ControlSortDirection = SortDirection.Ascending;
                GridPager1.ControlSortExpression = "PROP_VAL";
            }

            ddlPermitCategory.Focus();

        }

        /// <summary>
        /// Only the view and search panels are switched here; pnlGridView is left alone, so earlier
        /// results stay visible when the user returns.
        /// </summary>
        private void InquiryPermitDefinitionView1_BackBtnEvent(object sender, EventArgs e)
        {
            this.pnlView.Visible = false;
            this.pnlDefinitionEnquiryMain.Visible = true;

        }
        #region private methods
        private void initializeComponent()
        {
            load_ddlPermitCategory();
        }
        private void load_ddlPermitCategory()
        {
            List<CodeTableDto> uctList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTCAT");
            AppUtil.fillDropdownlistWithoutCode(ddlPermitCategory, uctList, true, true);
        }

        private void load_ddlPermitType()
        {
            // The session's language preference decides whether each item shows the French permit
            // name or the trimmed English name.
            SessionContext sessionContext = UtilSettings.SessionContext;

            CodeTableDto permitCatCode = null;
            /******* Pemit Category should not be a mandatory value ***********
             * only if a permit category is selected, all permit types under that are fetched ******
             * If permit category is not selected, then the list of all permit types are displayed.
             * */
            List<CdPermitTypesDto> ctList = null;
            // When a category is chosen, its OOPMTCAT entry is looked up and its getTableE value
            // is passed as the category key; with no category, every permit type for the base
            // jurisdiction that applies today is listed.
            if (StringUtil.isNotEmpty(ddlPermitCategory.SelectedValue.Trim()))
            {
                permitCatCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OOPMTCAT", ddlPermitCategory.SelectedValue.Trim());
                ctList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoListCategory(ODOWSettings.BaseJuris, permitCatCode.getTableE(), 101);
            }
            else
            {
                ctList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
            }

            // If the service returns null, the old items stay in the dropdown; otherwise the list
            // is cleared, and the blank first item leaves no type selected by default.
            if (ctList != null)
            {
                ddlPermitType.Items.Clear();
                ddlPermitType.Items.Add("");
                foreach (CdPermitTypesDto ct in ctList)
                {
                    ddlPermitType.Items.Add(new ListItem(sessionContext.UserLanguagePref.Equals(GenUtil.Util.Constants.LanguagePreferences.FRENCH) ? ct.PermitNameFr : ct.getPermitName().Trim(), ct.getPermitCd().Trim()));
                }
            }

        }
        #endregion

        /// <summary>
        /// The tree is cleared before each search, so a tree left over from an earlier Select does
        /// not remain beside new results; on a postback the search runs only if the page validators
        /// pass.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            InquiryTree1.cleartree();
            if (this.Page.IsPostBack == false)
            {
                Fillgridview();
            }
            else
            {
                if (IsValid)
                {
                    Fillgridview();
                }
            }
        }
        #region  Validate Page
        /// <summary>
        /// Both lists blank gives GEN4001; a type with no category gives ENTPAY26 naming the
        /// category label. For example, category "" with type "X" takes the second branch.
        /// </summary>
        private AppErrors validateSearchPage()
        {
            AppErrors aex = new AppErrors();
            if (StringUtil.isBlank(ddlPermitCategory.SelectedValue.Trim()) && StringUtil.isBlank(ddlPermitType.SelectedValue.Trim()))
            {
                aex.addAppError(IrpSettings.ApplicationMessages("GEN4001"));
            }
            else
            {
                if (StringUtil.isEmptyTrim(ddlPermitCategory.SelectedValue.Trim()))
                {
                    aex.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new String[] { this.lblPermitCategory.Text }));
                }
            }
            return aex;
        }
        #endregion

        #region private methods
        /// <summary>
        /// The validation errors are gathered first, but the fetch still runs, so a validation
        /// message and the GEN4032 "no rows" message can appear together; all errors reach the user
        /// by marking CustValAccountEnquiry invalid with the joined text.
        /// </summary>
        protected void Fillgridview()
        {
            AppErrors aex = validateSearchPage();
            DataSet ds = null;
            int totalCount = -1;

            // For fecthing the grid ds fr the first time
            ds = getPermitDs(ref totalCount, 1, "PROP_VAL", SortDirection.Ascending);
            if (ds.Tables[0].Rows.Count == 0)
            {
                this.GridPager1.Visible = false;
                this.pnlGridView.Visible = false;
                aex.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
            }
            else
            {
                GridPager1.Execute(ds, totalCount, 1, SortDirection.Ascending, "PROP_VAL");
                GridPager1.Visible = true;
                pnlGridView.Visible = true;
                gvDefinitionEnquiry.DataSource = ds;
                gvDefinitionEnquiry.DataBind();
            }

            if (AppUtil.extractErrors(aex) != null)
            {
                CustValAccountEnquiry.IsValid = false;
                CustValAccountEnquiry.ErrorMessage = AppUtil.extractString(aex);
                return;
            }
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh request that is not a postback, which
            // resets the dropdowns, panels and default sort.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        protected void btnHelp_Click(object sender, EventArgs e)
        {
        }
        #endregion
        protected void ddlPermitCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            load_ddlPermitType();
        }

        #region gridview related
        /// <summary>
        /// GridPager1 calls this with the page it wants, and GridView1_Sorting calls it with page
        /// 1; the column list is handed to getSortExpressionsForGrid to turn the stored sort
        /// expression into the one sent to the query.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            DataSet ds = null;
            int totalCount = -1;
            string SortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;

            string[] colnames = new string[] { "PROP_VAL", "PERMIT_NAME", "PERMIT_CD",
                            "PERMIT_SEQ_NBR", "PERMIT_EFF_DT", "PERMIT_EXP_DT" };
            SortExpression = GridPager1.getSortExpressionsForGrid(SortExpression, colnames);
            //  Code for fetching the complete record from the database is written here
            ds = getPermitDs(ref totalCount, navigateTo, SortExpression, sortDirection);

            // The pager takes its count from this fetch, and Execute is skipped when no rows come
            // back, so the previous page stays rendered.
            sender.TotalCount = totalCount;

            if (totalCount > 0) GridPager1.Execute(ds, sender.TotalCount, navigateTo, sortDirection, SortExpression);
        }

        /// <summary>
        /// The category value is turned into its code-table getTableE value, as in
        /// load_ddlPermitType; a blank category is passed through unchanged. The service fills
        /// totalCount through the ref argument, and the block size from settings sets how many rows
        /// each page fetch returns.
        /// </summary>
        private DataSet getPermitDs(ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;

            string PermitCat, permitType;
            PermitCat = ddlPermitCategory.SelectedValue.ToString();
            permitType = ddlPermitType.SelectedValue.ToString();
            if (StringUtil.isNotBlank(PermitCat))
            {
                CodeTableDto permitCatCode = new CodeTableDto();
                permitCatCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OOPMTCAT", PermitCat);
                PermitCat = permitCatCode.getTableE();
            }

            string liccJuris = UtilSettings.BaseJuris;
            int blockSize = StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE);
            
            DataSet dsObj = new DataSet();
            dsObj = PermitServiceLayer.Service.odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoList(liccJuris, permitType, PermitCat, CurrentIndex, SortExpression, sortDirection, blockSize, ref totalCount);
            return dsObj;
        }

        protected void gvDefinitionEnquiry_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SessionContext childSessionContext = ODOWSettings.ChildSessionContext;
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblPermitCD = e.Row.FindControl("lblPermitCode") as Label;
                Label lblSup = (Label)e.Row.FindControl("lblPermitVersion");
                string permitCD = lblPermitCD.Text.Trim().ToUpper();

                HiddenField hdfPermitCD = e.Row.FindControl("hdfPermitCD") as HiddenField;
                HiddenField hdfPermitseqNBR = e.Row.FindControl("hdfPermitseqNBR") as HiddenField;

                if ((hdfPermitCD != null) && (hdfPermitCD.Value != null) && (hdfPermitseqNBR.Value != ""))
                {
                    hdfPermitCD.Value.Trim();
                    Convert.ToInt16(hdfPermitseqNBR.Value.Trim());
                }

            }
        }

        /// <summary>
        /// Clicking the current sort column flips its direction. Clicking a new column flips
        /// whatever direction was stored, so from PROP_VAL ascending a click on PERMIT_NAME sorts
        /// it descending. Either way the data is fetched again from page 1.
        /// </summary>
        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = (SortDirection)GridPager1.ControlSortDirection == SortDirection.Ascending ? (SortDirection.Descending) : (SortDirection.Ascending);
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;
                if ((SortDirection)GridPager1.ControlSortDirection == SortDirection.Ascending)
                {
                    GridPager1.ControlSortDirection = SortDirection.Descending;
                }
                else
                {
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
                }
            }
            OnNavigate_Handler(GridPager1, 1);
        }

        /// <summary>
        /// The argument comes from GetCommandArg as code, separator, sequence. Prefixing
        /// "PermitDefinition" and a separator before splitting gives [PermitDefinition, code,
        /// sequence], so index 1 is the code and index 2 is the sequence.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            SessionContext childSessionContext = UtilSettings.ChildSessionContext;
            char[] delimiter = { ODOWConstants.CmndStrSep };
            string sepChar = Convert.ToString(ODOWConstants.CmndStrSep);
            StringBuilder permitReferenceId = new StringBuilder("");

            string Title = "";

            Title = lblHdrOODefinitionEnquiryRight.Text;

            if (e.CommandName == "Select")
            {
                // Select leaves the search panel in place and fills the tree for the chosen permit
                // code.
                InquiryTree1.Visible = true;
                string[] inputStringArray = ((String)("PermitDefinition" + sepChar + Convert.ToString(e.CommandArgument))).Split(delimiter);

                childSessionContext.PermitCd = inputStringArray[1].Trim().ToString() ;
                InquiryTree1.fillPermitDefInquiry(childSessionContext.PermitCd);
                return;
            }
            else if (e.CommandName == "View")
            {
                string[] inputStringView = ((String)("PermitDefinition" + sepChar + Convert.ToString(e.CommandArgument))).Split(delimiter);
                childSessionContext.PermitCd = inputStringView[1].Trim().ToString();
                // GetCommandArg writes "" for a null sequence number, and Convert.ToInt32 throws
                // on "", so the conversion runs only when a sequence is present.
                if (inputStringView[2].Trim() != "")
                {
                    // When the sequence is empty, PermitSupSeqNo keeps whatever value the child
                    // session already held.
                    childSessionContext.PermitSupSeqNo = Convert.ToInt32(inputStringView[2].Trim());
                }
                pnlView.Visible = true;
                pnlDefinitionEnquiryMain.Visible = false;
                InquiryPermitDefinitionView1.Visible = true;
                // The full split array, including the "PermitDefinition" prefix, is passed on
                // together with the right-hand header text as the title.
                InquiryPermitDefinitionView1.DoShowHidePnls(inputStringView, Title, false);
                return;
            }
        }

        /// <summary>
        /// A null value becomes an empty string, so code "ABC" with sequence 3 gives "ABC",
        /// separator, "3", and code "ABC" with a null sequence gives "ABC" followed by just the
        /// separator.
        /// </summary>
        protected String GetCommandArg(object permitCD, object permitseqNBR)
        {
            return (permitCD == null ? "" : permitCD.ToString()) + (sepChar) + (permitseqNBR == null ? "" : permitseqNBR.ToString());
        }
        #endregion


        /// <summary>
        /// A tree click opens the same view panel as the View command, but the view control is
        /// driven by the clicked node rather than the split command argument.
        /// </summary>
        void InquiryTree1_TreeClick(object tree, TreeNode node)
        {
            string Title = lblHdrOODefinitionEnquiryRight.Text;
            this.pnlView.Visible = true;
            this.pnlDefinitionEnquiryMain.Visible = false;
            InquiryPermitDefinitionView1.Visible = true;
            InquiryPermitDefinitionView1.InquiryShowHidePnl(node, Title);
        }
      
    }
}
