namespace WebApp.UserControl
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using GenUtil.Util;
    using GenUtil.Util.OO;

    /// <summary>
    /// Paging control to go navigates across the pages in the grid
    /// </summary>
    public class GridNavigator : System.Web.UI.UserControl
    {
        /// <summary>
        /// Delegate to navigate to pages in the Grid
        /// </summary>
        /// <param name="sender"> UC sender. </param>
        /// <param name="navigateTo"> first, prev, next, last </param>
        public delegate void NavigateDelegate(GridNavigator sender, int navigateTo);

        /// <summary>
        /// Represents the navigate event for grid view
        /// </summary>
        public event NavigateDelegate Navigate;

        /// <summary>
        /// This is filled by the count method and then read by the matching Execute, so the count
        /// method has to run first in the same request. It is not kept between requests.
        /// </summary>
        private int recordCount;

        protected Panel NavigatorPnl;
        protected LinkButton FirstPage;
        protected LinkButton PreviousPage;
        protected LinkButton NextPage;
        protected LinkButton LastPage;
        protected Label Label1;
        protected Label CurrentPageLbl;
        protected Label Label2;
        protected Label TotalPagesLbl;
        protected CustomValidator CustomValidatorNav;
        protected HiddenField ThemeForWidgetHf;

        #region Properties
        /// <summary>
        /// The default comes from application settings when the control is created. Any page count
        /// calculation divides by this, so it has to stay positive.
        /// </summary>
        private int _BlockSize = ODOWSettings.BlockSize;

        /// <summary>
        /// Represents the block size to be displayed in a page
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
                this._BlockSize = value;
            }
        }

        /// <summary>
        /// The page index starts at 1 and nothing in this class changes it, so every data callback
        /// here asks for page 1.
        /// </summary>
        private int _PageIndex = 1;

        private string _GridName = "";

        /// <summary>
        /// Grid Name
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string GridName
        {
            get
            {
                return this._GridName;
            }

            set
            {
                this._GridName = value;
            }
        }

        /// <summary>
        /// Stores the sorting string
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string ControlSortExpression
        {
            get
            {
                // A missing entry reads as an empty sort expression.
                object o = this.ViewState["SortExpression"];
                string s = "";
                if (o != null)
                {
                    s = (string)o;
                }

                return s;
            }

            set
            {
                // Indexing an absent key in a StateBag just adds it, so both branches store the
                // value the same way. The same pattern repeats in every setter below.
                if (this.ViewState["SortExpression"] != null)
                {
                    this.ViewState["SortExpression"] = value;
                }
                else
                {
                    this.ViewState.Add("SortExpression", value);
                }
            }
        }

        /// <summary>
        /// Stores the sorting direction
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public SortDirection ControlSortDirection
        {
            get
            {
                object o = this.ViewState["SortDirection"];
                SortDirection sd = SortDirection.Ascending;
                if (o != null)
                {
                    sd = (SortDirection)o;
                }

                return sd;
            }

            set
            {
                if (this.ViewState["SortDirection"] != null)
                {
                    this.ViewState["SortDirection"] = value;
                }
                else
                {
                    this.ViewState.Add("SortDirection", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the CAN
        /// </summary>
        public int Can
        {
            get
            {
                // A missing entry reads as -1. The numeric filters below also use -1 as their "not
                // set" value, and callbacks receive it as-is.
                int i = -1;
                if (this.ViewState["Can"] != null)
                {
                    i = (int)this.ViewState["Can"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["Can"] != null)
                {
                    this.ViewState["Can"] = value;
                }
                else
                {
                    this.ViewState.Add("Can", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the permitmm
        /// </summary>
        public short PermitMm
        {
            get
            {
                int i = -1;
                if (this.ViewState["PermitMm"] != null)
                {
                    // The boxed value has to be a short. Unboxing an int stored under this key
                    // would throw InvalidCastException.
                    i = (short)this.ViewState["PermitMm"];
                }

                // The getter casts -1 back to short, so an unset permit mode reads as -1.
                return (short)i;
            }

            set
            {
                if (this.ViewState["PermitMm"] != null)
                {
                    this.ViewState["PermitMm"] = value;
                }
                else
                {
                    this.ViewState.Add("PermitMm", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the invoiceno
        /// </summary>
        public int InvoiceNo
        {
            get
            {
                int i = -1;
                if (this.ViewState["InvoiceNo"] != null)
                {
                    i = (int)this.ViewState["InvoiceNo"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["InvoiceNo"] != null)
                {
                    this.ViewState["InvoiceNo"] = value;
                }
                else
                {
                    this.ViewState.Add("InvoiceNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the TIN
        /// </summary>
        public int Tin
        {
            get
            {
                int i = -1;
                if (this.ViewState["Tin"] != null)
                {
                    i = (int)this.ViewState["Tin"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["Tin"] != null)
                {
                    this.ViewState["Tin"] = value;
                }
                else
                {
                    this.ViewState.Add("Tin", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the SuppNo
        /// </summary>
        public short SuppNo
        {
            get
            {
                short s = -1;
                if (this.ViewState["SuppNo"] != null)
                {
                    s = (short)this.ViewState["SuppNo"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["SuppNo"] != null)
                {
                    this.ViewState["SuppNo"] = value;
                }
                else
                {
                    this.ViewState.Add("SuppNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the bus name
        /// </summary>
        public string BusName
        {
            get
            {
                string s = "";
                if (this.ViewState["Busname"] != null)
                {
                    s = (string)this.ViewState["Busname"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["Busname"] != null)
                {
                    this.ViewState["Busname"] = value;
                }
                else
                {
                    this.ViewState.Add("Busname", value);
                }
            }
        }


        /// <summary>
        /// Keeps track of the model year
        /// </summary>
        public string ModelYear
        {
            get
            {
                string s = "";
                if (this.ViewState["ModelYear"] != null)
                {
                    s = (string)this.ViewState["ModelYear"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["ModelYear"] != null)
                {
                    this.ViewState["ModelYear"] = value;
                }
                else
                {
                    this.ViewState.Add("ModelYear", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the license number
        /// </summary>
        public string LicenseNo
        {
            get
            {
                string s = "";
                if (this.ViewState["LicenseNo"] != null)
                {
                    s = (string)this.ViewState["LicenseNo"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["LicenseNo"] != null)
                {
                    this.ViewState["LicenseNo"] = value;
                }
                else
                {
                    this.ViewState.Add("LicenseNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the DBA
        /// </summary>
        public string DBA
        {
            get
            {
                string s = "";
                if (this.ViewState["DBA"] != null)
                {
                    s = (string)this.ViewState["DBA"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["DBA"] != null)
                {
                    this.ViewState["DBA"] = value;
                }
                else
                {
                    this.ViewState.Add("DBA", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the VinId
        /// </summary>
        public string VinId
        {
            get
            {
                string s = "";
                if (this.ViewState["VinId"] != null)
                {
                    s = (string)this.ViewState["VinId"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["VinId"] != null)
                {
                    this.ViewState["VinId"] = value;
                }
                else
                {
                    this.ViewState.Add("VinId", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the PlateNo
        /// </summary>
        public string PlateNo
        {
            get
            {
                string s = "";
                if (this.ViewState["PlateNo"] != null)
                {
                    s = (string)this.ViewState["PlateNo"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["PlateNo"] != null)
                {
                    this.ViewState["PlateNo"] = value;
                }
                else
                {
                    this.ViewState.Add("PlateNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the UnitNo
        /// </summary>
        public string UnitNo
        {
            get
            {
                string s = "";
                if (this.ViewState["UnitNo"] != null)
                {
                    s = (string)this.ViewState["UnitNo"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["UnitNo"] != null)
                {
                    this.ViewState["UnitNo"] = value;
                }
                else
                {
                    this.ViewState.Add("UnitNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Vehicle Status
        /// </summary>
        public string VehStatus
        {
            get
            {
                string s = "";
                if (this.ViewState["VehStatus"] != null)
                {
                    s = (string)this.ViewState["VehStatus"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["VehStatus"] != null)
                {
                    this.ViewState["VehStatus"] = value;
                }
                else
                {
                    this.ViewState.Add("VehStatus", value);
                }
            }
        }

        /// <summary>
        /// Total number of records to be displayed in the grid
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int TotalCount
        {
            get
            {
                // An unset total reads as -1, which would show negative page counts if Execute
                // runs before any total is stored.
                int i = -1;
                if (this.ViewState["TotalCount"] != null)
                {
                    i = (int)this.ViewState["TotalCount"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["TotalCount"] != null)
                {
                    this.ViewState["TotalCount"] = value;
                }
                else
                {
                    this.ViewState.Add("TotalCount", value);
                }
            }
        }

        /// <summary>
        /// True if the record count is to be retrevied from the session
        /// </summary>
        public bool IsFirstTime
        {
            get
            {
                // Unset reads as false, so callers that want the data callback to supply the total
                // must set this to true first.
                bool b = false;
                if (this.ViewState["IsFirstTime"] != null)
                {
                    b = (bool)this.ViewState["IsFirstTime"];
                }

                return b;
            }

            set
            {
                if (this.ViewState["IsFirstTime"] != null)
                {
                    this.ViewState["IsFirstTime"] = value;
                }
                else
                {
                    this.ViewState.Add("IsFirstTime", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the permitno
        /// </summary>
        public int PermitNo
        {
            get
            {
                int i = -1;
                if (this.ViewState["PermitNo"] != null)
                {
                    i = (int)this.ViewState["PermitNo"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["PermitNo"] != null)
                {
                    this.ViewState["PermitNo"] = value;
                }
                else
                {
                    this.ViewState.Add("PermitNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the permitcode
        /// </summary>
        public string PermitCode
        {
            get
            {
                string s = "";
                if (this.ViewState["PermitCode"] != null)
                {
                    s = (string)this.ViewState["PermitCode"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["PermitCode"] != null)
                {
                    this.ViewState["PermitCode"] = value;
                }
                else
                {
                    this.ViewState.Add("PermitCode", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the permityear
        /// </summary>
        public string PermitYear
        {
            get
            {
                string s = "";
                if (this.ViewState["PermitYear"] != null)
                {
                    s = (string)this.ViewState["PermitYear"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["PermitYear"] != null)
                {
                    this.ViewState["PermitYear"] = value;
                }
                else
                {
                    this.ViewState.Add("PermitYear", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the AccountNO
        /// </summary>
        public int AccountNo
        {
            get
            {
                int i = -1;
                if (this.ViewState["AccountNo"] != null)
                {
                    i = (int)this.ViewState["AccountNo"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["AccountNo"] != null)
                {
                    this.ViewState["AccountNo"] = value;
                }
                else
                {
                    this.ViewState.Add("AccountNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Usdotno
        /// </summary>
        public int UsdotNo
        {
            get
            {
                int i = -1;
                if (this.ViewState["Usdotno"] != null)
                {
                    i = (int)this.ViewState["Usdotno"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["Usdotno"] != null)
                {
                    this.ViewState["Usdotno"] = value;
                }
                else
                {
                    this.ViewState.Add("Usdotno", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Appldate
        /// </summary>
        public DateTime ApplDate
        {
            get
            {
                // An unset application date reads as DateTime.MinValue, and that value is passed
                // straight on to the callbacks.
                DateTime d = DateTime.MinValue;
                if (this.ViewState["ApplDate"] != null)
                {
                    d = (DateTime)this.ViewState["ApplDate"];
                }

                return d;
            }

            set
            {
                if (this.ViewState["ApplDate"] != null)
                {
                    this.ViewState["ApplDate"] = value;
                }
                else
                {
                    this.ViewState.Add("ApplDate", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the ApplStatus
        /// </summary>
        public string ApplStatus
        {
            get
            {
                string s = "";
                if (this.ViewState["ApplStatus"] != null)
                {
                    s = (string)this.ViewState["ApplStatus"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["ApplStatus"] != null)
                {
                    this.ViewState["ApplStatus"] = value;
                }
                else
                {
                    this.ViewState.Add("ApplStatus", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the AppNo
        /// </summary>
        public int ApplNo
        {
            get
            {
                int i = -1;
                if (this.ViewState["ApplNo"] != null)
                {
                    i = (int)this.ViewState["ApplNo"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["ApplNo"] != null)
                {
                    this.ViewState["ApplNo"] = value;
                }
                else
                {
                    this.ViewState.Add("ApplNo", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the srvcLoc
        /// </summary>
        public string srvcLoc
        {
            get
            {
                string s = "";
                if (this.ViewState["srvcLoc"] != null)
                {
                    s = (string)this.ViewState["srvcLoc"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["srvcLoc"] != null)
                {
                    this.ViewState["srvcLoc"] = value;
                }
                else
                {
                    this.ViewState.Add("srvcLoc", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Queue Type
        /// </summary>
        public string QueueType
        {
            get
            {
                string s = "";
                if (this.ViewState["QueueType"] != null)
                {
                    s = (string)this.ViewState["QueueType"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["QueueType"] != null)
                {
                    this.ViewState["QueueType"] = value;
                }
                else
                {
                    this.ViewState.Add("QueueType", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Queue Priority
        /// </summary>
        public string QPriority
        {
            get
            {
                string s = "";
                if (this.ViewState["QPriority"] != null)
                {
                    s = (string)this.ViewState["QPriority"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["QPriority"] != null)
                {
                    this.ViewState["QPriority"] = value;
                }
                else
                {
                    this.ViewState.Add("QPriority", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Permit Type
        /// </summary>
        public string PermitType
        {
            get
            {
                string s = "";
                if (this.ViewState["PermitType"] != null)
                {
                    s = (string)this.ViewState["PermitType"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["PermitType"] != null)
                {
                    this.ViewState["PermitType"] = value;
                }
                else
                {
                    this.ViewState.Add("PermitType", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Primary Workgrp
        /// </summary>
        public string PrimaryWorkgrp
        {
            get
            {
                string s = "";
                if (this.ViewState["PrimaryWorkgrp"] != null)
                {
                    s = (string)this.ViewState["PrimaryWorkgrp"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["PrimaryWorkgrp"] != null)
                {
                    this.ViewState["PrimaryWorkgrp"] = value;
                }
                else
                {
                    this.ViewState.Add("PrimaryWorkgrp", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Primary User
        /// </summary>
        public string PrimaryUser
        {
            get
            {
                string s = "";
                if (this.ViewState["PrimaryUser"] != null)
                {
                    s = (string)this.ViewState["PrimaryUser"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["PrimaryUser"] != null)
                {
                    this.ViewState["PrimaryUser"] = value;
                }
                else
                {
                    this.ViewState.Add("PrimaryUser", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the Create User
        /// </summary>
        public string CreateUser
        {
            get
            {
                string s = "";
                if (this.ViewState["CreateUser"] != null)
                {
                    s = (string)this.ViewState["CreateUser"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["CreateUser"] != null)
                {
                    this.ViewState["CreateUser"] = value;
                }
                else
                {
                    this.ViewState.Add("CreateUser", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the QueueId
        /// </summary>
        public int QueueId
        {
            get
            {
                int i = -1;
                if (this.ViewState["QueueId"] != null)
                {
                    i = (int)this.ViewState["QueueId"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["QueueId"] != null)
                {
                    this.ViewState["QueueId"] = value;
                }
                else
                {
                    this.ViewState.Add("QueueId", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the default workgroups
        /// </summary>
        public List<string> DefaultWorkgroup
        {
            get
            {
                // A missing entry returns a new empty list that is not saved, so adding items to
                // it does not persist. Assign the whole list through the setter instead.
                List<string> Workgroups = new List<string>();
                if (this.ViewState["DefaultWorkgroup"] != null)
                {
                    // Storing the list in view state needs a serializable type. The stored
                    // instance itself is returned, so changing it also changes the saved state.
                    Workgroups = (List<string>)this.ViewState["DefaultWorkgroup"];
                }

                return Workgroups;
            }

            set
            {
                if (this.ViewState["DefaultWorkgroup"] != null)
                {
                    this.ViewState["DefaultWorkgroup"] = value;
                }
                else
                {
                    this.ViewState.Add("DefaultWorkgroup", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the available QTypes for logged in user
        /// </summary>
        public List<string> QTypesforLoggedInUser
        {
            get
            {
                List<string> s = new List<string>();
                if (this.ViewState["QTypesforLoggedInUser"] != null)
                {
                    s = (List<string>)this.ViewState["QTypesforLoggedInUser"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["QTypesforLoggedInUser"] != null)
                {
                    this.ViewState["QTypesforLoggedInUser"] = value;
                }
                else
                {
                    this.ViewState.Add("QTypesforLoggedInUser", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the View All Records In Queue
        /// </summary>
        public bool ViewAllRecordsInQueue
        {
            get
            {
                bool s = false;
                if (this.ViewState["ViewAllRecordsInQueue"] != null)
                {
                    s = (bool)this.ViewState["ViewAllRecordsInQueue"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["ViewAllRecordsInQueue"] != null)
                {
                    this.ViewState["ViewAllRecordsInQueue"] = value;
                }
                else
                {
                    this.ViewState.Add("ViewAllRecordsInQueue", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the View Records Assigned to Their Workgrp
        /// </summary>
        public bool ViewRecordsAssignedtoTheirWorkgrp
        {
            get
            {
                bool s = false;
                if (this.ViewState["ViewRecordsAssignedtoTheirWorkgrp"] != null)
                {
                    s = (bool)this.ViewState["ViewRecordsAssignedtoTheirWorkgrp"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["ViewRecordsAssignedtoTheirWorkgrp"] != null)
                {
                    this.ViewState["ViewRecordsAssignedtoTheirWorkgrp"] = value;
                }
                else
                {
                    this.ViewState.Add("ViewRecordsAssignedtoTheirWorkgrp", value);
                }
            }
        }

        /// <summary>
        /// Keeps track of the View Records Assigned to Them
        /// </summary>
        public bool ViewRecordsAssignedtoThem
        {
            get
            {
                bool s = false;
                if (this.ViewState["ViewRecordsAssignedtoThem"] != null)
                {
                    s = (bool)this.ViewState["ViewRecordsAssignedtoThem"];
                }

                return s;
            }

            set
            {
                if (this.ViewState["ViewRecordsAssignedtoThem"] != null)
                {
                    this.ViewState["ViewRecordsAssignedtoThem"] = value;
                }
                else
                {
                    this.ViewState.Add("ViewRecordsAssignedtoThem", value);
                }
            }
        }

        /// <summary>
        /// Call back method to call after validations are successful
        /// </summary>
        /// <param name="CurrentIndex">current pageindex.</param>
        /// <param name="BlockSize">blocksize.</param>
        /// <param name="SortExpression">stores the sorting string.</param>
        /// <param name="SortDirection">stores the sorting direction.</param>
        /// <param name="can">CAN.</param>
        /// <param name="tin">TIN.</param>
        /// <param name="usdot">usdot no.</param>
        /// <param name="accname">Account Name.</param>
        /// <param name="suppno">Supp No.</param>
        /// <param name="dba">DBA.</param>
        /// <param name="Vinid">VIN ID.</param>
        /// <param name="platenbr">Plate No.</param>
        /// <param name="unitNbr">Unit No.</param>
        /// <param name="qtype">Qtype.</param>
        /// <param name="vehstatus">Veh Status.</param>
        /// <param name="invoiceno">Invoice No.</param>
        /// <param name="isTimeOut">a bool value if the function call gets timedout after half an hour.</param>
        /// <param name="TotalRecordCount">Total no of records to be display in the grid.</param>
        /// <param name="isFirstTime">True if the record count is to be retrevied from the session.</param>
        /// <param name="viewallrecord"> i.e IsValidForQueueTypeSelection.</param>
        /// <param name="availableQtypes"> availableQtypes.</param>
        /// <param name="permitMm"> Permitmode.</param>
        /// <returns>
        /// returns the data returned as a result of the function call.
        /// </returns>
        public delegate DataSet _CallBackMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
            string unitNbr, string qtype, string vehstatus, int invoiceno, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime, bool viewallrecord, List<string> availableQtypes, short permitMm);

        /// <summary>
        /// Call Back Method to Permit Approval.
        /// </summary>
        /// <param name="CurrentIndex">the current page index.</param>
        /// <param name="BlockSize">the block size.</param>
        /// <param name="SortExpression">the sort expression.</param>
        /// <param name="SortDirection">the sort direction.</param>
        /// <param name="AccountNo">the account number.</param>
        /// <param name="ApplNo">the application number.</param>
        /// <param name="Cvor">the usdot.</param>
        /// <param name="Legalname">the legal name.</param>
        /// <param name="Srvcloc">the service location.</param>
        /// <param name="Appldate">the application date.</param>
        /// <param name="ApplStatus">the application status.</param>
        /// <param name="Qpriority">the queue priority.</param>
        /// <param name="Qtype">the queue type.</param>
        /// <param name="Permittype">the permit type.</param>
        /// <param name="PrimWrkGrp">the primary workgrp.</param>
        /// <param name="PrimUser">the primary user.</param>
        /// <param name="CreateUser">the create user.</param>
        /// <param name="PermitCode">the permit code.</param>
        /// <param name="PlateNo">the plate no.</param>
        /// <param name="isTimeOut">if transaction times out.</param>
        /// <param name="TotalRecordCount">the total record count.</param>
        /// <param name="isFirstTime">if is first time.</param>
        /// <param name="viewallrecord">is view all record.</param>
        /// <param name="availableQtypes">the available queue types.</param>
        /// <param name="defaultwrkgrp">the default work group.</param>
        /// <param name="ViewRecordsAssignedtoTheirWorkgrp">Show records assigned to their workgrp.</param>
        /// <param name="ViewRecordsAssignedtoThem">Show records assigned to them.</param>
        /// <returns>The dataset.</returns>
        public delegate DataSet _CallBackPermitApprovalMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int AccountNo, int ApplNo, int Cvor, string Legalname, string Srvcloc, DateTime Appldate, string ApplStatus, string Qpriority, string Qtype,
            string Permittype, string PrimWrkGrp, string PrimUser, string CreateUser, string PermitCode, string PlateNo, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime, bool viewallrecord, List<string> availableQtypes, List<string> defaultwrkgrp, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem);

        /// <summary>
        /// The call back method for permit approval.
        /// </summary>
        /// <param name="CurrentIndex">the current index.</param>
        /// <param name="BlockSize">the block size.</param>
        /// <param name="SortExpression">the sort expression.</param>
        /// <param name="SortDirection">the sort direction.</param>
        /// <param name="isTimeOut">if it is timed out.</param>
        /// <param name="TotalRecordCount">the total record count.</param>
        /// <param name="isFirstTime">if is first time.</param>
        /// <returns>the dataset.</returns>
        public delegate DataSet _CallBackPermitApprovalDashBoardMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime);

        /// <summary>
        /// The call back method for permit approval inquiry.
        /// </summary>
        /// <param name="CurrentIndex">the current index.</param>
        /// <param name="BlockSize">the block size.</param>
        /// <param name="SortExpression">the sort expression.</param>
        /// <param name="SortDirection">the sort direction.</param>
        /// <param name="QueueId">the que id.</param>
        /// <param name="isTimeOut">if it is timed out.</param>
        /// <param name="TotalRecordCount">the total record count.</param>
        /// <param name="isFirstTime">if is first time.</param>
        /// <returns>the dataset.</returns>
        public delegate DataSet _CallBackPermitApprovalInquiryMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int QueueId, out bool isTimeOut, ref int TotalRecordCount, bool isFirstTime);

        /// <summary>
        /// Call Back Method to Permit Approval count.
        /// </summary>
        /// <param name="AccountNo">the account number.</param>
        /// <param name="ApplNo">the application number.</param>
        /// <param name="Cvor">the usdot.</param>
        /// <param name="Legalname">the legal name.</param>
        /// <param name="Srvcloc">the service location.</param>
        /// <param name="Appldate">the application date.</param>
        /// <param name="ApplStatus">the application status.</param>
        /// <param name="Qpriority">the queue priority.</param>
        /// <param name="Qtype">the queue type.</param>
        /// <param name="Permittype">the permit type.</param>
        /// <param name="PrimWrkGrp">the primary workgrp.</param>
        /// <param name="PrimUser">the primary user.</param>
        /// <param name="CreateUser">the create user.</param>
        /// <param name="PermitCode">the permit code.</param>
        /// <param name="PlateNo">the plate no.</param>
        /// <param name="viewallrecord">is view all record.</param>
        /// <param name="availableQtypes">the available queue types.</param>
        /// <param name="defaultwrkgrp">the default work group.</param>
        /// <param name="ViewRecordsAssignedtoTheirWorkgrp">Show records assigned to their workgrp.</param>
        /// <param name="ViewRecordsAssignedtoThem">Show records assigned to them.</param>
        /// <returns>The record count.</returns>
        public delegate int _CallBackPermitApprovalMethodCountDelegate(int AccountNo, int ApplNo, int Cvor, string Legalname, string Srvcloc, DateTime Appldate, string ApplStatus, string Qpriority, string Qtype,
            string Permittype, string PrimWrkGrp, string PrimUser, string CreateUser, string PermitCode, string PlateNo, bool viewallrecord, List<string> availableQtypes, List<string> defaultwrkgrp, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem);

        /// <summary>
        /// Call Back Method to get the record count.
        /// </summary>
        /// <param name="can">the CAN.</param>
        /// <param name="tin">the TIN.</param>
        /// <param name="usdot">the Usdot no.</param>
        /// <param name="accname">the account name.</param>
        /// <param name="suppno">the supp no.</param>
        /// <param name="dba">the DBA.</param>
        /// <param name="Vinid">the VIN id.</param>
        /// <param name="platenbr">the plate no.</param>
        /// <param name="titlenbr">the title no.</param>
        /// <param name="vehstatus">the vehicle status.</param>
        /// <param name="invoiceno">the invoice no.</param>
        /// <param name="viewallrecord">is view all record.</param>
        /// <param name="availableQtypes">the available queue types.</param>
        /// <param name="permitMm">the permit mode.</param>
        /// <returns>The record count.</returns>
        public delegate int _CallBackMethodCountDelegate(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecord, List<string> availableQtypes, short permitMm);

        /// <summary>
        /// Call Back Method to Permit Approval Dashboard count.
        /// </summary>
        /// <returns>The record count.</returns>
        public delegate int _CallBackPermitApprovalDashBoardMethodCountDelegate();

        /// <summary>
        /// Call Back Method to Permit Apporval Inquiry count.
        /// </summary>
        /// <param name="AssignId">the que id.</param>
        /// <returns>The record count.</returns>
        public delegate int _CallBackPermitApprovalInquiryMethodCountDelegate(int AssignId);

        /// <summary>
        /// Call Back method to be set here
        /// </summary>
        /// <param name="can">the can.</param>
        /// <param name="tin">the tin.</param>
        /// <param name="usdot">the usdot no.</param>
        /// <param name="accname">the account name.</param>
        /// <param name="suppno">the supp no.</param>
        /// <param name="dba">the DBA.</param>
        /// <param name="Vinid">the VIN id.</param>
        /// <param name="platenbr">the plate no.</param>
        /// <param name="titlenbr">the title no.</param>
        /// <param name="vehstatus">the vehicle status.</param>
        /// <param name="invoiceno">the invoice no.</param>
        /// <param name="Qtype">the queue type.</param>
        /// <returns>The record count.</returns>
        public delegate int _CallBackApprovalMethodCountDelegate(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, string Qtype);

        /// <summary>
        /// Call Back method for Grid data binding to be set here
        /// </summary>
        /// <param name="CurrentIndex">current pageindex.</param>
        /// <param name="BlockSize">blocksize.</param>
        /// <param name="SortExpression">stores the sorting string.</param>
        /// <param name="SortDirection">stores the sorting direction.</param>
        /// <param name="can">CAN.</param>
        /// <param name="tin">TIN.</param>
        /// <param name="usdot">usdot no.</param>
        /// <param name="accname">Account Name.</param>
        /// <param name="suppno">Supp No.</param>
        /// <param name="dba">DBA.</param>
        /// <param name="Vinid">VIN ID.</param>
        /// <param name="platenbr">Plate No.</param>
        /// <param name="titlenbr">TitleNo.</param>
        /// <param name="vehstatus">Veh Status.</param>
        /// <param name="invoiceno">Invoice No.</param>
        /// <param name="isTimeOut">a bool value if the function call gets timedout after half an hour.</param>
        /// <param name="TotalRecordCount">Total no of records to be display in the grid.</param>
        /// <param name="isFirstTime">True if the record count is to be retrevied from the session.</param>
        /// <param name="Qtype">Qtype.</param>
        /// <param name="permitMm">permit mode.</param>
        /// <returns>returns the data returned as a result of the function call.</returns>
        public delegate DataSet _CallBackApprovalMethodDelegate(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection,
            int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr,
            string titlenbr, string vehstatus, int invoiceno, out bool isTimeOut, ref int TotalRecordCount,
            bool isFirstTime, string Qtype, short permitMm);

        private _CallBackApprovalMethodDelegate _CallBackMethodApproval;

        /// <summary>
        /// Call Back method to be called in case of approval
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackApprovalMethodDelegate CallBackApprovalMethod
        {
            get
            {
                return this._CallBackMethodApproval;
            }

            set
            {
                this._CallBackMethodApproval = value;
            }
        }

        private _CallBackApprovalMethodCountDelegate _CallBackMethodApprovalCount;

        /// <summary>
        /// Call Back method to be called in case of approval
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackApprovalMethodCountDelegate CallBackMethodApprovalCount
        {
            get
            {
                return this._CallBackMethodApprovalCount;
            }

            set
            {
                this._CallBackMethodApprovalCount = value;
            }
        }

        private _CallBackMethodCountDelegate _CallBackMethodCount;

        /// <summary>
        /// Call Back method to be called
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackMethodCountDelegate CallBackMethodCount
        {
            get
            {
                return this._CallBackMethodCount;
            }

            set
            {
                this._CallBackMethodCount = value;
            }
        }

        private _CallBackPermitApprovalMethodDelegate _CallBackPermitApprovalMethod;

        /// <summary>
        /// Call Back method to be called in case of Permit Approval
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackPermitApprovalMethodDelegate CallBackPermitApprovalMethod
        {
            get
            {
                return this._CallBackPermitApprovalMethod;
            }

            set
            {
                this._CallBackPermitApprovalMethod = value;
            }
        }

        private _CallBackPermitApprovalMethodCountDelegate _CallBackPermitApprovalMethodCount;

        /// <summary>
        /// Call Back method to be count in case of Permit Approval
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackPermitApprovalMethodCountDelegate CallBackPermitApprovalMethodCount
        {
            get
            {
                return this._CallBackPermitApprovalMethodCount;
            }

            set
            {
                this._CallBackPermitApprovalMethodCount = value;
            }
        }

        private _CallBackPermitApprovalDashBoardMethodDelegate _CallBackPermitApprovalDashBoardMethod;

        /// <summary>
        /// Call Back method to be called in case of Permit Approval
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackPermitApprovalDashBoardMethodDelegate CallBackPermitApprovalDashBoardMethod
        {
            get
            {
                return this._CallBackPermitApprovalDashBoardMethod;
            }

            set
            {
                this._CallBackPermitApprovalDashBoardMethod = value;
            }
        }

        private _CallBackPermitApprovalDashBoardMethodCountDelegate _CallBackPermitApprovalDashBoardMethodCount;

        /// <summary>
        /// Call Back method to be called in case of Permit Approval
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackPermitApprovalDashBoardMethodCountDelegate CallBackPermitApprovalDashBoardMethodCount
        {
            get
            {
                return this._CallBackPermitApprovalDashBoardMethodCount;
            }

            set
            {
                this._CallBackPermitApprovalDashBoardMethodCount = value;
            }
        }

        private _CallBackPermitApprovalInquiryMethodDelegate _CallBackPermitApprovalInquiryMethod;

        /// <summary>
        /// Call Back method.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackPermitApprovalInquiryMethodDelegate CallBackPermitApprovalInquiryMethod
        {
            get
            {
                return this._CallBackPermitApprovalInquiryMethod;
            }

            set
            {
                this._CallBackPermitApprovalInquiryMethod = value;
            }
        }

        private _CallBackPermitApprovalInquiryMethodCountDelegate _CallBackPermitApprovalInquiryMethodCount;

        /// <summary>
        /// Call Back method to be called.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackPermitApprovalInquiryMethodCountDelegate CallBackPermitApprovalInquiryMethodCount
        {
            get
            {
                return this._CallBackPermitApprovalInquiryMethodCount;
            }

            set
            {
                this._CallBackPermitApprovalInquiryMethodCount = value;
            }
        }

        private _CallBackMethodDelegate _CallBackMethod;

        /// <summary>
        /// Call Back method to be called
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallBackMethodDelegate CallBackMethod
        {
            get
            {
                return this._CallBackMethod;
            }

            set
            {
                this._CallBackMethod = value;
            }
        }

        /// <summary>
        /// Call Back method to handle Navigate method
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="cancelEventArgs">the cancel event args.</param>
        public delegate void _CallNavigateDelegate(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs);

        private _CallNavigateDelegate _CallNavigate;

        /// <summary>
        /// Callback method for Navigate
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public _CallNavigateDelegate CallNavigate
        {
            get
            {
                return this._CallNavigate;
            }

            set
            {
                this._CallNavigate = value;
            }
        }

        /// <summary>
        /// Keeps track of the current row index
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int CurrentIndex
        {
            get
            {
                // An unset current index reads as -1.
                int i = -1;
                if (this.ViewState["CurrentIndex"] != null)
                {
                    i = (int)this.ViewState["CurrentIndex"];
                }

                return i;
            }

            set
            {
                if (this.ViewState["CurrentIndex"] != null)
                {
                    this.ViewState["CurrentIndex"] = value;
                }
                else
                {
                    this.ViewState.Add("CurrentIndex", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the Page_Load event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets Theme for New Control.
        /// </summary>
        /// <param name="control">Control to be applied.</param>
        private void setThemeForWidget(System.Web.UI.Control control)
        {
            // The walk recurses only into controls that are not labels or link buttons, so the
            // children of those two types are not visited. Panels get the font and are also
            // descended into.
            foreach (System.Web.UI.Control c in control.Controls)
            {
                if (c is Label)
                {
                    (c as Label).Font.Size = FontUnit.Point(8);
                }
                else if (c is LinkButton)
                {
                    (c as LinkButton).Font.Size = FontUnit.Point(8);
                }
                else
                {
                    if (c is Panel)
                    {
                        (c as Panel).Font.Size = FontUnit.Point(8);
                    }

                    this.setThemeForWidget(c);
                }
            }
        }

        /// <summary>
        /// Executes the specified result.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="totalCount">The total count.</param>
        /// <param name="currentIndex">Index of the current.</param>
        /// <param name="sortDirection">The sort direction.</param>
        /// <param name="sortString">The sort string.</param>
        public void Execute(object result, int totalCount,
            int currentIndex, SortDirection sortDirection, string sortString)
        {
            // FindControl looks only in the parent's naming container, so the grid has to be a
            // sibling of this control and GridName has to be set before any Execute call.
            // Otherwise the cast result is null and the first use of gridView throws.
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);
            this.TotalCount = totalCount;
            this.CurrentIndex = currentIndex;
            this.ControlSortDirection = sortDirection;
            this.ControlSortExpression = sortString;
            this.CurrentPageLbl.Text = currentIndex.ToString();
            // decimal division keeps the fraction, so Ceiling rounds a partly filled last page up.
            // For example, 41 records in blocks of 20 gives 2.05, shown as 3.
            decimal DivResult = decimal.Divide(System.Convert.ToDecimal(this.TotalCount), this._BlockSize);
            this.TotalPagesLbl.Text = decimal.Ceiling(DivResult).ToString();
            gridView.DataSource = result;
            gridView.DataBind();

            // A quotient of zero only happens when the total count is zero, and then there is
            // nothing to page.
            if (DivResult == Decimal.Zero)
            {
                this.NavigatorPnl.Visible = false;
            }
            else
            {
                this.NavigatorPnl.Visible = true;
            }

            this.TotalPagesLbl.Text = decimal.Ceiling(DivResult).ToString();
            // This writes the label from currentIndex again, so the last value written matches the
            // page passed in.
            this.CurrentPageLbl.Text = currentIndex.ToString();
        }

        /// <summary>
        /// Executes the search and binds the grid.
        /// </summary>
        public void Execute()
        {
            DataSet Result = null;

            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);
            // The grid's page size is kept equal to the block size, so each bound data set should
            // hold at most one block of rows.
            gridView.PageSize = this._BlockSize;

            // If the count check fails, it has already set the error message, and the grid is
            // hidden without calling the data callback.
            if (!this.GetRecordCount())
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            bool isTimeOut = false;
            // The ternary result is discarded because the next line assigns recordCount, so
            // IsFirstTime has no effect on what is passed by ref.
            int recCount = this.IsFirstTime ? 0 : -1;
            // The count from the count callback always replaces the seed chosen on the line above,
            // so the value passed by ref is the pre-checked record count whether or not this is
            // the first request.
            recCount = recordCount;

            if (this._CallBackMethod != null)
            {
                // The unit number is passed where the data delegate expects a string between plate
                // and queue type, and QueueType fills the qtype slot. The count call above, by
                // contrast, passes no queue type.
                Result = this.CallBackMethod(this._PageIndex, this._BlockSize, this.ControlSortExpression, this.ControlSortDirection, this.Can, this.Tin, this.UsdotNo, this.BusName, this.SuppNo, this.DBA, this.VinId, this.PlateNo, this.UnitNo, this.QueueType, this.VehStatus, this.InvoiceNo, out isTimeOut, ref recCount, this.IsFirstTime, this.ViewAllRecordsInQueue, this.QTypesforLoggedInUser, this.PermitMm);
            }

            if (this.IsFirstTime)
            {
                // Only a first request takes the count handed back by the data callback as the
                // total; later pages keep the total already stored in view state, so the page
                // count stays fixed while paging.
                this.TotalCount = recCount;
            }

            // The timeout check comes after the total is stored, so a timed-out first request
            // still leaves the returned count in TotalCount.
            if (isTimeOut)
            {
                // Marking the validator invalid shows the timeout message through the page's
                // validation display. The page's IsValid then reports false for the rest of the
                // request.
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            gridView.DataSource = Result;
            gridView.DataBind();

            // Result is dereferenced here with no null check, so when CallBackMethod is not set
            // the method needs a data set from the callback with at least one table.
            if ((Result.Tables[0].Rows.Count) > 0)
            {
                gridView.Visible = true;
                this.NavigatorPnl.Visible = true;
            }

            // An empty page keeps the grid visible, presumably so its empty-data template can
            // show, but hides the paging bar.
            if ((Result.Tables[0].Rows.Count) == 0)
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = true;
            }

            // Total pages is the ceiling of total over block size. For example, 45 records with a
            // block size of 20 gives 2.25, shown as 3. A block size of zero makes decimal.Divide
            // throw.
            decimal DivResult = decimal.Divide(System.Convert.ToDecimal(this.TotalCount), this._BlockSize);
            this.TotalPagesLbl.Text = decimal.Ceiling(DivResult).ToString();
            // _PageIndex is only ever set by its initializer in this class, so the current page
            // label always shows 1 after a search.
            this.CurrentPageLbl.Text = this._PageIndex.ToString();
        }

        /// <summary>
        /// Used to get the record count.
        /// </summary>
        /// <returns>true if success.</returns>
        public bool GetRecordCount()
        {
            bool returnvalue = true;
            // When no count callback is set, the count stays zero, which passes both checks, so
            // the search goes ahead.
            this.recordCount = 0;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);

            if (this._CallBackMethodCount != null)
            {
                // The final argument passes the PermitMm property, so the count query sees the
                // same stored permit mode as the data query on the page path.
                this.recordCount = this.CallBackMethodCount(this.Can, this.Tin, this.UsdotNo, this.BusName, this.SuppNo, this.DBA, this.VinId, this.PlateNo, this.UnitNo, this.VehStatus, this.InvoiceNo, this.ViewAllRecordsInQueue, this.QTypesforLoggedInUser, this.PermitMm);
            }

            // The maximum is read from the XML configuration on every call. Convert.ToInt32
            // returns zero for a null property, and then any positive count would be refused.
            int inquiryMaxRecords = Convert.ToInt32(new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME).getProperty("config", PermitConfigPropertiesKeys.InquiryMaxRecords));
            // A count of -1 from the callback is the timeout signal and gets the timeout message.
            // Any other count above the configured maximum gets the too-many-records message.
            if (this.recordCount != -1)
            {
                // A count equal to the maximum is still allowed, because only a strictly larger
                // count is refused.
                if (this.recordCount > inquiryMaxRecords)
                {
                    this.CustomValidatorNav.IsValid = false;
                    this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4119").getMessage();
                    this.NavigatorPnl.Visible = false;
                    returnvalue = false;
                }
            }
            else if (this.recordCount == -1)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                returnvalue = false;
            }

            return returnvalue;
        }

        /// <summary>
        /// Executes the specified result.
        /// </summary>
        public void ExecutePermitApproval()
        {
            DataSet Result = null;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);
            gridView.PageSize = this._BlockSize;

            // When the count is too large or timed out, the data callback is skipped entirely.
            if (!this.GetPermitApprovalRecordCount())
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            bool isTimeOut = false;
            // The ternary value is discarded the same way here.
            int recCount = this.IsFirstTime ? 0 : -1;
            recCount = recordCount;

            if (this._CallBackPermitApprovalMethod != null)
            {
                Result = this.CallBackPermitApprovalMethod(this._PageIndex, this._BlockSize, this.ControlSortExpression, this.ControlSortDirection, this.AccountNo, this.ApplNo, this.UsdotNo, this.BusName, this.srvcLoc, this.ApplDate, this.ApplStatus, this.QPriority, this.QueueType,
                    this.PermitType, this.PrimaryWorkgrp, this.PrimaryUser, this.CreateUser, this.PermitCode, this.PlateNo, out isTimeOut, ref recCount, this.IsFirstTime, this.ViewAllRecordsInQueue, this.QTypesforLoggedInUser, this.DefaultWorkgroup, this.ViewRecordsAssignedtoTheirWorkgrp, this.ViewRecordsAssignedtoThem);
            }

            if (this.IsFirstTime)
            {
                this.TotalCount = recCount;
            }

            // A zero total binds a null source, which clears the grid, and stops the row check
            // below from touching Tables[0].
            if (this.TotalCount == 0)
            {
                Result = null;
            }

            if (isTimeOut)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            gridView.DataSource = Result;
            gridView.DataBind();

            // Result can also be null here when no data callback is set. The short-circuit avoids
            // dereferencing it, and the next block then treats that case like an empty result.
            if (Result != null && (Result.Tables[0].Rows.Count) > 0)
            {
                gridView.Visible = true;
                this.NavigatorPnl.Visible = true;
            }

            // A non-null result with zero rows matches neither block, so visibility stays whatever
            // it was before.
            if (Result == null)
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = true;
            }

            decimal DivResult = decimal.Divide(System.Convert.ToDecimal(this.TotalCount), this._BlockSize);
            this.TotalPagesLbl.Text = decimal.Ceiling(DivResult).ToString();
            this.CurrentPageLbl.Text = this._PageIndex.ToString();
        }

        /// <summary>
        /// Used to get the record count for approval.
        /// </summary>
        /// <returns>true if success.</returns>
        public bool GetPermitApprovalRecordCount()
        {
            bool returnvalue = true;
            this.recordCount = 0;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);

            if (this._CallBackPermitApprovalMethodCount != null)
            {
                // This count call passes the same filter set as the approval data callback, minus
                // paging and sorting, so the count and the pages come from the same criteria.
                this.recordCount = this.CallBackPermitApprovalMethodCount(this.AccountNo, this.ApplNo, this.UsdotNo, this.BusName, this.srvcLoc, this.ApplDate, this.ApplStatus, this.QPriority, this.QueueType,
                    this.PermitType, this.PrimaryWorkgrp, this.PrimaryUser, this.CreateUser, this.PermitCode, this.PlateNo, this.ViewAllRecordsInQueue, this.QTypesforLoggedInUser, this.DefaultWorkgroup, this.ViewRecordsAssignedtoTheirWorkgrp, this.ViewRecordsAssignedtoThem);
            }

            int inquiryMaxRecords = Convert.ToInt32(new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME).getProperty("config", PermitConfigPropertiesKeys.InquiryMaxRecords));
            if (this.recordCount != -1)
            {
                if (this.recordCount > inquiryMaxRecords)
                {
                    this.CustomValidatorNav.IsValid = false;
                    this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4119").getMessage();
                    this.NavigatorPnl.Visible = false;
                    returnvalue = false;
                }
            }
            else if (this.recordCount == -1)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                returnvalue = false;
            }

            return returnvalue;
        }

        /// <summary>
        /// Executes the specified result.
        /// </summary>
        public void ExecutePermitApprovalDashBoard()
        {
            DataSet Result = null;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);
            gridView.PageSize = this._BlockSize;

            // When the dashboard count is too large or timed out, the data callback is skipped.
            if (!this.GetPermitApprovalDashBoardRecordCount())
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            bool isTimeOut = false;
            // The ternary value is discarded the same way here.
            int recCount = this.IsFirstTime ? 0 : -1;
            recCount = recordCount;

            if (this._CallBackPermitApprovalDashBoardMethod != null)
            {
                Result = this.CallBackPermitApprovalDashBoardMethod(this._PageIndex, this._BlockSize, this.ControlSortExpression, this.ControlSortDirection, out isTimeOut, ref recCount, this.IsFirstTime);
            }

            if (this.IsFirstTime)
            {
                this.TotalCount = recCount;
            }

            // The zero-total case is applied before the timeout check, but the timeout branch
            // returns before binding, so the order does not change what a timed-out request shows.
            if (this.TotalCount == 0)
            {
                Result = null;
            }

            if (isTimeOut)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            gridView.DataSource = Result;
            gridView.DataBind();

            if (Result != null && (Result.Tables[0].Rows.Count) > 0)
            {
                gridView.Visible = true;
                this.NavigatorPnl.Visible = true;
            }

            if (Result == null)
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = true;
            }

            decimal DivResult = decimal.Divide(System.Convert.ToDecimal(this.TotalCount), this._BlockSize);
            this.TotalPagesLbl.Text = decimal.Ceiling(DivResult).ToString();
            this.CurrentPageLbl.Text = this._PageIndex.ToString();
        }

        /// <summary>
        /// Used to get the record count for approval.
        /// </summary>
        /// <returns>true if success.</returns>
        public bool GetPermitApprovalDashBoardRecordCount()
        {
            bool returnvalue = true;
            this.recordCount = 0;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);

            if (this._CallBackPermitApprovalDashBoardMethodCount != null)
            {
                // The dashboard count takes no filters, so the page's other filter properties have
                // no effect on this path.
                this.recordCount = this.CallBackPermitApprovalDashBoardMethodCount();
            }

            int inquiryMaxRecords = Convert.ToInt32(new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME).getProperty("config", PermitConfigPropertiesKeys.InquiryMaxRecords));
            if (this.recordCount != -1)
            {
                if (this.recordCount > inquiryMaxRecords)
                {
                    this.CustomValidatorNav.IsValid = false;
                    this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4119").getMessage();
                    this.NavigatorPnl.Visible = false;
                    returnvalue = false;
                }
            }
            else if (this.recordCount == -1)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                returnvalue = false;
            }

            return returnvalue;
        }

        /// <summary>
        /// Executes the specified result.
        /// </summary>
        public void ExecutePermitApprovalInquiry()
        {
            DataSet Result = null;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);
            gridView.PageSize = this._BlockSize;
            // Inquiry searches always count as a first request, so each call replaces TotalCount
            // with the count the callback returns.
            this.IsFirstTime = true;

            // A failed count hides both the grid and the paging bar. The validator message was
            // already set by the count method.
            if (!this.GetPermitApprovalInquiryRecordCount())
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            bool isTimeOut = false;
            // IsFirstTime was set just above, but the next line replaces this value anyway.
            int recCount = this.IsFirstTime ? 0 : -1;
            recCount = recordCount;

            if (this._CallBackPermitApprovalInquiryMethod != null)
            {
                Result = this.CallBackPermitApprovalInquiryMethod(this._PageIndex, this._BlockSize, this.ControlSortExpression, this.ControlSortDirection, this.QueueId, out isTimeOut, ref recCount, this.IsFirstTime);
            }

            if (this.IsFirstTime)
            {
                this.TotalCount = recCount;
            }

            if (isTimeOut)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                gridView.Visible = false;
                return;
            }

            // The three check columns are added to the first table so the grid's templates can
            // bind to them. Adding them twice to the same table would throw, so Result has to be a
            // fresh data set on every call.
            DataColumn DeleteColumn = new DataColumn("ChkDelete", typeof(bool));
            DataColumn AddColumn = new DataColumn("ChkAdd", typeof(string));
            DataColumn UpdateColumn = new DataColumn("ChkUpdate", typeof(string));
            // These Adds dereference Result and Tables[0], so when the inquiry data callback is
            // not set, execution fails here rather than showing an empty grid.
            Result.Tables[0].Columns.Add(DeleteColumn);
            Result.Tables[0].Columns.Add(AddColumn);
            Result.Tables[0].Columns.Add(UpdateColumn);

            foreach (DataRow drw in Result.Tables[0].Rows)
            {
                // The row indexer writes the values straight into the added check columns.
                drw[DeleteColumn] = false;
                drw[AddColumn] = "";
                drw[UpdateColumn] = "";
            }

            gridView.DataSource = Result;
            gridView.DataBind();

            if ((Result.Tables[0].Rows.Count) > 0)
            {
                gridView.Visible = true;
                this.NavigatorPnl.Visible = true;
            }

            if ((Result.Tables[0].Rows.Count) == 0)
            {
                this.NavigatorPnl.Visible = false;
                gridView.Visible = true;
            }

            decimal DivResult = decimal.Divide(System.Convert.ToDecimal(this.TotalCount), this._BlockSize);
            this.TotalPagesLbl.Text = decimal.Ceiling(DivResult).ToString();
            this.CurrentPageLbl.Text = this._PageIndex.ToString();
        }

        /// <summary>
        /// Used to get the record count for approval inquiry.
        /// </summary>
        /// <returns>true if success.</returns>
        public bool GetPermitApprovalInquiryRecordCount()
        {
            bool returnvalue = true;
            this.recordCount = 0;
            GridView gridView = (GridView)this.Parent.FindControl(this._GridName);

            if (this._CallBackPermitApprovalInquiryMethodCount != null)
            {
                // The inquiry count filters only by QueueId, which reads as -1 when unset.
                this.recordCount = this.CallBackPermitApprovalInquiryMethodCount(this.QueueId);
            }

            int inquiryMaxRecords = Convert.ToInt32(new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME).getProperty("config", PermitConfigPropertiesKeys.InquiryMaxRecords));
            if (this.recordCount != -1)
            {
                if (this.recordCount > inquiryMaxRecords)
                {
                    this.CustomValidatorNav.IsValid = false;
                    this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4119").getMessage();
                    this.NavigatorPnl.Visible = false;
                    returnvalue = false;
                }
            }
            else if (this.recordCount == -1)
            {
                this.CustomValidatorNav.IsValid = false;
                this.CustomValidatorNav.ErrorMessage = IrpSettings.ApplicationMessages("GEN4128").getMessage();
                this.NavigatorPnl.Visible = false;
                returnvalue = false;
            }

            return returnvalue;
        }

        /// <summary>
        /// Event handler for the user clicking any of the page navigation links
        /// </summary>
        /// <param name="sender">linkbutton.</param>
        /// <param name="e">instance containing the event data.</param>
        protected void NavigationLink_Click(object sender, CommandEventArgs e)
        {
            int pageToDisplay = 0;
            // The page labels must hold integers produced by an earlier Execute. Before that they
            // hold the designer's text, and int.Parse throws on anything that is not a number.
            int currentPage = int.Parse(this.CurrentPageLbl.Text);
            int totalPages = int.Parse(this.TotalPagesLbl.Text);
            switch (e.CommandName)
            {
                case "First":
                    pageToDisplay = 1;
                    break;
                case "Last":
                    pageToDisplay = totalPages;
                    break;
                case "Next":
                    currentPage += 1;
                    // Next is clamped to the last page, so on the last page it asks for the same
                    // page again.
                    pageToDisplay = (currentPage <= totalPages) ? currentPage : totalPages;
                    break;
                case "Prev":
                    currentPage = currentPage - 1;
                    // Prev is clamped to page 1. Note that pageToDisplay stays 0 when the command
                    // name matches none of the cases.
                    pageToDisplay = (currentPage >= 1) ? currentPage : 1;
                    break;
            }

            // This control loads no data itself. The host's Navigate handler receives the chosen
            // page number and decides how to fetch it.
            if (this.Navigate != null)
            {
                this.Navigate(this, pageToDisplay);
            }
        }
    }
}
