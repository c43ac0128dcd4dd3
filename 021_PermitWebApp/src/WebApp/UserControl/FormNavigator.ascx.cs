/*
 * Pages a FormView on the parent control through records fetched by two delegates the host
 * supplies: one returns a record count and the other returns one page of rows as a DataSet.
 * Execute first calls GetRecordCount, which ends the search with a validator message when the
 * count is -1 or above a configured limit. It then passes the page index, block size, sort
 * settings and filter values to the data delegate, binds the result and fills the page labels.
 * Filters, sort settings, total count and first-time flag live in ViewState, while page index and
 * block size are plain fields; NavigationLink_Click picks a new page and calls Execute again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace WebApp.UserControl
{
    public partial class FormNavigator : System.Web.UI.UserControl
    {

        #region ControlProperties

        /// <summary>
        /// Rows per page, passed to the data delegate and used as the divisor for the page total.
        /// It is a plain field rather than ViewState, so the host has to set it on every request.
        /// </summary>
        private int _BlockSize = 1;
        /// <summary>
        /// One-based page index sent to the data delegate. It is not persisted, so it starts at 1
        /// on each request unless NavigationLink_Click sets it from the page labels before calling
        /// Execute.
        /// </summary>
        private int _PageIndex = 1;        
        /// <summary>
        /// ID that Execute and GetRecordCount pass to Parent.FindControl, and whose result they
        /// cast to FormView. The lookup therefore runs in the parent's naming container, not in
        /// this control.
        /// </summary>
        private string _FormName = "";

        
        /// <summary>
        /// Settable from markup or the designer because it is marked Browsable.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int BlockSize
        {
            get
            {
                return _BlockSize;
            }
            set
            {
                _BlockSize = value;
            }
        }


        /// <summary>
        /// Must hold the ID of a FormView under the same parent as this control.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string FormName
        {
            get
            {
                return _FormName;
            }
            set
            {
                _FormName = value;
            }
        }


        /// <summary>
        /// Each property from here on follows one pattern. The getter reads a ViewState key and
        /// falls back to a default when the key is absent, and the setter overwrites or adds the
        /// key. Values therefore survive postbacks once set, and the key strings must stay as
        /// written so state saved on an earlier request is still found.
        /// </summary>
        public string ControlSortExpression
        {
            get
            {
                object o = ViewState["SortExpression"];
                string sRtn = "";
                if ((o != null))
                {
                    sRtn = (string)o;
                }
                
                return sRtn;
            }
            set
            {
                if ((ViewState["SortExpression"] != null))
                {
                    ViewState["SortExpression"] = value;
                }
                else
                {
                    ViewState.Add("SortExpression", value);
                }
            }
        }

        /// <summary>
        /// Falls back to Ascending until a direction is stored. Together with ControlSortExpression
        /// it is forwarded unchanged to the data delegate.
        /// </summary>
        public System.Web.UI.WebControls.SortDirection ControlSortDirection
        {
            get
            {
                object o = ViewState["SortDirection"];
                System.Web.UI.WebControls.SortDirection sRtn = System.Web.UI.WebControls.SortDirection.Ascending;
                if ((o != null))
                {
                    sRtn =(System.Web.UI.WebControls.SortDirection)o;
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["SortDirection"] != null))
                {
                    ViewState["SortDirection"] = value;
                }
                else
                {
                    ViewState.Add("SortDirection", value);
                }
            }
        }


        /// <summary>
        /// Integer filter values, such as this one, read as -1 until set. Both delegates receive
        /// that -1 as the filter value.
        /// </summary>
        public int Can
        {
            get
            {
                int sRtn = -1;
                if ((ViewState["Can"] != null))
                {
                    sRtn = (int)ViewState["Can"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["Can"] != null))
                {
                    ViewState["Can"] = value;
                }
                else
                {
                    ViewState.Add("Can", value);
                }
            }
        }


        /// <summary>
        /// Passed as the last filter argument to both the count and the data delegates.
        /// </summary>
        public int InvoiceNo
        {
            get
            {
                int sRtn = -1;
                if ((ViewState["InvoiceNo"] != null))
                {
                    sRtn = (int)ViewState["InvoiceNo"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["InvoiceNo"] != null))
                {
                    ViewState["InvoiceNo"] = value;
                }
                else
                {
                    ViewState.Add("InvoiceNo", value);
                }
            }
        }

        /// <summary>
        /// Defaults to -1 like the other integer filters.
        /// </summary>
        public int Tin
        {
            get
            {
                int sRtn = -1;
                if ((ViewState["Tin"] != null))
                {
                    sRtn = (int)ViewState["Tin"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["Tin"] != null))
                {
                    ViewState["Tin"] = value;
                }
                else
                {
                    ViewState.Add("Tin", value);
                }
            }
        }

        /// <summary>
        /// The ViewState key is spelled "Usdotno", which differs in case from the property name.
        /// </summary>
        public int UsdotNo
        {
            get
            {
                int sRtn = -1;
                if ((ViewState["Usdotno"] != null))
                {
                    sRtn = (int)ViewState["Usdotno"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["Usdotno"] != null))
                {
                    ViewState["Usdotno"] = value;
                }
                else
                {
                    ViewState.Add("Usdotno", value);
                }
            }
        }

        /// <summary>
        /// Stored and read as a short. The unboxing cast in the getter only succeeds because the
        /// setter also boxes a short.
        /// </summary>
        public short SuppNo
        {
            get
            {
                short sRtn = -1;
                if ((ViewState["SuppNo"] != null))
                { 
                    sRtn = (short)ViewState["SuppNo"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["SuppNo"] != null))
                {
                    ViewState["SuppNo"] = value;
                }
                else
                {
                    ViewState.Add("SuppNo", value);
                }
            }
        }

        /// <summary>
        /// String filters, such as this one, read as an empty string until set. The key is spelled
        /// "Busname".
        /// </summary>
        public string BusName
        {
            get
            {
                string sRtn = "";
                if ((ViewState["Busname"] != null))
                {
                    sRtn = (string)ViewState["Busname"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["Busname"] != null))
                {
                    ViewState["Busname"] = value;
                }
                else
                {
                    ViewState.Add("Busname", value);
                }
            }
        }
        
        /// <summary>
        /// Stored in ViewState but never passed to either delegate by the code here.
        /// </summary>
        public string ModelYear
        {
            get
            {
                string sRtn = "";
                if ((ViewState["ModelYear"] != null))
                {
                    sRtn = (string)ViewState["ModelYear"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["ModelYear"] != null))
                {
                    ViewState["ModelYear"] = value;
                }
                else
                {
                    ViewState.Add("ModelYear", value);
                }
            }
        }

        /// <summary>
        /// Like ModelYear, this value is kept in ViewState but is not among the delegate arguments.
        /// </summary>
        public string LicenseNo
        {
            get
            {
                string sRtn = "";
                if ((ViewState["LicenseNo"] != null))
                {
                    sRtn = (string)ViewState["LicenseNo"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["LicenseNo"] != null))
                {
                    ViewState["LicenseNo"] = value;
                }
                else
                {
                    ViewState.Add("LicenseNo", value);
                }
            }
        }

        /// <summary>
        /// Forwarded to both delegates between SuppNo and VinId.
        /// </summary>
        public string DBA
        {
            get
            {
                string sRtn = "";
                if ((ViewState["DBA"] != null))
                {
                    sRtn = (string)ViewState["DBA"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["DBA"] != null))
                {
                    ViewState["DBA"] = value;
                }
                else
                {
                    ViewState.Add("DBA", value);
                }
            }
        }

        /// <summary>
        /// Empty string by default and forwarded to both delegates.
        /// </summary>
        public string VinId
        {
            get
            {
                string sRtn = "";
                if ((ViewState["VinId"] != null))
                {
                    sRtn = (string)ViewState["VinId"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["VinId"] != null))
                {
                    ViewState["VinId"] = value;
                }
                else
                {
                    ViewState.Add("VinId", value);
                }
            }
        }

        /// <summary>
        /// Forwarded to both delegates after VinId.
        /// </summary>
        public string PlateNo
        {
            get
            {
                string sRtn = "";
                if ((ViewState["PlateNo"] != null))
                {
                    sRtn = (string)ViewState["PlateNo"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["PlateNo"] != null))
                {
                    ViewState["PlateNo"] = value;
                }
                else
                {
                    ViewState.Add("PlateNo", value);
                }
            }
        }


        /// <summary>
        /// Forwarded to both delegates after PlateNo.
        /// </summary>
        public string TitleNo
        {
            get
            {
                string sRtn = "";
                if ((ViewState["TitleNo"] != null))
                {
                    sRtn = (string)ViewState["TitleNo"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["TitleNo"] != null))
                {
                    ViewState["TitleNo"] = value;
                }
                else
                {
                    ViewState.Add("TitleNo", value);
                }
            }
        }


        /// <summary>
        /// Forwarded to both delegates as the last string filter.
        /// </summary>
        public string VehStatus
        {
            get
            {
                string sRtn = "";
                if ((ViewState["VehStatus"] != null))
                {
                    sRtn = (string)ViewState["VehStatus"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["VehStatus"] != null))
                {
                    ViewState["VehStatus"] = value;
                }
                else
                {
                    ViewState.Add("VehStatus", value);
                }
            }
        }

        /// <summary>
        /// Holds the row total that the data delegate reported on a first-time call. Execute
        /// divides it by BlockSize for the page label, and it reads as -1 until Execute has stored
        /// one.
        /// </summary>
        public int TotalCount
        {
            get
            {
                int sRtn = -1;
                if ((ViewState["TotalCount"] != null))
                {
                    sRtn = (int)ViewState["TotalCount"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["TotalCount"] != null))
                {
                    ViewState["TotalCount"] = value;
                }
                else
                {
                    ViewState.Add("TotalCount", value);
                }
            }
        }

        /// <summary>
        /// Decides whether the data delegate is asked for a total. When true, Execute passes 0 by
        /// ref and stores the returned count in TotalCount; when false, it passes -1 and keeps the
        /// stored total. It reads false until set, and NavigationLink_Click sets it to false.
        /// </summary>
        public bool IsFirstTime
        {
            get
            {
                bool sRtn = false;
                if ((ViewState["IsFirstTime"] != null))
                {
                    sRtn = (bool)ViewState["IsFirstTime"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["IsFirstTime"] != null))
                {
                    ViewState["IsFirstTime"] = value;
                }
                else
                {
                    ViewState.Add("IsFirstTime", value);
                }
            }
        }

        /// <summary>
        /// Kept in ViewState but not passed to either delegate here.
        /// </summary>
        public int PermitNo
        {
            get
            {
                int sRtn = -1;
                if ((ViewState["PermitNo"] != null))
                {
                    sRtn = (int)ViewState["PermitNo"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["PermitNo"] != null))
                {
                    ViewState["PermitNo"] = value;
                }
                else
                {
                    ViewState.Add("PermitNo", value);
                }
            }
        }

        /// <summary>
        /// Kept in ViewState alongside PermitNo and PermitYear; neither delegate receives it here.
        /// </summary>
        public string PermitCode
        {
            get
            {
                string sRtn = "";
                if ((ViewState["PermitCode"] != null))
                {
                    sRtn = (string)ViewState["PermitCode"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["PermitCode"] != null))
                {
                    ViewState["PermitCode"] = value;
                }
                else
                {
                    ViewState.Add("PermitCode", value);
                }
            }
        }

        /// <summary>
        /// Stored as a string, like ModelYear, with an empty-string default.
        /// </summary>
        public string PermitYear
        {
            get
            {
                string sRtn = "";
                if ((ViewState["PermitYear"] != null))
                {
                    sRtn = (string)ViewState["PermitYear"];
                }

                return sRtn;
            }
            set
            {
                if ((ViewState["PermitYear"] != null))
                {
                    ViewState["PermitYear"] = value;
                }
                else
                {
                    ViewState.Add("PermitYear", value);
                }
            }
        }



        /// <summary>
        /// Delegates assigned by the host; neither is persisted, so they must be wired up again on
        /// every request before Execute runs. Execute calls them in a fixed order: count first,
        /// then data.
        /// </summary>
        private _CallBackMethodDelegate _CallBackMethod;
        private _CallBackMethodCountDelegate _CallBackMethodCount;

        /// <summary>
        /// Data source for Execute. It receives the one-based page index, the block size, the sort
        /// settings and the filters. It reports a time-out through its out flag and, on first-time
        /// calls, the row total through its ref argument.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackMethodDelegate CallBackMethod
        {
            get
            {
                return _CallBackMethod;
            }
            set
            {
                _CallBackMethod = value;
            }
        }

        /// <summary>
        /// Count source for GetRecordCount. A result of -1 is treated as a failure, and when no
        /// delegate is assigned the count stays 0.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackMethodCountDelegate CallBackMethodCount
        {
            get
            {
                return _CallBackMethodCount;
            }
            set
            {
                _CallBackMethodCount = value;
            }
        }
        #endregion

        /// <summary>
        /// Nothing is bound on load; rows appear only when the host calls Execute or a navigation
        /// link posts back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ends early, with the form view and navigator hidden, when the count check fails.
        /// Otherwise it fetches the current page, stores the total on first-time calls, stops on a
        /// time-out and then binds and labels. Example: TotalCount 23 with BlockSize 10 gives 2.3,
        /// which is shown as 3 pages.
        /// </summary>
        public void Execute()
        {
            DataSet ds = null;
            FormView formview = (FormView)(Parent.FindControl(_FormName));
            // The count check runs before any page is fetched, so an over-limit or failed count
            // never reaches the data delegate.
            if (!(GetRecordCount()))
            {
                NavigatorPnl.Visible = false;
                formview.Visible = false;
                return;
            }
            bool isTimeOut = false;
            // The seed value tells the data delegate whether a total is wanted: 0 on a first-time
            // call, -1 otherwise.
            int recCnt = IsFirstTime ? 0 : -1;
            if (_CallBackMethod != null)
            {
                ds = _CallBackMethod(_PageIndex, _BlockSize, ControlSortExpression, ControlSortDirection, Can, Tin, UsdotNo, 
                    BusName,SuppNo, DBA, VinId, PlateNo, TitleNo, VehStatus,InvoiceNo , out isTimeOut, ref recCnt, IsFirstTime);
            }
            // Only a first-time call replaces the stored total. Later page moves keep the count
            // from the original search.
            if (IsFirstTime)
                TotalCount = recCnt;

            // A time-out shows the same GEN4128 message that GetRecordCount uses for a -1 count,
            // and it hides both controls before anything is bound.
            if (isTimeOut)
            {
                CustomValidatorNav.IsValid = false;
                CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                NavigatorPnl.Visible = false;
                formview.Visible = false;
                return;
            }
            
            formview.DataSource = ds;
            formview.DataBind();
            
            if (ds.Tables[0].Rows.Count > 0)
            {
                formview.Visible = true;
                NavigatorPnl.Visible = true;
            }


            // With no rows the navigator is hidden but the form view stays visible, so it renders
            // whatever it shows for an empty source.
            if (ds.Tables[0].Rows.Count == 0){
                NavigatorPnl.Visible = false;
                formview.Visible = true;
            }

            // Decimal division followed by Ceiling rounds a partial last page up, for example 20
            // rows at 10 per page gives 2 and 21 rows gives 3.
            decimal totalPages = System.Decimal.Divide(System.Convert.ToDecimal(TotalCount), _BlockSize);
            TotalPagesLbl.Text = System.Decimal.Ceiling(totalPages).ToString();
            CurrentPageLbl.Text = _PageIndex.ToString();
        }

        /// <summary>
        /// Returns false and shows a validator message when the count delegate returns -1 or a
        /// count above the configured limit. A count equal to the limit passes. Because a missing
        /// delegate leaves the count at 0, the check passes in that case.
        /// </summary>
        public bool GetRecordCount()
        {

            bool flag = true;
            int cnt = 0;
            FormView formview = (FormView)(Parent.FindControl(_FormName));
            if (_CallBackMethodCount != null)
            {
                cnt = this._CallBackMethodCount(Can, Tin, UsdotNo, BusName, SuppNo, DBA, VinId, PlateNo, TitleNo, VehStatus,InvoiceNo);
            }

            // The limit is read from the configuration file under ~/XML/ on every call and
            // converted to an int.
            int maxSize = System.Convert.ToInt32(new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME).getProperty("config", PermitConfigPropertiesKeys.InquiryMaxRecords));
            if (cnt != -1)
            {
                // Only a count strictly above the limit is rejected; for example, with a limit of
                // 500, a count of 500 passes and 501 fails with the GEN4119 message.
                if (cnt > maxSize)
                {

                    CustomValidatorNav.IsValid = false;
                    CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4119").getMessage();
                    NavigatorPnl.Visible = false;
                    flag = false;
                }
            }
            else if (cnt == -1)
            {
                CustomValidatorNav.IsValid = false;
                CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                NavigatorPnl.Visible = false;
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Rebuilds the position from the label texts, which carry the previous render's page
        /// numbers across the postback. It clamps Next and Prev to the range 1 to TotalPages, for
        /// example Next on page 3 of 3 stays on 3 and Prev on page 1 stays on 1. An unmatched
        /// command name leaves the index at 1.
        /// </summary>
        protected void NavigationLink_Click(object sender, CommandEventArgs e)
        {            
            int CurrentPage = int.Parse(CurrentPageLbl.Text);
            int TotalPages = int.Parse(TotalPagesLbl.Text);
            switch (e.CommandName)
            {
                case "First":                    
                    _PageIndex = 1;
                    break;
                case "Last":                     
                    _PageIndex = TotalPages;
                    break;
                case "Next":
                    CurrentPage = CurrentPage + 1;
                    _PageIndex = CurrentPage <= TotalPages ? CurrentPage : TotalPages;
                    break;
                case "Prev":
                    CurrentPage = CurrentPage - 1;
                    _PageIndex = CurrentPage >= 1 ? CurrentPage : 1;
                    break;
            }
            // Clearing the flag makes Execute reuse the stored TotalCount instead of asking the
            // data delegate for a new total.
            IsFirstTime = false;
            Execute();                    
        }
        // Holds function to Get data
        public delegate DataSet _CallBackMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can,int tin, int usdot,string accname, short suppno,string dba,string Vinid,
            string platenbr, string titlenbr,string vehstatus,int invoiceno, out Boolean isTimeOut, ref int TotalRecordCount, bool isFirstTime);

        // Holds function to Get data
        public delegate int _CallBackMethodCountDelegate(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid,
            string platenbr, string titlenbr, string vehstatus,int invoiceno);

    }

}
