/*
 * Shows records one per page in a FormView, with First, Previous, Next and Last link buttons and a
 * DataList of numbered page links. The zero-based page index, the queue id and a one-shot "go to
 * last page" flag are kept in ViewState, so each button handler can update the index and call
 * FillInquiryDetail again. FillInquiryDetail sets the page on the PagedDataSource, enables the
 * buttons, binds the FormView and then rebuilds the page-number list through doPaging.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebApp.UserControl
{
    public partial class PermitApprovalHistTempInq : System.Web.UI.UserControl
    {
        /// <summary>
        /// A new instance is created on every request, so only the values written to ViewState
        /// carry from one postback to the next.
        /// </summary>
        private PagedDataSource pds = new PagedDataSource();

        #region Persisted current page manipulate


        /// <summary>
        /// Zero-based page index that defaults to 0. Values outside the Int16 range make the getter
        /// throw OverflowException.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                if (this.ViewState["CurrentPage"] == null)
                    return 0;
                else
                    return Convert.ToInt16(this.ViewState["CurrentPage"].ToString());
            }
            set
            {
                this.ViewState["CurrentPage"] = value;
            }
        }

        #endregion End Persisted current page manipulate

        #region Page Event

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #endregion End Page Event

        #region Fill Temporary Permit Detail

        public void FillInquiryDetail(int QueueId)
        {
            DataSet _dsInquiry = null;
            if (_dsInquiry.Tables[0].Rows.Count > 0)
            {
                DataView dv = _dsInquiry.Tables[0].DefaultView;
                // Stored so the paging handlers can pass the same id back into this method on
                // later postbacks.
                this.ViewState["queueId"] = QueueId;
                pds.DataSource = dv;
                pds.AllowPaging = true;
                // With one row per page, the page count equals the row count and each page index
                // equals a row index.
                pds.PageSize = 1;
                if ((this.ViewState["cnt"] != null))
                {
                    // The "cnt" flag comes from lnkbtnLast_Click. With 5 rows, this selects page
                    // 4, the last one, and saves it as CurrentPage.
                    pds.CurrentPageIndex = (pds.DataSourceCount - 1);
                    CurrentPage = (pds.DataSourceCount - 1);
                }
                else
                    pds.CurrentPageIndex = CurrentPage;


                // Disabling Previous on the first page and Next on the last page keeps CurrentPage
                // inside the valid range.
                lnkbtnNext.Enabled = !pds.IsLastPage;
                lnkbtnPrevious.Enabled = !pds.IsFirstPage;
                lnkbtnFirst.Enabled = !pds.IsFirstPage;
                lnkbtnLast.Enabled = !pds.IsLastPage;
                // Clearing the flag means only the postback from the Last button jumps to the end.
                this.ViewState["cnt"] = null;

                FormView1.DataSource = pds;
                FormView1.DataBind();
                doPaging();
            }
            else
            {
                // With no rows there is nothing to page through, so the pager controls are hidden.
                DataList2.Visible = false;
                lnkbtnFirst.Visible = false;
                lnkbtnNext.Visible = false;
                lnkbtnPrevious.Visible = false;
                lnkbtnLast.Visible = false;
            }
        }

        #endregion End  Fill Temporary Permit Detail

        #region data listing control event

        private void doPaging()
        {
            DataTable _dtbl = new DataTable();
            _dtbl.Columns.Add("PageIndex");
            _dtbl.Columns.Add("PageText");

            // Builds one row for each page, with a zero-based index and one-based text. For 3
            // pages the rows are (0,1), (1,2) and (2,3).
            for (int i = 0; i < pds.PageCount; i++)
            {
                DataRow _drow = _dtbl.NewRow();
                _drow[0] = i;
                _drow[1] = i + 1;
                _dtbl.Rows.Add(_drow);
            }

            DataList2.DataSource = _dtbl;
            DataList2.DataBind();
        }

        #endregion End data listing control event

        #region End Pagination Control

        protected void lnkbtnPrevious_Click(object sender, EventArgs e)
        {
            int _queueId = Convert.ToInt32(this.ViewState["queueId"]);
            CurrentPage -= 1;
            FillInquiryDetail(_queueId);
        }

        protected void lnkbtnNext_Click(object sender, EventArgs e)
        {
            int _queueId = Convert.ToInt32(this.ViewState["queueId"]);
            CurrentPage += 1;
            FillInquiryDetail(_queueId);
        }

        protected void DataList2_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName.Equals("lnkbtnPaging"))
            {
                // Reads the command argument as a zero-based page index.
                CurrentPage = Convert.ToInt16(e.CommandArgument.ToString());
                int _queueId = Convert.ToInt32(this.ViewState["queueId"]);
                FillInquiryDetail(_queueId);
            }
        }

        protected void DataList2_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            LinkButton lnkbtnPage = (LinkButton)e.Item.FindControl("lnkbtnPaging");
            // The link text is one-based, so the link for the current page is disabled and shown
            // in bold.
            if (lnkbtnPage.Text == Convert.ToString(CurrentPage + 1))
            {
                lnkbtnPage.Enabled = false;
                lnkbtnPage.Font.Bold = true;
            }
        }

        #endregion End Pagination Control

        protected void lnkbtnFirst_Click(object sender, EventArgs e)
        {
            int _queueId = Convert.ToInt32(this.ViewState["queueId"]);
            CurrentPage = 0; ;
            FillInquiryDetail(_queueId);

        }

        protected void lnkbtnLast_Click(object sender, EventArgs e)
        {
            int _queueId = Convert.ToInt32(this.ViewState["queueId"]);
            // The Last button does not set CurrentPage itself. FillInquiryDetail sees this flag
            // and works out the last index from the row count.
            this.ViewState["cnt"] = "Last";
            FillInquiryDetail(_queueId);
        }
    }
}
