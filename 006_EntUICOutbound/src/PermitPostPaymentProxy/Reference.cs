#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

namespace PermitPostPaymentProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostpaymentActivityRequest", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.vo")]
    public class PostpaymentActivityRequest : object
    {
        private int cartIdField;
        
        private int cashDrawIdField;
        
        private string deliveryTxtField;
        
        private string deliveryTypeField;
        
        private int finTransIdField;
        
        private string fromAppField;
        
        private string iPAddressField;
        
        private int invoiceIdField;
        
        private bool isFromPostPaymentSearchField;
        
        private bool isICCBatchField;
        
        private bool isLastInvRecordField;
        
        private bool isQuarterlyPaymentField;
        
        private bool isSkipRecordField;
        
        private bool isinternalField;
        
        private string locationIdField;
        
        private string mainFrameUserIdField;
        
        private string mergePermitReportPathField;
        
        private string officeIdField;
        
        private string paymentDateField;
        
        private string planNoField;
        
        private string processUserIDField;
        
        private string[] remainingQuartersField;
        
        private string scriptToOpenActiveXForCredentialField;
        
        private int sessionNbrField;
        
        private int transIdField;
        
        private string userLangPrefField;
        
        private string workStationIdField;
            private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(PostpaymentActivityRequest));

        public PostpaymentActivityRequest convertToAspx(Utility.Standard.Vo.Enterprise.PostpaymentActivityRequest request)
        {
            PostpaymentActivityRequest requestObj = new PostpaymentActivityRequest();
            try
            {
                if (request != null)
                {
                    requestObj.CartId = request.CartId;
                    requestObj.CashDrawId = request.CashDrawId;
                    requestObj.DeliveryTxt = request.DeliveryTxt;
                    requestObj.DeliveryType = request.DeliveryType;
                    requestObj.FinTransId = request.FinTransId;
                    requestObj.FromApp = request.FromApp;
                    requestObj.InvoiceId = request.InvoiceId;
                    requestObj.IPAddress = request.IPAddress;
                    requestObj.IsFromPostPaymentSearch = request.IsFromPostPaymentSearch;
                    requestObj.IsICCBatch = request.IsICCBatch;
                    requestObj.Isinternal = request.Isinternal;
                    requestObj.IsLastInvRecord = request.IsLastInvRecord;
                    requestObj.IsQuarterlyPayment = request.IsQuarterlyPayment;
                    requestObj.IsSkipRecord = request.IsSkipRecord;
                    requestObj.LocationId = request.LocationId;
                    requestObj.MainFrameUserId = request.MainFrameUserId;
                    requestObj.MergePermitReportPath = request.MergePermitReportPath;
                    requestObj.OfficeId = request.OfficeId;
                    requestObj.PaymentDate = request.PaymentDate;
                    requestObj.PlanNo = request.PlanNo;
                    requestObj.ProcessUserID = request.ProcessUserID;
                    requestObj.RemainingQuarters = request.RemainingQuarters != null ? request.RemainingQuarters.ToArray() : new string[2];
                    requestObj.ScriptToOpenActiveXForCredential = request.ScriptToOpenActiveXForCredential;
                    requestObj.SessionNbr = request.SessionNbr;
                    requestObj.TransId = request.TransId;
                    requestObj.UserLangPref = request.UserLangPref;
                    requestObj.WorkStationId = request.WorkStationId;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPostPaymentProxy.PostpaymentActivityRequest.convertToAspx():" + e);

                throw new Exception("Exception in PermitPostPaymentProxy.PostpaymentActivityRequest.convertToAspx():" + e.Message, e);
                

            }

            return requestObj;
        }

        public Utility.Standard.Vo.Enterprise.PostpaymentActivityRequest convertToCore(PostpaymentActivityRequest request)
        {
            Utility.Standard.Vo.Enterprise.PostpaymentActivityRequest requestObj = new Utility.Standard.Vo.Enterprise.PostpaymentActivityRequest();

            if (request != null)
            {
                requestObj.CartId = request.CartId;
                requestObj.CashDrawId = request.CashDrawId;
                requestObj.DeliveryTxt = request.DeliveryTxt;
                requestObj.DeliveryType = request.DeliveryType;
                requestObj.FinTransId = request.FinTransId;
                requestObj.FromApp = request.FromApp;
                requestObj.InvoiceId = request.InvoiceId;
                requestObj.IPAddress = request.IPAddress;
                requestObj.IsFromPostPaymentSearch = request.IsFromPostPaymentSearch;
                requestObj.IsICCBatch = request.IsICCBatch;
                requestObj.Isinternal = request.Isinternal;
                requestObj.IsLastInvRecord = request.IsLastInvRecord;
                requestObj.IsQuarterlyPayment = request.IsQuarterlyPayment;
                requestObj.IsSkipRecord = request.IsSkipRecord;
                requestObj.LocationId = request.LocationId;
                requestObj.MainFrameUserId = request.MainFrameUserId;
                requestObj.MergePermitReportPath = request.MergePermitReportPath;
                requestObj.OfficeId = request.OfficeId;
                requestObj.PaymentDate = request.PaymentDate;
                requestObj.PlanNo = request.PlanNo;
                requestObj.ProcessUserID = request.ProcessUserID;
                requestObj.RemainingQuarters = request.RemainingQuarters != null ? request.RemainingQuarters.ToList() : null;
                requestObj.ScriptToOpenActiveXForCredential = request.ScriptToOpenActiveXForCredential;
                requestObj.SessionNbr = request.SessionNbr;
                requestObj.TransId = request.TransId;
                requestObj.UserLangPref = request.UserLangPref;
                requestObj.WorkStationId = request.WorkStationId;
            }
            return requestObj;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CartId {
            get {
                return this.cartIdField;
            }
            set {
                this.cartIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CashDrawId {
            get {
                return this.cashDrawIdField;
            }
            set {
                this.cashDrawIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliveryTxt {
            get {
                return this.deliveryTxtField;
            }
            set {
                this.deliveryTxtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliveryType {
            get {
                return this.deliveryTypeField;
            }
            set {
                this.deliveryTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FinTransId {
            get {
                return this.finTransIdField;
            }
            set {
                this.finTransIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromApp {
            get {
                return this.fromAppField;
            }
            set {
                this.fromAppField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InvoiceId {
            get {
                return this.invoiceIdField;
            }
            set {
                this.invoiceIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFromPostPaymentSearch {
            get {
                return this.isFromPostPaymentSearchField;
            }
            set {
                this.isFromPostPaymentSearchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsICCBatch {
            get {
                return this.isICCBatchField;
            }
            set {
                this.isICCBatchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLastInvRecord {
            get {
                return this.isLastInvRecordField;
            }
            set {
                this.isLastInvRecordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsQuarterlyPayment {
            get {
                return this.isQuarterlyPaymentField;
            }
            set {
                this.isQuarterlyPaymentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSkipRecord {
            get {
                return this.isSkipRecordField;
            }
            set {
                this.isSkipRecordField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Isinternal {
            get {
                return this.isinternalField;
            }
            set {
                this.isinternalField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocationId {
            get {
                return this.locationIdField;
            }
            set {
                this.locationIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MainFrameUserId {
            get {
                return this.mainFrameUserIdField;
            }
            set {
                this.mainFrameUserIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MergePermitReportPath {
            get {
                return this.mergePermitReportPathField;
            }
            set {
                this.mergePermitReportPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfficeId {
            get {
                return this.officeIdField;
            }
            set {
                this.officeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentDate {
            get {
                return this.paymentDateField;
            }
            set {
                this.paymentDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PlanNo {
            get {
                return this.planNoField;
            }
            set {
                this.planNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessUserID {
            get {
                return this.processUserIDField;
            }
            set {
                this.processUserIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] RemainingQuarters {
            get {
                return this.remainingQuartersField;
            }
            set {
                this.remainingQuartersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptToOpenActiveXForCredential {
            get {
                return this.scriptToOpenActiveXForCredentialField;
            }
            set {
                this.scriptToOpenActiveXForCredentialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SessionNbr {
            get {
                return this.sessionNbrField;
            }
            set {
                this.sessionNbrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TransId {
            get {
                return this.transIdField;
            }
            set {
                this.transIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLangPref {
            get {
                return this.userLangPrefField;
            }
            set {
                this.userLangPrefField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkStationId {
            get {
                return this.workStationIdField;
            }
            set {
                this.workStationIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PostPaymentActivityResponse", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Dto.vo")]
    public class PostPaymentActivityResponse : object
    {
        
        private AppErrors applErrorsField;
        
        private string errorMessageField;
        
        private int execStatusCodeField;
        
        private string execStatusDescField;
        
        private string finalPathField;
        
        private string mergeIRPReportPathField;
        
        private string mergePermitReportPathField;
        
        private string scriptToOpenActiveXForCredentialField;
        
        private string successField;
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(PostPaymentActivityResponse));
            public PostPaymentActivityResponse convertToAspx(Utility.Standard.Vo.Enterprise.PostPaymentActivityResponse request)
            {
                PostPaymentActivityResponse response = new PostPaymentActivityResponse();
                if (request != null)
                {
                    response.ApplErrors = request.ApplErrors != null?  new AppErrors().convertToAspx(request.ApplErrors): null;
                    response.ErrorMessage = request.ErrorMessage;
                    response.ExecStatusCode = request.ExecStatusCode;
                    response.ExecStatusDesc = request.ExecStatusDesc;
                    response.FinalPath = request.FinalPath;
                    response.MergeIRPReportPath = request.MergeIRPReportPath;
                    response.MergePermitReportPath = request.MergePermitReportPath;
                    response.ScriptToOpenActiveXForCredential = request.ScriptToOpenActiveXForCredential;
                    response.Success = request.Success;
                }
                return response;
            }

            public Utility.Standard.Vo.Enterprise.PostPaymentActivityResponse convertToCore(PostPaymentActivityResponse request)
            {
            Utility.Standard.Vo.Enterprise.PostPaymentActivityResponse response = new Utility.Standard.Vo.Enterprise.PostPaymentActivityResponse();
            try
            {
                if (request != null)
                {
                    response.ApplErrors = request.ApplErrors != null ? request.ApplErrors.convertToCore(request.ApplErrors) : null;
                    response.ErrorMessage = request.ErrorMessage;
                    response.ExecStatusCode = request.ExecStatusCode;
                    response.ExecStatusDesc = request.ExecStatusDesc;
                    response.FinalPath = request.FinalPath;
                    response.MergeIRPReportPath = request.MergeIRPReportPath;
                    response.MergePermitReportPath = request.MergePermitReportPath;
                    response.ScriptToOpenActiveXForCredential = request.ScriptToOpenActiveXForCredential;
                    response.Success = request.Success;
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in PermitPostPaymentProxy.PostPaymentActivityResponse.convertToAspx():" + e);

                throw new Exception("Exception in PermitPostPaymentProxy.PostPaymentActivityResponse.convertToAspx():" + e.Message, e);


            }
            return response;
            }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppErrors ApplErrors {
            get {
                return this.applErrorsField;
            }
            set {
                this.applErrorsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExecStatusCode {
            get {
                return this.execStatusCodeField;
            }
            set {
                this.execStatusCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecStatusDesc {
            get {
                return this.execStatusDescField;
            }
            set {
                this.execStatusDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FinalPath {
            get {
                return this.finalPathField;
            }
            set {
                this.finalPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MergeIRPReportPath {
            get {
                return this.mergeIRPReportPathField;
            }
            set {
                this.mergeIRPReportPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MergePermitReportPath {
            get {
                return this.mergePermitReportPathField;
            }
            set {
                this.mergePermitReportPathField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScriptToOpenActiveXForCredential {
            get {
                return this.scriptToOpenActiveXForCredentialField;
            }
            set {
                this.scriptToOpenActiveXForCredentialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppError", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Util")]
    public class AppError : object
    {
        private bool _isErrorField;

        private bool _isKeySetField;

        private bool _isOverridableField;

        private string errorCodeField;

        private string fieldNameField;

        private bool isInfoField;

        private string messageField;

        private string message2Field;

        private string messageKeyField;

        public AppError convertToAspx(Utility.Standard.Util.AppError appError)
            {
            AppError appErrorObj = new AppError();
            if (appError != null)
            {
                appErrorObj.errorCode = appError.ErrorCode;
                appErrorObj.fieldName = appError.FieldName;
                appErrorObj.isInfo = appError.IsInfo;
                appErrorObj.message = appError.Message;
                appErrorObj.message2 = appError.Message2;
                appErrorObj.messageKey = appError.MessageKey;
                appErrorObj._isError = appError.IsError;
                appErrorObj._isKeySet = appError.IsKeySet;
                appErrorObj._isOverridable = appError.IsOverridable;
                            }
            return appErrorObj;
            }

        public Utility.Standard.Util.AppError convertToCore(AppError appError)
        {
            Utility.Standard.Util.AppError coreError = new Utility.Standard.Util.AppError();
            if (appError != null)
            {
                coreError.ErrorCode = appError.errorCode;
                coreError.FieldName = appError.fieldName;
                coreError.IsInfo = appError.isInfo;
                coreError.Message = appError.message;
                coreError.Message2 = appError.message2;
                coreError.MessageKey = appError.messageKey;
                coreError.IsError = appError._isError;
                coreError.IsKeySet = appError._isKeySet;
                coreError.IsOverridable = appError._isOverridable;
            }
            return coreError;
        }


        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _isError {
            get {
                return this._isErrorField;
            }
            set {
                this._isErrorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _isKeySet {
            get {
                return this._isKeySetField;
            }
            set {
                this._isKeySetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool _isOverridable {
            get {
                return this._isOverridableField;
            }
            set {
                this._isOverridableField = value;
            }
        }
        
            [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
            [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
            [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isInfo {
            get {
                return this.isInfoField;
            }
            set {
                this.isInfoField = value;
            }
        }
        
            [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
            [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string message2 {
            get {
                return this.message2Field;
            }
            set {
                this.message2Field = value;
            }
        }
        
            [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string messageKey {
            get {
                return this.messageKeyField;
            }
            set {
                this.messageKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppErrors", Namespace="http://schemas.datacontract.org/2004/07/GenUtil.Util")]
    public class AppErrors : object
    {
        private AppError[] irpErrorField;

        public void addAppErrors(AppErrors error)
            {
            List<AppError> errorList = new List<AppError>();
                int i = 0;
                try
                {
                if (irpError != null)
                {
                    while (i < irpError.Length)
                    {
                        errorList.Add(irpError[i]);
                        i++;
                    }
                }
                if (error != null && error.irpError != null && error.irpError.Length > 0)
                {
                    i = 0;
                    while (i < error.irpError.Length)
                    {
                        if (!errorList.Contains(error.irpError[i]))
                        {
                            errorList.Add(error.irpError[i]);
                        }
                        i++;
                    }
                }
                irpError = errorList.ToArray();
            }
                catch (Exception e)
                {
                    throw new Exception("Exception in AppErrors.addAppErrors():" + e.Message, e);
                }
            }

        public AppErrors convertToAspx(Utility.Standard.Util.AppErrors appErrs)
        {
            AppErrors appErrsObj = new AppErrors();
            appErrsObj.irpError = convertToAspxArray(appErrs.IrpError);
            return appErrsObj;
        }

        public Utility.Standard.Util.AppErrors convertToCore(AppErrors appErrs)
        {
            Utility.Standard.Util.AppErrors coreErrs = new Utility.Standard.Util.AppErrors();
            coreErrs.IrpError = convertToCoreArray(appErrs.irpError);
            return coreErrs;
        }

        public AppError[] convertToAspxArray(Utility.Standard.Util.AppError[] appErrs)
        {
            List<AppError> appErrorList = new List<AppError>();
            AppError appErrObj = new AppError();
            if (appErrs != null)
            {
                foreach (Utility.Standard.Util.AppError appErr in appErrs)
                {
                    AppError irpErrObj = appErrObj.convertToAspx(appErr);
                    appErrorList.Add(irpErrObj);
                }
            }
            return appErrorList.ToArray();
        }

        public Utility.Standard.Util.AppError[] convertToCoreArray(AppError[] appErrs)
        {
            List<Utility.Standard.Util.AppError> appErrorList = new List<Utility.Standard.Util.AppError>();
            AppError appErrObj = new AppError();
            if (appErrs != null)
            {
                foreach (AppError appErr in appErrs)
                {
                    Utility.Standard.Util.AppError irpErrObj = appErrObj.convertToCore(appErr);
                    appErrorList.Add(irpErrObj);
                }
            }
            return appErrorList.ToArray();
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public AppError[] irpError {
            get {
                return this.irpErrorField;
            }
            set {
                this.irpErrorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PostPaymentActivityClient : System.ServiceModel.ClientBase<PermitPostPaymentProxy.IPostPaymentActivity>, PermitPostPaymentProxy.IPostPaymentActivity {
        
        public PostPaymentActivityClient() : 
                base(PostPaymentActivityClient.GetDefaultBinding(), PostPaymentActivityClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_IPostPaymentActivity.ToString();
        }
        
        public PostPaymentActivityClient(EndpointConfiguration endpointConfiguration) : 
                base(PostPaymentActivityClient.GetBindingForEndpoint(endpointConfiguration), PostPaymentActivityClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public PostPaymentActivityClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(PostPaymentActivityClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public PostPaymentActivityClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(PostPaymentActivityClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public PostPaymentActivityClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<System.DateTime> getBadCheckDateByAccountNoAsync(int accountNo) {
            return base.Channel.getBadCheckDateByAccountNoAsync(accountNo);
        }
        
        public System.Threading.Tasks.Task<PermitPostPaymentProxy.PostPaymentActivityResponse> doPostPaymentAsync(PermitPostPaymentProxy.PostpaymentActivityRequest request) {
            return base.Channel.doPostPaymentAsync(request);
        }
        
        public System.Threading.Tasks.Task<string> getProgAreabyInvAsync(int invoiceId) {
            return base.Channel.getProgAreabyInvAsync(invoiceId);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IPostPaymentActivity)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = 2147483647;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_IPostPaymentActivity)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:2860/WebServices/PostPaymentActivity.svc");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return PostPaymentActivityClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_IPostPaymentActivity);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return PostPaymentActivityClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_IPostPaymentActivity);
        }
        
        public enum EndpointConfiguration {
            
            BasicHttpBinding_IPostPaymentActivity,
        }
    }
}
#pragma warning restore 1591
