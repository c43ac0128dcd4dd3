/*
 * Shows two paged, sortable histories for one work queue item: its status history and its
 * assignment history. FillInquiryDetail stores the queue id in view state and loads the first page
 * of each history. Later paging and sorting postbacks read that id back, so FillInquiryDetail must
 * run before either pager or grid raises events. Each pager keeps its own sort column and
 * direction, and the sorting handlers update these before requesting page 1 again through the
 * matching Navigate handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace WebApp.UserControl
{
    public partial class PermitApprovalHistInq : System.Web.UI.UserControl
    {
        #region member variables

        /// <summary>
        /// Collects the messages added when a history comes back empty.
        /// </summary>
        AppErrors appErrors = new AppErrors();

        #endregion
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Sets the default sort for each grid, newest first by timestamp or history id, and
            // hides both grids and pagers until FillInquiryDetail supplies data.
            if (!Page.IsPostBack)
            {
                GridPager1.Visible = false;
                GridPager1.ControlSortDirection = SortDirection.Descending;
                GridPager1.ControlSortExpression="HISTORY_TS";
                gvQueueHistory.Visible = false;
                GridPager2.Visible = false;
                GridPager2.ControlSortDirection = SortDirection.Descending;
                GridPager2.ControlSortExpression ="HIST_UID";
                gvQueueAssignHistory.Visible = false;
            }
        }
        #endregion
        #region FILL_INQUIRY_DETAIL
        public void FillInquiryDetail(int QueueId)
        {
            // Saved so that Navigate postbacks, which receive no queue id argument, can query the
            // same item again.
            ViewState["queueId"] = QueueId;
            // -1 is only a starting value; each service call fills in the total row count through
            // ref for the pager.
            int totalcount = -1;
            int assignTotalcount = -1;

            // Both histories start at page 1 with their pager's current sort.
            DataSet PermitApprovalHistDs = GetQueueHistoryDS(ref totalcount, 1, GridPager1.ControlSortExpression,GridPager1.ControlSortDirection, QueueId);

            DataSet PermitAssignHistDs = GetQueueAssignHistoryDS(ref assignTotalcount, 1, GridPager2.ControlSortExpression,GridPager2.ControlSortDirection, QueueId);
            // An empty result hides that grid and its pager and adds message GEN4032; if both
            // histories are empty, the message is added twice.
            if (PermitApprovalHistDs.Tables[0].Rows.Count == 0)
            {
                GridPager1.Visible = false;
                gvQueueHistory.Visible = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
            }
            else
            {
                GridPager1.Execute(PermitApprovalHistDs, totalcount, 1, GridPager1.ControlSortDirection, "HISTORY_TS");
                GridPager1.Visible = true;
                gvQueueHistory.Visible = true;
            }
            if (PermitAssignHistDs.Tables[0].Rows.Count == 0)
            {
                GridPager2.Visible = false;
                gvQueueAssignHistory.Visible = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
            }
            else
            {
                GridPager2.Execute(PermitAssignHistDs, assignTotalcount, 1, GridPager2.ControlSortDirection,"HIST_UID");
                GridPager2.Visible = true;
                gvQueueAssignHistory.Visible = true;
            }
        }
        #endregion

        #region GRIDPAGER1 NAVIGATE
        /// <summary>
        /// Queries the requested page of the status history using the pager's stored sort and
        /// rebinds it. The cast from view state needs FillInquiryDetail to have run on an earlier
        /// request for this page.
        /// </summary>
        protected void GridPager1_Navigate(GridPager sender, int navigateTo)
        {
            int totalcount = -1;

            string sortExpr = sender.ControlSortExpression;
            SortDirection sortDir = sender.ControlSortDirection;

            string[] allowedSortExpressions = {"ACCOUNT_NBR",
                                               "QUEUE_TYPE",
                                               "QUEUE_AGENT",
                                               "STATUS",
                                               "QUEUE_PRIORITY",
                                               "DUE_DATE",
                                               "LAST_UPD_TS",
                                               "LAST_UPD_USERID",
                                               "HISTORY_TS"}; 

            // Passes the requested column and the list of permitted columns to
            // getSortExpressionsForGrid, and uses its result, not the raw value, for both the
            // query and the pager.
            sortExpr = GridPager1.getSortExpressionsForGrid(sortExpr, allowedSortExpressions);
            
            DataSet ApprovalHist = GetQueueHistoryDS(ref totalcount, navigateTo, sortExpr, sortDir, (int)ViewState["queueId"]);
            GridPager1.Execute(ApprovalHist, totalcount, navigateTo, sortDir, sortExpr);
        }
        #endregion
        #region GetQueueHistoryDS
        /// <summary>
        /// Page size comes from ODOWSettings.BlockSize, CurrentIndex is the page number given by
        /// the pager, and the service sets totalCount.
        /// </summary>
        private DataSet GetQueueHistoryDS(ref int totalCount, int CurrentIndex,
                                          string SortExpression,
                                          SortDirection sortDirection, int queueid)
        {
            int BlockSize1 = ODOWSettings.BlockSize;
            return odowServiceLocator.getODWorkQueueHistService().getDsWorkQueueHistForInquiry(CurrentIndex, BlockSize1,
                SortExpression, sortDirection, ref totalCount, queueid);
        }
        #endregion

        #region GRIDPAGER2 NAVIGATE
        /// <summary>
        /// Counterpart of GridPager1_Navigate for the assignment history, with its own list of
        /// permitted columns.
        /// </summary>
        protected void GridPager2_Navigate(GridPager sender, int navigateTo)
        {
            int totalcount = -1;

            string sortExpr = sender.ControlSortExpression;
            SortDirection sortDir = sender.ControlSortDirection;

            string[] allowedSortExpressions = {"APPROVAL_ORDER", 
                                               "ASSIGN_TO_GROUP",
                                               "ASSIGN_TO_USER", 
                                               "SRVC_LOC_ID", 
                                               "STATUS",
                                               "CREATE_USERID", 
                                               "CREATE_TS", 
                                               "LAST_UPD_TS", 
                                              "LAST_UPD_USERID",
                                              "HIST_UID" };

            sortExpr = GridPager1.getSortExpressionsForGrid(sortExpr, allowedSortExpressions);
            
            DataSet AssignHist = GetQueueAssignHistoryDS(ref totalcount, navigateTo, sortExpr, sortDir, (int)ViewState["queueId"]);
            GridPager2.Execute(AssignHist, totalcount, navigateTo, sortDir, sortExpr);
        }
        #endregion
        #region GetQueueAssignHistoryDS
        private DataSet GetQueueAssignHistoryDS(ref int totalCount, int CurrentIndex,
                                          string SortExpression,
                                          SortDirection sortDirection, int queueid)
        {
            int BlockSize1 = ODOWSettings.BlockSize;
            return odowServiceLocator.getMcsWorkQueueAssignService().GetMscWorkQueueAssignHistoryDs(CurrentIndex, BlockSize1,
                SortExpression, sortDirection, ref totalCount, queueid);
        }
        #endregion
        #region GRIDVIEW SORTING EVENT
        /// <summary>
        /// Clicking the current column reverses its direction. Clicking a different column selects
        /// it and also reverses the previous direction. With HISTORY_TS descending, clicking STATUS
        /// gives STATUS ascending, and clicking STATUS again gives descending. Either way, the grid
        /// reloads from page 1.
        /// </summary>
        protected void gvQueueHistory_Sorting(object sender, GridViewSortEventArgs e)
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
            GridPager1_Navigate(GridPager1, 1);
        }
        #endregion

        #region GRIDVIEW 2 SORTING EVENT
        /// <summary>
        /// Same rules as gvQueueHistory_Sorting, applied to GridPager2: starting from HIST_UID
        /// descending, clicking CREATE_TS gives CREATE_TS ascending.
        /// </summary>
        protected void gvQueueAssignHistory_Sorting(object sender, GridViewSortEventArgs e)
        {
            if (GridPager2.ControlSortExpression == e.SortExpression)
            {
                GridPager2.ControlSortDirection = GridPager2.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
            }
            else
            {
                GridPager2.ControlSortExpression = e.SortExpression;
                if (GridPager2.ControlSortDirection == SortDirection.Ascending)
                {
                    GridPager2.ControlSortDirection = SortDirection.Descending;
                }
                else
                {
                    GridPager2.ControlSortDirection = SortDirection.Ascending;
                }

            }
            GridPager2_Navigate(GridPager2, 1);
        }
        #endregion
    }
}
