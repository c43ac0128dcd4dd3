using System.Collections.Generic;

namespace Utility.Core.Models
{
    /// <summary>
    /// DataTables answer to a JQueryDataTableParamModel request whose rows are arrays of T: sEcho
    /// comes back unchanged, aaData holds the rows, and isClientSideDataTableEnabled tells the grid
    /// whether it pages on the server (the total exceeds CLIENT_SIDE_MAX_RECORDS). The tax
    /// installment agreement grid also sends its authorization effective date and number of days.
    /// </summary>
    public class JQueryDataTableResultModel<T>
    {
        public JQueryDataTableResultModel(string sEcho, int iTotalRecords, int iTotalDisplayRecords, IEnumerable<T[]> aaData, bool isClientSideDataTableEnabled)
        {
            this.sEcho = sEcho;
            this.iTotalRecords = iTotalRecords;
            this.iTotalDisplayRecords = iTotalDisplayRecords;
            this.aaData = aaData;
            this.isClientSideDataTableEnabled = isClientSideDataTableEnabled;
        }

        public JQueryDataTableResultModel(string sEcho, int iTotalRecords, int iTotalDisplayRecords, IEnumerable<T[]> aaData, bool isClientSideDataTableEnabled, string taAuthEffDate, string noOfDays)
            : this(sEcho, iTotalRecords, iTotalDisplayRecords, aaData, isClientSideDataTableEnabled)
        {
            this.taAuthEffDate = taAuthEffDate;
            this.noOfDays = noOfDays;
        }

        public string sEcho { get; set; }
        public int iTotalRecords { get; set; }
        public int iTotalDisplayRecords { get; set; }
        public IEnumerable<T[]> aaData { get; set; }
        public bool isClientSideDataTableEnabled { get; set; }
        public string taAuthEffDate { get; set; }
        public string noOfDays { get; set; }
    }
}
