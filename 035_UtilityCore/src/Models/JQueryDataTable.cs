namespace Utility.Core.Models
{
    /// <summary>
    /// Legacy DataTables answer to a JQueryDataTableParamModel request: sEcho comes back unchanged,
    /// aaData holds the rows and isServerSide tells the grid to page on the server (the total
    /// exceeds CLIENT_SIDE_MAX_RECORDS).
    /// </summary>
    public class JQueryDataTable<TEcho, TTotal, TDisplayTotal, TData, TServerSide>
    {
        public JQueryDataTable(TEcho sEcho, TTotal iTotalRecords, TDisplayTotal iTotalDisplayRecords, TData aaData, TServerSide isServerSide)
        {
            this.sEcho = sEcho;
            this.iTotalRecords = iTotalRecords;
            this.iTotalDisplayRecords = iTotalDisplayRecords;
            this.aaData = aaData;
            this.isServerSide = isServerSide;
        }

        public TEcho sEcho { get; set; }
        public TTotal iTotalRecords { get; set; }
        public TDisplayTotal iTotalDisplayRecords { get; set; }
        public TData aaData { get; set; }
        public TServerSide isServerSide { get; set; }
    }

    /// <summary>
    /// The same answer with a link (a protected URL the page opens for the result).
    /// </summary>
    public class JQueryDataTable<TEcho, TTotal, TDisplayTotal, TData, TServerSide, TLink> : JQueryDataTable<TEcho, TTotal, TDisplayTotal, TData, TServerSide>
    {
        public JQueryDataTable(TEcho sEcho, TTotal iTotalRecords, TDisplayTotal iTotalDisplayRecords, TData aaData, TServerSide isServerSide, TLink link)
            : base(sEcho, iTotalRecords, iTotalDisplayRecords, aaData, isServerSide)
        {
            this.link = link;
        }

        public TLink link { get; set; }
    }
}
