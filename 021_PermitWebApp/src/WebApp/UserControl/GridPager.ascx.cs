namespace WebApp.UserControl
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI.WebControls;
    using GenUtil.Util.OO;

    /// <summary>
    /// Paging control for a grid whose rows the host page loads itself: the host binds a block
    /// through Execute, and the links raise Navigate with the page asked for.
    /// </summary>
    public partial class GridPager : System.Web.UI.UserControl
    {
        /// <summary>
        /// Delegate to navigate to pages in the Grid
        /// </summary>
        public delegate void NavigateDelegate(GridPager sender, int navigateTo);

        /// <summary>
        /// Represents the navigate event for grid view
        /// </summary>
        public event NavigateDelegate Navigate;

        private int _BlockSize = ODOWSettings.BlockSize;

        private string _GridName = "";

        [System.ComponentModel.Browsable(true)]
        public int BlockSize
        {
            get { return _BlockSize; }
            set { _BlockSize = value; }
        }

        /// <summary>
        /// ID of the GridView beside this control in the parent's naming container.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string GridName
        {
            get { return _GridName; }
            set { _GridName = value; }
        }

        public string ControlSortExpression
        {
            get
            {
                object sortExpression = ViewState["SortExpression"];
                return sortExpression != null ? (string)sortExpression : "";
            }
            set { ViewState["SortExpression"] = value; }
        }

        public SortDirection ControlSortDirection
        {
            get
            {
                object sortDirection = ViewState["SortDirection"];
                return sortDirection != null ? (SortDirection)sortDirection : SortDirection.Ascending;
            }
            set { ViewState["SortDirection"] = value; }
        }

        /// <summary>
        /// Total number of records to be displayed in the grid; -1 while unset.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int TotalCount
        {
            get
            {
                object totalCount = ViewState["TotalCount"];
                return totalCount != null ? (int)totalCount : -1;
            }
            set { ViewState["TotalCount"] = value; }
        }

        /// <summary>
        /// Page shown now; -1 while unset.
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                object currentIndex = ViewState["CurrentIndex"];
                return currentIndex != null ? (int)currentIndex : -1;
            }
            set { ViewState["CurrentIndex"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Binds one block of rows to the grid and shows the page numbers.
        /// </summary>
        public void Execute(object result, int totalCount, int currentIndex, SortDirection sortDirection, string sortString)
        {
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);
            this.TotalCount = totalCount;
            this.CurrentIndex = currentIndex;
            this.ControlSortDirection = sortDirection;
            this.ControlSortExpression = sortString;
            decimal divResult = decimal.Divide(Convert.ToDecimal(Math.Max(totalCount, 0)), this._BlockSize);
            this.TotalPagesLbl.Text = decimal.Ceiling(divResult).ToString();
            this.CurrentPageLbl.Text = currentIndex.ToString();
            gridView.DataSource = result;
            gridView.DataBind();
            this.NavigatorPnl.Visible = divResult != decimal.Zero;
        }

        /// <summary>
        /// Keeps of the grid's sort expression only the columns the caller allows (the sort goes
        /// into the database query), in the caller's spelling; "" when none is allowed.
        /// </summary>
        public string getSortExpressionsForGrid(string sortExpression, string[] allowedColumns)
        {
            if (string.IsNullOrWhiteSpace(sortExpression) || allowedColumns == null)
            {
                return "";
            }

            List<string> columns = new List<string>();
            foreach (string part in sortExpression.Split(','))
            {
                string column = part.Trim();
                foreach (string allowed in allowedColumns)
                {
                    if (string.Equals(column, allowed, StringComparison.OrdinalIgnoreCase))
                    {
                        columns.Add(allowed);
                        break;
                    }
                }
            }

            return string.Join(",", columns);
        }

        protected void NavigationLink_Click(object sender, CommandEventArgs e)
        {
            int currentPage = int.Parse(this.CurrentPageLbl.Text);
            int totalPages = int.Parse(this.TotalPagesLbl.Text);
            int pageToDisplay = currentPage;
            switch (e.CommandName)
            {
                case "First":
                    pageToDisplay = 1;
                    break;
                case "Last":
                    pageToDisplay = totalPages;
                    break;
                case "Next":
                    pageToDisplay = (currentPage + 1 <= totalPages) ? currentPage + 1 : totalPages;
                    break;
                case "Prev":
                    pageToDisplay = (currentPage - 1 >= 1) ? currentPage - 1 : 1;
                    break;
            }

            if (this.Navigate != null)
            {
                this.Navigate(this, pageToDisplay);
            }
        }
    }
}
