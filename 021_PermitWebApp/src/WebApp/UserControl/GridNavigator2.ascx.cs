/*
 * Pages a GridView that sits beside this control on its parent, pulling one block of rows at a
 * time from callbacks the host page assigns. The host stores search criteria, sort settings and
 * the IsFirstTime flag in the ViewState-backed properties, sets GridName and both delegates, then
 * calls Execute. Execute first runs GetRecordCount, which asks the count delegate for a total and
 * stops when that total is -1 or above a configured maximum. Otherwise it asks the data delegate
 * for the block at _PageIndex, binds it and fills the page labels. The First/Prev/Next/Last links
 * come back through NavigationLink_Click, which rebuilds the page index from the label text,
 * clears IsFirstTime and runs Execute again.
 */
using GenServiceLayer;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace WebApp.UserControl
{
    public partial class GridNavigator2 : System.Web.UI.UserControl
    {
        // Setup a local integer for internal use that defines what a Block is
        int _BlockSize = ODOWSettings.BlockSize;

        // Setup a local integer for internal use that defines what current page the grid is on... intialize to the first page.
        int _PageIndex = 1; //used for grid paging.

        //Property: BlockSize
        [System.ComponentModel.Browsable(true)]
        public int BlockSize 
        {
            // Execute uses this both as the grid's PageSize and as the divisor for the page count,
            // so it must stay above zero or decimal.Divide throws.
            get { return _BlockSize; }
            set { _BlockSize = value; }
        }

        //Grid Name.
        string _GridName = "";

        //Property: GridName
        [System.ComponentModel.Browsable(true)]
        public string GridName
        {
            // Must be the ID of a GridView that Parent.FindControl can reach, because Execute and
            // GetRecordCount look the grid up by this name and cast it.
            get { return _GridName; }
            set { _GridName = value; }
        }

        //Property: ControlSortExpression
        public string ControlSortExpression
        {
            get
            {
                // Reads as "" until the host stores a value; this control only passes it on to the
                // data callback.
                object sortExpression = ViewState["SortExpression"];
                string str = "";
                if (sortExpression != null)
                {
                    str = (string)sortExpression;
                }
                return str;
            }

            set
            {
                // Either branch leaves the value under the same key; every ViewState-backed
                // property in this class uses this pattern, so the value survives postbacks.
                if (ViewState["SortExpression"] != null)
                    ViewState["SortExpression"] = value;
                else
                    ViewState.Add("SortExpression", value);
            }
        }

        //Property: ControlSortDirection
        public SortDirection ControlSortDirection
        {
            get
            {
                object sortDirection = ViewState["SortDirection"];
                // Ascending is returned when no direction has been stored yet.
                SortDirection dir = SortDirection.Ascending;
                if (sortDirection != null)
                {
                    dir = (SortDirection)sortDirection;
                }
                return dir;
            }

            set
            {
                if (ViewState["SortDirection"] != null)
                    ViewState["SortDirection"] = value;
                else
                    ViewState.Add("SortDirection", value);
            }
        }

        //Property Internals
        #region Search Params

        public int Can
        {
            get
            {
                // -1 means "not set" for this and the other numeric criteria, and it is handed to
                // both callbacks unchanged.
                int _can = -1;

                if (ViewState["Can"] != null)
                {
                    // The unboxing cast needs the stored object to be exactly an int; a value of
                    // another numeric type under this key would throw InvalidCastException.
                    _can = (int)ViewState["Can"];
                }

                return _can;
            }
            set
            {
                if (ViewState["Can"] != null)
                    ViewState["Can"] = value;
                else
                    ViewState.Add("Can", value);
            }
        }

        public int AccountNo
        {
            get
            {
                int _id = -1;
                if (ViewState["AccountNo"] != null)
                {
                    _id = (int)ViewState["AccountNo"];
                }

                return _id;
            }

            set
            {
                if (ViewState["AccountNo"] != null)
                    ViewState["AccountNo"] = value;
                else
                    ViewState.Add("AccountNo", value);
            }
        }

        public int Tin
        {
            get
            {
                int _tin = -1;
                if (ViewState["Tin"] != null)
                {
                    _tin = (int)ViewState["Tin"];
                }

                return _tin;
            }
            set
            {
                if (ViewState["Tin"] != null)
                    ViewState["Tin"] = value;
                else
                    ViewState.Add("Tin", value);
            }
        }

        public int UsdotNo
        {
            get
            {
                int _usdotno = -1;
                // The ViewState key is spelled "Usdotno", not the property name; getter and setter
                // must keep the same spelling or a stored value is not found.
                if (ViewState["Usdotno"] != null)
                {
                    _usdotno = (int)ViewState["Usdotno"];
                }

                return _usdotno;
            }
            set
            {
                if (ViewState["Usdotno"] != null)
                    ViewState["Usdotno"] = value;
                else
                    ViewState.Add("Usdotno", value);
            }
        }

        public short SuppNo
        {
            get
            {
                short _suppNo = -1;
                if (ViewState["SuppNo"] != null)
                {
                    // Stored and unboxed as a short, so the value placed under "SuppNo" must be a
                    // short; the -1 default fits that range.
                    _suppNo = (short)ViewState["SuppNo"];
                }

                return _suppNo;
            }
            set
            {
                if (ViewState["SuppNo"] != null)
                    ViewState["SuppNo"] = value;
                else
                    ViewState.Add("SuppNo", value);
            }
        }

        public string BusName
        {
            get
            {
                string _busName = "";
                // Read under the key "Busname", and passed to both callbacks in the accname
                // position.
                if (ViewState["Busname"] != null)
                {
                    _busName = (string)ViewState["Busname"];
                }

                return _busName;
            }
            set
            {
                if (ViewState["Busname"] != null)
                    ViewState["Busname"] = value;
                else
                    ViewState.Add("Busname", value);
            }
        }

        public string ModelYear
        {
            get
            {
                string _ModelYear = "";
                if (ViewState["ModelYear"] != null)
                {
                    _ModelYear = (string)ViewState["ModelYear"];
                }

                return _ModelYear;
            }
            set
            {
                if (ViewState["ModelYear"] != null)
                    ViewState["ModelYear"] = value;
                else
                    ViewState.Add("ModelYear", value);
            }
        }

        public string LicenseNo
        {
            get
            {
                string _licenseNo = "";
                if (ViewState["LicenseNo"] != null)
                {
                    _licenseNo = (string)ViewState["LicenseNo"];
                }

                return _licenseNo;
            }
            set
            {
                if (ViewState["LicenseNo"] != null)
                    ViewState["LicenseNo"] = value;
                else
                    ViewState.Add("LicenseNo", value);
            }
        }

        public string DBA
        {
            get
            {
                string _dba = "";
                if (ViewState["DBA"] != null)
                {
                    _dba = (string)ViewState["DBA"];
                }

                return _dba;
            }
            set
            {
                if (ViewState["DBA"] != null)
                    ViewState["DBA"] = value;
                else
                    ViewState.Add("DBA", value);
            }
        }

        public int InvoiceNo
        {
            get
            {
                int _invoiceNo = -1;
                if (ViewState["InvoiceNo"] != null)
                {
                    _invoiceNo = (int)ViewState["InvoiceNo"];
                }

                return _invoiceNo;
            }
            set
            {
                if (ViewState["InvoiceNo"] != null)
                    ViewState["InvoiceNo"] = value;
                else
                    ViewState.Add("InvoiceNo", value);
            }
        }

        public int TotalCount
        {
            get
            {
                // Unless set, reads as -1; a first-time Execute replaces it with the total the
                // data callback reports, and later pages reuse it to compute the page count.
                int _totalCount = -1;
                if (ViewState["TotalCount"] != null)
                {
                    _totalCount = (int)ViewState["TotalCount"];
                }

                return _totalCount;
            }
            set
            {
                if (ViewState["TotalCount"] != null)
                    ViewState["TotalCount"] = value;
                else
                    ViewState.Add("TotalCount", value);
            }
        }

        public bool IsFirstTime
        {
            get
            {
                // Defaults to false, so unless the host sets it, the data callback gets
                // tempTotalRecords -1 and TotalCount is left as stored.
                bool _isFirstTime = false;
                if (ViewState["IsFirstTime"] != null)
                {
                    _isFirstTime = (bool)ViewState["IsFirstTime"];
                }

                return _isFirstTime;
            }
            set
            {
                if (ViewState["IsFirstTime"] != null)
                    ViewState["IsFirstTime"] = value;
                else
                    ViewState.Add("IsFirstTime", value);
            }
        }

        public string PermitCode
        {
            get
            {
                string _permitCode = "";
                if (ViewState["PermitCode"] != null)
                {
                    _permitCode = (string)ViewState["PermitCode"];
                }

                return _permitCode;
            }
            set
            {
                if (ViewState["PermitCode"] != null)
                    ViewState["PermitCode"] = value;
                else
                    ViewState.Add("PermitCode", value);
            }
        }

        public string PermitYear
        {
            get
            {
                string _permitYear = "";
                if (ViewState["PermitYear"] != null)
                {
                    _permitYear = (string)ViewState["PermitYear"];
                }

                return _permitYear;
            }
            set
            {
                if (ViewState["PermitYear"] != null)
                    ViewState["PermitYear"] = value;
                else
                    ViewState.Add("PermitYear", value);
            }
        }

        public DateTime FromDate
        {
            get
            {
                // DateTime.MinValue is what an unset from or to date reads as.
                DateTime _fromDate = DateTime.MinValue;
                if (ViewState["FromDate"] != null)
                {
                    _fromDate = (DateTime)ViewState["FromDate"];
                }

                return _fromDate;
            }
            set
            {
                if (ViewState["FromDate"] != null)
                    ViewState["FromDate"] = value;
                else
                    ViewState.Add("FromDate", value);
            }
        }

        public DateTime ToDate
        {
            get
            {
                DateTime _toDate = DateTime.MinValue;
                if (ViewState["ToDate"] != null)
                {
                    _toDate = (DateTime)ViewState["ToDate"];
                }

                return _toDate;
            }
            set
            {
                if (ViewState["ToDate"] != null)
                    ViewState["ToDate"] = value;
                else
                    ViewState.Add("ToDate", value);
            }
        }

        public string BondStatus
        {
            get
            {
                string _bondStatus = "";
                if (ViewState["BondStatus"] != null)
                {
                    _bondStatus = (string)ViewState["BondStatus"];
                }

                return _bondStatus;
            }
            set
            {
                if (ViewState["BondStatus"] != null)
                    ViewState["BondStatus"] = value;
                else
                    ViewState.Add("BondStatus", value);
            }
        }

        #endregion

        //delegate pointer to the method
        public delegate DataSet _CallBackMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, int accountno, int invoiceno, string accname, short suppno, string dba, DateTime fromDate, DateTime toDate, string bondStatus,
            out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime);

        /// <summary>
        /// Takes the same criteria as the data callback, without paging or sort, and returns a
        /// match count; GetRecordCount treats -1 as a failed count.
        /// </summary>
        public delegate int _CallBackMethodCountDelegate(int can, int tin, int usdot, int accountno, int invoiceno, string accname, short suppno, string dba,
            DateTime fromDate, DateTime toDate, string bondStatus);

        //internal variable
        private _CallBackMethodDelegate _CallBackMethod;
        private _CallBackMethodCountDelegate _CallBackMethodCount;

        //Property: CallBackMethod
        [System.ComponentModel.Browsable(true)]
        public _CallBackMethodDelegate CallBackMethod
        {
            get { return _CallBackMethod; }
            set { _CallBackMethod = value; }
        }

        //Property: CallBackMethodCount
        [System.ComponentModel.Browsable(true)]
        public _CallBackMethodCountDelegate CallBackMethodCount
        {
            get { return _CallBackMethodCount; }
            set { _CallBackMethodCount = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        //EXECUTE
        public void Execute()
        {
            DataSet myDataSet = null;
            bool TimeOut = false;

            //Paging Stuff
            GridView theGrid = (GridView)Parent.FindControl(_GridName);
            theGrid.PageSize = _BlockSize;

            // The count check runs before any data fetch; when it refuses, both the navigator and
            // the grid are hidden and the data callback is not called.
            if (!GetRecordCount())
            {
                NavigatorPnl.Visible = false;
                theGrid.Visible = false;

                return;
            }

            // On a first-time run the callback starts from 0 and is expected to fill in the total
            // through the ref argument; on later pages it gets -1.
            int tempTotalRecords = IsFirstTime ? 0 : -1;
            if (_CallBackMethod != null)
            {
                // CallBackMethod must be set, since the binding below reads Tables[0] of the
                // returned DataSet; _PageIndex is 1-based, so the callback works out the row
                // offset from it.
                myDataSet = _CallBackMethod(_PageIndex, _BlockSize, ControlSortExpression, ControlSortDirection, Can, Tin, UsdotNo, AccountNo, InvoiceNo, BusName, SuppNo, DBA,
                    FromDate, ToDate, BondStatus, out TimeOut, ref tempTotalRecords, IsFirstTime);
            }


            // Only the first-time total is kept, so later page clicks divide by the same
            // TotalCount without counting again.
            if (IsFirstTime)
                TotalCount = tempTotalRecords;

            if (TimeOut)//If Timed out
            {
                // Marking the validator invalid makes its error message show in the page's
                // validation output while the grid and navigator are hidden.
                CustomValidatorNav.IsValid = false;
                CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                NavigatorPnl.Visible = false;
                theGrid.Visible = false;
            }
            else//if success
            {
                /* Bind the grid for the current page */
                theGrid.DataSource = myDataSet;
                theGrid.DataBind();                

                // Show the navigator only when there are rows

                if (myDataSet.Tables[0].Rows.Count > 0)
                {
                    // With rows, both the grid and the paging links are shown.
                    theGrid.Visible = true;
                    NavigatorPnl.Visible = true;
                }

                if (myDataSet.Tables[0].Rows.Count == 0)
                {
                    // With no rows, the grid stays visible but the paging links are hidden.
                    NavigatorPnl.Visible = false;
                    theGrid.Visible = true;                    
                }

                //Mod for Total Pages
                decimal TotalPages = decimal.Divide(Convert.ToDecimal(TotalCount), _BlockSize);
                // Rounds up so a partial last block counts as a page: TotalCount 45 with BlockSize
                // 20 gives 2.25, shown as 3.
                TotalPagesLbl.Text = Math.Ceiling(TotalPages).ToString();
                // The labels are the only record of the current and total page across postbacks;
                // NavigationLink_Click parses them back.
                CurrentPageLbl.Text = _PageIndex.ToString();
            }
        }//END: Execute()

        /// <summary>
        /// Returns false and sets the validator message when the count callback reports -1 or more
        /// rows than the configured maximum; if no count callback is set, the count stays 0 and the
        /// search is allowed.
        /// </summary>
        public bool GetRecordCount()
        {
            bool isAllowed = true;
            int tempTotalRecords = 0;
            GridView theGrid = (GridView)Parent.FindControl(_GridName);

            if (_CallBackMethodCount != null)
            {
                tempTotalRecords = _CallBackMethodCount(Can, Tin, UsdotNo, AccountNo, InvoiceNo, BusName, SuppNo, DBA,FromDate, ToDate, BondStatus);                
            }

            // The maximum is read from the XML config under ~/XML/ on every call, so a config
            // change takes effect on the next search.
            PermitConfigManager conManager = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
            // Convert.ToInt32 throws if the property is missing or not numeric.
            int maxRecords = Convert.ToInt32(conManager.getProperty("config", PermitConfigPropertiesKeys.InquiryMaxRecords));

            if (tempTotalRecords != -1)
            {
                // Strictly greater: a count equal to the maximum is still allowed, e.g. maxRecords
                // 500 allows 500 rows but not 501.
                if (tempTotalRecords > maxRecords)//If too many records
                {
                    CustomValidatorNav.IsValid = false;
                    CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4119").getMessage();
                    NavigatorPnl.Visible = false;
                    isAllowed = false;
                }
            }
            else if (tempTotalRecords == -1)
            {
                // Uses the same message key as the time-out branch in Execute.
                CustomValidatorNav.IsValid = false;
                CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                NavigatorPnl.Visible = false;
                isAllowed = false;
            }

            return isAllowed;
        }

        #region "Paging"
        /// <summary>
        /// _PageIndex is an instance field reset to 1 on every request, so the target page is
        /// rebuilt here from the label text before Execute runs.
        /// </summary>
        protected void NavigationLink_Click(object sender, CommandEventArgs e)
        {

            /* Get current page number from label control */
            int CurrentPageNumber = int.Parse(CurrentPageLbl.Text);
            // Both labels must already hold numbers from an earlier Execute, otherwise int.Parse
            // throws FormatException.
            int TotalPageNumber = int.Parse(TotalPagesLbl.Text);

            /* Handle cases based on e.commandName */
            switch (e.CommandName)
            {
                case "First": //First Page

                    _PageIndex = 1;

                    break;

                case "Last": //Last Page

                    // Jumps to the page count last shown in TotalPagesLbl.
                    _PageIndex = TotalPageNumber;

                    break;

                case "Next": //Next Page

                    CurrentPageNumber += 1;
                    // Clamped to the last page: on page 3 of 3, Next gives 4, which becomes 3.
                    _PageIndex = (CurrentPageNumber <= TotalPageNumber) ? CurrentPageNumber : TotalPageNumber;

                    break;

                case "Prev": //previous page

                    CurrentPageNumber -= 1;
                   // Clamped to the first page: on page 1, Prev gives 0, which becomes 1.
                   _PageIndex = (CurrentPageNumber >= 1) ? CurrentPageNumber : 1;

                    break;
            }

            // Execute the method with the new values
            IsFirstTime = false;
            // IsFirstTime is cleared first, so Execute passes -1 as the running total and keeps
            // the stored TotalCount.
            Execute();
        }
        #endregion
    }
}
