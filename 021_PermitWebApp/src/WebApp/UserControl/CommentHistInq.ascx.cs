/*
 * Shows the history of one comment in a grid whose data, paging and sorting are driven by a
 * GridNavigator. FillCommentHistDetail loads the grid for a comment number and timestamp and keeps
 * the number in ViewState. The paging and sorting handlers re-run the navigator from that stored
 * state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebApp.UserControl
{
	public class CommentHistInq : System.Web.UI.UserControl
	{
		protected GridNavigator GridNavigator1;
		protected GridView grdCommentHist;

		// The navigator's data call (a delegate, set on each request): the comment's history rows.
		protected void Page_Load(object sender, EventArgs e)
		{
			GridNavigator1.CallBackMethod = GenServiceLayer.service.GenServiceFactory.getCommentService().getDsCommentHistDtosForInquiry;
		}

		//*****************BUSINESS FUNCTIONS**************//
		public void FillCommentHistDetail(int commentNbr, DateTime histTS)
		{
			// Kept in ViewState so grdCommentHist_PageIndexChanged can reload the same comment on
			// postback.
			ViewState["CommentNbr"] = commentNbr;
			GridNavigator1.Can = commentNbr;
			GridNavigator1.DBA = Convert.ToString(histTS);
			GridNavigator1.IsFirstTime = true;
			GridNavigator1.Visible = true;
			GridNavigator1.Execute();
		}
		//*****************EVENTS********************//			
		protected void grdCommentHist_Sorting(Object sender, GridViewSortEventArgs e)
		{
			// Clicking the current sort column flips its direction. A new column always starts
			// descending, since both branches of that ternary give Descending.
			if (GridNavigator1.ControlSortExpression == e.SortExpression)
				GridNavigator1.ControlSortDirection = GridNavigator1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;

			else {
				GridNavigator1.ControlSortExpression = e.SortExpression;
				GridNavigator1.ControlSortDirection = GridNavigator1.ControlSortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Descending;
			}

			GridNavigator1.Execute();
		}

		protected void grdCommentHist_PageIndexChanged(Object sender, EventArgs e)
		{
			// A missing ViewState entry converts to 0.
			int commentNbr = Convert.ToInt32(ViewState["CommentNbr"]);
			GridNavigator1.Can = commentNbr;
			GridNavigator1.IsFirstTime = true;
			GridNavigator1.Visible = true;
			GridNavigator1.Execute();
		}

		protected void grdCommentHist_PageIndexChanging(object sender, GridViewPageEventArgs e)
		{
			grdCommentHist.PageIndex = e.NewPageIndex;
		}
	}
}
