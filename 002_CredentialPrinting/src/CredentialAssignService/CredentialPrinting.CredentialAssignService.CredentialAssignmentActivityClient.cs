namespace CredentialPrinting.CredentialAssignService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CredentialAssignmentActivityClient : System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>, CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity {
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate onBegingetMcsIrCredAssignDtoListDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate onEndgetMcsIrCredAssignDtoListDelegate;
        
        private System.Threading.SendOrPostCallback ongetMcsIrCredAssignDtoListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate onBeginupdateMcsCredAssignDtoListDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate onEndupdateMcsCredAssignDtoListDelegate;
        
        private System.Threading.SendOrPostCallback onupdateMcsCredAssignDtoListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public event System.EventHandler<getMcsIrCredAssignDtoListCompletedEventArgs> getMcsIrCredAssignDtoListCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> updateMcsCredAssignDtoListCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        public CredentialAssignmentActivityClient() {
        }
        
        public CredentialAssignmentActivityClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CredentialAssignmentActivityClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CredentialAssignmentActivityClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CredentialAssignmentActivityClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains " +
                            "an HttpCookieContainerBindingElement.");
                }
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity.BegingetMcsIrCredAssignDtoList(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short suppNo, int vehId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetMcsIrCredAssignDtoList(accountNo, fltNo, fltExpyr, fltExpMn, suppNo, vehId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity.EndgetMcsIrCredAssignDtoList(System.IAsyncResult result) {
            return base.Channel.EndgetMcsIrCredAssignDtoList(result);
        }
        
        private System.IAsyncResult OnBegingetMcsIrCredAssignDtoList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int accountNo = ((int)(inValues[0]));
            short fltNo = ((short)(inValues[1]));
            short fltExpyr = ((short)(inValues[2]));
            short fltExpMn = ((short)(inValues[3]));
            short suppNo = ((short)(inValues[4]));
            int vehId = ((int)(inValues[5]));
            return ((CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity)(this)).BegingetMcsIrCredAssignDtoList(accountNo, fltNo, fltExpyr, fltExpMn, suppNo, vehId, callback, asyncState);
        }
        
        private object[] OnEndgetMcsIrCredAssignDtoList(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> retVal = ((CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity)(this)).EndgetMcsIrCredAssignDtoList(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetMcsIrCredAssignDtoListCompleted(object state) {
            if ((this.getMcsIrCredAssignDtoListCompleted != null)) {
                System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs)(state));
                this.getMcsIrCredAssignDtoListCompleted(this, new getMcsIrCredAssignDtoListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getMcsIrCredAssignDtoListAsync(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short suppNo, int vehId) {
            this.getMcsIrCredAssignDtoListAsync(accountNo, fltNo, fltExpyr, fltExpMn, suppNo, vehId, null);
        }
        
        public void getMcsIrCredAssignDtoListAsync(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short suppNo, int vehId, object userState) {
            if ((this.onBegingetMcsIrCredAssignDtoListDelegate == null)) {
                this.onBegingetMcsIrCredAssignDtoListDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate(this.OnBegingetMcsIrCredAssignDtoList);
            }
            if ((this.onEndgetMcsIrCredAssignDtoListDelegate == null)) {
                this.onEndgetMcsIrCredAssignDtoListDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate(this.OnEndgetMcsIrCredAssignDtoList);
            }
            if ((this.ongetMcsIrCredAssignDtoListCompletedDelegate == null)) {
                this.ongetMcsIrCredAssignDtoListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetMcsIrCredAssignDtoListCompleted);
            }
            base.InvokeAsync(this.onBegingetMcsIrCredAssignDtoListDelegate, new object[] {
                        accountNo,
                        fltNo,
                        fltExpyr,
                        fltExpMn,
                        suppNo,
                        vehId}, this.onEndgetMcsIrCredAssignDtoListDelegate, this.ongetMcsIrCredAssignDtoListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity.BeginupdateMcsCredAssignDtoList(System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> mcsIrcredDtolList, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginupdateMcsCredAssignDtoList(mcsIrcredDtolList, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity.EndupdateMcsCredAssignDtoList(System.IAsyncResult result) {
            base.Channel.EndupdateMcsCredAssignDtoList(result);
        }
        
        private System.IAsyncResult OnBeginupdateMcsCredAssignDtoList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> mcsIrcredDtolList = ((System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto>)(inValues[0]));
            return ((CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity)(this)).BeginupdateMcsCredAssignDtoList(mcsIrcredDtolList, callback, asyncState);
        }
        
        private object[] OnEndupdateMcsCredAssignDtoList(System.IAsyncResult result) {
            ((CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity)(this)).EndupdateMcsCredAssignDtoList(result);
            return null;
        }
        
        private void OnupdateMcsCredAssignDtoListCompleted(object state) {
            if ((this.updateMcsCredAssignDtoListCompleted != null)) {
                System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs)(state));
                this.updateMcsCredAssignDtoListCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void updateMcsCredAssignDtoListAsync(System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> mcsIrcredDtolList) {
            this.updateMcsCredAssignDtoListAsync(mcsIrcredDtolList, null);
        }
        
        public void updateMcsCredAssignDtoListAsync(System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> mcsIrcredDtolList, object userState) {
            if ((this.onBeginupdateMcsCredAssignDtoListDelegate == null)) {
                this.onBeginupdateMcsCredAssignDtoListDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate(this.OnBeginupdateMcsCredAssignDtoList);
            }
            if ((this.onEndupdateMcsCredAssignDtoListDelegate == null)) {
                this.onEndupdateMcsCredAssignDtoListDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate(this.OnEndupdateMcsCredAssignDtoList);
            }
            if ((this.onupdateMcsCredAssignDtoListCompletedDelegate == null)) {
                this.onupdateMcsCredAssignDtoListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnupdateMcsCredAssignDtoListCompleted);
            }
            base.InvokeAsync(this.onBeginupdateMcsCredAssignDtoListDelegate, new object[] {
                        mcsIrcredDtolList}, this.onEndupdateMcsCredAssignDtoListDelegate, this.onupdateMcsCredAssignDtoListCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity CreateChannel() {
            return new CredentialAssignmentActivityClientChannel(this);
        }
        
        private class CredentialAssignmentActivityClientChannel : System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>.ChannelBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity>, CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity {
            
            public CredentialAssignmentActivityClientChannel(System.ServiceModel.ClientBase<CredentialPrinting.CredentialAssignService.ICredentialAssignmentActivity> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BegingetMcsIrCredAssignDtoList(int accountNo, short fltNo, short fltExpyr, short fltExpMn, short suppNo, int vehId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = accountNo;
                _args[1] = fltNo;
                _args[2] = fltExpyr;
                _args[3] = fltExpMn;
                _args[4] = suppNo;
                _args[5] = vehId;
                System.IAsyncResult _result = base.BeginInvoke("getMcsIrCredAssignDtoList", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> EndgetMcsIrCredAssignDtoList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> _result = ((System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto>)(base.EndInvoke("getMcsIrCredAssignDtoList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginupdateMcsCredAssignDtoList(System.Collections.ObjectModel.ObservableCollection<McsIrCredAssignDto> mcsIrcredDtolList, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = mcsIrcredDtolList;
                System.IAsyncResult _result = base.BeginInvoke("updateMcsCredAssignDtoList", _args, callback, asyncState);
                return _result;
            }
            
            public void EndupdateMcsCredAssignDtoList(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("updateMcsCredAssignDtoList", _args, result);
            }
        }
    }
}
