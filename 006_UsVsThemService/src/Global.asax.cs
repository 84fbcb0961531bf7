using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace UsVsThemService
{
    /// <summary>
    /// Keep track of client service URIs
    /// </summary>
    public static class ChannelRegistrations
    {
        /// <summary>
        /// Registered client URIs
        /// </summary>
        public static List<string> ChannelUris { get; set; }

        static ChannelRegistrations()
        {
            ChannelUris = new List<string>();
        }
    }

    /// <summary>
    /// Service contract for registering client channel URIs.
    /// </summary>
    [ServiceContract]
    public interface INotifications
    {
        [OperationContract]
        void RegisterChannel(string channelUri);

        [OperationContract]
        void RemoveChannel(string channelUri);

        [OperationContract]
        string[] GetRegisteredChannels();
    }
    
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class Notifications : INotifications
    {
        public void RegisterChannel(string channelUri)
        {
            ChannelRegistrations.ChannelUris.Add(channelUri);
        }

        public void RemoveChannel(string channelUri)
        {
            ChannelRegistrations.ChannelUris.Remove(channelUri);
        }

        public string[] GetRegisteredChannels()
        {
            return ChannelRegistrations.ChannelUris.ToArray();
        }
    }
}
