namespace PermitProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SessionContext", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Util")]
    public class SessionContext {

        public SessionContext convertToAspx(Utility.Standard.Util.SessionContext context)
        {
            SessionContext sessionC = new SessionContext();
            sessionC.CashDrawerDtByUserNLoc = context.CashDrawerDtByUserNLoc;
            sessionC.SetWindowNameAfterLogin = context.SetWindowNameAfterLogin;
            sessionC.isIrpNewAccountAssigned = context.isIrpNewAccountAssigned;
            sessionC.isIftaNewAccountAssigned = context.isIftaNewAccountAssigned;
            sessionC.isFtaxNewAccountAssigned = context.isFtaxNewAccountAssigned;
            sessionC.isPermitNewAccountAssigned = context.isPermitNewAccountAssigned;
            sessionC.SidebarMenuBusinessDate = context.SidebarMenuBusinessDate;
            sessionC.IsPostPaymentFromDashBoard = context.IsPostPaymentFromDashBoard;
            sessionC.SuppType = context.SuppType;
            sessionC.DefaultTabId = context.DefaultTabId;
            sessionC.NextTabId = context.NextTabId;
            sessionC.IsSideBarCollapsed = context.IsSideBarCollapsed;
            sessionC.ActiveSideMenu = context.ActiveSideMenu;
            sessionC.Token = context.Token;
            sessionC.CurrentAction = context.CurrentAction;
            sessionC.ReturnYear = context.ReturnYear;
            sessionC.QtrNo = context.QtrNo;
            sessionC.FuelType = context.FuelType;
            sessionC.IsAync = context.IsAync;
            sessionC.TabArray = context.TabArray;
            sessionC.AmendNbr = context.AmendNbr;
            sessionC.RenewalYr = context.RenewalYr;
            sessionC.FromProgram = context.FromProgram;
            sessionC.MainFrameUserId = context.MainFrameUserId;
            sessionC.CorUid = context.CorUid;
            sessionC.AccountName = context.AccountName;
            sessionC.Can = context.Can;
            sessionC.AccountNumber = context.AccountNumber;
            sessionC.FleetExpCcYy = context.FleetExpCcYy;
            sessionC.FleetExpMm = context.FleetExpMm;
            sessionC.FleetNumber = context.FleetNumber;
            sessionC.IrpFunction = context.IrpFunction;
            sessionC.RegistrantName = context.RegistrantName;
            sessionC.SessionNbr = context.SessionNbr;
            sessionC.SupplementDesc = context.SupplementDesc;
            sessionC.SupplementDescHeader = context.SupplementDescHeader;
            sessionC.SupplementStatus = context.SupplementStatus;
            sessionC.ToProgram = context.ToProgram;
            sessionC.TransectionId = context.TransectionId;
            sessionC.SupplementNbr = context.SupplementNbr;
            sessionC.HaveToForward = context.HaveToForward;
            sessionC.Invoicenumber = context.Invoicenumber;
            sessionC.Tin = context.Tin;
            sessionC.OldFleetExpCcYy = context.OldFleetExpCcYy;
            sessionC.OldFleetExpMm = context.OldFleetExpMm;
            sessionC.VehSupp = context.VehSupp;
            sessionC.OldFleetNumber = context.OldFleetNumber;
            sessionC.OldSupplementNbr = context.OldSupplementNbr;
            sessionC.OldVehId = context.OldVehId;
            sessionC.OperationLevel = context.OperationLevel;
            sessionC.RoleId = context.RoleId;
            sessionC.RoleDesc = context.RoleDesc;
            sessionC.IsFromPhoenixClient = context.IsFromPhoenixClient;
            sessionC.OfficeId = context.OfficeId;
            sessionC.PermitType = context.PermitType;
            sessionC.UserType = context.UserType;
            sessionC.UserLanguagePref = context.UserLanguagePref;
            sessionC.UserCulture = context.UserCulture;
            sessionC.CartId = context.CartId;
            sessionC.SuppStatusDescription = context.SuppStatusDescription;
            sessionC.LocId = context.LocId;
            sessionC.AuditEndDate = context.AuditEndDate;
            sessionC.PermitAccountNo = context.PermitAccountNo;
            sessionC.PermitCcYy = context.PermitCcYy;
            sessionC.PermitNo = context.PermitNo;
            sessionC.PermitSupSeqNo = context.PermitSupSeqNo;
            sessionC.PermitCd = context.PermitCd;
            sessionC.PermitSeqNbr = context.PermitSeqNbr;
            sessionC.UsdotNo = context.UsdotNo;
            sessionC.BusinessDate = context.BusinessDate;
            sessionC.SubmitDate = context.SubmitDate;
            sessionC.SupComment = context.SupComment;
            sessionC.IrpMessage = context.IrpMessage;
            sessionC.ReportTitle = context.ReportTitle;
            sessionC.ExtFleetNumber = context.ExtFleetNumber;
            sessionC.ExtFleetExpCcYy = context.ExtFleetExpCcYy;
            sessionC.ExtFleetExpMm = context.ExtFleetExpMm;
            sessionC.ValidateRenewedOrAddedVeh = context.ValidateRenewedOrAddedVeh;
            sessionC.tokenValidfromTime = context.tokenValidfromTime;
            sessionC.tokenValidToTime = context.tokenValidToTime;
            sessionC.ModuleName = context.ModuleName;
            sessionC.ReturnPath = context.ReturnPath;
            sessionC.UserThemePref = context.UserThemePref;

            //Application error - session propery
            if (context.AppErrors != null)
            {
                sessionC.AppErrors = new AppErrors().convertToAspx(context.AppErrors);
            }
            else
            {
                sessionC.AppErrors = new AppErrors();
            }
            sessionC.InvoiceNbrs = context.InvoiceNbrs.ToArray();
            sessionC.VehRequestedForCredAssign = context.VehRequestedForCredAssign;
            sessionC.VehWithCredAssignSuccessfull = context.VehWithCredAssignSuccessfull;

            sessionC.VehWithPrintCredential = context.VehWithPrintCredential;
            sessionC.DocumentNameArray = context.DocumentNameArray;
            sessionC.DocumentNameMultiple = context.DocumentNameMultiple;
            sessionC.DisplayPageInCredential = context.DisplayPageInCredential;
            sessionC.ReportPath = context.ReportPath;

            sessionC.MailingMethodF = context.MailingMethodF;
            sessionC.IsTrailerFleet = context.IsTrailerFleet;
            sessionC.IsIntrastateFleet = context.IsIntrastateFleet;
            sessionC.FleetType = context.FleetType;
            sessionC.UserPass = context.UserPass;

            sessionC.PermitCategory = context.PermitCategory;
            sessionC.QueueId = context.QueueId;
            sessionC.AssignId = context.AssignId;
            sessionC.PermitStatus = context.PermitStatus;
            sessionC.Action = context.Action;
            sessionC.QueueStatus = context.QueueStatus;
            sessionC.IsFromApproval = context.IsFromApproval;
            sessionC.AutomatedRoutingFlag = context.AutomatedRoutingFlag;
            sessionC.OldPermitSupSeqNo = context.OldPermitSupSeqNo;

            sessionC.ApplNbr = context.ApplNbr;
            sessionC.OriginalApplicationNbr = context.OriginalApplicationNbr;
            sessionC.IsDirectPayment = context.IsDirectPayment;
            sessionC.VinNo = context.VinNo;
            sessionC.DocumentNameArray = context.DocumentNameArray;

            sessionC.CurrentScreen = context.CurrentScreen;
            sessionC.WebPayIds = context.WebPayIds;
            sessionC.PermitMm = context.PermitMm;
            sessionC.IsPermitDynamicMenuBind = context.IsPermitDynamicMenuBind;

            sessionC.Name1 = context.Name1;
            sessionC.Name2 = context.Name2;
            sessionC.SampleId = context.SampleId;
            sessionC.DbaName = context.DbaName;
            sessionC.Reports = context.Reports.ToArray();

            sessionC.SrvcProviderCan = context.SrvcProviderCan;
            sessionC.LNPSPayRefId = context.LNPSPayRefId;
            sessionC.LNPSBUCode = context.LNPSBUCode;
            sessionC.LNPSCarrierName = context.LNPSCarrierName;
            sessionC.LNPSTotalAmount = context.LNPSTotalAmount;

            sessionC.LNPSProductName = context.LNPSProductName;
            sessionC.LNPSPostBack = context.LNPSPostBack;
            sessionC.IsQuarterlyPayment = context.IsQuarterlyPayment;
            sessionC.PlanNo = context.PlanNo;
            sessionC.RemainingQuarters = context.RemainingQuarters.ToArray();

            sessionC.QuartPenaltyCharged = context.QuartPenaltyCharged;
            sessionC.IsFRPFleet = context.IsFRPFleet;
            sessionC.IsKIOSKWebUser = context.IsKIOSKWebUser;
            sessionC.SessionGUID = context.SessionGUID;
            sessionC.SessionGUIDStored = context.SessionGUIDStored;

            sessionC.CopyFrmPermitYear = context.CopyFrmPermitYear;
            sessionC.CopyFrmPermitSupSeqNbr = context.CopyFrmPermitSupSeqNbr;
            sessionC.CopyFrmPermitSupNbr = context.CopyFrmPermitSupNbr;
            sessionC.CopyFrmPermitMm = context.CopyFrmPermitMm;
            sessionC.UserWidgetList = context.UserWidgetList;

            sessionC.CustomerWidgetList = context.CustomerWidgetList;
            sessionC.IsFromPostPaymentSearch = context.IsFromPostPaymentSearch;
            sessionC.RequestGuid = context.RequestGuid;
            sessionC.IsDeleteCurrentData1 = context.IsDeleteCurrentData1;
            sessionC.IsDeleteCurrentData2 = context.IsDeleteCurrentData2;

            sessionC.OpenDMSUrl = context.OpenDMSUrl;
            sessionC.PermitIssueLocation = context.PermitIssueLocation;
            sessionC.BadgeNbr = context.BadgeNbr;
            sessionC.PermitYear = context.PermitYear;
            sessionC.AuditId = context.AuditId;

            sessionC.IsLastInvRecord = context.IsLastInvRecord;

            if (context.RestrictionRangeDates != null)
            {
                sessionC.RestrictionRangeDates = new RestrictionRangeDatesVo().convertToAspx(context.RestrictionRangeDates);
            }
            else
            {
                sessionC.RestrictionRangeDates = new RestrictionRangeDatesVo();
            }

            sessionC.LoadDimensionChange = context.LoadDimensionChange;
            sessionC.DateChange = context.DateChange;
            sessionC.RouteChange = context.RouteChange;

            sessionC.IsInternal = context.IsInternal;
            sessionC.WorkstationId = context.WorkstationId;
            sessionC.ApplicationType = context.ApplicationType;
            sessionC.UserId = context.UserId;
            sessionC.UserName = context.UserName;
            sessionC.IPAddress = context.IPAddress;
            sessionC.Role = context.Role;

            sessionC.LicId = context.LicId;
            sessionC.OldLicId = context.OldLicId;
            sessionC.OldAccountNumber = context.OldAccountNumber;

            sessionC.CommunicationString = context.CommunicationString;
            sessionC.ParentSession = context.ParentSession;
            sessionC.NscNumber = context.NscNumber;
            sessionC.NscExempCode = context.NscExempCode;
            sessionC.ParentRin = context.ParentRin;

            sessionC.AppApproach = context.AppApproach;
            sessionC.CopyFrmPermitCd = context.CopyFrmPermitCd;
            sessionC.IsADACompliant = context.IsADACompliant;
            sessionC.IsCheckRoute = context.IsCheckRoute;
            sessionC.IsFavOpen = context.IsFavOpen;

            sessionC.IsOOExt = context.IsOOExt;
            sessionC.IsMobileView = context.IsMobileView;
            sessionC.IsTripPermit = context.IsTripPermit;
            sessionC.PermitCount = context.PermitCount;
            sessionC.PermitFunction = context.PermitFunction;

            sessionC.PermitMenu = context.PermitMenu;
            sessionC.ScriptToOpenActiveXForCredential = context.ScriptToOpenActiveXForCredential;
            sessionC.Theme = context.Theme;
            sessionC.CurrentData = context.CurrentData;
            sessionC.CurrentData2 = context.CurrentData2;

            return sessionC;
        }

        private string AccountNameField;

        private int AccountNumberField;

        private string ActionField;

        private string ActiveSideMenuField;

        private int AmendNbrField;

        private string AppApproachField;

        private AppErrors AppErrorsField;

        private int ApplNbrField;

        private string ApplicationTypeField;

        private int AssignIdField;

        private System.DateTime AuditEndDateField;

        private int AuditIdField;

        private bool AutomatedRoutingFlagField;

        private string BadgeNbrField;

        private System.DateTime BusinessDateField;

        private int CanField;

        private int CartIdField;

        private System.DateTime CashDrawerDtByUserNLocField;

        private string CommunicationStringField;

        private string CopyFrmPermitCdField;

        private short CopyFrmPermitMmField;

        private short CopyFrmPermitSupNbrField;

        private int CopyFrmPermitSupSeqNbrField;

        private short CopyFrmPermitYearField;

        private int CorUidField;

        private string CurrentActionField;

        private string CurrentDataField;

        private string CurrentData2Field;

        private int CurrentScreenField;

        private string CustomerWidgetListField;

        private bool DateChangeField;

        private string DbaNameField;

        private string DefaultTabIdField;

        private string DisplayPageInCredentialField;

        private System.Collections.Generic.Dictionary<string, string> DocumentNameArrayField;

        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> DocumentNameMultipleField;

        private short ExtFleetExpCcYyField;

        private short ExtFleetExpMmField;

        private short ExtFleetNumberField;

        private int FlFleetRinField;

        private short FleetExpCcYyField;

        private short FleetExpMmField;

        private short FleetNumberField;

        private string FleetTypeField;

        private string FromProgramField;

        private string FuelTypeField;

        private string HaveToForwardField;

        private string IPAddressField;

        private int[] InvoiceNbrsField;

        private int InvoicenumberField;

        private string IrpFunctionField;

        private string IrpMessageField;

        private bool IsADACompliantField;

        private bool IsAyncField;

        private string IsCheckRouteField;

        private bool IsDeleteCurrentData1Field;

        private bool IsDeleteCurrentData2Field;

        private string IsDirectPaymentField;

        private bool IsFRPFleetField;

        private bool IsFavOpenField;

        private string IsFromApprovalField;

        private bool IsFromPhoenixClientField;

        private bool IsFromPostPaymentSearchField;

        private bool IsInternalField;

        private bool IsIntrastateFleetField;

        private bool IsKIOSKWebUserField;

        private bool IsLastInvRecordField;

        private bool IsMobileViewField;

        private bool IsOOExtField;

        private bool IsPermitDynamicMenuBindField;

        private bool IsPostPaymentFromDashBoardField;

        private bool IsQuarterlyPaymentField;

        private bool IsSideBarCollapsedField;

        private bool IsTrailerFleetField;

        private bool IsTripPermitField;

        private string LNPSBUCodeField;

        private string LNPSCarrierNameField;

        private string LNPSPayRefIdField;

        private string LNPSPostBackField;

        private string LNPSProductNameField;

        private string LNPSTotalAmountField;

        private int LicIdField;

        private bool LoadDimensionChangeField;

        private string LocIdField;

        private string MailingMethodFField;

        private string MainFrameUserIdField;

        private string ModuleNameField;

        private string Name1Field;

        private string Name2Field;

        private string NextTabIdField;

        private string NscExempCodeField;

        private string NscNumberField;

        private string OfficeIdField;

        private int OldAccountNumberField;

        private short OldFleetExpCcYyField;

        private short OldFleetExpMmField;

        private short OldFleetNumberField;

        private int OldLicIdField;

        private int OldPermitSupSeqNoField;

        private short OldSupplementNbrField;

        private string OldVehIdField;

        private string OpenDMSUrlField;

        private string OperationLevelField;

        private int OriginalApplicationNbrField;

        private int ParentRinField;

        private string ParentSessionField;

        private int PermitAccountNoField;

        private string PermitCategoryField;

        private short PermitCcYyField;

        private string PermitCdField;

        private int PermitCountField;

        private string PermitFunctionField;

        private string PermitIssueLocationField;

        private string PermitMenuField;

        private short PermitMmField;

        private string PermitNoField;

        private int PermitSeqNbrField;


        private string PermitStatusField;
         
        private int PermitSupSeqNoField;

        private string PermitTypeField;

        private int PermitYearField;

        private string PlanNoField;

        private int QtrNoField;

        private bool QuartPenaltyChargedField;

        private int QueueIdField;

        private string QueueStatusField;

        private string RegistrantNameField;

        private string[] RemainingQuartersField;

        private short RenewalYrField;

        private string ReportPathField;

        private string ReportTitleField;

        private string[] ReportsField;

        private string RequestGuidField;

        private RestrictionRangeDatesVo RestrictionRangeDatesField;

        private string ReturnPathField;

        private int ReturnYearField;

        private string RoleField;

        private string RoleDescField;

        private int RoleIdField;

        private bool RouteChangeField;

        private int SampleIdField;

        private string ScriptToOpenActiveXForCredentialField;

        private string SessionGUIDField;

        private bool SessionGUIDStoredField;

        private int SessionNbrField;

        private bool SetWindowNameAfterLoginField;

        private string SidebarMenuBusinessDateField;

        private int SrvcProviderCanField;

        private System.DateTime SubmitDateField;

        private string SupCommentField;


        private string SuppStatusDescriptionField;

        private string SuppTypeField;

        private string SupplementDescField;

        private string SupplementDescHeaderField;

        private short SupplementNbrField;

        private string SupplementStatusField;

        private bool[] TabArrayField;

        private string ThemeField;

        private int TinField;

        private string ToProgramField;

        private string TokenField;

        private int TransectionIdField;

        private int UsdotNoField;

        private string UserCultureField;

        private string UserIdField;

        private string UserLanguagePrefField;

        private string UserNameField;

        private string UserPassField;

        private string UserThemePrefField;

        private string UserTypeField;

        private string UserWidgetListField;

        private bool ValidateRenewedOrAddedVehField;

        private int VehRequestedForCredAssignField;

        private string VehSuppField;

        private int VehWithCredAssignSuccessfullField;

        private int VehWithPrintCredentialField;

        private string VinNoField;

        private int WebPayIdsField;

        private string WorkstationIdField;

        private short fleetNumberFromSelectClientField;

        private bool isFtaxNewAccountAssignedField;

        private bool isIftaNewAccountAssignedField;

        private bool isIrpNewAccountAssignedField;

        private bool isPermitNewAccountAssignedField;

        private string tokenValidToTimeField;

        private string tokenValidfromTimeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountName
        {
            get
            {
                return this.AccountNameField;
            }
            set
            {
                this.AccountNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AccountNumber
        {
            get
            {
                return this.AccountNumberField;
            }
            set
            {
                this.AccountNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Action
        {
            get
            {
                return this.ActionField;
            }
            set
            {
                this.ActionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActiveSideMenu
        {
            get
            {
                return this.ActiveSideMenuField;
            }
            set
            {
                this.ActiveSideMenuField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AmendNbr
        {
            get
            {
                return this.AmendNbrField;
            }
            set
            {
                this.AmendNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppApproach
        {
            get
            {
                return this.AppApproachField;
            }
            set
            {
                this.AppApproachField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppErrors AppErrors
        {
            get
            {
                return this.AppErrorsField;
            }
            set
            {
                this.AppErrorsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ApplNbr
        {
            get
            {
                return this.ApplNbrField;
            }
            set
            {
                this.ApplNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationType
        {
            get
            {
                return this.ApplicationTypeField;
            }
            set
            {
                this.ApplicationTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AssignId
        {
            get
            {
                return this.AssignIdField;
            }
            set
            {
                this.AssignIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime AuditEndDate
        {
            get
            {
                return this.AuditEndDateField;
            }
            set
            {
                this.AuditEndDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AuditId
        {
            get
            {
                return this.AuditIdField;
            }
            set
            {
                this.AuditIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AutomatedRoutingFlag
        {
            get
            {
                return this.AutomatedRoutingFlagField;
            }
            set
            {
                this.AutomatedRoutingFlagField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BadgeNbr
        {
            get
            {
                return this.BadgeNbrField;
            }
            set
            {
                this.BadgeNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime BusinessDate
        {
            get
            {
                return this.BusinessDateField;
            }
            set
            {
                this.BusinessDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Can
        {
            get
            {
                return this.CanField;
            }
            set
            {
                this.CanField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CartId
        {
            get
            {
                return this.CartIdField;
            }
            set
            {
                this.CartIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime CashDrawerDtByUserNLoc
        {
            get
            {
                return this.CashDrawerDtByUserNLocField;
            }
            set
            {
                this.CashDrawerDtByUserNLocField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommunicationString
        {
            get
            {
                return this.CommunicationStringField;
            }
            set
            {
                this.CommunicationStringField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CopyFrmPermitCd
        {
            get
            {
                return this.CopyFrmPermitCdField;
            }
            set
            {
                this.CopyFrmPermitCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short CopyFrmPermitMm
        {
            get
            {
                return this.CopyFrmPermitMmField;
            }
            set
            {
                this.CopyFrmPermitMmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short CopyFrmPermitSupNbr
        {
            get
            {
                return this.CopyFrmPermitSupNbrField;
            }
            set
            {
                this.CopyFrmPermitSupNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CopyFrmPermitSupSeqNbr
        {
            get
            {
                return this.CopyFrmPermitSupSeqNbrField;
            }
            set
            {
                this.CopyFrmPermitSupSeqNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short CopyFrmPermitYear
        {
            get
            {
                return this.CopyFrmPermitYearField;
            }
            set
            {
                this.CopyFrmPermitYearField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CorUid
        {
            get
            {
                return this.CorUidField;
            }
            set
            {
                this.CorUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentAction
        {
            get
            {
                return this.CurrentActionField;
            }
            set
            {
                this.CurrentActionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentData
        {
            get
            {
                return this.CurrentDataField;
            }
            set
            {
                this.CurrentDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrentData2
        {
            get
            {
                return this.CurrentData2Field;
            }
            set
            {
                this.CurrentData2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CurrentScreen
        {
            get
            {
                return this.CurrentScreenField;
            }
            set
            {
                this.CurrentScreenField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerWidgetList
        {
            get
            {
                return this.CustomerWidgetListField;
            }
            set
            {
                this.CustomerWidgetListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DateChange
        {
            get
            {
                return this.DateChangeField;
            }
            set
            {
                this.DateChangeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DbaName
        {
            get
            {
                return this.DbaNameField;
            }
            set
            {
                this.DbaNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultTabId
        {
            get
            {
                return this.DefaultTabIdField;
            }
            set
            {
                this.DefaultTabIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayPageInCredential
        {
            get
            {
                return this.DisplayPageInCredentialField;
            }
            set
            {
                this.DisplayPageInCredentialField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> DocumentNameArray
        {
            get
            {
                return this.DocumentNameArrayField;
            }
            set
            {
                this.DocumentNameArrayField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> DocumentNameMultiple
        {
            get
            {
                return this.DocumentNameMultipleField;
            }
            set
            {
                this.DocumentNameMultipleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short ExtFleetExpCcYy
        {
            get
            {
                return this.ExtFleetExpCcYyField;
            }
            set
            {
                this.ExtFleetExpCcYyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short ExtFleetExpMm
        {
            get
            {
                return this.ExtFleetExpMmField;
            }
            set
            {
                this.ExtFleetExpMmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short ExtFleetNumber
        {
            get
            {
                return this.ExtFleetNumberField;
            }
            set
            {
                this.ExtFleetNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FlFleetRin
        {
            get
            {
                return this.FlFleetRinField;
            }
            set
            {
                this.FlFleetRinField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short FleetExpCcYy
        {
            get
            {
                return this.FleetExpCcYyField;
            }
            set
            {
                this.FleetExpCcYyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short FleetExpMm
        {
            get
            {
                return this.FleetExpMmField;
            }
            set
            {
                this.FleetExpMmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short FleetNumber
        {
            get
            {
                return this.FleetNumberField;
            }
            set
            {
                this.FleetNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FleetType
        {
            get
            {
                return this.FleetTypeField;
            }
            set
            {
                this.FleetTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromProgram
        {
            get
            {
                return this.FromProgramField;
            }
            set
            {
                this.FromProgramField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FuelType
        {
            get
            {
                return this.FuelTypeField;
            }
            set
            {
                this.FuelTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HaveToForward
        {
            get
            {
                return this.HaveToForwardField;
            }
            set
            {
                this.HaveToForwardField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPAddress
        {
            get
            {
                return this.IPAddressField;
            }
            set
            {
                this.IPAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] InvoiceNbrs
        {
            get
            {
                return this.InvoiceNbrsField;
            }
            set
            {
                this.InvoiceNbrsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Invoicenumber
        {
            get
            {
                return this.InvoicenumberField;
            }
            set
            {
                this.InvoicenumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IrpFunction
        {
            get
            {
                return this.IrpFunctionField;
            }
            set
            {
                this.IrpFunctionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IrpMessage
        {
            get
            {
                return this.IrpMessageField;
            }
            set
            {
                this.IrpMessageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsADACompliant
        {
            get
            {
                return this.IsADACompliantField;
            }
            set
            {
                this.IsADACompliantField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAync
        {
            get
            {
                return this.IsAyncField;
            }
            set
            {
                this.IsAyncField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsCheckRoute
        {
            get
            {
                return this.IsCheckRouteField;
            }
            set
            {
                this.IsCheckRouteField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDeleteCurrentData1
        {
            get
            {
                return this.IsDeleteCurrentData1Field;
            }
            set
            {
                this.IsDeleteCurrentData1Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDeleteCurrentData2
        {
            get
            {
                return this.IsDeleteCurrentData2Field;
            }
            set
            {
                this.IsDeleteCurrentData2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsDirectPayment
        {
            get
            {
                return this.IsDirectPaymentField;
            }
            set
            {
                this.IsDirectPaymentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFRPFleet
        {
            get
            {
                return this.IsFRPFleetField;
            }
            set
            {
                this.IsFRPFleetField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFavOpen
        {
            get
            {
                return this.IsFavOpenField;
            }
            set
            {
                this.IsFavOpenField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsFromApproval
        {
            get
            {
                return this.IsFromApprovalField;
            }
            set
            {
                this.IsFromApprovalField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFromPhoenixClient
        {
            get
            {
                return this.IsFromPhoenixClientField;
            }
            set
            {
                this.IsFromPhoenixClientField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFromPostPaymentSearch
        {
            get
            {
                return this.IsFromPostPaymentSearchField;
            }
            set
            {
                this.IsFromPostPaymentSearchField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInternal
        {
            get
            {
                return this.IsInternalField;
            }
            set
            {
                this.IsInternalField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIntrastateFleet
        {
            get
            {
                return this.IsIntrastateFleetField;
            }
            set
            {
                this.IsIntrastateFleetField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsKIOSKWebUser
        {
            get
            {
                return this.IsKIOSKWebUserField;
            }
            set
            {
                this.IsKIOSKWebUserField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastInvRecord
        {
            get
            {
                return this.IsLastInvRecordField;
            }
            set
            {
                this.IsLastInvRecordField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMobileView
        {
            get
            {
                return this.IsMobileViewField;
            }
            set
            {
                this.IsMobileViewField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOOExt
        {
            get
            {
                return this.IsOOExtField;
            }
            set
            {
                this.IsOOExtField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPermitDynamicMenuBind
        {
            get
            {
                return this.IsPermitDynamicMenuBindField;
            }
            set
            {
                this.IsPermitDynamicMenuBindField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPostPaymentFromDashBoard
        {
            get
            {
                return this.IsPostPaymentFromDashBoardField;
            }
            set
            {
                this.IsPostPaymentFromDashBoardField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsQuarterlyPayment
        {
            get
            {
                return this.IsQuarterlyPaymentField;
            }
            set
            {
                this.IsQuarterlyPaymentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSideBarCollapsed
        {
            get
            {
                return this.IsSideBarCollapsedField;
            }
            set
            {
                this.IsSideBarCollapsedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTrailerFleet
        {
            get
            {
                return this.IsTrailerFleetField;
            }
            set
            {
                this.IsTrailerFleetField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTripPermit
        {
            get
            {
                return this.IsTripPermitField;
            }
            set
            {
                this.IsTripPermitField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LNPSBUCode
        {
            get
            {
                return this.LNPSBUCodeField;
            }
            set
            {
                this.LNPSBUCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LNPSCarrierName
        {
            get
            {
                return this.LNPSCarrierNameField;
            }
            set
            {
                this.LNPSCarrierNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LNPSPayRefId
        {
            get
            {
                return this.LNPSPayRefIdField;
            }
            set
            {
                this.LNPSPayRefIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LNPSPostBack
        {
            get
            {
                return this.LNPSPostBackField;
            }
            set
            {
                this.LNPSPostBackField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LNPSProductName
        {
            get
            {
                return this.LNPSProductNameField;
            }
            set
            {
                this.LNPSProductNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LNPSTotalAmount
        {
            get
            {
                return this.LNPSTotalAmountField;
            }
            set
            {
                this.LNPSTotalAmountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LicId
        {
            get
            {
                return this.LicIdField;
            }
            set
            {
                this.LicIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LoadDimensionChange
        {
            get
            {
                return this.LoadDimensionChangeField;
            }
            set
            {
                this.LoadDimensionChangeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocId
        {
            get
            {
                return this.LocIdField;
            }
            set
            {
                this.LocIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingMethodF
        {
            get
            {
                return this.MailingMethodFField;
            }
            set
            {
                this.MailingMethodFField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MainFrameUserId
        {
            get
            {
                return this.MainFrameUserIdField;
            }
            set
            {
                this.MainFrameUserIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ModuleName
        {
            get
            {
                return this.ModuleNameField;
            }
            set
            {
                this.ModuleNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name1
        {
            get
            {
                return this.Name1Field;
            }
            set
            {
                this.Name1Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name2
        {
            get
            {
                return this.Name2Field;
            }
            set
            {
                this.Name2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NextTabId
        {
            get
            {
                return this.NextTabIdField;
            }
            set
            {
                this.NextTabIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NscExempCode
        {
            get
            {
                return this.NscExempCodeField;
            }
            set
            {
                this.NscExempCodeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NscNumber
        {
            get
            {
                return this.NscNumberField;
            }
            set
            {
                this.NscNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId
        {
            get
            {
                return this.OfficeIdField;
            }
            set
            {
                this.OfficeIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OldAccountNumber
        {
            get
            {
                return this.OldAccountNumberField;
            }
            set
            {
                this.OldAccountNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short OldFleetExpCcYy
        {
            get
            {
                return this.OldFleetExpCcYyField;
            }
            set
            {
                this.OldFleetExpCcYyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short OldFleetExpMm
        {
            get
            {
                return this.OldFleetExpMmField;
            }
            set
            {
                this.OldFleetExpMmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short OldFleetNumber
        {
            get
            {
                return this.OldFleetNumberField;
            }
            set
            {
                this.OldFleetNumberField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OldLicId
        {
            get
            {
                return this.OldLicIdField;
            }
            set
            {
                this.OldLicIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OldPermitSupSeqNo
        {
            get
            {
                return this.OldPermitSupSeqNoField;
            }
            set
            {
                this.OldPermitSupSeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short OldSupplementNbr
        {
            get
            {
                return this.OldSupplementNbrField;
            }
            set
            {
                this.OldSupplementNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldVehId
        {
            get
            {
                return this.OldVehIdField;
            }
            set
            {
                this.OldVehIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenDMSUrl
        {
            get
            {
                return this.OpenDMSUrlField;
            }
            set
            {
                this.OpenDMSUrlField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OperationLevel
        {
            get
            {
                return this.OperationLevelField;
            }
            set
            {
                this.OperationLevelField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OriginalApplicationNbr
        {
            get
            {
                return this.OriginalApplicationNbrField;
            }
            set
            {
                this.OriginalApplicationNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentRin
        {
            get
            {
                return this.ParentRinField;
            }
            set
            {
                this.ParentRinField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentSession
        {
            get
            {
                return this.ParentSessionField;
            }
            set
            {
                this.ParentSessionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitAccountNo
        {
            get
            {
                return this.PermitAccountNoField;
            }
            set
            {
                this.PermitAccountNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitCategory
        {
            get
            {
                return this.PermitCategoryField;
            }
            set
            {
                this.PermitCategoryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitCcYy
        {
            get
            {
                return this.PermitCcYyField;
            }
            set
            {
                this.PermitCcYyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitCd
        {
            get
            {
                return this.PermitCdField;
            }
            set
            {
                this.PermitCdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitCount
        {
            get
            {
                return this.PermitCountField;
            }
            set
            {
                this.PermitCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitFunction
        {
            get
            {
                return this.PermitFunctionField;
            }
            set
            {
                this.PermitFunctionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitIssueLocation
        {
            get
            {
                return this.PermitIssueLocationField;
            }
            set
            {
                this.PermitIssueLocationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitMenu
        {
            get
            {
                return this.PermitMenuField;
            }
            set
            {
                this.PermitMenuField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short PermitMm
        {
            get
            {
                return this.PermitMmField;
            }
            set
            {
                this.PermitMmField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitNo
        {
            get
            {
                return this.PermitNoField;
            }
            set
            {
                this.PermitNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitSeqNbr
        {
            get
            {
                return this.PermitSeqNbrField;
            }
            set
            {
                this.PermitSeqNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitStatus
        {
            get
            {
                return this.PermitStatusField;
            }
            set
            {
                this.PermitStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitSupSeqNo
        {
            get
            {
                return this.PermitSupSeqNoField;
            }
            set
            {
                this.PermitSupSeqNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PermitType
        {
            get
            {
                return this.PermitTypeField;
            }
            set
            {
                this.PermitTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PermitYear
        {
            get
            {
                return this.PermitYearField;
            }
            set
            {
                this.PermitYearField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlanNo
        {
            get
            {
                return this.PlanNoField;
            }
            set
            {
                this.PlanNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QtrNo
        {
            get
            {
                return this.QtrNoField;
            }
            set
            {
                this.QtrNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool QuartPenaltyCharged
        {
            get
            {
                return this.QuartPenaltyChargedField;
            }
            set
            {
                this.QuartPenaltyChargedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QueueId
        {
            get
            {
                return this.QueueIdField;
            }
            set
            {
                this.QueueIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueueStatus
        {
            get
            {
                return this.QueueStatusField;
            }
            set
            {
                this.QueueStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegistrantName
        {
            get
            {
                return this.RegistrantNameField;
            }
            set
            {
                this.RegistrantNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] RemainingQuarters
        {
            get
            {
                return this.RemainingQuartersField;
            }
            set
            {
                this.RemainingQuartersField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short RenewalYr
        {
            get
            {
                return this.RenewalYrField;
            }
            set
            {
                this.RenewalYrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportPath
        {
            get
            {
                return this.ReportPathField;
            }
            set
            {
                this.ReportPathField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportTitle
        {
            get
            {
                return this.ReportTitleField;
            }
            set
            {
                this.ReportTitleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Reports
        {
            get
            {
                return this.ReportsField;
            }
            set
            {
                this.ReportsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestGuid
        {
            get
            {
                return this.RequestGuidField;
            }
            set
            {
                this.RequestGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public RestrictionRangeDatesVo RestrictionRangeDates
        {
            get
            {
                return this.RestrictionRangeDatesField;
            }
            set
            {
                this.RestrictionRangeDatesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnPath
        {
            get
            {
                return this.ReturnPathField;
            }
            set
            {
                this.ReturnPathField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReturnYear
        {
            get
            {
                return this.ReturnYearField;
            }
            set
            {
                this.ReturnYearField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Role
        {
            get
            {
                return this.RoleField;
            }
            set
            {
                this.RoleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleDesc
        {
            get
            {
                return this.RoleDescField;
            }
            set
            {
                this.RoleDescField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoleId
        {
            get
            {
                return this.RoleIdField;
            }
            set
            {
                this.RoleIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RouteChange
        {
            get
            {
                return this.RouteChangeField;
            }
            set
            {
                this.RouteChangeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SampleId
        {
            get
            {
                return this.SampleIdField;
            }
            set
            {
                this.SampleIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptToOpenActiveXForCredential
        {
            get
            {
                return this.ScriptToOpenActiveXForCredentialField;
            }
            set
            {
                this.ScriptToOpenActiveXForCredentialField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SessionGUID
        {
            get
            {
                return this.SessionGUIDField;
            }
            set
            {
                this.SessionGUIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SessionGUIDStored
        {
            get
            {
                return this.SessionGUIDStoredField;
            }
            set
            {
                this.SessionGUIDStoredField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SessionNbr
        {
            get
            {
                return this.SessionNbrField;
            }
            set
            {
                this.SessionNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetWindowNameAfterLogin
        {
            get
            {
                return this.SetWindowNameAfterLoginField;
            }
            set
            {
                this.SetWindowNameAfterLoginField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SidebarMenuBusinessDate
        {
            get
            {
                return this.SidebarMenuBusinessDateField;
            }
            set
            {
                this.SidebarMenuBusinessDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SrvcProviderCan
        {
            get
            {
                return this.SrvcProviderCanField;
            }
            set
            {
                this.SrvcProviderCanField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime SubmitDate
        {
            get
            {
                return this.SubmitDateField;
            }
            set
            {
                this.SubmitDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupComment
        {
            get
            {
                return this.SupCommentField;
            }
            set
            {
                this.SupCommentField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuppStatusDescription
        {
            get
            {
                return this.SuppStatusDescriptionField;
            }
            set
            {
                this.SuppStatusDescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuppType
        {
            get
            {
                return this.SuppTypeField;
            }
            set
            {
                this.SuppTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplementDesc
        {
            get
            {
                return this.SupplementDescField;
            }
            set
            {
                this.SupplementDescField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplementDescHeader
        {
            get
            {
                return this.SupplementDescHeaderField;
            }
            set
            {
                this.SupplementDescHeaderField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short SupplementNbr
        {
            get
            {
                return this.SupplementNbrField;
            }
            set
            {
                this.SupplementNbrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplementStatus
        {
            get
            {
                return this.SupplementStatusField;
            }
            set
            {
                this.SupplementStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool[] TabArray
        {
            get
            {
                return this.TabArrayField;
            }
            set
            {
                this.TabArrayField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Theme
        {
            get
            {
                return this.ThemeField;
            }
            set
            {
                this.ThemeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Tin
        {
            get
            {
                return this.TinField;
            }
            set
            {
                this.TinField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToProgram
        {
            get
            {
                return this.ToProgramField;
            }
            set
            {
                this.ToProgramField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token
        {
            get
            {
                return this.TokenField;
            }
            set
            {
                this.TokenField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransectionId
        {
            get
            {
                return this.TransectionIdField;
            }
            set
            {
                this.TransectionIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UsdotNo
        {
            get
            {
                return this.UsdotNoField;
            }
            set
            {
                this.UsdotNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserCulture
        {
            get
            {
                return this.UserCultureField;
            }
            set
            {
                this.UserCultureField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                this.UserIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLanguagePref
        {
            get
            {
                return this.UserLanguagePrefField;
            }
            set
            {
                this.UserLanguagePrefField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                this.UserNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserPass
        {
            get
            {
                return this.UserPassField;
            }
            set
            {
                this.UserPassField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserThemePref
        {
            get
            {
                return this.UserThemePrefField;
            }
            set
            {
                this.UserThemePrefField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserType
        {
            get
            {
                return this.UserTypeField;
            }
            set
            {
                this.UserTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserWidgetList
        {
            get
            {
                return this.UserWidgetListField;
            }
            set
            {
                this.UserWidgetListField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ValidateRenewedOrAddedVeh
        {
            get
            {
                return this.ValidateRenewedOrAddedVehField;
            }
            set
            {
                this.ValidateRenewedOrAddedVehField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VehRequestedForCredAssign
        {
            get
            {
                return this.VehRequestedForCredAssignField;
            }
            set
            {
                this.VehRequestedForCredAssignField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VehSupp
        {
            get
            {
                return this.VehSuppField;
            }
            set
            {
                this.VehSuppField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VehWithCredAssignSuccessfull
        {
            get
            {
                return this.VehWithCredAssignSuccessfullField;
            }
            set
            {
                this.VehWithCredAssignSuccessfullField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VehWithPrintCredential
        {
            get
            {
                return this.VehWithPrintCredentialField;
            }
            set
            {
                this.VehWithPrintCredentialField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VinNo
        {
            get
            {
                return this.VinNoField;
            }
            set
            {
                this.VinNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WebPayIds
        {
            get
            {
                return this.WebPayIdsField;
            }
            set
            {
                this.WebPayIdsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkstationId
        {
            get
            {
                return this.WorkstationIdField;
            }
            set
            {
                this.WorkstationIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public short fleetNumberFromSelectClient
        {
            get
            {
                return this.fleetNumberFromSelectClientField;
            }
            set
            {
                this.fleetNumberFromSelectClientField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isFtaxNewAccountAssigned
        {
            get
            {
                return this.isFtaxNewAccountAssignedField;
            }
            set
            {
                this.isFtaxNewAccountAssignedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isIftaNewAccountAssigned
        {
            get
            {
                return this.isIftaNewAccountAssignedField;
            }
            set
            {
                this.isIftaNewAccountAssignedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isIrpNewAccountAssigned
        {
            get
            {
                return this.isIrpNewAccountAssignedField;
            }
            set
            {
                this.isIrpNewAccountAssignedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isPermitNewAccountAssigned
        {
            get
            {
                return this.isPermitNewAccountAssignedField;
            }
            set
            {
                this.isPermitNewAccountAssignedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tokenValidToTime
        {
            get
            {
                return this.tokenValidToTimeField;
            }
            set
            {
                this.tokenValidToTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tokenValidfromTime
        {
            get
            {
                return this.tokenValidfromTimeField;
            }
            set
            {
                this.tokenValidfromTimeField = value;
            }
        }
    }
}
