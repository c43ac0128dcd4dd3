using System.Collections.Generic;

namespace Utility.Core.Models
{
    /// <summary>
    /// DataTables answer to a JQueryDataTableParamModel request that also tells the grid which page
    /// it shows: sEcho comes back unchanged, aaData holds the rows, currentPage the page the server
    /// settled on, and isServerSide tells the grid to page on the server.
    /// </summary>
    public class JQueryDataTableParamResponse<T>
    {
        public JQueryDataTableParamResponse(string sEcho, int iTotalRecords, int iTotalDisplayRecords, IEnumerable<T> aaData, int currentPage, bool isServerSide)
        {
            this.sEcho = sEcho;
            this.iTotalRecords = iTotalRecords;
            this.iTotalDisplayRecords = iTotalDisplayRecords;
            this.aaData = aaData;
            this.currentPage = currentPage;
            this.isServerSide = isServerSide;
        }

        public string sEcho { get; set; }
        public int iTotalRecords { get; set; }
        public int iTotalDisplayRecords { get; set; }
        public IEnumerable<T> aaData { get; set; }
        public int currentPage { get; set; }
        public bool isServerSide { get; set; }
    }
}
