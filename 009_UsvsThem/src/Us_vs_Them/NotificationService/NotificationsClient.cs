namespace Us_vs_Them.NotificationService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class NotificationsClient : System.ServiceModel.ClientBase<INotifications>, INotifications {
        private System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate onBeginRegisterChannelDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate onEndRegisterChannelDelegate;
        
        private System.Threading.SendOrPostCallback onRegisterChannelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate onBeginRemoveChannelDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate onEndRemoveChannelDelegate;
        
        private System.Threading.SendOrPostCallback onRemoveChannelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RegisterChannelCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RemoveChannelCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        /// <remarks/>
        public NotificationsClient() {
        }
        
        /// <remarks/>
        public NotificationsClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public NotificationsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public NotificationsClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public NotificationsClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an H" +
                            "ttpCookieContainerBindingElement.");
                }
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult INotifications.BeginRegisterChannel(string channelUri, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRegisterChannel(channelUri, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void INotifications.EndRegisterChannel(System.IAsyncResult result) {
            base.Channel.EndRegisterChannel(result);
        }
        
        private System.IAsyncResult OnBeginRegisterChannel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string channelUri = ((string)(inValues[0]));
            return ((INotifications)(this)).BeginRegisterChannel(channelUri, callback, asyncState);
        }
        
        private object[] OnEndRegisterChannel(System.IAsyncResult result) {
            ((INotifications)(this)).EndRegisterChannel(result);
            return null;
        }
        
        private void OnRegisterChannelCompleted(object state) {
            if ((this.RegisterChannelCompleted != null)) {
                System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs)(state));
                this.RegisterChannelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RegisterChannelAsync(string channelUri) {
            this.RegisterChannelAsync(channelUri, null);
        }
        
        /// <remarks/>
        public void RegisterChannelAsync(string channelUri, object userState) {
            if ((this.onBeginRegisterChannelDelegate == null)) {
                this.onBeginRegisterChannelDelegate = new System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate(this.OnBeginRegisterChannel);
            }
            if ((this.onEndRegisterChannelDelegate == null)) {
                this.onEndRegisterChannelDelegate = new System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate(this.OnEndRegisterChannel);
            }
            if ((this.onRegisterChannelCompletedDelegate == null)) {
                this.onRegisterChannelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRegisterChannelCompleted);
            }
            base.InvokeAsync(this.onBeginRegisterChannelDelegate, new object[] {
                        channelUri}, this.onEndRegisterChannelDelegate, this.onRegisterChannelCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult INotifications.BeginRemoveChannel(string channelUri, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRemoveChannel(channelUri, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void INotifications.EndRemoveChannel(System.IAsyncResult result) {
            base.Channel.EndRemoveChannel(result);
        }
        
        private System.IAsyncResult OnBeginRemoveChannel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string channelUri = ((string)(inValues[0]));
            return ((INotifications)(this)).BeginRemoveChannel(channelUri, callback, asyncState);
        }
        
        private object[] OnEndRemoveChannel(System.IAsyncResult result) {
            ((INotifications)(this)).EndRemoveChannel(result);
            return null;
        }
        
        private void OnRemoveChannelCompleted(object state) {
            if ((this.RemoveChannelCompleted != null)) {
                System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs)(state));
                this.RemoveChannelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void RemoveChannelAsync(string channelUri) {
            this.RemoveChannelAsync(channelUri, null);
        }
        
        /// <remarks/>
        public void RemoveChannelAsync(string channelUri, object userState) {
            if ((this.onBeginRemoveChannelDelegate == null)) {
                this.onBeginRemoveChannelDelegate = new System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate(this.OnBeginRemoveChannel);
            }
            if ((this.onEndRemoveChannelDelegate == null)) {
                this.onEndRemoveChannelDelegate = new System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate(this.OnEndRemoveChannel);
            }
            if ((this.onRemoveChannelCompletedDelegate == null)) {
                this.onRemoveChannelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRemoveChannelCompleted);
            }
            base.InvokeAsync(this.onBeginRemoveChannelDelegate, new object[] {
                        channelUri}, this.onEndRemoveChannelDelegate, this.onRemoveChannelCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<INotifications>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <remarks/>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<INotifications>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<INotifications>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override INotifications CreateChannel() {
            return new NotificationsClientChannel(this);
        }
        
        private class NotificationsClientChannel : System.ServiceModel.ClientBase<INotifications>.ChannelBase<INotifications>, INotifications {
            
            public NotificationsClientChannel(System.ServiceModel.ClientBase<INotifications> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginRegisterChannel(string channelUri, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = channelUri;
                System.IAsyncResult _result = base.BeginInvoke("RegisterChannel", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRegisterChannel(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RegisterChannel", _args, result);
            }
            
            public System.IAsyncResult BeginRemoveChannel(string channelUri, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = channelUri;
                System.IAsyncResult _result = base.BeginInvoke("RemoveChannel", _args, callback, asyncState);
                return _result;
            }
            
            public void EndRemoveChannel(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("RemoveChannel", _args, result);
            }
        }
    }
}
