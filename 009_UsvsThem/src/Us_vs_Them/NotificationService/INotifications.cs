namespace Us_vs_Them.NotificationService {
    
    
    /// <summary>
    /// The client side of the 006 service's UsVsThemService.INotifications contract, in the
    /// asynchronous form that NotificationsClient calls; its name, namespace and actions are the
    /// service's.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", Name="INotifications", ConfigurationName="NotificationService.INotifications")]
    public interface INotifications {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/INotifications/RegisterChannel", ReplyAction="http://tempuri.org/INotifications/RegisterChannelResponse")]
        System.IAsyncResult BeginRegisterChannel(string channelUri, System.AsyncCallback callback, object asyncState);
        
        void EndRegisterChannel(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/INotifications/RemoveChannel", ReplyAction="http://tempuri.org/INotifications/RemoveChannelResponse")]
        System.IAsyncResult BeginRemoveChannel(string channelUri, System.AsyncCallback callback, object asyncState);
        
        void EndRemoveChannel(System.IAsyncResult result);
    }
}
