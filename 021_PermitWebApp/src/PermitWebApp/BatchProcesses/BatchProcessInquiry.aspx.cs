/*
 * Drives a pop-up inquiry page for batch process runs: a search form, a paged result grid and a
 * detail panel for one batch. The first request fills the drop-downs, and Proceed runs the
 * validators, then a first-page search. The search filters are kept in ViewState so that later
 * paging and sorting repeat the same search, even if the form fields have changed since. Clicking
 * View on a grid row swaps the search panel for the detail panel, and Back swaps them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using WebApp;
using WebApp.UserControl;
using GenServiceLayer.service;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil;
using PermitServiceLayer.Service;

namespace PermitWebApp.BatchProcesses
{
    public partial class BatchProcessInquiry : McsPageForPopUps
    {
        /// <summary>
        /// Drop-downs and client scripts are set up only on the first request, so a postback does
        /// not rebuild the lists and lose the user's choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.Text.ttlBatchProcessEnquiry);
                bindApptype();
                bindStatus();
                bindBatchCode();
                // The script closes the browser window. The trailing return false cancels the
                // button's own postback, so the server never sees this click.
                btnQuit.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
                CQuitBtn.Attributes.Add("OnClick", "window.open('','_self','');window.close();return false;");
            }
        }

        private void bindApptype()
        {
            appTypeDdl.Items.Add(new ListItem(Resources.Text.lblOO.ToUpper(), AppType.OO));
            appTypeDdl.DataBind();
        }

        private void bindBatchCode()
        {
            // Batch codes come from the OOBATCH code table, and the list is cleared first so the
            // items are never added twice.
            List<ListItem> batchCodes = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("OOBATCH");
            BatchCodeDdl.Items.Clear();
            BatchCodeDdl.Items.AddRange(batchCodes.ToArray());
        }

        private void bindStatus()
        {
            List<CodeTableDto> codelist = GenServiceFactory.getCodeTableService().getAllCodeTable("BATCSTAT");
            AppUtil.fillDropdownlistWithoutCode(BatchProcessStatusDdl, codelist, true, true);
        }

        /// <summary>
        /// Redirecting to the same URL makes a fresh GET request, so IsPostBack is false and the
        /// page is built from scratch. This drops the filters held in ViewState and the current
        /// grid.
        /// </summary>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Page.IsValid reflects CustomValidator1_ServerValidate, so a bad date stops the search
        /// before any service call.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            if(Page.IsValid)
            {
                FillGridView();
            }
        }

        /// <summary>
        /// Runs a new search, always returning page 1 sorted by BATCH_ID descending. The service
        /// fills totalCount through the ref argument, and the pager keeps that count for
        /// OnNavigate_Handler.
        /// </summary>
        private void FillGridView()
        {
            // A blank selection becomes an empty string, and an empty date box becomes
            // DateTime.MinValue. For example, an empty From box with To set to a date searches
            // with startDate = MinValue.
            string batchCode = StringUtil.isBlank(BatchCodeDdl.SelectedValue) ? "" : BatchCodeDdl.SelectedValue;
            string status = StringUtil.isBlank(BatchProcessStatusDdl.SelectedValue) ? "" : BatchProcessStatusDdl.SelectedValue;
            DateTime startDate = FromDtTxt.Text.Trim().Length == 0 ? DateTime.MinValue : StringUtil.ConvertToDateTime(FromDtTxt.Text);
            DateTime endDate = ToDtTxt.Text.Trim().Length == 0 ? DateTime.MinValue : StringUtil.ConvertToDateTime(ToDtTxt.Text);
            string ipAdr = IpTxt.Text.Trim();
            string userId = UserIdTxt.Text.Trim();

            // The criteria are stored here, rather than read back from the controls, so paging
            // always uses the criteria of the last Proceed.
            ViewState.Add(IRPConstants.ViewStateConstants4Inquiry.batchCode, batchCode);
            ViewState.Add(IRPConstants.ViewStateConstants4Inquiry.status, status);
            ViewState.Add(IRPConstants.ViewStateConstants4Inquiry.startDate, startDate);
            ViewState.Add(IRPConstants.ViewStateConstants4Inquiry.endDate, endDate);
            ViewState.Add(IRPConstants.ViewStateConstants4Inquiry.IpAddr, ipAdr);
            ViewState.Add(IRPConstants.ViewStateConstants4Inquiry.createUserId, userId);

            OnlineBatchProcessDto dto = new OnlineBatchProcessDto();
            dto.setBatchCode(batchCode);
            dto.setStatus(status);
            dto.setStartTs(startDate);
            dto.setEndTs(endDate);
            dto.setIPAddress(ipAdr);
            dto.setCreateUserId(userId);

            DataSet ds = null;
            int totalCount = -1;

            ds = odowServiceLocator.getBatchProcessService().getBatchProcessDtosForInquiry(dto, AppType.OO, 1, "BATCH_ID", SortDirection.Descending, UtilSettings.BlockSize, ref totalCount);

            // With no rows, the grid is hidden and the validator is marked invalid with message
            // ENTCLT104. This shows the "no data" text through the same validation display as a
            // date error.
            if (ds.Tables[0].Rows.Count == 0)
            {
                batchProcessGVPager.Visible = false;
                gridViewPnl.Visible = false;

                CustomValidator1.ErrorMessage = IrpSettings.ErrorMessages("ENTCLT104");
                CustomValidator1.IsValid = false;
                return;
            }
            else
            {
                batchProcessGVPager.Execute(ds, totalCount, 1, SortDirection.Descending, "BATCH_ID");
                batchProcessGVPager.Visible = true;
                gridViewPnl.Visible = true;
            }


        }

        /// <summary>
        /// Both date boxes are checked, and every error found is collected before the validator
        /// fails. The message then joins the errors for From and To into one string.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();

            appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.FromDtLbl, FromDtTxt.Text));
            appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblTodate, ToDtTxt.Text));

            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                args.IsValid = false;
            }
        }

        protected void CBackBtn_Click(object sender, EventArgs e)
        {
            MainPnl.Visible = true;
            ViewPnl.Visible = false;
        }

        /// <summary>
        /// Serves both page changes and sort changes. It rebuilds the search from ViewState,
        /// falling back to "" or MinValue when a key is missing.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            string batchCode = this.ViewState[IRPConstants.ViewStateConstants4Inquiry.batchCode] == null ? "" :
                this.ViewState[IRPConstants.ViewStateConstants4Inquiry.batchCode].ToString();
            string status = this.ViewState[IRPConstants.ViewStateConstants4Inquiry.status] == null ? "" :
                this.ViewState[IRPConstants.ViewStateConstants4Inquiry.status].ToString();

            DateTime startDate = this.ViewState[IRPConstants.ViewStateConstants4Inquiry.startDate] == null ? DateTime.MinValue :
                (DateTime)this.ViewState[IRPConstants.ViewStateConstants4Inquiry.startDate];
            DateTime endDate = this.ViewState[IRPConstants.ViewStateConstants4Inquiry.endDate] == null ? DateTime.MinValue :
                (DateTime)this.ViewState[IRPConstants.ViewStateConstants4Inquiry.endDate];

            string ipAdr = this.ViewState[IRPConstants.ViewStateConstants4Inquiry.IpAddr] == null ? "" :
                this.ViewState[IRPConstants.ViewStateConstants4Inquiry.IpAddr].ToString();
            string userId = this.ViewState[IRPConstants.ViewStateConstants4Inquiry.createUserId] == null ? "" :
                this.ViewState[IRPConstants.ViewStateConstants4Inquiry.createUserId].ToString();

            OnlineBatchProcessDto dto = new OnlineBatchProcessDto();
            dto.setBatchCode(batchCode);
            dto.setStatus(status);
            dto.setStartTs(startDate);
            dto.setEndTs(endDate);
            dto.setIPAddress(ipAdr);
            dto.setCreateUserId(userId);

            DataSet ds = null;
            int totalCount = -1;

            // Sorting Columns

            String sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;
            String[] bindingColumns = new String[] {"BATCH_ID", "BATCH_CD", "STATUS", "START_TS",
                                                        "END_TS", "IP_ADDR", "CREATE_USERID"};
            // The sort expression from the pager is passed through getSortExpressionsForGrid
            // together with the grid's bound column names before it goes to the service.
            sortExpression = batchProcessGVPager.getSortExpressionsForGrid(sortExpression, bindingColumns);

            ds = odowServiceLocator.getBatchProcessService().getBatchProcessDtosForInquiry(dto, AppType.OO, navigateTo, sortExpression, sortDirection, UtilSettings.BlockSize, ref totalCount);

            // Passes the total count the pager already holds, not the value just returned in
            // totalCount.
            batchProcessGVPager.Execute(ds, sender.TotalCount, navigateTo, sortDirection, sortExpression);
        }

        /// <summary>
        /// The first click on a new column sorts it descending, and further clicks on that same
        /// column flip the direction. For example, START_TS first gives Descending, then Ascending,
        /// then Descending. Any sort change goes back to page 1.
        /// </summary>
        protected void batchProcessGrid_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (batchProcessGVPager.ControlSortExpression != e.SortExpression)
            {
                batchProcessGVPager.ControlSortExpression = e.SortExpression;
                batchProcessGVPager.ControlSortDirection = SortDirection.Descending;
            }
            else
            {
                batchProcessGVPager.ControlSortDirection = batchProcessGVPager.ControlSortDirection == SortDirection.Ascending ?
                    SortDirection.Descending : SortDirection.Ascending;
            }

            OnNavigate_Handler(batchProcessGVPager, 1);
        }

        protected void batchProcessGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Column index 3 holds the raw BATCSTAT code. It is replaced by its description, and
            // blank cells are left as they are.
            string status = e.Row.Cells[3].Text;

            if(StringUtil.isNotBlank(status))
            {
                status = GenServiceFactory.getCodeTableService().getCodeTableDescNew("BATCSTAT", status);
                e.Row.Cells[3].Text = status;
            }
        }

        protected void batchProcessGrid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "View")
            {
                string argument = e.CommandArgument.ToString();
                fillViewPnl(argument);
            }
        }

        /// <summary>
        /// An empty argument does nothing. Otherwise the argument must parse as an int, and the
        /// header lookup must return at least one row, because every field reads dtos[0].
        /// </summary>
        private void fillViewPnl(string argument)
        {
            if (argument != "")
            {
                int batchId = Convert.ToInt32(argument);

                OnlineBatchProcessDto dto = new OnlineBatchProcessDto();
                dto.setBatchId(batchId);
                // The batch code is set to an empty string, so the lookup is driven by the batch
                // id.
                dto.setBatchCode("");

                List<OnlineBatchProcessDto> dtos = odowServiceLocator.getBatchProcessService().getBatchProcessDtos(dto);
                List<OnlineBatchProcessDetailDto> detailDtos = odowServiceLocator.getBatchProcessService().getBatchProcessDetailDtos(batchId);

                MainPnl.Visible = false;
                ViewPnl.Visible = true;
                BatchIdTxt.Text = batchId.ToString();
                BatchCodeTxt.Text = dtos[0].getBatchCode().ToString();
                StatusTxt.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("BATCSTAT", dtos[0].getStatus());
                StartTsTxt.Text = AppUtil.DateTimeToString(dtos[0].getStartTs());
                EndTsTxt.Text = AppUtil.DateTimeToString(dtos[0].getEndTs());

                // When the status equals "P" (ignoring case), the end timestamp is shown blank
                // instead of the stored value.
                if (StringUtil.equalsIgnoreCase(dtos[0].Status, "P"))
                {
                    EndTsTxt.Text = string.Empty;
                }


                IPAddressTxt.Text = dtos[0].getIPAddress();
                CreateUsrIdTxt.Text = dtos[0].getCreateUserId();
                LastUpdUserIdTxt.Text = dtos[0].getLastUpdUserId();
                LastUpdTSTxt.Text = AppUtil.DateTimeToString(dtos[0].getLastUpdTs());
                batchProcessDetailsGridView.DataSource = detailDtos;
                batchProcessDetailsGridView.DataBind();
            }
        }        
    }
}
