namespace Utility.Core.Models
{
    /// <summary>
    /// Legacy DataTables paging request. iDisplayStart is a zero-based offset, so start 20 with
    /// length 10 is the third page.
    /// </summary>
    public class JQueryDataTableParamModel
    {
        #region Properties

        /// <summary>
        /// Request sequence number sent by DataTable,
        /// same value must be returned in response
        /// </summary>
        public string sEcho { get; set; }

        /// <summary>
        /// Text used for filtering
        /// </summary>
        public string sSearch { get; set; }

        /// <summary>
        /// Number of records that should be shown in table
        /// </summary>
        public int iDisplayLength { get; set; }

        /// <summary>
        /// First record that should be shown(used for paging)
        /// </summary>
        public int iDisplayStart { get; set; }

        /// <summary>
        /// Number of columns in table
        /// </summary>
        public int iColumns { get; set; }

        /// <summary>
        /// Number of columns that are used in sorting
        /// </summary>
        public int iSortingCols { get; set; }

        /// <summary>
        /// Comma separated list of column names
        /// </summary>
        public string sColumns { get; set; }

        /// <summary>
        /// Sort direction for the first sort column, "asc" or "desc", paired with iSortCol_0.
        /// </summary>
        public string sSortDir_0 { get; set; }

        /// <summary>
        /// Index of column used to sort
        /// </summary>
        public int iSortCol_0 { get; set; }

        #endregion
    }
}
