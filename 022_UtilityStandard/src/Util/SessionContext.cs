/*
 * Holds one user's working state as a single serializable object: account, fleet, supplement,
 * permit, payment, cart and screen-navigation values. Most values sit in private fields behind a
 * public property, and many also have a get/set method pair that reads and writes the same field,
 * so the two access styles always agree. Every setter and set method stores its argument
 * unchanged; nothing here validates values or links them to each other. The copy constructor
 * builds a new context from an existing one, assignment by assignment. reset() returns most
 * transaction-level values to their starting points and leaves values such as the token, language,
 * culture, role id, office id and theme as they are.
 */
using System;
using System.Collections.Generic;
using Utility;
using Utility.Standard.Vo.Routing;
using System.Runtime.Serialization;
using Utility.Standard.Vo.MCE;

namespace Utility.Standard.Util
{
	/// <summary>
	/// The class carries both [Serializable] and [DataContract]. A data-contract serializer writes
	/// only the [DataMember] members, while binary serialization takes every instance field.
	/// Neither path runs constructors or field initializers when it reads, so a deserialized
	/// instance keeps type defaults (null, 0, false) in any field the stream did not supply. For
	/// that reason the AppErrors getter and reset() guard against collections that may be null.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SessionContext : BaseSessionContext
	{
		/// <summary>
		/// These initial values are mostly the same ones reset() restores, but not always. For
		/// example, _FuelType starts as null, while reset() sets it to an empty string, so code
		/// that tests for null sees a different result before and after a reset.
		/// </summary>
		private int _ReturnYear = 0;
		private int _QtrNo = 0;
		private string _FuelType = null;
		private bool _IsAync = false;
		/// <summary>
		/// Holds eight flags, all true by default. TabArray, getTabArray and setTabArray all hand
		/// out or replace this same array instance, so a caller that changes an element changes the
		/// session's state directly. The copy constructor shares the array with its source, and
		/// reset() never touches it.
		/// </summary>
		private bool[] tabArray = new bool[] { true, true, true, true, true, true, true, true };
		private int amendNbr = 0;
		private short renewalYr = 0;
		private string fromProgram = null;
		/// <summary>
		/// Starts at -1 rather than 0, and reset() restores -1. An unset CorUid therefore reads -1,
		/// and a check against 0 will not detect it.
		/// </summary>
		private int corUid = -1;
		private string accountName = null;
		private string nscNumber = null;
		private string nscExempCode = null;
		private int _parentRin = 0;
		private int can = 0;
		private short fleetExpCcYy = 0;
		private short fleetExpMm = 0;
		private short fleetNumber = 0;
		private string _irpFunction = null;
		private string registrantName = null;
		private int sessionNbr = 0;
		private string supplementDesc = null;
		private string supplementDescHeader = null;
		private string suppStatus = null;
		private string toProgram = null;
		private int transectionId = 0;
		private short supplementNbr = 0;
		private string haveToForward = null;
		private int invoicenumber = 0;
		private int _tin = 0;
		private short _oldFleetExpCcYy = 0;
		private short _oldFleetExpMm = 0;
		private string _vehSupp = null;
		private short _oldFleetNumber = 0;
		private short _oldSupplementNbr = 0;
		private string _oldVehId = null;
		private string _oldVinId = null;		
		private string _operationLevel = null;
		/// <summary>
		/// Starts as an empty string rather than null. Neither reset() nor anything else in the
		/// class changes it apart from OfficeId and setOfficeId.
		/// </summary>
		private string officeId = "";
		private string permitType = null;		
		/// <summary>
		/// The language preference defaults to "E" and the culture to "en". Both are copied by the
		/// copy constructor and left unchanged by reset(). They are plain strings, and the class
		/// never checks them against any list of cultures.
		/// </summary>
		private string _UserLangPref = "E";
		private string _UserCulture = "en";
		private string suppStatusDesc = null;
		/// <summary>
		/// Starts empty and is exposed as LocId. The copy constructor copies it and reset() leaves
		/// it as it is.
		/// </summary>
		private string _locid = "";
	    /// <summary>
	    /// A public field with no [DataMember], so a data-contract serializer does not write it.
	    /// The copy constructor does not assign it, so a copy starts false, and reset() leaves it
	    /// unchanged.
	    /// </summary>
	    public bool paymentcollectionflag;

		/// <summary>
		/// EmitDefaultValue = false means the value is left out of data-contract output when it
		/// equals default(DateTime), that is DateTime.MinValue. Since that is also the
		/// auto-property's starting value, an unset date is simply absent from the stream. reset()
		/// does not change it.
		/// </summary>
		[DataMember(EmitDefaultValue = false)] public DateTime CashDrawerDtByUserNLoc { get; set; }
        
		//--Added for CORE Module
		private int permitAccountNo = 0;
		/// <summary>
		/// permitNo and permitCd start as empty strings rather than null, and reset() restores
		/// empty strings. The numeric permit fields start at 0 and reset() sets them back to 0.
		/// </summary>
		private short permitCcYy = 0;
		private string permitNo = "";
		private int permitSupSeqNo = 0;
		private string permitCd = "";
		private int permitSeqNbr = 0;
		private int usdotNo = 0;
        /// <summary>
        /// Exposed as ValidateRenewedOrAddedVeh. It is copied by the copy constructor and set back
        /// to false by reset().
        /// </summary>
        private bool _validateRenewedOrAddedVeh = false;
		private string _Token = null;
        private string _CurrentData = null;
        private string _CurrentData2 = null;
        private string _CurrentAction = null;
		/// <summary>
		/// All three dates start at DateTime.MinValue. Their properties use EmitDefaultValue =
		/// false, so unset dates are omitted from data-contract output. reset() returns
		/// _AuditEndDate and _SubmitDate to MinValue but leaves _BusinessDate as it was.
		/// </summary>
		private DateTime _AuditEndDate = DateTime.MinValue;
		private DateTime _BusinessDate = DateTime.MinValue;
		private DateTime _SubmitDate = DateTime.MinValue;
		private string _supComment;
		private string irpMessage = null;
		private string reportTitle = null;
		/// <summary>
		/// These three values, together with can, are cleared by reset() only when IsInternal is
		/// true. For any other session they survive a reset.
		/// </summary>
		private short extFleetNumber = 0;
		private short extFleetExpCcYy = 0;
		private short extFleetExpMm = 0;

        /// <summary>
        /// Fields from here on without an initializer hold type defaults: null for strings and
        /// lists, 0 for numbers, false for flags. Several of them, such as mainframeUserId,
        /// flFleetRin, webPayIds and isDirectPayment, are not assigned by the copy constructor, so
        /// a copy holds those defaults.
        /// </summary>
        private string mainframeUserId;
        private int flFleetRin;
        private int roleId;
        private bool isFromPhoenixClient;
        private string _UserType;
        private int cartId;
        private int cartCount;
        private string moduleName;
        private string returnPath;
        private string userThemePref;
        /// <summary>
        /// Starts null. reset() replaces it with a new empty list, so InvoiceNbrs is null only
        /// before the first reset or after a caller assigns null. The copy constructor does not
        /// carry it over.
        /// </summary>
        private List<int> invoiceNbrs;
        private int vehRequestedForCredAssign;
        private int vehWithCredAssignSuccessfull;
        private int vehWithPrintCredential;
        private string displayPageInCredential;
        private string reportPath;
        private string mailingMethodF;
        private string fleetType;
        private string permitCategory;
        private string permitStatus;
        private string action;
        private string isDirectPayment;
        private string vinNo;
        private int currentScreen;
        private int webPayIds;
        private bool isPermitDynamicMenuBind;
        private string name1;
        private string name2;
        private int sampleId;
        private string dbaName;
        private List<string> reports;
        /// <summary>
        /// The field names differ in casing from their properties; for example, LNPSPayRefId reads
        /// LNPSpayRefID. All of these are strings, including the total amount, and the class does
        /// no numeric parsing. reset() leaves them untouched.
        /// </summary>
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
        private string copyFrmPermitCd;
        private bool isLastInvRecord;
        private bool loadDimensionChange;
        private bool dateChange;
        private bool routeChange;
        /// <summary>
        /// A public field that the IsOOExt property also reads and writes. Code may use either and
        /// see the same value, but only the property is a [DataMember], so the value is serialized
        /// once.
        /// </summary>
        public bool isOOExt;
        private bool isTripPermit;
        private string permitMenu;
        private short permitMm = 0;
        private bool isKIOSKWebUser = false;
        private int permitYear = 0;
        /// <summary>
        /// Starts null. The copy constructor does not assign it and reset() does not clear it, so a
        /// copy starts without restriction dates while the original keeps its own.
        /// </summary>
        private RestrictionRangeDatesVo _RestrictionRangeDates = null;
        private int _oldAccountNumber = 0;
        /// <summary>
        /// Defaults to 1, not 0, and reset() restores 1.
        /// </summary>
        private int permitCount = 1;
        private string permitFunction = null;

        /// <summary>
        /// All starting values come from the field and property initializers; the constructor body
        /// adds nothing.
        /// </summary>
        public SessionContext()
        {
        }

        /// <summary>
        /// Creates a session context holding the values of the given one.
        /// </summary>
        public SessionContext(SessionContext sessionContext)
        {
            // Each assignment takes the value as read from the source. Numbers, flags, dates and
            // strings are independent afterwards. Arrays, lists and value objects such as
            // TNRAccessToken are shared references, so changing their contents through one context
            // shows in the other.
            this._TNRAccessToken = sessionContext.TNRAccessToken;
            this._Token = sessionContext.Token;
            this._CurrentData = sessionContext.CurrentData;
            this._CurrentAction = sessionContext.CurrentAction;
            this._ReturnYear = sessionContext.ReturnYear;
            this._QtrNo = sessionContext.QtrNo;
            this._FuelType = sessionContext.FuelType;
            this._IsAync = sessionContext.IsAync;
            // Shares the source's array rather than copying its eight flags, so setting an element
            // on the copy also sets it on the source.
            this.tabArray = sessionContext.TabArray;
            this.amendNbr = sessionContext.AmendNbr;
            this.renewalYr = sessionContext.RenewalYr;
            this.fromProgram = sessionContext.FromProgram;
            this.UserId = sessionContext.getUserId();
            this.corUid = sessionContext.CorUid;
            this.accountName = sessionContext.AccountName;
            this.NscNumber = sessionContext.NscNumber;
            this.NscExempCode = sessionContext.NscExempCode;
            this.ParentRin = sessionContext.ParentRin;
            this.can = sessionContext.Can;
            this.fleetExpCcYy = sessionContext.FleetExpCcYy;
            this.fleetExpMm = sessionContext.FleetExpMm;
            this.fleetNumber = sessionContext.FleetNumber;
            this._irpFunction = sessionContext.IrpFunction;
            this.registrantName = sessionContext.RegistrantName;
            this.sessionNbr = sessionContext.SessionNbr;
            this.supplementDesc = sessionContext.SupplementDesc;
            this.supplementDescHeader = sessionContext.SupplementDescHeader;
            this.suppStatus = sessionContext.SupplementStatus;
            this.toProgram = sessionContext.ToProgram;
            this.transectionId = sessionContext.TransectionId;
            this.supplementNbr = sessionContext.SupplementNbr;
            this.haveToForward = sessionContext.HaveToForward;
            this.invoicenumber = sessionContext.Invoicenumber;
            this._tin = sessionContext.Tin;
            this._oldFleetExpCcYy = sessionContext.OldFleetExpCcYy;
            this._oldFleetExpMm = sessionContext.OldFleetExpMm;
            this._vehSupp = sessionContext.VehSupp;
            this._oldFleetNumber = sessionContext.OldFleetNumber;
            this._oldSupplementNbr = sessionContext.OldSupplementNbr;
            this._oldVehId = sessionContext.OldVehId;
            this._oldVinId = sessionContext.OldVinId;
            this._supComment = sessionContext.SupComment;
            this._operationLevel = sessionContext.OperationLevel;
            this.IsInternal = sessionContext.IsInternal;
            this.Role = sessionContext.Role;
            this.roleId = sessionContext.RoleId;
            this.RoleDesc = sessionContext.RoleDesc;
            this.isFromPhoenixClient = sessionContext.IsFromPhoenixClient;
            this.officeId = sessionContext.OfficeId;
            this.WorkstationId = sessionContext.WorkstationId;
            this.ApplicationType = sessionContext.ApplicationType;
            this.permitType = sessionContext.PermitType;
            this.IPAddress = sessionContext.IPAddress;
            this._UserType = sessionContext.UserType;
            this._UserLangPref = sessionContext.UserLanguagePref;
            this._UserCulture = sessionContext.UserCulture;
            // Both cart values are copied here, but reset() later clears only cartId, so CartCount
            // keeps its value across a reset.
            this.CartId = sessionContext.CartId;
            this.CartCount = sessionContext.CartCount;
            this.UserId = sessionContext.UserId;
            this.suppStatusDesc = sessionContext.SuppStatusDescription;
            this.UserName = sessionContext.UserName;
            this._locid = sessionContext.LocId;
            this._AuditEndDate = sessionContext.AuditEndDate;
            this.permitAccountNo = sessionContext.PermitAccountNo;
            this.permitCcYy = sessionContext.PermitCcYy;
            this.permitNo = sessionContext.PermitNo;
            this.permitSupSeqNo = sessionContext.PermitSupSeqNo;
            this.permitCd = sessionContext.PermitCd;
            this.permitSeqNbr = sessionContext.PermitSeqNbr;
            this.usdotNo = sessionContext.UsdotNo;
            this._SubmitDate = sessionContext.SubmitDate;
            this._BusinessDate = sessionContext.BusinessDate;
            this._supComment = sessionContext._supComment;
            this.irpMessage = sessionContext.IrpMessage;
            this.reportTitle = sessionContext.ReportTitle;
            this.extFleetNumber = sessionContext.ExtFleetNumber;
            this.extFleetExpCcYy = sessionContext.ExtFleetExpCcYy;
            this.extFleetExpMm = sessionContext.ExtFleetExpMm;
            this._validateRenewedOrAddedVeh = sessionContext.ValidateRenewedOrAddedVeh;
            // The token validity times are copied as the raw strings they are. No parsing or time
            // check happens here or anywhere else in the class.
            this._tokenValidfromTime = sessionContext.tokenValidfromTime;
            this._tokenValidToTime = sessionContext.tokenValidToTime;
            this.moduleName = sessionContext.ModuleName;
            this.returnPath = sessionContext.ReturnPath;
            this.userThemePref = sessionContext.UserThemePref;
            // Reading AppErrors on the source creates its container if it was null. After this
            // line both contexts point at the same non-null AppErrors instance, so errors added
            // through the copy also appear in the source.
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
            this.CurrentScreen = sessionContext.CurrentScreen;
            this.PermitMm = sessionContext.PermitMm;
            this.IsPermitDynamicMenuBind = sessionContext.IsPermitDynamicMenuBind;
            this.name1 = sessionContext.Name1;
            this.name2 = sessionContext.Name2;
            this.dbaName = sessionContext.DbaName;
            this.sampleId = sessionContext.SampleId;
            this.SrvcProviderCan = sessionContext.SrvcProviderCan;
            // Shares the source's list. reset() on either context gives that context a new empty
            // list and leaves the other context's list as it was.
            this.reports = sessionContext.Reports;
            this.mailingMethodF = sessionContext.MailingMethodF;
            this.isQuarterlyPayment = sessionContext.IsQuarterlyPayment;
            this.planNo = sessionContext.PlanNo;
            this.WorkstationId = sessionContext.WorkstationId;
            this.isFRPFleet = sessionContext.IsFRPFleet;
            this.isKIOSKWebUser = sessionContext.IsKIOSKWebUser;
            // The GUID and its stored flag are copied together, so the copy reports the same
            // stored state as the source.
            this.sessionGUID = sessionContext.SessionGUID;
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
            this.isIrpNewAccountAssigned = sessionContext.isIrpNewAccountAssigned;
            this.isIftaNewAccountAssigned = sessionContext.isIftaNewAccountAssigned;
            this.isFtaxNewAccountAssigned = sessionContext.isFtaxNewAccountAssigned;
            this.isPermitNewAccountAssigned = sessionContext.isPermitNewAccountAssigned;
            this.OpenDMSUrl = sessionContext.OpenDMSUrl;
            this.SessionGUIDStored = sessionContext.SessionGUIDStored;
            this.isIntrastateFleet = sessionContext.IsIntrastateFleet;
            this.PermitIssueLocation = sessionContext.PermitIssueLocation;
            this.BadgeNbr = sessionContext.BadgeNbr;
            this.permitYear = sessionContext.PermitYear;
            this.AuditId = sessionContext.AuditId;
            this.LicId = sessionContext.LicId;
            this.OldLicId = sessionContext.OldLicId;
            this.CommunicationString = sessionContext.CommunicationString;
            // ParentSession is copied as a plain string value.
            this.ParentSession = sessionContext.ParentSession;
            this.NscNumber = sessionContext.NscNumber;
            this.NscExempCode = sessionContext.NscExempCode;
            this.ParentRin = sessionContext.ParentRin;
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
            this.LNPSpayRefID = sessionContext.LNPSPayRefId;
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
            // Shares the source's RemainingQuarters list, in the same way as Reports.
            this.RemainingQuarters = sessionContext.RemainingQuarters;
            this.RequestGuid = sessionContext.RequestGuid;
            this.ScriptToOpenActiveXForCredential = sessionContext.ScriptToOpenActiveXForCredential;
            this.Theme = sessionContext.Theme;
            this.SsoOid = sessionContext.SsoOid;
            // Members not assigned in this constructor keep their defaults in the copy. They
            // include CurrentData2, InvoiceNbrs, MainFrameUserId, FlFleetRin, WebPayIds,
            // IsDirectPayment, IsLastInvRecord, RestrictionRangeDates and CredentialsInserted.
            // DocumentNameArray, DocumentNameMultiple and the vehicle list are the new empty
            // dictionaries from the field initializers, not the source's contents.
            this.WebTokenPsuid = sessionContext.WebTokenPsuid;
        }

        /// <summary>
        /// Plain auto-properties. Both are copied by the copy constructor and neither is changed by
        /// reset().
        /// </summary>
        [DataMember] public string WebTokenPsuid { get; set; }
        [DataMember] public string SsoOid { get; set; }

		/// <summary>
		/// These flags default to false, are copied by the copy constructor and are left unchanged
		/// by reset().
		/// </summary>
		[DataMember] public bool SetWindowNameAfterLogin { get; set; }
        [DataMember] public bool isIrpNewAccountAssigned { get; set; }
        [DataMember] public bool isIftaNewAccountAssigned { get; set; }
        [DataMember] public bool isFtaxNewAccountAssigned { get; set; }
        [DataMember] public bool isPermitNewAccountAssigned { get; set; }

        /// <summary>
        /// Backing fields for tokenValidfromTime and tokenValidToTime, declared here among the
        /// properties. They are strings, and nothing in the class compares them with the current
        /// time.
        /// </summary>
        private string _tokenValidfromTime = null;
		private string _tokenValidToTime = null;
		/// <summary>
		/// Kept as a string, separate from the DateTime BusinessDate; the class never converts
		/// between the two. reset() does not clear it.
		/// </summary>
		[DataMember] public string SidebarMenuBusinessDate { get; set; }
		[DataMember] public bool IsPostPaymentFromDashBoard { get; set; }
        /// <summary>
        /// reset() sets SuppType to an empty string. DefaultTabId, NextTabId, IsSideBarCollapsed
        /// and ActiveSideMenu below are copied but never reset.
        /// </summary>
        [DataMember] public string SuppType { get; set; }

    [DataMember] public string DefaultTabId { get; set; }

        [DataMember] public string NextTabId { get; set; }

        [DataMember] public bool IsSideBarCollapsed { get; set; }

        [DataMember] public string ActiveSideMenu { get; set; }


		/// <summary>
		/// reset() leaves Token unchanged, so a reset does not end whatever the token represents
		/// for this session.
		/// </summary>
		[DataMember]
		public string Token
		{
			get { return _Token; }
			set { _Token = value; }
		}

        /// <summary>
        /// reset() sets CurrentData to null. The IsDeleteCurrentData1 and IsDeleteCurrentData2
        /// flags have no effect on this value within the class.
        /// </summary>
        [DataMember]
        public string CurrentData
        {
            get { return _CurrentData; }
            set { _CurrentData = value; }
        }
        
        /// <summary>
        /// Unlike CurrentData, this value is neither copied by the copy constructor nor cleared by
        /// reset().
        /// </summary>
        [DataMember]
        public string CurrentData2
        {
            get { return _CurrentData2; }
            set { _CurrentData2 = value; }
        }

        [DataMember]
        public string CurrentAction
        {
            get { return _CurrentAction; }
            set { _CurrentAction = value; }
        }

        /// <summary>
        /// ReturnYear and QtrNo are plain ints that start at 0 and are set back to 0 by reset(). No
        /// range check limits QtrNo.
        /// </summary>
        [DataMember]
		public int ReturnYear
		{
			get { return _ReturnYear; }
			set { _ReturnYear = value; }
		}

        [DataMember]
        public int QtrNo
		{
			get { return _QtrNo; }
			set { _QtrNo = value; }
		}

        /// <summary>
        /// Starts null but reads "" after reset().
        /// </summary>
        [DataMember]
        public string FuelType
		{
			get { return _FuelType; }
			set { _FuelType = value; }
		}

        /// <summary>
        /// The name is used as it stands. The flag starts false and reset() sets it false again.
        /// </summary>
        [DataMember]
        public bool IsAync
		{
			get { return _IsAync; }
			set { _IsAync = value; }
		}

        [DataMember]
        public bool[] TabArray
		{
			get { return tabArray; }
			set { tabArray = value; }
		}
		/// <summary> 
		/// Gets the internal task status indicators. 
		/// </summary> 
		public bool[] getTabArray()
		{
			// Returns the live array, not a copy.
			return this.tabArray;
		}
		/// <summary> 
		/// Sets the internal task status indicators. 
		/// </summary> 
		public void setTabArray(bool[] ses)
		{
			this.tabArray = ses;
		}

        /// <summary>
        /// AmendNbr, getAmendNbr and setAmendNbr all use amendNbr. The class never increments it,
        /// so whoever commits a change must set the next number. reset() puts it back to 0.
        /// </summary>
        [DataMember]
        public int AmendNbr
        {
            get { return amendNbr; }
            set { amendNbr = value; }
        }
        /// <summary> 
        /// Returns the amend number for the transaction.  
        /// 
        /// An amendment number is used to identify changes made to data once it has been committed to the permanent tables.
        /// 
        /// When changes are made to committed data, the program must ensure that 
        /// the original record is inactivated by setting the status to 'H' and 
        /// the record stamp date to the audit end date ["2999-12-31"]. A new record 
        /// is added with the original field values, the provided changes, the new 
        /// amendment number and a record stamp equal to the audit begin date.
        /// 
        /// Each time a change is made to committed data the amendment number must be incremented by 1.  
        /// </summary> 
        public int getAmendNbr()
        {
            return this.amendNbr;
        }
        /// <summary> 
        /// Sets the amend number for the transaction.  
        /// 
        /// An amendment number is used to identify changes made to data once it has been committed to the permanent tables.
        /// 
        /// When changes are made to committed data, the program must ensure that 
        /// the original record is inactivated by setting the status to 'H' and 
        /// the record stamp date to the audit end date ["2999-12-31"]. A new record 
        /// is added with the original field values, the provided changes, the new 
        /// amendment number and a record stamp equal to the audit begin date.
        /// 
        /// Each time a change is made to committed data the amendment number must be incremented by 1. 
        /// </summary> 
        /// <param name="value"> 
        /// The amend number for the transaction.
        /// </param>
        public void setAmendNbr(int value)
        {
            this.amendNbr = value;
        }

        /// <summary>
        /// Stored as a short. reset() sets 0.
        /// </summary>
        [DataMember]
        public short RenewalYr
        {
            get { return renewalYr; }
            set { renewalYr = value; }
        }
        /// <summary> 
        /// Returns the renewal year 
        /// </summary> 
        public short getRenewalYr()
        {
            return this.renewalYr;
        }
        /// <summary> 
        /// Sets the renewal year 
        /// </summary> 
        /// <param name="value"> 
        /// The new renewal year 
        /// </param> 
        public void setRenewalYr(short value)
        {
            this.renewalYr = value;
        }

        /// <summary>
        /// FromProgram and ToProgram are free-form strings. reset() sets both back to null.
        /// </summary>
        [DataMember]
        public string FromProgram
        {
            get { return fromProgram; }
            set { fromProgram = value; }
        }

        /// <summary> 
        /// Gets the Session variable 'fromProgram'.
        /// </summary> 
        public string getFromProgram()
        {
            return fromProgram;
        }
        /// <summary> 
        /// Sets the Session variable 'fromProgram'. 
        /// </summary> 
        public void setFromProgram(string value)
        {
            fromProgram = value;
        }

        /// <summary>
        /// Has no get/set method pair. It is not copied by the copy constructor and not cleared by
        /// reset().
        /// </summary>
        [DataMember]
        public string MainFrameUserId
        {
            get { return mainframeUserId; }
            set { mainframeUserId = value; }
        }

        /// <summary>
        /// The property and the getCorUid/setCorUid pair share corUid. An unset value is -1.
        /// </summary>
        [DataMember]
        public int CorUid
        {
            get { return corUid; }
            set { corUid = value; }
        }

        /// <summary> 
        /// Gets the Session variable 'corUid'.
        /// </summary> 
        public int getCorUid()
        {
            return corUid;
        }
        /// <summary> 
        /// Sets the Session variable 'corUid'. 
        /// </summary> 
        public void setCorUid(int value)
        {
            corUid = value;
        }

        /// <summary>
        /// reset() sets accountName to null; it is assigned twice in the reset sequence with the
        /// same result.
        /// </summary>
        [DataMember]
        public string AccountName
        {
            get { return accountName; }
            set { accountName = value; }
        }

        /// <summary> 
        /// Gets the Session variable 'accountName'.
        /// </summary> 
        public string getAccountName()
        {
            return accountName;
        }
        /// <summary> 
        /// Sets the Session variable 'accountName'. 
        /// </summary> 
        public void setAccountName(string value)
        {
            accountName = value;
        }

        /// <summary>
        /// reset() writes null straight to nscNumber, and nscExempCode below is handled the same
        /// way.
        /// </summary>
        [DataMember]
        public string NscNumber
        {
            get { return nscNumber; }
            set { nscNumber = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'nscNumber'.
        /// </summary> 
        public string getNscNumber()
        {
            return nscNumber;
        }
        /// <summary> 
        /// Sets the Session variable 'nscNumber'. 
        /// </summary> 
        public void setNscNumber(string value)
        {
            nscNumber = value;
        }

        [DataMember]
        public string NscExempCode
        {
            get { return nscExempCode; }
            set { nscExempCode = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'nscExempCode'.
        /// </summary> 
        public string getNscExempCode()
        {
            return nscExempCode;
        }
        /// <summary> 
        /// Sets the Session variable 'nscExempCode'. 
        /// </summary> 
        public void setNscExempCode(string value)
        {
            nscExempCode = value;
        }

        /// <summary>
        /// reset() sets this through the property, to 0.
        /// </summary>
        [DataMember]
        public int ParentRin
        {
            get { return _parentRin; }
            set { _parentRin = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'parentRin'.
        /// </summary> 
        public int getParentRin()
        {
            return _parentRin;
        }
		/// <summary> 
		/// Sets the Session variable 'parentRin'. 
		/// </summary> 
		public void setParentRin(int i)
        {
            _parentRin = i;
        }

        /// <summary>
        /// Can, getCan, setCan, AccountNumber, getAccountNumber and setAccountNumber all read and
        /// write the single can field. For example, after AccountNumber = 500, Can and getCan()
        /// both return 500. Only Can is a [DataMember], so the value is serialized once. reset()
        /// zeroes it only for internal sessions.
        /// </summary>
        [DataMember]
        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'can'.
        /// </summary> 
        public int getCan()
        {
            return can;
        }
		/// <summary> 
		/// Sets the Session variable 'can'. 
		 /// </summary> 
		public void setCan(int i)
        {
            can = i;
        }
        
        /// <summary> 
        /// Gets the Session variable 'accountNumber'.
        /// </summary> 
        public int AccountNumber
        {
            get { return can; }
            set { can = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'accountNumber'. 
        /// </summary> 
        public int getAccountNumber()
        {
            return can;
        }
        /// <summary> 
        /// Sets the Session variable 'accountNumber'. 
        /// </summary> 
        public void setAccountNumber(int i)
        {
            // Convert.ToInt32 on an int returns the same int, so this is a plain assignment.
            this.can = Convert.ToInt32(i);
        }

        /// <summary>
        /// Not copied by the copy constructor and not cleared by reset().
        /// </summary>
        [DataMember]
        public int FlFleetRin
        {
            get { return flFleetRin; }
            set { flFleetRin = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'flFleetRin'.
        /// </summary> 
        public int getFlFleetRin()
        {
            return flFleetRin;
        }
         /// <summary> 
         /// Sets the Session variable 'flFleetRin'. 
        /// </summary> 
        public void setFlFleetRin(int s)
        {
            this.flFleetRin = s;
        }

        /// <summary>
        /// The CcYy and Mm values are stored as separate shorts. Nothing combines them or checks
        /// that the month part falls within any range. reset() sets both to 0.
        /// </summary>
        [DataMember]
        public short FleetExpCcYy
        {
            get { return fleetExpCcYy; }
            set { fleetExpCcYy = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'fleetExpCcYy'.
        /// </summary> 
        public short getFleetExpCcYy()
        {
            return fleetExpCcYy;
        }
        /// <summary> 
        /// Sets the Session variable 'fleetExpCcYy'. 
        /// </summary> 
        public void setFleetExpCcYy(short s)
        {
            this.fleetExpCcYy = s;
        }

        [DataMember]
        public short FleetExpMm
        {
            get { return fleetExpMm; }
            set { fleetExpMm = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'fleetExpMm'.
        /// </summary> 
        public short getFleetExpMm()
        {
            return fleetExpMm;
        }
        /// <summary> 
        /// Sets the Session variable 'fleetExpMm'. 
        /// </summary> 
        public void setFleetExpMm(short s)
        {
            this.fleetExpMm = s;
        }

        /// <summary>
        /// ToStringForError reads this value through getFleetNumber. reset() sets it to 0.
        /// </summary>
        [DataMember]
        public short FleetNumber
        {
            get { return fleetNumber; }
            set { fleetNumber = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'fleetNumber'.
        /// </summary> 
        public short getFleetNumber()
        {
            return fleetNumber;
        }
        /// <summary> 
        /// Sets the Session variable 'fleetNumber'. 
        /// </summary> 
        public void setFleetNumber(short s)
        {
            this.fleetNumber = s;
        }

        /// <summary>
        /// reset() first sets _irpFunction to null and then to "", so after a reset IrpFunction
        /// reads "".
        /// </summary>
        [DataMember]
        public string IrpFunction
        {
            get { return _irpFunction; }
            set { _irpFunction = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'irpFunction'. 
        /// </summary> 
        public string getIrpFunction()
        {
            return _irpFunction;
        }
        /// <summary> 
        /// Sets the Session variable 'irpFunction'. 
        /// </summary> 
        public void setIrpFunction(string value)
        {
            _irpFunction = value;
        }

        [DataMember]
        public string RegistrantName
        {
            get { return registrantName; }
            set { registrantName = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'registrantName'.
        /// </summary> 
        public string getRegistrantName()
        {
            return registrantName;
        }
        /// <summary> 
        /// Sets the Session variable 'registrantName'. 
        /// </summary> 
        public void setRegistrantName(string value)
        {
            this.registrantName = value;
        }

        /// <summary>
        /// reset() sets 0.
        /// </summary>
        [DataMember]
        public int SessionNbr
        {
            get { return sessionNbr; }
            set { sessionNbr = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'sessionNbr'.
        /// </summary> 
        public int getSessionNbr()
        {
            return sessionNbr;
        }
        /// <summary> 
        /// Sets the Session variable 'sessionNbr'. 
        /// </summary> 
        public void setSessionNbr(int l)
        {
            this.sessionNbr = l;
        }

        /// <summary>
        /// reset() sets both the description and its header to null. Only the description has a
        /// get/set pair.
        /// </summary>
        [DataMember]
        public string SupplementDesc
        {
            get { return supplementDesc; }
            set { supplementDesc = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'supplementDesc'. 
        /// </summary> 
        public string getSupplementDesc()
        {
            return supplementDesc;
        }
        /// <summary> 
        /// Sets the Session variable 'supplementDesc'. 
        /// </summary> 
        /// <param name="value">
        /// The supplementDesc 
        /// </param> 
        public void setSupplementDesc(string value)
        {
            supplementDesc = value;
        }

        [DataMember]
        public string SupplementDescHeader
        {
            get { return supplementDescHeader; }
            set { supplementDescHeader = value; }
        }

        /// <summary>
        /// The property name SupplementStatus differs from the getSuppStatus/setSuppStatus pair,
        /// but all three share suppStatus.
        /// </summary>
        [DataMember]
        public string SupplementStatus
        {
            get { return suppStatus; }
            set { suppStatus = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'suppStatus'. 
        /// </summary> 
        public string getSuppStatus()
        {
            return suppStatus;
        }
        /// <summary> 
        /// Sets the Session variable 'suppStatus'. 
        /// </summary> 
        public void setSuppStatus(string value)
        {
            suppStatus = value;
        }

        [DataMember]
        public string ToProgram
        {
            get { return toProgram; }
            set { toProgram = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'toProgram'.
        /// </summary> 
        public string getToProgram()
        {
            return toProgram;
        }
        /// <summary> 
        /// Sets the Session variable 'toProgram'. 
         /// </summary> 
        public void setToProgram(string value)
        {
            toProgram = value;
        }

        /// <summary>
        /// The property and the pair share transectionId. reset() sets 0.
        /// </summary>
        [DataMember]
        public int TransectionId
        {
            get { return transectionId; }
            set { transectionId = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'transectionId'.
        /// </summary> 
        public int getTransectionId()
        {
            return transectionId;
        }
        /// <summary> 
        /// Sets the Session variable 'transectionId'. 
        ///  </summary> 
        public void setTransectionId(int l)
        {
            this.transectionId = l;
        }

        /// <summary>
        /// reset() sets 0. OldSupplementNbr holds a separate value.
        /// </summary>
        [DataMember]
        public short SupplementNbr
        {
            get { return supplementNbr; }
            set { supplementNbr = value; }
        }

        /// <summary> 
        /// Gets the Session variable 'supplementNbr'.
        /// </summary> 
        public short getSupplementNbr()
        {
            return supplementNbr;
        }
        /// <summary> 
        /// Sets the Session variable 'supplementNbr'. 
        /// </summary> 
        public void setSupplementNbr(short s)
        {
            this.supplementNbr = s;
        }

        /// <summary>
        /// Kept as a string, not a bool. reset() sets null.
        /// </summary>
        [DataMember]
        public string HaveToForward
        {
            get { return haveToForward; }
            set { haveToForward = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'haveToForward'.
        /// </summary> 
        public string getHaveToForward()
        {
            return haveToForward;
        }
        /// <summary> 
        /// Sets the Session variable 'haveToForward'. 
        /// </summary> 
        public void setHaveToForward(string value)
        {
            haveToForward = value;
        }

        /// <summary>
        /// A single invoice number, independent of the InvoiceNbrs list. reset() sets this to 0 and
        /// gives the list a new empty instance.
        /// </summary>
        [DataMember]
        public int Invoicenumber
        {
            get { return invoicenumber; }
            set { invoicenumber = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'invoicenumber'.
        /// </summary> 
        public int getInvoicenumber()
        {
            return invoicenumber;
        }
		/// <summary> 
		/// Sets the Session variable 'invoicenumber'. 
		/// </summary> 
		public void setInvoicenumber(int i)
        {
            this.invoicenumber = i;
        }

        /// <summary>
        /// reset() sets 0.
        /// </summary>
        [DataMember]
        public int Tin
        {
            get { return _tin; }
            set { _tin = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'tin'.
        /// </summary> 
        public int getTin()
        {
            return _tin;
        }
		/// <summary> 
		/// Sets the Session variable 'tin'. 
		/// </summary> 
		public void setTin(int i)
        {
            this._tin = i;
        }

        /// <summary>
        /// The Old* fleet values are kept separately from the current fleet values and nothing
        /// copies one into the other. reset() sets all of them to 0.
        /// </summary>
        [DataMember]
        public short OldFleetExpCcYy
        {
            get { return _oldFleetExpCcYy; }
            set { _oldFleetExpCcYy = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldFleetExpCcYy'.
        /// </summary> 
        public short getOldFleetExpCcYy()
        {
            return _oldFleetExpCcYy;
        }
        /// <summary> 
        /// Sets the Session variable 'oldFleetExpCcYy'. 
        /// </summary> 
        public void setOldFleetExpCcYy(short s)
        {
            this._oldFleetExpCcYy = s;
        }

        [DataMember]
        public short OldFleetExpMm
        {
            get { return _oldFleetExpMm; }
            set { _oldFleetExpMm = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldFleetExpMm'.
        /// </summary> 
        public short getOldFleetExpMm()
        {
            return _oldFleetExpMm;
        }
        /// <summary> 
        /// Sets the Session variable 'oldFleetExpMm'. 
        /// </summary> 
        public void setOldFleetExpMm(short s)
        {
            this._oldFleetExpMm = s;
        }

        /// <summary>
        /// reset() sets null.
        /// </summary>
        [DataMember]
        public string VehSupp
        {
            get { return _vehSupp; }
            set { _vehSupp = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'vehSupp'. 
        /// </summary> 
        public string getVehSupp()
        {
            return _vehSupp;
        }
        /// <summary> 
        /// Sets the Session variable 'vehSupp'. 
        /// </summary> 
        /// <param name="value">
        /// The vehSupp 
        /// </param> 
        public void setVehSupp(string value)
        {
            _vehSupp = value;
        }

        [DataMember]
        public short OldFleetNumber
        {
            get { return _oldFleetNumber; }
            set { _oldFleetNumber = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldFleetNumber'.
        /// </summary> 
        public short getOldFleetNumber()
        {
            return _oldFleetNumber;
        }
        /// <summary> 
        /// Sets the Session variable 'oldFleetNumber'. 
        /// </summary> 
        public void setOldFleetNumber(short s)
        {
            this._oldFleetNumber = s;
        }

        [DataMember]
        public short OldSupplementNbr
        {
            get { return _oldSupplementNbr; }
            set { _oldSupplementNbr = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldSupplementNbr'.
        /// </summary> 
        public short getOldSupplementNbr()
        {
            return _oldSupplementNbr;
        }
        /// <summary> 
        /// Sets the Session variable 'oldSupplementNbr'. 
        /// </summary> 
        public void setOldSupplementNbr(short s)
        {
            this._oldSupplementNbr = s;
        }

        /// <summary>
        /// Has no [DataMember], so a data-contract round trip loses it, although the copy
        /// constructor copies it. reset() clears OldVehId but not OldVinId.
        /// </summary>
        public string OldVehId
        {
            get { return _oldVehId; }
            set { _oldVehId = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldVehId'.
        /// </summary> 
        public string getOldVehId()
        {
            return _oldVehId;
        }
        /// <summary> 
        /// Sets the Session variable 'oldVehId'. 
        /// </summary> 
        public void setOldVehId(string value)
        {
            _oldVehId = value;
        }

        /// <summary>
        /// Also has no [DataMember]. The copy constructor copies it, and reset() leaves it
        /// unchanged.
        /// </summary>
        public string OldVinId
        {
            get { return _oldVinId; }
            set { _oldVinId = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldVinId'.
        /// </summary> 
        public string getOldVinId()
        {
            return _oldVinId;
        }
        /// <summary> 
        /// Sets the Session variable 'oldVinId'. 
        /// </summary> 
        public void setOldVinId(string value)
        {
            _oldVinId = value;
        }

        /// <summary>
        /// reset() sets null.
        /// </summary>
        [DataMember]
        public string OperationLevel
        {
            get { return _operationLevel; }
            set { _operationLevel = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'operationLevel'.
        /// </summary> 
        public string getOperationLevel()
        {
            return _operationLevel;
        }
        /// <summary> 
        /// Sets the Session variable 'operationLevel'. 
        /// </summary> 
        public void setOperationLevel(string operationLevel)
        {
            this._operationLevel = operationLevel;
        }

        /// <summary>
        /// Copied and never reset. RoleDesc below is an auto-property copied alongside it.
        /// </summary>
        [DataMember]
        public int RoleId
        {
            get { return roleId; }
            set { roleId = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'roleId'.
        /// </summary> 
        public int getRoleId()
        {
            return roleId;
        }
        /// <summary> 
        /// Sets the Session variable 'roleId'. 
        /// </summary> 
        public void setRoleId(int roleId)
        {
            this.roleId = roleId;
        }

        [DataMember]
        public string RoleDesc { get; set; }
       
        /// <summary>
        /// reset() sets this to false.
        /// </summary>
        [DataMember]
        public bool IsFromPhoenixClient
        {
            get { return isFromPhoenixClient; }
            set { isFromPhoenixClient = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'isFromPhoenixClient'.
        /// </summary> 
        public bool getIsFromPhoenixClient()
        {
            return isFromPhoenixClient;
        }
        /// <summary> 
        /// Sets the Session variable 'isFromPhoenixClient'. 
        /// </summary> 
        public void setIsFromPhoenixClient(bool isFromPhoenixClient)
        {
            this.isFromPhoenixClient = isFromPhoenixClient;
        }

        /// <summary>
        /// The property and the pair share officeId, which starts as "".
        /// </summary>
        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'officeId'.
        /// </summary> 
        public string getOfficeId()
        {
            return officeId;
        }
        /// <summary> 
        /// Sets the Session variable 'officeId'. 
        /// </summary> 
        public void setOfficeId(string value)
        {
            officeId = value;
        }

        /// <summary>
        /// reset() sets null.
        /// </summary>
        [DataMember]
        public string PermitType
        {
            get { return permitType; }
            set { permitType = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'permitType'.
        /// </summary> 
        public string getPermitType()
        {
            return permitType;
        }
        /// <summary> 
        /// Sets the Session variable 'permitType'. 
        /// </summary> 
        public void setPermitType(string value)
        {
            permitType = value;
        }

        /// <summary>
        /// Has no method pair. It is copied, and reset() does not clear it.
        /// </summary>
        [DataMember]
        public string UserType
        {
            get { return _UserType; }
            set { _UserType = value; }
        }

        [DataMember]
        public string UserLanguagePref
        {
            get { return _UserLangPref; }
            set { _UserLangPref = value; }
        }
        /// <summary> 
        /// Gets the current user's Language Preference.
        /// </summary> 
        public string getUserLanguagePref()
        {
            return _UserLangPref;
        }
        /// <summary> 
        /// Sets the current user's Language Preference.
        /// </summary> 
        public void setUserLanguagePref(string value)
        {
            _UserLangPref = value;
        }

        /// <summary>
        /// Stores the culture name as given. No CultureInfo lookup happens here, so an unknown name
        /// is accepted.
        /// </summary>
        [DataMember]
        public string UserCulture
        {
            get { return _UserCulture; }
            set { _UserCulture = value; }
        }
        /// <summary> 
        /// Gets the current user's Culture.
        /// </summary> 
        public string getUserCulture()
        {
            return _UserCulture;
        }
        /// <summary> 
        /// Sets the current user's Culture.
        /// </summary> 
        public void setUserCulture(string value)
        {
            _UserCulture = value;
        }

        /// <summary>
        /// reset() clears CartId, while CartCount below keeps its value.
        /// </summary>
        [DataMember]
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        [DataMember]
        public int CartCount
        {
            get { return cartCount; }
            set { cartCount = value; }
        }

        /// <summary>
        /// SuppStatusDescription and the getSuppStatusDesc/setSuppStatusDesc pair share
        /// suppStatusDesc. reset() sets null.
        /// </summary>
        [DataMember]
        public string SuppStatusDescription
        {
            get { return suppStatusDesc; }
            set { suppStatusDesc = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'suppStatusDesc'. 
        /// </summary> 
        public string getSuppStatusDesc()
        {
            return suppStatusDesc;
        }
        /// <summary> 
        /// Sets the Session variable 'suppStatusDesc'. 
        /// </summary> 
        /// <param name="value">
        /// The suppStatusDesc 
        /// </param> 
        public void setSuppStatusDesc(string value)
        {
            suppStatusDesc = value;
        }

        /// <summary>
        /// Starts as "" and survives reset().
        /// </summary>
        [DataMember]
        public string LocId
        {
            get { return _locid; }
            set { _locid = value; }
        }

        /// <summary>
        /// reset() returns this to MinValue, so it is omitted from data-contract output again after
        /// a reset.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime AuditEndDate
        {
            get { return _AuditEndDate; }
            set { _AuditEndDate = value; }
        }

      
        /// <summary>
        /// reset() sets this to 0 for every session, in addition to the internal-only clearing at
        /// the top of reset().
        /// </summary>
        [DataMember]
		public int PermitAccountNo
		{
            get { return permitAccountNo; }
			set { permitAccountNo = value; }
		}

        [DataMember]
        public short PermitCcYy
        {
			get { return permitCcYy; }
			set { permitCcYy = value; }
		}

        /// <summary>
        /// Starts as "" and reads "" after reset().
        /// </summary>
        [DataMember]
        public string PermitNo
        {
            get { return permitNo; }
            set { permitNo = value; }
        }

        [DataMember]
        public int PermitSupSeqNo
        {
            get { return permitSupSeqNo; }
            set { permitSupSeqNo = value; }
        }

        [DataMember]
        public string PermitCd
        {
            get { return permitCd; }
            set { permitCd = value; }
        }

        [DataMember]
		public int PermitSeqNbr
		{
            get { return permitSeqNbr; }
            set { permitSeqNbr = value; }
		}

        /// <summary>
        /// The setter method is named setUsdot, not setUsdotNo, but it writes the same usdotNo
        /// field that UsdotNo and getUsdotNo read.
        /// </summary>
        [DataMember]
        public int UsdotNo
        {
            get { return usdotNo; }
		    set { usdotNo = value; }
		}

		/// <summary> 
        /// Gets the Session variable 'usdot'.
		/// </summary> 
		public int getUsdotNo()
		{
			return usdotNo;
		}
		/// <summary> 
		/// Sets the Session variable 'usdot'. 
		/// </summary> 
		public void setUsdot(int usdot)
		{
			this.usdotNo = usdot;
		}
        /// <summary> 
        /// Gets the business date. 
        /// The business date is the current date provided by the CORE mainframe.
        /// </summary> 
        [DataMember(EmitDefaultValue = false)]
        public DateTime BusinessDate
		{
			// Not touched by reset(), so the business date survives a reset.
			get { return _BusinessDate; }
			set { _BusinessDate = value; }
		}
		/// <summary> 
		/// Gets the business date. 
		/// </summary> 
		public DateTime getBusinessDate()
		{
			return _BusinessDate;
		}
		/// <summary> 
		/// Sets the business date. 
		/// </summary> 
		public void setBusinessDate(DateTime value)
		{
			_BusinessDate = value;
		}

        /// <summary>
        /// reset() returns this to MinValue.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime SubmitDate
		{
			get { return _SubmitDate; }
			set { _SubmitDate = value; }
		}

        /// <summary>
        /// Starts null but reads "" after reset(). Both setSupComment and getSupComment below use
        /// the same field.
        /// </summary>
        [DataMember]
        public string SupComment
		{
			get { return _supComment; }
			set { _supComment = value; }
		}


		/// <summary> 
		/// Sets the Session variable 'supComment'. 
		/// </summary> 
		public void setSupComment(string value)
		{
			_supComment = value;
		}

		/// <summary> 
        /// Gets the Session variable 'supComment'.
		/// </summary> 
		public string getSupComment()
		{
			return _supComment;
		}


		#region IRP Archaic
		/// <summary> 
		/// Gets the Session variable 'irpMessage'.
		/// </summary> 
		/// <returns> 
		/// This 'irpMessage' variable contain irp message
		/// </returns> 
        [DataMember]
		public string IrpMessage
		{
			// Copied by the copy constructor and never cleared by reset().
			get { return irpMessage; }
			set { irpMessage = value; }
		}

        /// <summary>
        /// Copied and never reset.
        /// </summary>
        [DataMember]
        public string ReportTitle
        {
            get { return reportTitle; }
            set { reportTitle = value; }
        }


		/// <summary> 
		/// Gets the Session variable 'extFleetNumber'. 
		/// </summary> 
		/// <returns> 
		/// This 'extFleetNumber' variable contain external fleet number
		/// </returns> 
        [DataMember]
        public short ExtFleetNumber
        {
            get { return extFleetNumber; }
            set { extFleetNumber = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'extFleetNumber'.
        /// </summary> 
        /// <returns> 
        /// This 'extFleetNumber' variable contain external fleet number
        /// </returns> 
        public short getExtFleetNumber()
		{
			return extFleetNumber;
		}

        /// <summary> 
        /// Sets the Session variable 'extFleetNumber'. 
        ///  </summary> 
        /// External Fleet Number
        public void setExtFleetNumber(short value)
        {
            extFleetNumber = value;
        }

        /// <summary> 
        /// Gets the Session variable 'extFleetExpCcYy'.
        /// </summary> 
        /// <returns> 
        /// This 'extFleetExpCcYy' variable contain external fleet Expired Date
        /// </returns> 
        [DataMember]
        public short ExtFleetExpCcYy
        {
            // These external fleet values are cleared by reset() only for internal sessions.
            get { return extFleetExpCcYy; }
            set { extFleetExpCcYy = value; }
        }

        public short getExtFleetExpCcYy()
		{
			return extFleetExpCcYy;
		}

        /// <summary> 
        /// Sets the Session variable 'extFleetExpCcYy'. 
        /// </summary> 
        /// External Fleet Expired Date
        public void setExtFleetExpCcYy(short value)
        {
            extFleetExpCcYy = value;
        }

        /// <summary> 
        /// Gets the Session variable 'extFleetExpMm'.
        /// </summary> 
        /// <returns> 
        /// This 'extFleetExpMm' variable contain external fleet 
        /// Expired Date month
        /// </returns> 
        [DataMember]
        public short ExtFleetExpMm
        {
            get { return extFleetExpMm; }
            set { extFleetExpMm = value; }
        }

        public short getExtFleetExpMm()
		{
			return extFleetExpMm;
		}
        public void setExtFleetExpMm(short value)
        {
            extFleetExpMm = value;
        }

		#endregion

        /// <summary> 
        /// Returns the validate renewed or added veh flag. 
        /// </summary>
        [DataMember]
		public bool ValidateRenewedOrAddedVeh
		{
			// reset() sets false.
			get { return _validateRenewedOrAddedVeh; }
			set { _validateRenewedOrAddedVeh = value; }
		}

        /// <summary> 
        /// The time at which the token became valid.
        /// Used in IRP 
        /// </summary>
        /// <value>The tokenValidfromTime.</value>
        [DataMember]
		public string tokenValidfromTime
		{
			// The property names start with a lowercase letter, and callers must use them as
			// spelled.
			get { return _tokenValidfromTime; }
			set { _tokenValidfromTime = value; }
		}

        /// <summary> 
        /// The time at which the token expires.
        /// Used in IRP
        /// </summary>
        /// <value>The tokenValidToTime.</value>
        [DataMember]
		public string tokenValidToTime
		{
			get { return _tokenValidToTime; }
			set { _tokenValidToTime = value; }
		}

        /// <summary>
        /// reset() sets "".
        /// </summary>
        [DataMember]
        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; }
        }

        /// <summary>
        /// Copied and never reset; UserThemePref below behaves the same way.
        /// </summary>
        [DataMember]
        public string ReturnPath
        {
            get { return returnPath; }
            set { returnPath = value; }
        }

        [DataMember]
        public string UserThemePref
        {
            get { return userThemePref; }
            set { userThemePref = value; }
        }

        /// <summary>
        /// Theme has no [DataMember], so a data-contract round trip loses it. The copy constructor
        /// copies it.
        /// </summary>
        private string theme;
        public string Theme
        {
            get { return theme; }
            set { theme = value; }
        }

        /// <summary>
        /// Starts as an empty container. It can still be null after deserialization or after a
        /// caller assigns null, which the getter handles.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        /// <summary> 
        /// Gets the AppErrors property or instance variable. This type gathers
        /// a list of AppError instances.
        ///  </summary> 
        [DataMember]
        public AppErrors AppErrors
        {
            get 
            {
                // Creates a new AppErrors on first read when none is present, so readers never see
                // null. As a result, even a read through this getter can change the object's
                // state.
                if (appErrors == null)
                {
                    appErrors = new AppErrors();
                }
                return appErrors;
            }
            set { appErrors = value; }
        }

        /// <summary>
        /// Null until reset() or a caller supplies a list.
        /// </summary>
        [DataMember]
        public List<int> InvoiceNbrs
        {
            get { return invoiceNbrs; }
            set { invoiceNbrs = value; }
        }

        /// <summary>
        /// The three credential counters are plain ints. reset() sets all of them to 0. The class
        /// never checks that successes do not exceed requests.
        /// </summary>
        [DataMember]
        public int VehRequestedForCredAssign
        {
            get { return vehRequestedForCredAssign; }
            set { vehRequestedForCredAssign = value; }
        }

        [DataMember]
        public int VehWithCredAssignSuccessfull
        {
            get { return vehWithCredAssignSuccessfull; }
            set { vehWithCredAssignSuccessfull = value; }
        }

        [DataMember]
        public int VehWithPrintCredential
        {
            get { return vehWithPrintCredential; }
            set { vehWithPrintCredential = value; }
        }

        /// <summary>
        /// Starts empty. reset() clears it in place with ?., which does nothing if it is null. The
        /// copy constructor gives the copy its own empty dictionary, not the source's entries.
        /// </summary>
        private Dictionary<string, string> _documentNameArray = new Dictionary<string, string>();
        [DataMember]
        public Dictionary<string, string> DocumentNameArray
        {
            get { return _documentNameArray; }
            set { _documentNameArray = value; }
        }

        /// <summary>
        /// The pair returns and replaces the same instance as DocumentNameArray.
        /// </summary>
        public Dictionary<string, string> getDocumentNameArray()
        {
            return this._documentNameArray;
        }
        public void setDocumentNameArray(Dictionary<string, string> value)
        {
            this._documentNameArray = value;
        }

        [DataMember]
        public string DisplayPageInCredential
        {
            get { return displayPageInCredential; }
            set { displayPageInCredential = value; }
        }

        [DataMember]
        public string ReportPath
        {
            get { return reportPath; }
            set { reportPath = value; }
        }

        [DataMember]
        public string MailingMethodF
        {
            get { return mailingMethodF; }
            set { mailingMethodF = value; }
        }

        /// <summary>
        /// Both fleet flags start false. reset() sets both back to false through their properties.
        /// </summary>
        private bool isTrailerFleet = false;
        private bool isIntrastateFleet = false;
        [DataMember]
        public bool IsTrailerFleet
        {
            get { return isTrailerFleet; }
            set { isTrailerFleet = value; }
        }

        [DataMember]
        public bool IsIntrastateFleet
        {
            get { return isIntrastateFleet; }
            set { isIntrastateFleet = value; }

        }

        [DataMember]
        public string FleetType
        {
            get { return fleetType; }
            set { fleetType = value; }
        }

        /// <summary>
        /// Copied by the copy constructor and left unchanged by reset().
        /// </summary>
        private string userPass = null;
        [DataMember]
        public string UserPass
        {
            get { return userPass; }
            set { userPass = value; }
        }

        [DataMember]
        public string PermitCategory
        {
            get { return permitCategory; }
            set { permitCategory = value; }
        }
        /// <summary>
        /// reset() sets 0.
        /// </summary>
        private int queueId = 0;
        [DataMember]
        public int QueueId
        {
            get { return queueId; }
            set { queueId = value; }
        }

        /// <summary>
        /// Copied and never reset.
        /// </summary>
        private int assignId = 0;
        [DataMember]
        public int AssignId
        {
            get { return assignId; }
            set { assignId = value; }
        }
        [DataMember]
        public string PermitStatus
        {
            get { return permitStatus; }
            set { permitStatus = value; }
        }
        [DataMember]
        public string Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Starts as string.Empty, and reset() restores string.Empty.
        /// </summary>
        private string queueStatus = string.Empty;
        [DataMember]
        public string QueueStatus
        {
            get { return queueStatus; }
            set { queueStatus = value; }
        }
        /// <summary>
        /// A string, not a bool, despite the Is prefix. It starts as string.Empty and reset()
        /// restores that value.
        /// </summary>
        private string isFromApproval = string.Empty;
        [DataMember]
        public string IsFromApproval
        {
            get { return isFromApproval; }
            set { isFromApproval = value; }
        }

        /// <summary>
        /// Defaults to true, and reset() sets it back to true.
        /// </summary>
        private bool _AutomatedRoutingFlag = true;
        [DataMember]
        public bool AutomatedRoutingFlag
        {
            get { return _AutomatedRoutingFlag; }
            set { _AutomatedRoutingFlag = value; }
        }

        /// <summary>
        /// reset() sets 0.
        /// </summary>
        private int oldpermitSupSeqNo = 0;
        [DataMember]
        public int OldPermitSupSeqNo
        {
            get { return oldpermitSupSeqNo; }
            set { oldpermitSupSeqNo = value; }
        }

        /// <summary>
        /// Starts at 0, but reset() sets -1. A check for 0 therefore matches a new context and
        /// misses one that has been reset.
        /// </summary>
        private int applNbr = 0;
        [DataMember]
        public int ApplNbr
        {
            get { return applNbr; }
            set { applNbr = value; }
        }
        public int getApplNbr()
        {
            return applNbr;
        }
        public void setApplNbr(int value)
        {
            applNbr = value;
        }

        /// <summary>
        /// Starts at 0, and reset() sets -1, the same as applNbr.
        /// </summary>
        private int originalApplicationNbr = 0;
        [DataMember]
        public int OriginalApplicationNbr
        {
            get { return originalApplicationNbr; }
            set { originalApplicationNbr = value; }
        }
        /// <summary>
        /// A string flag. reset() sets "". It is not copied.
        /// </summary>
        [DataMember]
        public string IsDirectPayment
        {
            get { return isDirectPayment; }
            set { isDirectPayment = value; }
        }
        [DataMember]
        public string VinNo
        {
            get { return vinNo; }
            set { vinNo = value; }
        }
        /// <summary>
        /// Maps a key to an inner dictionary. reset() does not clear it, and the copy constructor
        /// gives the copy an empty one.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> documentNameMultiple = new Dictionary<string, Dictionary<string, string>>();
        [DataMember]
        public Dictionary<string, Dictionary<string, string>> DocumentNameMultiple
        {
            get { return documentNameMultiple; }
            set { documentNameMultiple = value; }
        }
        /// <summary>
        /// A property, despite the get-style name, over the same field as DocumentNameMultiple. It
        /// has no [DataMember], so the data is serialized once.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> getdocumentNameMultiple
        {
            get { return this.documentNameMultiple; }
            set { this.documentNameMultiple = value; }
        }
        /// <summary>
        /// reset() sets 0.
        /// </summary>
        [DataMember]
        public int CurrentScreen
        {
            get { return currentScreen; }
            set { currentScreen = value; }
        }
        /// <summary>
        /// Holds one int despite the plural name. reset() sets 0, and the copy constructor does not
        /// copy it.
        /// </summary>
        [DataMember]
        public int WebPayIds
        {
            get { return webPayIds; }
            set { webPayIds = value; }
        }
        [DataMember]
        public short PermitMm
        {
            get { return permitMm; }
            set { permitMm = value; }
        }
        /// <summary>
        /// Copied and never reset.
        /// </summary>
        [DataMember]
        public bool IsPermitDynamicMenuBind
        {
            get { return isPermitDynamicMenuBind; }
            set { isPermitDynamicMenuBind = value; }
        }
        /// <summary>
        /// reset() clears Name1 only; Name2 and SampleId keep their values.
        /// </summary>
        [DataMember]
        public string Name1
        {
            get { return name1; }
            set { name1 = value; }
        }
        [DataMember]
        public string Name2
        {
            get { return name2; }
            set { name2 = value; }
        }
        [DataMember]
        public int SampleId
        {
            get { return sampleId; }
            set { sampleId = value; }
        }
        /// <summary>
        /// reset() sets string.Empty.
        /// </summary>
        [DataMember]
        public string DbaName
        {
            get { return dbaName; }
            set { dbaName = value; }
        }
        /// <summary>
        /// Null on a new context. reset() gives it a new empty list.
        /// </summary>
        [DataMember]
        public List<string> Reports
        {
            get { return reports; }
            set { reports = value; }
        }

        /// <summary>
        /// Kept apart from can; reset() does not clear it.
        /// </summary>
        private int srvcProviderCan = 0;
        [DataMember]
        public int SrvcProviderCan
        {
            get { return srvcProviderCan; }
            set { srvcProviderCan = value; }
        }
        /// <summary>
        /// These properties wrap the LNPS fields declared above, with different casing. All are
        /// strings, copied, and not reset.
        /// </summary>
        [DataMember]
        public string LNPSPayRefId
        {
            get { return LNPSpayRefID; }
            set { LNPSpayRefID = value; }
        }
        [DataMember]
        public string LNPSBUCode
        {
            get { return LNPSBUcode; }
            set { LNPSBUcode = value; }
        }
        [DataMember]
        public string LNPSCarrierName
        {
            get { return LNPScarrierName; }
            set { LNPScarrierName = value; }
        }
        [DataMember]
        public string LNPSTotalAmount
        {
            get { return LNPStotalAmount; }
            set { LNPStotalAmount = value; }
        }
        [DataMember]
        public string LNPSProductName
        {
            get { return LNPSproductName; }
            set { LNPSproductName = value; }
        }
        [DataMember]
        public string LNPSPostBack
        {
            get { return LNPSpostBack; }
            set { LNPSpostBack = value; }
        }
        /// <summary>
        /// reset() sets false, and planNo below is set to null.
        /// </summary>
        [DataMember]
        public bool IsQuarterlyPayment
        {
            get { return isQuarterlyPayment; }
            set { isQuarterlyPayment = value; }
        }
        [DataMember]
        public string PlanNo
        {
            get { return planNo; }
            set { planNo = value; }
        }
        /// <summary>
        /// Null on a new context. reset() assigns a new empty list.
        /// </summary>
        [DataMember]
        public List<string> RemainingQuarters
        {
            get { return remainingQuarters; }
            set { remainingQuarters = value; }
        }
        /// <summary>
        /// reset() sets false.
        /// </summary>
        [DataMember]
        public bool QuartPenaltyCharged
        {
            get { return quartPenaltyCharged; }
            set { quartPenaltyCharged = value; }
        }

        /// <summary>
        /// reset() sets false.
        /// </summary>
        private bool isFRPFleet = false;
        [DataMember]
        public bool IsFRPFleet
        {
            get { return isFRPFleet; }
            set { isFRPFleet = value; }
        }

        /// <summary>
        /// Defaults to false, is copied, and is not reset.
        /// </summary>
        [DataMember]
        public bool IsKIOSKWebUser
        {
            get { return isKIOSKWebUser; }
            set { isKIOSKWebUser = value; }
        }

        /// <summary>
        /// Copied and not reset, so a reset keeps the session identifier.
        /// </summary>
        private string sessionGUID = null;
        [DataMember]
        public string SessionGUID
        {
            get { return sessionGUID; }
            set { sessionGUID = value; }
        }

        // Session GUid Flag to Store SessionData
        private bool sessionGUIDStored = false;
        /// <summary>
        /// Copied and not reset.
        /// </summary>
        [DataMember]
        public bool SessionGUIDStored
        {
            get { return sessionGUIDStored; }
            set { sessionGUIDStored = value; }
        }

        /// <summary>
        /// These four copy-from values all start at 0. reset() sets the year and Mm back to 0 but
        /// sets the two sequence and supplement numbers to -1.
        /// </summary>
        private short copyFrmPermitYear = 0;
        [DataMember]
        public short CopyFrmPermitYear
        {
            get { return copyFrmPermitYear; }
            set { copyFrmPermitYear = value; }
        }

        private int copyFrmPermitSupSeqNbr = 0;
        [DataMember]
        public int CopyFrmPermitSupSeqNbr
        {
            get { return copyFrmPermitSupSeqNbr; }
            set { copyFrmPermitSupSeqNbr = value; }
        }

        private short copyFrmPermitSupNbr = 0;
        [DataMember]
        public short CopyFrmPermitSupNbr
        {
            get { return copyFrmPermitSupNbr; }
            set { copyFrmPermitSupNbr = value; }
        }

        private short copyFrmPermitMm = 0;
        [DataMember]
        public short CopyFrmPermitMm
        {
            get { return copyFrmPermitMm; }
            set { copyFrmPermitMm = value; }
        }
        /// <summary>
        /// Both widget lists are single strings that are copied and not reset.
        /// </summary>
        private string userWidgetList = null;
        [DataMember]
        public string UserWidgetList
        {
            get { return userWidgetList; }
            set { userWidgetList = value; }
        }

        private string customerWidgetList = null;
        [DataMember]
        public string CustomerWidgetList
        {
            get { return customerWidgetList; }
            set { customerWidgetList = value; }
        }

        /// <summary>
        /// reset() sets false.
        /// </summary>
        [DataMember]
        public bool IsFromPostPaymentSearch
        {
            get;
            set;
        }

        /// <summary>
        /// The auto-properties from here on default to null or false. Each is copied by the copy
        /// constructor, and reset() changes none of them except IsFromPostPaymentSearch.
        /// </summary>
        [DataMember]
        public string RequestGuid
        {
            get;
            set;
        }

        [DataMember]
        public bool IsDeleteCurrentData1
        {
            get;
            set;
        }

        [DataMember]
        public bool IsDeleteCurrentData2
        {
            get;
            set;
        }

        [DataMember]
        public string OpenDMSUrl
        {
            get;
            set;
        }

        [DataMember]
        public string PermitIssueLocation
        {
            get;
            set;
        }

        [DataMember]
        public string BadgeNbr
        {
            get;
            set;
        }

        /// <summary>
        /// An int, kept separately from the short PermitCcYy; reset() sets both to 0.
        /// </summary>
        [DataMember]
        public int PermitYear
        {
            get { return permitYear; }
            set { permitYear = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'permitYear'.
        /// </summary> 
        public int getPermitYear()
        {
            return permitYear;
        }
        /// <summary> 
        /// Sets the Session variable 'permitYear'. 
        /// </summary> 
        public void setPermitYear(int s)
        {
            this.permitYear = s;
        }

        #region ARTIC
        /// <summary>
        /// reset() sets 0.
        /// </summary>
        private int auditId = 0;
        [DataMember]
        public int AuditId
        {
            get { return auditId; }
            set { auditId = value; }
        }

        /* To Store the hardwaretoken in SESSION for TNR Calls*/
        private AuthAccessResponseVo _TNRAccessToken = null;
        /// <summary>
        /// The copy constructor shares this value object with its source. reset() leaves it
        /// unchanged.
        /// </summary>
        [DataMember]
        public AuthAccessResponseVo TNRAccessToken
        {
            get { return _TNRAccessToken; }
            set { _TNRAccessToken = value; }
        }

        /// <summary>
        /// reset() sets string.Empty.
        /// </summary>
        private string communicationString;
        [DataMember]
        public string CommunicationString
        {
            get { return communicationString; }
            set { communicationString = value; }
        }

        /// <summary>
        /// reset() writes string.Empty to the field directly.
        /// </summary>
        private string parentSession;
        [DataMember]
        public string ParentSession
        {
            get { return parentSession; }
            set { parentSession = value; }
        }

        /// <summary>
        /// reset() sets string.Empty.
        /// </summary>
        private string appApproach;
        [DataMember]
        public string AppApproach
        {
            get { return appApproach; }
            set { appApproach = value; }
        }

        /// <summary>
        /// No [DataMember], not copied by the copy constructor, and not reset.
        /// </summary>
        public bool CredentialsInserted
        {
            get;
            set;
        }
        /// <summary>
        /// No [DataMember], but the copy constructor copies it.
        /// </summary>
        public string ScriptToOpenActiveXForCredential
        {
            get;
            set;
        }
        private Dictionary<string, string> vehIDList = new Dictionary<string, string>(); // vehId,VIN
        /// <summary>
        /// Returns the live dictionary, so callers fill it through this reference; it has no
        /// setter. It is not a [DataMember], so after data-contract deserialization the field is
        /// null until reset() recreates it, and this method returns null in that state.
        /// </summary>
        public Dictionary<string, string> getVehIDList()
        {
            return this.vehIDList;
        }
        /// <summary>
        /// reset() sets string.Empty.
        /// </summary>
        [DataMember]
        public string CopyFrmPermitCd
        {
            get { return copyFrmPermitCd; }
            set { copyFrmPermitCd = value; }
        }
        /// <summary>
        /// Builds one comma-separated line from the current time, the account number and the fleet
        /// number. For example, account 1234 and fleet 5 give "Logging Time:&lt;now&gt;,Customer
        /// No.:1234,Fleet No.:5".
        /// </summary>
        public string ToStringForError()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // DateTime.Now.ToString() follows the current thread's culture, so the time format
            // varies with the server settings.
            sb.Append("Logging Time:" + DateTime.Now.ToString());
            sb.Append(",Customer No.:" + AccountNumber.ToString());
            sb.Append(",Fleet No.:" + this.getFleetNumber().ToString());
            return sb.ToString();
        }
        #endregion
        #region Common New Code After Cache Integration
        /// <summary>
        /// Not copied and not reset.
        /// </summary>
        [DataMember]
        public bool IsLastInvRecord
        {
            get { return isLastInvRecord; }
            set { isLastInvRecord = value; }
        }
        [DataMember]
        public RestrictionRangeDatesVo RestrictionRangeDates
        {
            get { return _RestrictionRangeDates; }
            set { _RestrictionRangeDates = value; }
        }
        #endregion
		#region Common New

        /// <summary>
        /// The three change flags are copied. reset() sets all of them to false by writing the
        /// fields directly.
        /// </summary>
        [DataMember]
        public bool LoadDimensionChange
        {
            get { return loadDimensionChange; }
            set { loadDimensionChange = value; }
        }

        [DataMember]
        public bool DateChange
        {
            get { return dateChange; }
            set { dateChange = value; }
        }

        [DataMember]
        public bool RouteChange
        {
            get { return routeChange; }
            set { routeChange = value; }
        }
		#endregion
        #region Phoenix Eligibility
        
        /// <summary>
        /// LicId and OldLicId are auto-properties. reset() sets both to 0.
        /// </summary>
        [DataMember]
        public int LicId
        {
            get;
            set;
        }
        
        [DataMember]
        public int OldLicId
        {
            get;
            set;
        }
        
        /// <summary>
        /// Kept separately from can. reset() does not clear it.
        /// </summary>
        [DataMember]
        public int OldAccountNumber
        {
            get { return _oldAccountNumber; }
            set { _oldAccountNumber = value; }
        }
        /// <summary> 
        /// Gets the Session variable 'oldAccountNumber'.
        /// </summary> 
        public int getOldAccountNumber()
        {
            return _oldAccountNumber;
        }
        /// <summary> 
        /// Sets the Session variable 'oldAccountNumber'. 
        /// </summary> 
        public void setOldAccountNumber(int i)
        {
            // Convert.ToInt32 on an int returns it unchanged.
            this._oldAccountNumber = Convert.ToInt32(i);
        }

        /// <summary>
        /// ADA Compliant Customer
        /// </summary>
        private bool isADACompliant = false; // default to False
        /// <summary>
        /// Copied and not reset.
        /// </summary>
        [DataMember]
        public bool IsADACompliant
        {
            get { return isADACompliant; }
            set { isADACompliant = value; }
        }
        #endregion

        /// <summary>
        /// A string, not a bool. It starts as string.Empty and reset() restores that value.
        /// </summary>
        private string isCheckRoute = string.Empty;
        [DataMember]
        public string IsCheckRoute
        {
            get { return isCheckRoute; }
            set { isCheckRoute = value; }
        }

        /// <summary>
        /// Copied and not reset; IsMobileView below behaves the same way.
        /// </summary>
        private bool _IsFavOpen = false;
        [DataMember]
        public bool IsFavOpen
        {
            get { return _IsFavOpen; }
            set { _IsFavOpen = value; }
        }

        private bool _IsMobileView = false;
        [DataMember]
        public bool IsMobileView
        {
            get { return _IsMobileView; }
            set { _IsMobileView = value; }
        }

        [DataMember]
        public bool IsOOExt
        {
            get { return isOOExt; }
            set { isOOExt = value; }
        }

        /// <summary>
        /// reset() sets false.
        /// </summary>
        [DataMember]
        public bool IsTripPermit
        {
            get { return isTripPermit; }
            set { isTripPermit = value; }
        }

        /// <summary>
        /// reset() sets 1.
        /// </summary>
        [DataMember]
        public int PermitCount
        {
            get { return permitCount; }
            set { permitCount = value; }
        }

        /// <summary>
        /// reset() sets string.Empty. PermitMenu below is copied but not reset.
        /// </summary>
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
        #region GeneralSession

        /// <summary>
        /// Returns transaction-level values to their starting points so the same context can begin
        /// new work. It replaces InvoiceNbrs, remainingQuarters and Reports with new lists, clears
        /// the two per-session dictionaries in place, and leaves identity and preference values as
        /// they are. Some values end up different from a new context: applNbr and
        /// originalApplicationNbr read -1, and _FuelType and _supComment read "".
        /// </summary>
        public void reset()
        {
            // Only internal sessions lose the account number and external fleet values. Any other
            // session keeps them. permitAccountNo is zeroed again further down for every session.
            if (this.IsInternal)
            {
                this.can = 0;
                this.permitAccountNo = 0;
                this.extFleetNumber = 0;
                this.extFleetExpCcYy = 0;
                this.extFleetExpMm = 0;
            }
            // The assignments from here apply to every session, whatever IsInternal says.
            this._ReturnYear = 0;
            this._QtrNo = 0;
            this._FuelType = "";
            this._IsAync = false;
            this.amendNbr = 0;

            this.renewalYr = 0;
            this.fromProgram = null;
            this.corUid = -1;
            this.accountName = null;
            this.nscNumber = null;
            this.nscExempCode = null;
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
            this._supComment = "";
            this._operationLevel = null;
            this.isFromPhoenixClient = false;
            this.permitType = null;
            this.cartId = 0;
            this.mailingMethodF = string.Empty;
            this.suppStatusDesc = null;
            this._AuditEndDate = DateTime.MinValue;
            this.permitAccountNo = 0;
            this.permitCcYy = 0;
            this.permitNo = "";
            this.permitSupSeqNo = 0;
            this.permitCd = "";
            this.permitSeqNbr = 0;
            this.usdotNo = 0;
            this._SubmitDate = DateTime.MinValue;
            // Replaces the null written earlier, so IrpFunction ends as "".
            this._irpFunction = "";
            this._validateRenewedOrAddedVeh = false;
            this.moduleName = "";
            // A new list rather than a cleared one, so any caller holding the old list keeps its
            // contents.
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
            this.AutomatedRoutingFlag = true;
            this.OldPermitSupSeqNo = 0;
            this.permitMm = 0;
            this.WebPayIds = 0;
            this.CurrentData = null;
            this.IsDirectPayment = "";
            // Clears in place, so references to this dictionary held elsewhere see it empty. If
            // the field is null, nothing happens and it stays null.
            this._documentNameArray?.Clear();
            // The field can be null after data-contract deserialization, since it is not a
            // [DataMember] and its initializer does not run. The field is recreated first so the
            // Clear call below cannot fail.
            if (this.vehIDList == null)
            {
                this.vehIDList = new Dictionary<string, string>();
            }
            this.vehIDList.Clear();
            this.IsTrailerFleet = false;
            this.IsIntrastateFleet = false;
            this.IsQuarterlyPayment = false;
            this.fleetType = "";
            this.planNo = null;
            this.remainingQuarters = new List<string>();
            this.isFRPFleet = false;
            #region Redundant
            // The first seven assignments here write the same values as earlier lines. The ones
            // after them reset copy-from, application, change-flag and permit fields that the
            // earlier block does not touch.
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
            // The copy-from sequence and supplement numbers become -1, while the copy-from year
            // and month above become 0.
            this.CopyFrmPermitSupSeqNbr = -1;
            this.copyFrmPermitSupNbr = -1;
            // Both application numbers become -1, not their initial 0.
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
            this.dbaName = string.Empty;

            this.IsTripPermit = false;
            this.IsCheckRoute = string.Empty;
            this.parentSession = string.Empty;
            // Restores the starting count of 1.
            this.PermitCount = 1;
            this.PermitFunction = string.Empty;
            this.quartPenaltyCharged = false;
            // A new empty list, so another context that shared the old list through the copy
            // constructor keeps its reports.
            this.Reports = new List<string>(); 
            #endregion
        }

        #endregion
    }
}
