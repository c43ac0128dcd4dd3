/*
 * Holds one user's session state as a single mutable object: user and role data, the account,
 * fleet and supplement being worked on, permit, queue and payment details, and display settings
 * such as theme, tabs and side menu. Nearly every member passes straight through to a private
 * field, and many fields can be reached both through a property and through a get/set method pair
 * that share the same storage. The copy constructor rebuilds another instance member by member and
 * shares its arrays, lists and error object. reset() returns the account, fleet, supplement,
 * permit and payment fields to fixed starting values and leaves user, role, token, location and
 * display settings as they are. The members marked DataMember define the serialized shape, and
 * ToStringForError condenses the time, account number and fleet number into one log line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace GenUtil.Util
{
    /// <summary>
    /// With DataContract on the class, a DataContractSerializer writes only members marked
    /// DataMember. CredentialsInserted, the get/set methods, getVehIDList and
    /// getdocumentNameMultiple carry no such mark, so they are left out of that form. Serializable
    /// lets formatters that work on fields, such as BinaryFormatter, write every instance field
    /// whether it carries a DataMember mark or not. The two paths can therefore produce different
    /// sets of members for the same object.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SessionContext
    {
        /// <summary>
        /// The string initializers here mean that WorkstationId and ApplicationType read as empty
        /// strings on a new instance, while UserId, UserName, IPAddress and Role read as null until
        /// they are assigned. reset() does not touch any of these seven fields, so they keep their
        /// values across a reset. The copy constructor carries all of them over through their
        /// public properties.
        /// </summary>
        private bool isInternal = false;
        private string workstationId = "";
        private string applicationType = "";
        private string userId;
        private string userName;
        private string ipAddress;
        private string role;

        #region Engress Internal

        /// <summary>
        /// This auto-property sits among the fields but is a serialized member like the others. The
        /// copy constructor copies it in its last statement, and reset() leaves it unchanged.
        /// </summary>
        [DataMember]
        public string WebTokenPsuid { get; set; }
        /// <summary>
        /// These fields back the Token through IsAync properties below. The copy constructor copies
        /// them in its first block, all except _CurrentData2. reset() clears _ReturnYear, _QtrNo,
        /// _FuelType, _IsAync, _CurrentAction and _CurrentData, but it keeps _Token and
        /// _CurrentData2.
        /// </summary>
        private string _Token;
        private string _CurrentData;
        private string _CurrentData2;
        private string _CurrentAction;
        private int _ReturnYear;
        private int _QtrNo;
        private string _FuelType;
        private bool _IsAync;
        #endregion

        /// <summary>
        /// A new instance starts with eight true entries. The copy constructor assigns this same
        /// array object to the copy instead of cloning it, so changing an element through one
        /// session also changes it in the other. TabArray and setTabArray accept an array of any
        /// length, or null, without any check. reset() never changes this field.
        /// </summary>
        private bool[] tabArray = new bool[] { true, true, true, true, true, true, true, true };
        private int amendNbr;
        private short renewalYr;
        private string fromProgram;
        private string mainframeUserId;
        /// <summary>
        /// This is the one int field that starts at -1 instead of 0. reset() sets it back to -1, so
        /// a new instance and a reset instance both report CorUid as -1.
        /// </summary>
        private int corUid = -1;
        private string accountName;
        private string nscNumber;
        private string nscExempCode;
        private int _parentRin;
        /// <summary>
        /// This single field backs both Can and AccountNumber, along with getCan/setCan and
        /// getAccountNumber/setAccountNumber. A write through any one of them is visible through
        /// all the others. reset() zeroes it only when IsInternal is true.
        /// </summary>
        private int can;
        private int flFleetRin;
        private short fleetExpCcYy;
        private short fleetExpMm;
        private short fleetNumber;
        private string _irpFunction;
        private string registrantName;
        private int sessionNbr;
        private string supplementDesc;
        private string supplementDescHeader;
        private string suppStatus;
        private string toProgram;
        private int transectionId;
        private short supplementNbr;
        private string haveToForward;
        private int invoicenumber;
        private int _tin;
        private short _oldFleetExpCcYy;
        private short _oldFleetExpMm;
        private string _vehSupp;
        private short _oldFleetNumber;
        private short _oldSupplementNbr;
        private string _oldVehId;
        private string _operationLevel;
        private int roleId;
        private bool isFromPhoenixClient;
        private string officeId = "";
        private string permitType;
        private string _UserType;
        /// <summary>
        /// These defaults, "E" and "en", apply to a new instance. The copy constructor copies them
        /// through getUserLanguagePref and getUserCulture, and reset() leaves them unchanged, so
        /// once set they last for the life of the object.
        /// </summary>
        private string _UserLangPref = "E";
        private string _UserCulture = "en";
        private int cartId;
        private string suppStatusDesc;
        private string _locid = "";
        private DateTime _AuditEndDate;
        /// <summary>
        /// DataMember sits on the private field here rather than on a property, so a
        /// DataContractSerializer reads and writes the field directly. The field is reached only
        /// through getFleetNumberFromSelectClient and setFleetNumberFromSelectClient. The copy
        /// constructor does not carry it over, so a copy starts at 0, and reset() leaves it
        /// unchanged.
        /// </summary>
        [DataMember]
        private short fleetNumberFromSelectClient;
        private int permitAccountNo;
        private short permitCcYy;
        private string permitNo = "";
        private int permitSupSeqNo;
        private string permitCd = "";
        private int permitSeqNbr;
        private int usdotNo;
        private DateTime _BusinessDate;
        private DateTime _SubmitDate;
        private string _supComment;
        private string irpMessage;
        private string reportTitle;
        private short extFleetNumber;
        private short extFleetExpCcYy;
        private short extFleetExpMm;
        private bool _validateRenewedOrAddedVeh;
        private string _tokenValidfromTime;
        private string _tokenValidToTime;
        private string moduleName;
        private string returnPath;
        private string userThemePref;
        private string theme;
        /// <summary>
        /// This starts as a fresh instance. The AppErrors getter creates a new one again whenever
        /// the field is null, so readers of the property never receive null. The copy constructor
        /// hands the same instance to the copy, so errors recorded through either session show up
        /// in both.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        private List<int> invoiceNbrs;
        private int vehRequestedForCredAssign;
        private int vehWithCredAssignSuccessfull;
        private int vehWithPrintCredential;
        /// <summary>
        /// A new instance starts with an empty dictionary. reset() empties it in place instead of
        /// replacing it, so any caller that kept the dictionary returned by DocumentNameArray or
        /// getDocumentNameArray sees it become empty too.
        /// </summary>
        private Dictionary<string, string> _documentNameArray = new Dictionary<string, string>();
        private string displayPageInCredential;
        private string reportPath;
        private string mailingMethodF;
        private bool isTrailerFleet;
        private bool isIntrastateFleet;
        private string fleetType;
        private string userPass;
        private string permitCategory;
        private int queueId;
        private int assignId;
        private string permitStatus;
        private string action;
        /// <summary>
        /// queueStatus and isFromApproval start as empty strings, not null, and
        /// _AutomatedRoutingFlag starts as true. reset() restores exactly these values, so for
        /// these three fields a reset instance matches a new one.
        /// </summary>
        private string queueStatus = string.Empty;
        private string isFromApproval = string.Empty;
        private bool _AutomatedRoutingFlag = true;
        private int oldpermitSupSeqNo;
        private int applNbr;
        private int originalApplicationNbr;
        private string isDirectPayment;
        private string vinNo;
        /// <summary>
        /// A new instance starts with an empty outer dictionary. reset() does not clear it and the
        /// copy constructor does not copy it, so a copy starts with its own empty dictionary.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> documentNameMultiple = new Dictionary<string, Dictionary<string, string>>();
        private int currentScreen;
        private int webPayIds;
        private short permitMm;
        private bool isPermitDynamicMenuBind;
        private string name1;
        private string name2;
        private int sampleId;
        private string dbaName;
        private List<string> reports;
        private int srvcProviderCan;
        private string LNPSpayRefID;
        private string LNPSBUcode;
        private string LNPScarrierName;
        private string LNPStotalAmount;
        private string LNPSproductName;
        private string LNPSpostBack;
        private bool isQuarterlyPayment;
        private string planNo;
        private List<string> remainingQuarters;
        private bool quartPenaltyCharged;
        private bool isFRPFleet;
        private bool isKIOSKWebUser;
        private string _SessionGUID;
        private bool _SessionGUIDStored;
        private short copyFrmPermitYear;
        private int copyFrmPermitSupSeqNbr;
        private short copyFrmPermitSupNbr;
        private short copyFrmPermitMm;
        private string userWidgetList;
        private string customerWidgetList;
        private int permitYear;
        private int auditId;
        private string communicationString;
        private string parentSession;
        private string appApproach;
        /// <summary>
        /// No property or setter exposes this field; getVehIDList returns the live dictionary, and
        /// callers fill it through that reference. It carries no DataMember and is neither copied
        /// nor cleared by reset(). A DataContractSerializer does not run field initializers when it
        /// builds an object, so on such an instance the field, and therefore the value getVehIDList
        /// returns, is null.
        /// </summary>
        private Dictionary<string, string> vehIDList = new Dictionary<string, string>();
        private string copyFrmPermitCd;
        private bool isLastInvRecord;
        private Dto.Routing.VO.RestrictionRangeDatesVo _RestrictionRangeDates;
        private bool loadDimensionChange;
        private bool dateChange;
        private bool routeChange;
        private int _oldAccountNumber;
        private bool isADACompliant;
        private string isCheckRoute = string.Empty;
        private bool _IsFavOpen;
        private bool _IsMobileView;
        /// <summary>
        /// This field is public and also backs the IsOOExt property. Writing the field directly and
        /// setting the property change the same value. reset() does not change it.
        /// </summary>
        public bool isOOExt;
        private bool isTripPermit;
        /// <summary>
        /// A new instance starts at 1, and reset() sets the count back to 1, so the count never
        /// reads 0 unless a caller assigns 0.
        /// </summary>
        private int permitCount = 1;
        private string permitFunction;
        private string permitMenu;

        /// <summary>
        /// Leaves every field at its initializer or language default: for example CorUid is -1,
        /// PermitCount is 1, TabArray has eight true entries and UserCulture is "en".
        /// </summary>
        public SessionContext()
        {

        }

        /// <summary>
        /// Builds a new session from an existing one, one assignment per member. It reads some
        /// members through properties, some through get methods and some through the source's
        /// private fields, which C# permits inside the same class. Members not assigned here keep
        /// their field initializers in the copy instead of the source's values; examples are
        /// CurrentData2, MainFrameUserId, FlFleetRin, InvoiceNbrs, DocumentNameArray and
        /// RestrictionRangeDates. A new member therefore has to be added here explicitly before it
        /// is carried over. Passing null throws NullReferenceException at the first read.
        /// </summary>
        public SessionContext(SessionContext sessionContext)
        {
            // These fields are copied through the source's public properties, which return the
            // stored values unchanged.
            this._Token = sessionContext.Token;
            this._CurrentData = sessionContext.CurrentData;
            this._CurrentAction = sessionContext.CurrentAction;
            this._ReturnYear = sessionContext.ReturnYear;
            this._QtrNo = sessionContext.QtrNo;
            this._FuelType = sessionContext.FuelType;
            this._IsAync = sessionContext.IsAync;

            // Only the reference is copied here, so the source and the copy share one bool array
            // from this point on.
            this.tabArray = sessionContext.getTabArray();
            this.amendNbr = sessionContext.getAmendNbr();
            this.renewalYr = sessionContext.getRenewalYr();
            this.fromProgram = sessionContext.getFromProgram();
            this.UserId = sessionContext.getUserId();
            this.corUid = sessionContext.getCorUid();
            this.accountName = sessionContext.getAccountName();
            this.NscNumber = sessionContext.getNscNumber();
            this.NscExempCode = sessionContext.getNscExempCode();
            this.ParentRin = sessionContext.getParentRin();
            // Reading Can returns the same field that backs AccountNumber, so this one assignment
            // carries the account number over under both names.
            this.can = sessionContext.Can;

            this.fleetExpCcYy = sessionContext.getFleetExpCcYy();
            this.fleetExpMm = sessionContext.getFleetExpMm();
            this.fleetNumber = sessionContext.getFleetNumber();
            this._irpFunction = sessionContext.IrpFunction;
            this.registrantName = sessionContext.getRegistrantName();
            this.sessionNbr = sessionContext.SessionNbr;
            this.supplementDesc = sessionContext.SupplementDesc;
            this.supplementDescHeader = sessionContext.SupplementDescHeader;
            this.suppStatus = sessionContext.getSuppStatus();
            this.toProgram = sessionContext.getToProgram();
            this.transectionId = sessionContext.TransectionId;
            this.supplementNbr = sessionContext.SupplementNbr;
            this.haveToForward = sessionContext.getHaveToForward();
            this.invoicenumber = sessionContext.getInvoicenumber();
            this._tin = sessionContext.getTin();
            this._oldFleetExpCcYy = sessionContext.getOldFleetExpCcYy();
            this._oldFleetExpMm = sessionContext.getOldFleetExpMm();
            this._vehSupp = sessionContext.getVehSupp();
            this._oldFleetNumber = sessionContext.getOldFleetNumber();
            this._oldSupplementNbr = sessionContext.getOldSupplementNbr();
            this._oldVehId = sessionContext.getOldVehId();
            this._supComment = sessionContext.getSupComment();
            this._operationLevel = sessionContext.getOperationLevel();

            // Copying IsInternal matters because reset() on the copy decides from it whether to
            // clear the account number and the external fleet fields.
            this.IsInternal = sessionContext.IsInternal;
            this.Role = sessionContext.Role;
            this.roleId = sessionContext.RoleId;
            this.RoleDesc = sessionContext.RoleDesc;
            this.isFromPhoenixClient = sessionContext.IsFromPhoenixClient;
            this.officeId = sessionContext.OfficeId;
            this.WorkstationId = sessionContext.WorkstationId;
            this.ApplicationType = sessionContext.ApplicationType;
            this.permitType = sessionContext.getPermitType();
            this.IPAddress = sessionContext.IPAddress;
            this._UserType = sessionContext.UserType;
            this._UserLangPref = sessionContext.getUserLanguagePref();
            this._UserCulture = sessionContext.getUserCulture();
            // This reads the source's private cartId field directly and writes through the CartId
            // property. Both are plain pass-throughs, so the copied value is the same as a
            // property-to-property copy would give.
            this.CartId = sessionContext.cartId;

            this.UserId = sessionContext.UserId;
            this.suppStatusDesc = sessionContext.getSuppStatusDesc();
            this.UserName = sessionContext.UserName;
            this._locid = sessionContext.LocId;

            this._AuditEndDate = sessionContext.AuditEndDate;
            this.permitAccountNo = sessionContext.PermitAccountNo;
            this.permitCcYy = sessionContext.PermitCcYy;
            this.permitNo = sessionContext.PermitNo;
            this.permitSupSeqNo = sessionContext.PermitSupSeqNo;
            this.permitCd = sessionContext.PermitCd;
            this.permitSeqNbr = sessionContext.permitSeqNbr;
            this.usdotNo = sessionContext.getUsdotNo();
            this._SubmitDate = sessionContext.SubmitDate;
            this._BusinessDate = sessionContext.BusinessDate;
            this._supComment = sessionContext._supComment;
            this.irpMessage = sessionContext.IrpMessage;
            this.reportTitle = sessionContext.ReportTitle;
            this.extFleetNumber = sessionContext.ExtFleetNumber;
            this.extFleetExpCcYy = sessionContext.ExtFleetExpCcYy;
            this.extFleetExpMm = sessionContext.ExtFleetExpMm;
            this._validateRenewedOrAddedVeh = sessionContext.ValidateRenewedOrAddedVeh;
            this._tokenValidfromTime = sessionContext.tokenValidfromTime;
            this._tokenValidToTime = sessionContext.tokenValidToTime;
            this.moduleName = sessionContext.ModuleName;
            this.returnPath = sessionContext.ReturnPath;
            this.userThemePref = sessionContext.UserThemePref;
            // Reading through the AppErrors getter creates an AppErrors on the source first if its
            // field was null. Both objects then hold the same instance, so errors added on either
            // one appear on the other.
            this.appErrors = sessionContext.AppErrors;
            this.vinNo = sessionContext.VinNo;
            this.UserPass = sessionContext.UserPass;

            this.PermitCategory = sessionContext.PermitCategory;
            this.QueueId = sessionContext.QueueId;
            this.PermitStatus = sessionContext.PermitStatus;
            this.Action = sessionContext.Action;
            this.QueueStatus = sessionContext.QueueStatus;
            this.IsFromApproval = sessionContext.IsFromApproval;
            this.AutomatedRoutingFlag = sessionContext.AutomatedRoutingFlag;
            this.OldPermitSupSeqNo = sessionContext.OldPermitSupSeqNo;
            this.applNbr = sessionContext.ApplNbr;
            this.originalApplicationNbr = sessionContext.OriginalApplicationNbr;
            this.AssignId = sessionContext.AssignId;
            this.CurrentScreen = sessionContext.currentScreen;
            this.PermitMm = sessionContext.permitMm;
            this.IsPermitDynamicMenuBind = sessionContext.isPermitDynamicMenuBind;
            this.name1 = sessionContext.Name1;
            this.name2 = sessionContext.Name2;
            this.dbaName = sessionContext.DbaName;
            this.sampleId = sessionContext.SampleId;
            this.SrvcProviderCan = sessionContext.SrvcProviderCan;
            // The list reference is shared, not cloned. Adding to Reports on the source changes
            // the copy's list as well, until either side assigns a new list; reset() does that by
            // creating a new list.
            this.reports = sessionContext.Reports;

            this.mailingMethodF = sessionContext.MailingMethodF;

            #region
            this.isQuarterlyPayment = sessionContext.isQuarterlyPayment;
            this.planNo = sessionContext.planNo;
            this.WorkstationId = sessionContext.WorkstationId;
            this.isFRPFleet = sessionContext.isFRPFleet;

            #endregion
            this.isKIOSKWebUser = sessionContext.IsKIOSKWebUser;

            // The GUID string is copied as is. SessionGUIDStored is copied further down, so the
            // copy holds both the GUID and the stored flag of the source.
            this._SessionGUID = sessionContext.SessionGUID;
            this.IsFromPostPaymentSearch = sessionContext.IsFromPostPaymentSearch;
            this.CopyFrmPermitMm = sessionContext.CopyFrmPermitMm;
            this.CopyFrmPermitSupNbr = sessionContext.CopyFrmPermitSupNbr;
            this.CopyFrmPermitSupSeqNbr = sessionContext.CopyFrmPermitSupSeqNbr;
            this.CopyFrmPermitYear = sessionContext.CopyFrmPermitYear;

            this.DefaultTabId = sessionContext.DefaultTabId;
            this.NextTabId = sessionContext.NextTabId;
            this.ActiveSideMenu = sessionContext.ActiveSideMenu;
            this.IsSideBarCollapsed = sessionContext.IsSideBarCollapsed;

            this.SuppType = sessionContext.SuppType;
            this.IsPostPaymentFromDashBoard = sessionContext.IsPostPaymentFromDashBoard;
            this.SidebarMenuBusinessDate = sessionContext.SidebarMenuBusinessDate;
            this.CashDrawerDtByUserNLoc = sessionContext.CashDrawerDtByUserNLoc;
            this.UserWidgetList = sessionContext.UserWidgetList;
            this.SetWindowNameAfterLogin = sessionContext.SetWindowNameAfterLogin;

            this.DateChange = sessionContext.DateChange;
            this.LoadDimensionChange = sessionContext.LoadDimensionChange;
            this.RouteChange = sessionContext.RouteChange;
            // These four flags are auto-properties. They are copied here, and reset() leaves them
            // unchanged.
            this.isIrpNewAccountAssigned = sessionContext.isIrpNewAccountAssigned;
            this.isIftaNewAccountAssigned = sessionContext.isIftaNewAccountAssigned;
            this.isFtaxNewAccountAssigned = sessionContext.isFtaxNewAccountAssigned;
            this.isPermitNewAccountAssigned = sessionContext.isPermitNewAccountAssigned;
            this.OpenDMSUrl = sessionContext.OpenDMSUrl;
            this.SessionGUIDStored = sessionContext.SessionGUIDStored;
            this.isIntrastateFleet = sessionContext.IsIntrastateFleet;
            this.PermitIssueLocation = sessionContext.PermitIssueLocation;
            this.BadgeNbr = sessionContext.BadgeNbr;

            this.permitYear = sessionContext.permitYear;
            this.AuditId = sessionContext.AuditId;
            this.LicId = sessionContext.LicId;
            this.OldLicId = sessionContext.OldLicId;
            this.CommunicationString = sessionContext.CommunicationString;
            this.ParentSession = sessionContext.ParentSession;
            this.NscNumber = sessionContext.getNscNumber();
            this.NscExempCode = sessionContext.getNscExempCode();
            this.ParentRin = sessionContext.getParentRin();
            this.AppApproach = sessionContext.AppApproach;
            this.CopyFrmPermitCd = sessionContext.CopyFrmPermitCd;
            this.CustomerWidgetList = sessionContext.CustomerWidgetList;
            this.FleetType = sessionContext.FleetType;
            this.IsADACompliant = sessionContext.IsADACompliant;
            this.IsCheckRoute = sessionContext.IsCheckRoute;
            this.IsDeleteCurrentData1 = sessionContext.IsDeleteCurrentData1;
            this.IsDeleteCurrentData2 = sessionContext.IsDeleteCurrentData2;
            this._IsFavOpen = sessionContext.IsFavOpen;
            this.IsMobileView = sessionContext.IsMobileView;
            this.IsOOExt = sessionContext.IsOOExt;
            this.IsTripPermit = sessionContext.IsTripPermit;
            this.IsTrailerFleet = sessionContext.IsTrailerFleet;
            this.LNPSpayRefID = sessionContext.LNPSpayRefID;
            this.LNPSBUCode = sessionContext.LNPSBUCode;
            this.LNPSCarrierName = sessionContext.LNPSCarrierName;
            this.LNPSTotalAmount = sessionContext.LNPSTotalAmount;
            this.LNPSProductName = sessionContext.LNPSProductName;
            this.LNPSPostBack = sessionContext.LNPSPostBack;
            this.OldAccountNumber = sessionContext.OldAccountNumber;
            this.PermitCount = sessionContext.PermitCount;
            this.PermitFunction = sessionContext.PermitFunction;
            this.PermitMenu = sessionContext.PermitMenu;
            this.QuartPenaltyCharged = sessionContext.QuartPenaltyCharged;
            // Like Reports, this list is shared by reference between the source and the copy until
            // one of them assigns a new list.
            this.RemainingQuarters = sessionContext.RemainingQuarters;
            this.RequestGuid = sessionContext.RequestGuid;
            this.ScriptToOpenActiveXForCredential = sessionContext.ScriptToOpenActiveXForCredential;
            this.Theme = sessionContext.Theme;
            this.WebTokenPsuid = sessionContext.WebTokenPsuid;
        }

        #region Properties

        /// <summary>
        /// reset() reads this flag to decide whether the account number and the three ExtFleet
        /// fields are cleared along with the rest.
        /// </summary>
        [DataMember]
        public bool IsInternal
        {
            get
            {
                return isInternal;
            }
            set
            {
                this.isInternal = value;
            }
        }

        [DataMember]
        public string WorkstationId
        {
            get
            {
                return workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

        /// <summary>
        /// Here, as in most members below, the property and the get/set method pair read and write
        /// the same private field, so a value written in one style is read back in the other.
        /// Neither style validates or converts the value.
        /// </summary>
        public string getWorkstationId()
        {
            return workstationId;
        }

        public void setWorkstationId(string value)
        {
            this.workstationId = value;
        }





        [DataMember]
        public string ApplicationType
        {
            get
            {
                return applicationType;
            }
            set
            {
                this.applicationType = value;
            }
        }

        public string getApplicationType()
        {
            return applicationType;
        }

        public void setApplicationType(string value)
        {
            this.applicationType = value;
        }




        /// <summary>
        /// reset() leaves this property unchanged, so the user id stays in place when transaction
        /// state is cleared.
        /// </summary>
        [DataMember]
        public string UserId
        {
            get
            {
                return userId;
            }

            set
            {
                this.userId = value;
            }
        }

        public string getUserId()
        {
            return userId;
        }

        public void setUserId(string value)
        {
            this.userId = value;
        }



        [DataMember]
        public string UserName
        {
            get
            {
                return userName;
            }

            set
            {
                this.userName = value;
            }
        }

        [DataMember]
        public string IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }

        public string getipAddress()
        {
            return ipAddress;
        }

        public void setipAddress(string value)
        {
            this.ipAddress = value;
        }


        [DataMember]
        public string Role
        {
            get
            {
                return role;
            }
            set
            {
                this.role = value;
            }
        }


        /// <summary>
        /// With EmitDefaultValue set to false, a value equal to default(DateTime), which is
        /// DateTime.MinValue, is left out of DataContract output. When the member is absent on
        /// read, the property keeps its default.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime CashDrawerDtByUserNLoc { get; set; }

        [DataMember]
        public bool SetWindowNameAfterLogin { get; set; }

        #region AccountSelection
        /// <summary>
        /// These account flags are copied by the copy constructor and left unchanged by reset(), so
        /// they stay set until a caller clears them.
        /// </summary>
        [DataMember]
        public bool isIrpNewAccountAssigned { get; set; }
        [DataMember]
        public bool isIftaNewAccountAssigned { get; set; }
        [DataMember]
        public bool isFtaxNewAccountAssigned { get; set; }
        [DataMember]
        public bool isPermitNewAccountAssigned { get; set; }
        [DataMember]
        public string SidebarMenuBusinessDate { get; set; }
        [DataMember]
        public bool IsPostPaymentFromDashBoard { get; set; }


        [DataMember]
        public string SuppType { get; set; }

        /// <summary>
        /// The tab, side menu and sidebar members are copied by the copy constructor, and reset()
        /// does not touch them.
        /// </summary>
        [DataMember]
        public string DefaultTabId { get; set; }

        [DataMember]
        public string NextTabId { get; set; }

        [DataMember]
        public bool IsSideBarCollapsed { get; set; }

        [DataMember]
        public string ActiveSideMenu { get; set; }
        #endregion
        #endregion

        #region Engress Internal
        [DataMember]
        public string Token
        {
            get
            {
                return _Token;
            }
            set
            {
                this._Token = value;
            }
        }
        [DataMember]
        public string CurrentData
        {
            get
            {
                return _CurrentData;
            }
            set
            {
                this._CurrentData = value;
            }
        }
        [DataMember]
        public string CurrentData2
        {
            get
            {
                return _CurrentData2;
            }
            set
            {
                this._CurrentData2 = value;
            }
        }
        [DataMember]
        public string CurrentAction
        {
            get
            {
                return _CurrentAction;
            }
            set
            {
                this._CurrentAction = value;
            }
        }
        [DataMember]
        public int ReturnYear
        {
            get
            {
                return _ReturnYear;
            }
            set
            {
                this._ReturnYear = value;
            }
        }
        [DataMember]
        public int QtrNo
        {
            get
            {
                return _QtrNo;
            }
            set
            {
                this._QtrNo = value;
            }
        }
        [DataMember]
        public string FuelType
        {
            get
            {
                return _FuelType;
            }
            set
            {
                this._FuelType = value;
            }
        }
        [DataMember]
        public bool IsAync
        {
            get
            {
                return _IsAync;
            }
            set
            {
                this._IsAync = value;
            }
        }

        /// <summary>
        /// This property exposes the array itself, not a copy. Writing to an element of the
        /// returned array changes the session state directly.
        /// </summary>
        [DataMember]
        public Boolean[] TabArray
        {
            get
            {
                return this.tabArray;
            }

            set
            {
                this.tabArray = value;
            }
        }

        public bool[] getTabArray()
        {
            return this.tabArray;
        }

        public void setTabArray(bool[] ses)
        {
            this.tabArray = ses;
        }

        [DataMember]
        public int AmendNbr
        {
            get
            {
                return this.amendNbr;
            }

            set
            {
                this.amendNbr = value;
            }
        }

        public int getAmendNbr()
        {
            return this.amendNbr;
        }

        public void setAmendNbr(int value)
        {
            this.amendNbr = value;
        }

        [DataMember]
        public short RenewalYr
        {
            get
            {
                return this.renewalYr;
            }

            set
            {
                this.renewalYr = value;
            }
        }

        public short getRenewalYr()
        {
            return this.renewalYr;
        }

        public void setRenewalYr(short value)
        {
            this.renewalYr = value;
        }

        [DataMember]
        public string FromProgram
        {
            get
            {
                return this.fromProgram;
            }

            set
            {
                this.fromProgram = value;
            }
        }

        public string getFromProgram()
        {
            return this.fromProgram;
        }

        public void setFromProgram(string value)
        {
            this.fromProgram = value;
        }

        /// <summary>
        /// This member has no get/set pair. The copy constructor does not copy it and reset() does
        /// not clear it.
        /// </summary>
        [DataMember]
        public string MainFrameUserId
        {
            get { return mainframeUserId; }
            set { this.mainframeUserId = value; }
        }

        [DataMember]
        public int CorUid
        {
            get
            {
                return this.corUid;
            }

            set
            {
                this.corUid = value;
            }
        }

        public int getCorUid()
        {
            return this.corUid;
        }

        public void setCorUid(int value)
        {
            this.corUid = value;
        }

        [DataMember]
        public string AccountName
        {
            get
            {
                return this.accountName;
            }

            set
            {
                this.accountName = value;
            }
        }

        public string getAccountName()
        {
            return this.accountName;
        }

        public void setAccountName(string value)
        {
            this.accountName = value;
        }

        [DataMember]
        public string NscNumber
        {
            get
            {
                return this.nscNumber;
            }

            set
            {
                this.nscNumber = value;
            }
        }

        public string getNscNumber()
        {
            return this.nscNumber;
        }

        public void setNscNumber(string value)
        {
            this.nscNumber = value;
        }

        [DataMember]
        public string NscExempCode
        {
            get
            {
                return this.nscExempCode;
            }

            set
            {
                this.nscExempCode = value;
            }
        }

        public string getNscExempCode()
        {
            return nscExempCode;
        }

        public void setNscExempCode(string value)
        {
            this.nscExempCode = value;
        }

        [DataMember]

        public int ParentRin
        {
            get
            {
                return _parentRin;
            }
            set
            {
                this._parentRin = value;
            }
        }

        public int getParentRin()
        {
            return _parentRin;
        }
        public void setParentRin(int i)
        {
            this._parentRin = i;
        }

        /// <summary>
        /// This is the same storage as AccountNumber. A value written here is read back from
        /// AccountNumber and from getAccountNumber.
        /// </summary>
        [DataMember]
        public int Can
        {
            get
            {
                return can;
            }
            set
            {
                can = value;
            }
        }

        public int getCan()
        {
            return can;
        }

        public void setCan(int i)
        {
            this.can = i;
        }

        /// <summary>
        /// This is an alias over the same can field as Can. For example, after
        /// setAccountNumber(1234), Can, getCan() and AccountNumber all return 1234. Both names are
        /// DataMembers, so serialized output contains the same number twice under two names.
        /// </summary>
        [DataMember]
        public int AccountNumber
        {
            get
            {
                return can;
            }
            set
            {
                can = value;
            }
        }

        public int getAccountNumber()
        {
            return can;
        }

        /// <summary>
        /// Convert.ToInt32 applied to an int returns the value unchanged, so this stores i as
        /// given.
        /// </summary>
        public void setAccountNumber(int i)
        {
            this.can = Convert.ToInt32(i);
        }

        [DataMember]
        public int FlFleetRin
        {
            get
            {
                return flFleetRin;
            }
            set
            {
                this.flFleetRin = value;
            }
        }

        public int getFlFleetRin()
        {
            return flFleetRin;
        }

        public void setFlFleetRin(int s)
        {
            this.flFleetRin = s;
        }

        [DataMember]
        public short FleetExpCcYy
        {
            get
            {
                return this.fleetExpCcYy;
            }

            set
            {
                this.fleetExpCcYy = value;
            }
        }

        public short getFleetExpCcYy()
        {
            return this.fleetExpCcYy;
        }

        public void setFleetExpCcYy(short s)
        {
            this.fleetExpCcYy = s;
        }

        [DataMember]
        public short FleetExpMm
        {
            get
            {
                return this.fleetExpMm;
            }

            set
            {
                this.fleetExpMm = value;
            }
        }

        public short getFleetExpMm()
        {
            return this.fleetExpMm;
        }

        public void setFleetExpMm(short s)
        {
            this.fleetExpMm = s;
        }

        [DataMember]
        public short FleetNumber
        {
            get
            {
                return this.fleetNumber;
            }

            set
            {
                this.fleetNumber = value;
            }
        }

        public short getFleetNumber()
        {
            return this.fleetNumber;
        }

        public void setFleetNumber(short s)
        {
            this.fleetNumber = s;
        }

        [DataMember]
        public string IrpFunction
        {
            get
            {
                return _irpFunction;
            }
            set
            {
                this._irpFunction = value;
            }
        }

        public string getIrpFunction()
        {
            return this._irpFunction;
        }

        public void setIrpFunction(string value)
        {
            this._irpFunction = value;
        }

        [DataMember]
        public string RegistrantName
        {
            get
            {
                return this.registrantName;
            }

            set
            {
                this.registrantName = value;
            }
        }

        public string getRegistrantName()
        {
            return this.registrantName;
        }

        public void setRegistrantName(string value)
        {
            this.registrantName = value;
        }

        [DataMember]
        public int SessionNbr
        {
            get
            {
                return this.sessionNbr;
            }

            set
            {
                this.sessionNbr = value;
            }
        }

        public int getSessionNbr()
        {
            return this.sessionNbr;
        }

        public void setSessionNbr(int l)
        {
            this.sessionNbr = l;
        }


        [DataMember]
        public string SupplementDesc
        {
            get
            {
                return this.supplementDesc;
            }

            set
            {
                this.supplementDesc = value;
            }
        }

        public string getSupplementDesc()
        {
            return this.supplementDesc;
        }

        public void setSupplementDesc(string value)
        {
            this.supplementDesc = value;
        }

        [DataMember]
        public string SupplementDescHeader
        {
            get
            {
                return this.supplementDescHeader;
            }

            set
            {
                this.supplementDescHeader = value;
            }
        }

        /// <summary>
        /// The serialized name is SupplementStatus, while the method pair is named
        /// getSuppStatus/setSuppStatus. All three use the suppStatus field.
        /// </summary>
        [DataMember]
        public string SupplementStatus
        {
            get
            {
                return this.suppStatus;
            }

            set
            {
                this.suppStatus = value;
            }
        }

        public string getSuppStatus()
        {
            return this.suppStatus;
        }

        public void setSuppStatus(string value)
        {
            this.suppStatus = value;
        }


        [DataMember]
        public string ToProgram
        {
            get
            {
                return this.toProgram;
            }

            set
            {
                this.toProgram = value;
            }
        }

        public string getToProgram()
        {
            return this.toProgram;
        }

        public void setToProgram(string value)
        {
            this.toProgram = value;
        }

        [DataMember]
        public int TransectionId
        {
            get
            {
                return this.transectionId;
            }

            set
            {
                this.transectionId = value;
            }
        }

        public int getTransectionId()
        {
            return this.transectionId;
        }

        public void setTransectionId(int l)
        {
            this.transectionId = l;
        }

        [DataMember]
        public short SupplementNbr
        {
            get
            {
                return this.supplementNbr;
            }

            set
            {
                this.supplementNbr = value;
            }
        }

        public short getSupplementNbr()
        {
            return this.supplementNbr;
        }

        public void setSupplementNbr(short s)
        {
            this.supplementNbr = s;
        }

        [DataMember]
        public string HaveToForward
        {
            get
            {
                return this.haveToForward;
            }

            set
            {
                this.haveToForward = value;
            }
        }

        public string getHaveToForward()
        {
            return this.haveToForward;
        }

        public void setHaveToForward(string value)
        {
            this.haveToForward = value;
        }

        [DataMember]
        public int Invoicenumber
        {
            get
            {
                return this.invoicenumber;
            }

            set
            {
                this.invoicenumber = value;
            }
        }

        public int getInvoicenumber()
        {
            return this.invoicenumber;
        }

        public void setInvoicenumber(int i)
        {
            this.invoicenumber = i;
        }

        [DataMember]
        public int Tin
        {
            get
            {
                return _tin;
            }
            set
            {
                this._tin = value;
            }
        }

        public int getTin()
        {
            return this._tin;
        }

        public void setTin(int i)
        {
            this._tin = i;
        }

        [DataMember]
        public short OldFleetExpCcYy
        {
            get
            {
                return this._oldFleetExpCcYy;
            }

            set
            {
                this._oldFleetExpCcYy = value;
            }
        }

        public short getOldFleetExpCcYy()
        {
            return this._oldFleetExpCcYy;
        }

        public void setOldFleetExpCcYy(short s)
        {
            this._oldFleetExpCcYy = s;
        }

        [DataMember]
        public short OldFleetExpMm
        {
            get
            {
                return this._oldFleetExpMm;
            }

            set
            {
                this._oldFleetExpMm = value;
            }
        }

        public short getOldFleetExpMm()
        {
            return this._oldFleetExpMm;
        }

        public void setOldFleetExpMm(short s)
        {
            this._oldFleetExpMm = s;
        }

        [DataMember]
        public string VehSupp
        {
            get
            {
                return this._vehSupp;
            }

            set
            {
                this._vehSupp = value;
            }
        }

        public string getVehSupp()
        {
            return this._vehSupp;
        }

        public void setVehSupp(string value)
        {
            this._vehSupp = value;
        }

        [DataMember]
        public short OldFleetNumber
        {
            get
            {
                return this._oldFleetNumber;
            }

            set
            {
                this._oldFleetNumber = value;
            }
        }

        public short getOldFleetNumber()
        {
            return this._oldFleetNumber;
        }

        public void setOldFleetNumber(short s)
        {
            this._oldFleetNumber = s;
        }

        [DataMember]
        public short OldSupplementNbr
        {
            get
            {
                return this._oldSupplementNbr;
            }

            set
            {
                this._oldSupplementNbr = value;
            }
        }

        public short getOldSupplementNbr()
        {
            return this._oldSupplementNbr;
        }

        public void setOldSupplementNbr(short s)
        {
            this._oldSupplementNbr = s;
        }

        [DataMember]
        public string OldVehId
        {
            get
            {
                return this._oldVehId;
            }

            set
            {
                this._oldVehId = value;
            }
        }

        public string getOldVehId()
        {
            return this._oldVehId;
        }

        public void setOldVehId(string value)
        {
            this._oldVehId = value;
        }

        [DataMember]
        public string OperationLevel
        {
            get
            {
                return _operationLevel;
            }
            set
            {
                this._operationLevel = value;
            }
        }

        public string getOperationLevel()
        {
            return this._operationLevel;
        }

        public void setOperationLevel(string operationLevel)
        {
            this._operationLevel = operationLevel;
        }

        [DataMember]
        public int RoleId
        {
            get
            {
                return this.roleId;
            }
            set
            {
                this.roleId = value;
            }
        }
        public int getRoleId()
        {
            return this.roleId;
        }
        public void setRoleId(int roleId)
        {
            this.roleId = roleId;
        }

        /// <summary>
        /// An auto-property with no method pair. It is copied by the copy constructor and kept by
        /// reset().
        /// </summary>
        [DataMember]
        public string RoleDesc { get; set; }

        [DataMember]
        public bool IsFromPhoenixClient
        {
            get
            {
                return this.isFromPhoenixClient;
            }
            set
            {
                this.isFromPhoenixClient = value;
            }
        }

        public bool getIsFromPhoenixClient()
        {
            return this.isFromPhoenixClient;
        }

        public void setIsFromPhoenixClient(bool isFromPhoenixClient)
        {
            this.isFromPhoenixClient = isFromPhoenixClient;
        }

        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        public string getOfficeId()
        {
            return officeId;
        }

        public void setOfficeId(string value)
        {
            this.officeId = value;
        }

        [DataMember]
        public string PermitType
        {
            get
            {
                return permitType;
            }
            set
            {
                this.permitType = value;
            }
        }

        public string getPermitType()
        {
            return permitType;
        }

        public void setPermitType(string value)
        {
            this.permitType = value;
        }

        [DataMember]
        public string UserType
        {
            get
            {
                return _UserType;
            }
            set
            {
                this._UserType = value;
            }
        }

        [DataMember]
        public string UserLanguagePref
        {
            get
            {
                return this._UserLangPref;
            }
            set
            {
                this._UserLangPref = value;
            }
        }

        public string getUserLanguagePref()
        {
            return this._UserLangPref;
        }

        public void setUserLanguagePref(string value)
        {
            this._UserLangPref = value;
        }

        [DataMember]
        public string UserCulture
        {
            get
            {
                return this._UserCulture;
            }
            set
            {
                this._UserCulture = value;
            }
        }

        public string getUserCulture()
        {
            return this._UserCulture;
        }

        public void setUserCulture(string value)
        {
            this._UserCulture = value;
        }

        [DataMember]
        public int CartId
        {
            get { return this.cartId; }
            set { this.cartId = value; }
        }

        /// <summary>
        /// The property is named SuppStatusDescription, while the method pair is named
        /// getSuppStatusDesc/setSuppStatusDesc; all of them use suppStatusDesc. reset() sets it to
        /// null.
        /// </summary>
        [DataMember]
        public string SuppStatusDescription
        {
            get
            {
                return this.suppStatusDesc;
            }

            set
            {
                this.suppStatusDesc = value;
            }
        }

        public string getSuppStatusDesc()
        {
            return this.suppStatusDesc;
        }

        public void setSuppStatusDesc(string value)
        {
            this.suppStatusDesc = value;
        }

        [DataMember]
        public string LocId
        {
            get
            {
                return this._locid;
            }
            set
            {
                this._locid = value;
            }
        }

        /// <summary>
        /// reset() sets this to DateTime.MinValue. Because EmitDefaultValue is false, a reset
        /// session's AuditEndDate is then left out of DataContract output altogether.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime AuditEndDate
        {
            get
            {
                return this._AuditEndDate;
            }
            set
            {
                this._AuditEndDate = value;
            }
        }

        public short getFleetNumberFromSelectClient()
        {
            return fleetNumberFromSelectClient;
        }

        public void setFleetNumberFromSelectClient(short s)
        {
            this.fleetNumberFromSelectClient = s;
        }

        [DataMember]
        public int PermitAccountNo
        {
            get
            {
                return this.permitAccountNo;
            }
            set
            {
                this.permitAccountNo = value;
            }
        }

        public int getPermitAccountNo()
        {
            return permitAccountNo;
        }

        public void setPermitAccountNo(int value)
        {
            this.permitAccountNo = value;
        }

        [DataMember]
        public short PermitCcYy
        {
            get
            {
                return this.permitCcYy;
            }
            set
            {
                this.permitCcYy = value;
            }
        }

        public short getPermitCcYy()
        {
            return permitCcYy;
        }

        public void setPermitCcYy(short value)
        {
            this.permitCcYy = value;
        }

        [DataMember]
        public string PermitNo
        {
            get
            {
                return this.permitNo;
            }
            set
            {
                this.permitNo = value;
            }
        }

        public string getPermitNo()
        {
            return permitNo;
        }

        public void setPermitNo(string value)
        {
            this.permitNo = value;
        }

        [DataMember]
        public int PermitSupSeqNo
        {
            get
            {
                return this.permitSupSeqNo;
            }
            set
            {
                this.permitSupSeqNo = value;
            }
        }

        public int getPermitSupSeqNo()
        {
            return permitSupSeqNo;
        }

        public void setPermitSupSeqNo(int value)
        {
            this.permitSupSeqNo = value;
        }

        [DataMember]
        public string PermitCd
        {
            get
            {
                return this.permitCd;
            }
            set
            {
                this.permitCd = value;
            }
        }

        public string getPermitCd()
        {
            return permitCd;
        }

        public void setPermitCd(string value)
        {
            this.permitCd = value;
        }

        /// <summary>
        /// This member has no get/set pair. The copy constructor reads the source's private
        /// permitSeqNbr field directly, and reset() sets it to 0.
        /// </summary>
        [DataMember]
        public int PermitSeqNbr
        {
            get
            {
                return this.permitSeqNbr;
            }
            set
            {
                this.permitSeqNbr = value;
            }
        }

        [DataMember]
        public int UsdotNo
        {
            get { return this.usdotNo; }
            set { this.usdotNo = value; }
        }

        public int getUsdotNo()
        {
            return this.usdotNo;
        }

        /// <summary>
        /// The setter is named setUsdot, not setUsdotNo, but it writes the same usdotNo field that
        /// UsdotNo and getUsdotNo read.
        /// </summary>
        public void setUsdot(int usdot)
        {
            this.usdotNo = usdot;
        }

        /// <summary>
        /// reset() does not change this date, unlike AuditEndDate and SubmitDate. It keeps its
        /// value across a reset, and it is left out of DataContract output only while it equals
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime BusinessDate
        {
            get
            {
                return this._BusinessDate;
            }
            set
            {
                this._BusinessDate = value;
            }
        }

        public DateTime getBusinessDate()
        {
            return this._BusinessDate;
        }

        public void setBusinessDate(DateTime value)
        {
            this._BusinessDate = value;
        }

        /// <summary>
        /// reset() sets this to DateTime.MinValue, and with EmitDefaultValue false it is then
        /// omitted from DataContract output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime SubmitDate
        {
            get
            {
                return this._SubmitDate;
            }
            set
            {
                this._SubmitDate = value;
            }
        }

        [DataMember]
        public string SupComment
        {
            get
            {
                return this._supComment;
            }
            set
            {
                this._supComment = value;
            }
        }

        public void setSupComment(string value)
        {
            this._supComment = value;
        }

        public string getSupComment()
        {
            return this._supComment;
        }

        [DataMember]
        public string IrpMessage
        {
            get
            {
                return irpMessage;
            }
            set
            {
                irpMessage = value;
            }
        }

        [DataMember]
        public string ReportTitle
        {
            get
            {
                return reportTitle;
            }
            set
            {
                reportTitle = value;
            }
        }

        [DataMember]
        public short ExtFleetNumber
        {
            get
            {
                return this.extFleetNumber;
            }
            set
            {
                this.extFleetNumber = value;
            }
        }

        public short getExtFleetNumber()
        {
            return extFleetNumber;
        }

        public void setExtFleetNumber(short value)
        {
            extFleetNumber = value;
        }

        [DataMember]
        public short ExtFleetExpCcYy
        {
            get
            {
                return this.extFleetExpCcYy;
            }
            set
            {
                this.extFleetExpCcYy = value;
            }
        }

        public short getExtFleetExpCcYy()
        {
            return extFleetExpCcYy;
        }

        public void setExtFleetExpCcYy(short value)
        {
            extFleetExpCcYy = value;
        }

        [DataMember]
        public short ExtFleetExpMm
        {
            get
            {
                return this.extFleetExpMm;
            }
            set
            {
                this.extFleetExpMm = value;
            }
        }

        public short getExtFleetExpMm()
        {
            return extFleetExpMm;
        }

        public void setExtFleetExpMm(short value)
        {
            extFleetExpMm = value;
        }

        [DataMember]
        public bool ValidateRenewedOrAddedVeh
        {
            get
            {
                return this._validateRenewedOrAddedVeh;
            }

            set
            {
                this._validateRenewedOrAddedVeh = value;
            }
        }

        /// <summary>
        /// The token time window is stored as raw strings. The code here does not parse or compare
        /// them.
        /// </summary>
        [DataMember]
        public string tokenValidfromTime
        {
            get { return _tokenValidfromTime; }
            set { this._tokenValidfromTime = value; }
        }

        [DataMember]
        public string tokenValidToTime
        {
            get { return _tokenValidToTime; }
            set { this._tokenValidToTime = value; }
        }

        [DataMember]
        public string ModuleName
        {
            get { return moduleName; }
            set { this.moduleName = value; }
        }

        [DataMember]
        public string ReturnPath
        {
            get { return returnPath; }
            set { this.returnPath = value; }
        }

        [DataMember]
        public string UserThemePref
        {
            get { return userThemePref; }
            set { this.userThemePref = value; }
        }

        [DataMember]
        public string Theme
        {
            get { return theme; }
            set { this.theme = value; }
        }

        /// <summary>
        /// The null check runs on every read, so even after AppErrors is set to null the next read
        /// returns a new, empty AppErrors instead of null. Code that sets null and then reads gets
        /// a different instance from the one it held before.
        /// </summary>
        [DataMember]
        public AppErrors AppErrors
        {
            get
            {
                // The field can be null after a null assignment, or on an instance whose field
                // initializers did not run. The guard covers both cases.
                if (this.appErrors == null)
                {
                    this.appErrors = new AppErrors();
                }

                return appErrors;
            }

            set
            {
                this.appErrors = value;
            }
        }

        /// <summary>
        /// This list is null on a new instance and becomes a new empty list after reset(). Callers
        /// reading it before the first reset or assignment must allow for null.
        /// </summary>
        [DataMember]
        public List<int> InvoiceNbrs
        {
            get { return this.invoiceNbrs; }

            set { this.invoiceNbrs = value; }
        }

        [DataMember]
        public int VehRequestedForCredAssign
        {
            get
            {
                return vehRequestedForCredAssign;
            }
            set
            {
                this.vehRequestedForCredAssign = value;
            }
        }

        [DataMember]
        public int VehWithCredAssignSuccessfull
        {
            get
            {
                return vehWithCredAssignSuccessfull;
            }
            set
            {
                this.vehWithCredAssignSuccessfull = value;
            }
        }

        [DataMember]
        public int VehWithPrintCredential
        {
            get
            {
                return vehWithPrintCredential;
            }
            set
            {
                this.vehWithPrintCredential = value;
            }
        }

        /// <summary>
        /// The setter accepts null. reset() clears this dictionary with a null-conditional call, so
        /// a null value passes through reset without an exception and stays null.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> DocumentNameArray
        {
            get
            {
                return _documentNameArray;
            }
            set
            {
                _documentNameArray = value;
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Entries added through the returned reference
        /// are part of the session and are removed by the next reset().
        /// </summary>
        public Dictionary<string, string> getDocumentNameArray()
        {
            return _documentNameArray;
        }

        public void setDocumentNameArray(Dictionary<string, string> value)
        {
            _documentNameArray = value;
        }

        [DataMember]
        public string DisplayPageInCredential
        {
            get
            {
                return this.displayPageInCredential;
            }

            set
            {
                this.displayPageInCredential = value;
            }
        }

        [DataMember]
        public string ReportPath
        {
            get { return reportPath; }
            set { this.reportPath = value; }
        }

        [DataMember]
        public string MailingMethodF
        {
            get { return mailingMethodF; }
            set { this.mailingMethodF = value; }
        }

        [DataMember]
        public bool IsTrailerFleet
        {
            get { return isTrailerFleet; }
            set { this.isTrailerFleet = value; }
        }

        [DataMember]
        public bool IsIntrastateFleet
        {
            get { return isIntrastateFleet; }
            set { this.isIntrastateFleet = value; }
        }

        [DataMember]
        public string FleetType
        {
            get { return fleetType; }
            set { this.fleetType = value; }
        }

        [DataMember]
        public string UserPass
        {
            get { return userPass; }
            set { this.userPass = value; }
        }

        [DataMember]
        public string PermitCategory
        {
            get { return permitCategory; }
            set { this.permitCategory = value; }
        }

        [DataMember]
        public int QueueId
        {
            get { return queueId; }
            set { this.queueId = value; }
        }

        [DataMember]
        public int AssignId
        {
            get { return assignId; }
            set { this.assignId = value; }
        }

        [DataMember]
        public string PermitStatus
        {
            get { return permitStatus; }
            set { this.permitStatus = value; }
        }

        [DataMember]
        public string Action
        {
            get { return action; }
            set { this.action = value; }
        }

        [DataMember]
        public string QueueStatus
        {
            get { return queueStatus; }
            set { this.queueStatus = value; }
        }

        [DataMember]
        public string IsFromApproval
        {
            get { return isFromApproval; }
            set { this.isFromApproval = value; }
        }

        [DataMember]
        public bool AutomatedRoutingFlag
        {
            get { return _AutomatedRoutingFlag; }
            set { this._AutomatedRoutingFlag = value; }
        }

        [DataMember]
        public int OldPermitSupSeqNo
        {
            get { return oldpermitSupSeqNo; }
            set { this.oldpermitSupSeqNo = value; }
        }

        [DataMember]
        public int ApplNbr
        {
            get { return this.applNbr; }

            set { this.applNbr = value; }
        }

        public int getApplNbr()
        {
            return this.applNbr;
        }

        public void setApplNbr(int value)
        {
            this.applNbr = value;
        }

        [DataMember]
        public int OriginalApplicationNbr
        {
            get
            {
                return originalApplicationNbr;
            }
            set
            {
                originalApplicationNbr = value;
            }
        }

        [DataMember]
        public string IsDirectPayment
        {
            get
            {
                return this.isDirectPayment;
            }
            set
            {
                this.isDirectPayment = value;
            }
        }

        [DataMember]
        public string VinNo
        {
            get
            {
                return vinNo;
            }
            set
            {
                vinNo = value;
            }
        }

        [DataMember]
        public Dictionary<string, Dictionary<string, string>> DocumentNameMultiple
        {
            get
            {
                return documentNameMultiple;
            }
            set
            {
                documentNameMultiple = value;
            }
        }

        /// <summary>
        /// Although named like a method, this is a second property over documentNameMultiple. It
        /// carries no DataMember, so the dictionary is serialized once, under DocumentNameMultiple.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> getdocumentNameMultiple
        {
            get
            {
                return this.documentNameMultiple;
            }
            set
            {
                this.documentNameMultiple = value;
            }
        }

        [DataMember]
        public int CurrentScreen
        {
            get
            {
                return this.currentScreen;
            }
            set
            {
                this.currentScreen = value;
            }
        }

        [DataMember]
        public int WebPayIds
        {
            get
            {
                return this.webPayIds;
            }
            set
            {
                this.webPayIds = value;
            }
        }

        [DataMember]
        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }

        [DataMember]
        public bool IsPermitDynamicMenuBind
        {
            get { return isPermitDynamicMenuBind; }
            set { this.isPermitDynamicMenuBind = value; }
        }

        [DataMember]
        public string Name1
        {
            get { return this.name1; }
            set { this.name1 = value; }
        }

        [DataMember]
        public string Name2
        {
            get { return this.name2; }
            set { this.name2 = value; }
        }

        [DataMember]
        public int SampleId
        {
            get { return this.sampleId; }
            set { this.sampleId = value; }
        }

        [DataMember]
        public string DbaName
        {
            get { return this.dbaName; }
            set { this.dbaName = value; }
        }

        /// <summary>
        /// Null on a new instance until it is assigned. reset() replaces it with a new empty list
        /// instead of clearing the old one, so an earlier copy sharing the old list keeps its
        /// entries.
        /// </summary>
        [DataMember]
        public List<string> Reports
        {
            get { return this.reports; }
            set { reports = value; }
        }

        [DataMember]
        public int SrvcProviderCan
        {
            get { return this.srvcProviderCan; }
            set { this.srvcProviderCan = value; }
        }

        [DataMember]
        public string LNPSPayRefId
        {
            get { return this.LNPSpayRefID; }
            set { this.LNPSpayRefID = value; }
        }

        [DataMember]
        public string LNPSBUCode
        {
            get { return this.LNPSBUcode; }
            set { this.LNPSBUcode = value; }
        }


        [DataMember]
        public string LNPSCarrierName
        {
            get { return this.LNPScarrierName; }
            set { this.LNPScarrierName = value; }
        }

        [DataMember]
        public string LNPSTotalAmount
        {
            get { return this.LNPStotalAmount; }
            set { this.LNPStotalAmount = value; }
        }

        [DataMember]
        public string LNPSProductName
        {
            get { return this.LNPSproductName; }
            set { this.LNPSproductName = value; }
        }

        [DataMember]
        public string LNPSPostBack
        {
            get { return this.LNPSpostBack; }
            set { this.LNPSpostBack = value; }
        }

        [DataMember]
        public bool IsQuarterlyPayment
        {
            get { return this.isQuarterlyPayment; }
            set { this.isQuarterlyPayment = value; }
        }

        [DataMember]
        public string PlanNo
        {
            get { return this.planNo; }
            set { this.planNo = value; }
        }

        /// <summary>
        /// Null on a new instance. reset() assigns a fresh empty list, which leaves any copy that
        /// shared the old list unaffected.
        /// </summary>
        [DataMember]
        public List<string> RemainingQuarters
        {
            get { return this.remainingQuarters; }
            set { this.remainingQuarters = value; }
        }

        [DataMember]
        public bool QuartPenaltyCharged
        {
            get { return this.quartPenaltyCharged; }
            set { this.quartPenaltyCharged = value; }
        }

        [DataMember]
        public bool IsFRPFleet
        {
            get { return this.isFRPFleet; }
            set { this.isFRPFleet = value; }
        }


        [DataMember]
        public bool IsKIOSKWebUser
        {
            get { return this.isKIOSKWebUser; }
            set { this.isKIOSKWebUser = value; }
        }


        /// <summary>
        /// Stored as a plain string, with no format check or generation here. The copy constructor
        /// copies it and reset() keeps it.
        /// </summary>
        [DataMember]
        public string SessionGUID
        {
            get { return this._SessionGUID; }
            set { this._SessionGUID = value; }
        }

        [DataMember]
        public bool SessionGUIDStored
        {
            get { return this._SessionGUIDStored; }
            set { this._SessionGUIDStored = value; }
        }

        [DataMember]
        public short CopyFrmPermitYear
        {
            get { return copyFrmPermitYear; }
            set { copyFrmPermitYear = value; }
        }

        [DataMember]
        public int CopyFrmPermitSupSeqNbr
        {
            get { return copyFrmPermitSupSeqNbr; }
            set { copyFrmPermitSupSeqNbr = value; }
        }

        [DataMember]
        public short CopyFrmPermitSupNbr
        {
            get { return copyFrmPermitSupNbr; }
            set { copyFrmPermitSupNbr = value; }
        }

        [DataMember]
        public short CopyFrmPermitMm
        {
            get { return copyFrmPermitMm; }
            set { this.copyFrmPermitMm = value; }
        }

        [DataMember]
        public string UserWidgetList
        {
            get { return userWidgetList; }
            set { this.userWidgetList = value; }
        }

        [DataMember]
        public string CustomerWidgetList
        {
            get { return customerWidgetList; }
            set { this.customerWidgetList = value; }
        }

        /// <summary>
        /// The copy constructor copies these auto-properties. Of them, reset() clears only
        /// IsFromPostPaymentSearch; RequestGuid, IsDeleteCurrentData1/2, OpenDMSUrl,
        /// PermitIssueLocation and BadgeNbr keep their values.
        /// </summary>
        [DataMember]
        public bool IsFromPostPaymentSearch { get; set; }

        [DataMember]
        public string RequestGuid { get; set; }

        [DataMember]
        public bool IsDeleteCurrentData1 { get; set; }

        [DataMember]
        public bool IsDeleteCurrentData2 { get; set; }

        [DataMember]
        public string OpenDMSUrl { get; set; }

        [DataMember]
        public string PermitIssueLocation { get; set; }

        [DataMember]
        public string BadgeNbr { get; set; }

        [DataMember]
        public int PermitYear
        {
            get { return permitYear; }
            set { permitYear = value; }
        }

        public int getPermitYear()
        {
            return permitYear;
        }

        public void setPermitYear(int s)
        {
            permitYear = s;
        }

        [DataMember]
        public int AuditId
        {
            get
            {
                return this.auditId;
            }

            set
            {
                this.auditId = value;
            }
        }

        [DataMember]
        public string CommunicationString
        {
            get { return communicationString; }
            set { this.communicationString = value; }
        }

        [DataMember]
        public string ParentSession
        {
            get { return parentSession; }
            set { this.parentSession = value; }
        }

        [DataMember]
        public string AppApproach
        {
            get { return appApproach; }
            set { this.appApproach = value; }
        }

        /// <summary>
        /// This property has no DataMember and is not assigned in the copy constructor, so it is
        /// missing from DataContract output and a copy starts with false.
        /// </summary>
        public bool CredentialsInserted { get; set; }

        [DataMember]
        public string ScriptToOpenActiveXForCredential { get; set; }

        /// <summary>
        /// This is the only way to reach vehIDList. The dictionary is returned by reference, so
        /// callers add or remove vehicle id entries on it directly.
        /// </summary>
        public Dictionary<string, string> getVehIDList()
        {
            return vehIDList;
        }

        [DataMember]
        public string CopyFrmPermitCd
        {
            get { return copyFrmPermitCd; }
            set { this.copyFrmPermitCd = value; }
        }

        /// <summary>
        /// Builds a single comma-separated line from the local time, the account number and the
        /// fleet number. For example, with AccountNumber 0 and FleetNumber 0 the result ends in
        /// ",Customer No.:0,Fleet No.:0". No other session data is included.
        /// </summary>
        public string ToStringForError()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // DateTime.Now gives local time, and ToString() formats it with the current thread
            // culture, so the timestamp text depends on the server's culture settings.
            stringBuilder.Append("Logging Time:" + DateTime.Now.ToString());
            // AccountNumber reads the shared can field, so this shows the same number that Can
            // would.
            stringBuilder.Append(",Customer No.:" + this.AccountNumber.ToString());
            stringBuilder.Append(",Fleet No.:" + this.getFleetNumber().ToString());
            return stringBuilder.ToString();
        }

        [DataMember]
        public bool IsLastInvRecord
        {
            get { return isLastInvRecord; }
            set { this.isLastInvRecord = value; }
        }

        /// <summary>
        /// This member is neither copied by the copy constructor nor cleared by reset(). A copy
        /// starts with null, while the original keeps its value across resets.
        /// </summary>
        [DataMember]
        public Dto.Routing.VO.RestrictionRangeDatesVo RestrictionRangeDates
        {
            get
            {
                return _RestrictionRangeDates;
            }
            set
            {
                this._RestrictionRangeDates = value;
            }
        }

        [DataMember]
        public bool LoadDimensionChange
        {
            get { return loadDimensionChange; }
            set { this.loadDimensionChange = value; }
        }

        [DataMember]
        public bool DateChange
        {
            get { return dateChange; }
            set { this.dateChange = value; }
        }

        [DataMember]
        public bool RouteChange
        {
            get { return routeChange; }
            set { this.routeChange = value; }
        }

        /// <summary>
        /// LicId and OldLicId are auto-properties. The copy constructor copies both, and reset()
        /// sets both to 0.
        /// </summary>
        [DataMember]
        public int LicId { get; set; }

        [DataMember]
        public int OldLicId { get; set; }

        [DataMember]
        public int OldAccountNumber
        {
            get { return _oldAccountNumber; }
            set { _oldAccountNumber = value; }
        }
        public int getOldAccountNumber()
        {
            return _oldAccountNumber;
        }

        /// <summary>
        /// As in setAccountNumber, Convert.ToInt32 on an int returns its argument unchanged, so the
        /// value is stored as given.
        /// </summary>
        public void setOldAccountNumber(int i)
        {
            this._oldAccountNumber = Convert.ToInt32(i);
        }

        [DataMember]
        public bool IsADACompliant
        {
            get
            {
                return this.isADACompliant;
            }
            set
            {
                this.isADACompliant = value;
            }
        }

        [DataMember]
        public string IsCheckRoute
        {
            get { return this.isCheckRoute; }
            set { this.isCheckRoute = value; }
        }

        [DataMember]
        public bool IsFavOpen
        {
            get { return this._IsFavOpen; }
            set { this._IsFavOpen = value; }
        }

        [DataMember]
        public bool IsMobileView
        {
            get { return this._IsMobileView; }
            set { this._IsMobileView = value; }
        }

        /// <summary>
        /// Reads and writes the public isOOExt field, so direct field writes elsewhere are visible
        /// here.
        /// </summary>
        [DataMember]
        public bool IsOOExt
        {
            get { return isOOExt; }
            set { isOOExt = value; }
        }

        [DataMember]
        public bool IsTripPermit
        {
            get { return isTripPermit; }
            set { isTripPermit = value; }
        }

        /// <summary>
        /// Starts at 1 and is set back to 1 by reset(). The setter does not check the range, so
        /// zero or negative counts are stored as given.
        /// </summary>
        [DataMember]
        public int PermitCount
        {
            get { return permitCount; }
            set { permitCount = value; }
        }

        [DataMember]
        public string PermitFunction
        {
            get { return permitFunction; }
            set { permitFunction = value; }
        }

        [DataMember]
        public string PermitMenu
        {
            get { return permitMenu; }
            set { permitMenu = value; }
        }

        #endregion

        /// <summary>
        /// Clears the state of the current transaction while keeping the user, role, token,
        /// workstation, IP, office, location, culture, theme and tab settings. Reference members
        /// are handled in two ways: InvoiceNbrs, RemainingQuarters and Reports get new lists, while
        /// the document name dictionary is emptied in place. tabArray, documentNameMultiple,
        /// vehIDList, BusinessDate, CurrentData2 and RestrictionRangeDates are not touched. Several
        /// fields get values that differ from their initializers, for example -1 for the copy-from
        /// and application numbers, so a reset object does not match a newly constructed one.
        /// </summary>
        public void reset()
        {
            // The account number and the three ExtFleet fields are cleared only for internal
            // sessions. Otherwise they survive the reset. permitAccountNo is also zeroed again
            // further down whatever IsInternal is, so in effect only can and the ExtFleet fields
            // depend on this check.
            if (this.IsInternal)
            {
                this.can = 0;
                this.permitAccountNo = 0;
                this.extFleetNumber = 0;
                this.extFleetExpCcYy = 0;
                this.extFleetExpMm = 0;
            }
            this._ReturnYear = 0;
            this._QtrNo = 0;
            this._FuelType = "";
            this._IsAync = false;
            this.amendNbr = 0;
            this.renewalYr = 0;
            this.fromProgram = null;
            // -1 matches the corUid initializer, so after reset() CorUid reads the same as on a
            // new instance.
            this.corUid = -1;
            this.accountName = null;
            this.nscNumber = null;
            this.NscExempCode = null;
            this.ParentRin = 0;
            this.fleetExpCcYy = 0;
            this.fleetExpMm = 0;
            this.fleetNumber = 0;
            this._irpFunction = null;
            this.registrantName = null;
            this.sessionNbr = 0;
            this.supplementDesc = null;
            this.supplementDescHeader = null;
            this.suppStatus = null;
            this.toProgram = null;
            this.transectionId = 0;
            this.supplementNbr = 0;
            this.haveToForward = null;
            this.invoicenumber = 0;
            this._tin = 0;

            this._oldFleetExpCcYy = 0;
            this._oldFleetExpMm = 0;
            this._vehSupp = null;
            this._oldFleetNumber = 0;
            this._oldSupplementNbr = 0;
            this._oldVehId = null;
            // The supplement comment becomes an empty string, not null, so code that calls string
            // methods on SupComment after a reset does not meet a null.
            this._supComment = "";
            this._operationLevel = null;
            this.isFromPhoenixClient = false;
            this.permitType = null;
            this.cartId = 0;
            this.mailingMethodF = string.Empty;

            this.suppStatusDesc = null;
            // DateTime.MinValue equals default(DateTime). Because AuditEndDate and SubmitDate use
            // EmitDefaultValue false, both are dropped from DataContract output after a reset.
            this._AuditEndDate = DateTime.MinValue;
            this.permitAccountNo = 0;
            this.permitCcYy = 0;
            this.permitNo = "";
            this.permitSupSeqNo = 0;
            this.permitCd = "";
            this.permitSeqNbr = 0;
            this.usdotNo = 0;
            this._SubmitDate = DateTime.MinValue;
            // This overrides the null assigned to _irpFunction above, so after reset() IrpFunction
            // reads as an empty string.
            this._irpFunction = "";
            this._validateRenewedOrAddedVeh = false;
            this.moduleName = "";
            // A new list replaces the old one instead of clearing it, so a reference that a caller
            // took earlier still holds the old invoice numbers.
            this.InvoiceNbrs = new List<int>();
            this.vehRequestedForCredAssign = 0;
            this.vehWithCredAssignSuccessfull = 0;
            this.vehWithPrintCredential = 0;
            this.CurrentAction = null;
            this.PermitCategory = string.Empty;
            this.QueueId = 0;
            this.PermitStatus = string.Empty;
            this.Action = string.Empty;
            this.QueueStatus = string.Empty;
            this.IsFromApproval = string.Empty;
            // true matches the field initializer, so automated routing is back on after each
            // reset.
            this.AutomatedRoutingFlag = true;
            this.OldPermitSupSeqNo = 0;
            this.permitMm = 0;
            this.WebPayIds = 0;
            this.CurrentData = null;
            this.IsDirectPayment = "";
            // The null-conditional operator skips the call when DocumentNameArray was set to null.
            // Otherwise the existing dictionary is emptied in place, which also empties it for
            // every holder of that reference.
            _documentNameArray?.Clear();
            this.IsTrailerFleet = false;
            this.IsIntrastateFleet = false;
            this.IsQuarterlyPayment = false;
            this.fleetType = "";
            this.planNo = null;
            this.remainingQuarters = new List<string>();
            this.isFRPFleet = false;

            this._ReturnYear = 0;
            this._QtrNo = 0;
            this._FuelType = "";
            this._IsAync = false;
            this.renewalYr = 0;
            this.fromProgram = null;
            this.accountName = null;
            this.IsFromPostPaymentSearch = false;
            this.CopyFrmPermitMm = 0;
            this.CopyFrmPermitYear = 0;
            // These four numbers become -1, while a new instance has them at 0. For example,
            // CopyFrmPermitSupSeqNbr reads 0 before the first reset and -1 after it, so code that
            // tests for 0 and code that tests for -1 treat the two states differently.
            this.CopyFrmPermitSupSeqNbr = -1;
            this.copyFrmPermitSupNbr = -1;
            // applNbr and originalApplicationNbr also become -1, not 0, as with the copy-from
            // numbers above.
            this.applNbr = -1;
            this.originalApplicationNbr = -1;
            this.CurrentScreen = 0;
            this.Name1 = null;
            this.dateChange = false;
            this.loadDimensionChange = false;
            this.routeChange = false;
            this.SuppType = "";
            this.permitNo = string.Empty;
            this.permitYear = 0;
            this.auditId = 0;
            this.LicId = 0;
            this.OldLicId = 0;
            this.appApproach = string.Empty;
            this.copyFrmPermitCd = string.Empty;
            this.CommunicationString = string.Empty;
            this.customerWidgetList = string.Empty;
            this.dbaName = string.Empty;
            // IsCheckRoute, like the other string fields cleared in this block, becomes an empty
            // string instead of null.
            this.IsTripPermit = false;
            this.IsCheckRoute = string.Empty;
            this.parentSession = string.Empty;
            // Restores the same starting count of 1 that the field initializer gives.
            this.PermitCount = 1;
            this.PermitFunction = string.Empty;
            this.quartPenaltyCharged = false;
            // Reports gets a new empty list, so after a reset it is never null, unlike on a new
            // instance.
            this.Reports = new List<string>();
        }


    }
}
