/*
 * Keeps one process-wide list of client channel URIs and exposes it as a WCF service that adds,
 * removes and lists entries. Every service operation takes a lock on that shared list, so
 * concurrent requests see consistent contents.
 */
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
        /// Registered client URIs, each once; requests run on many threads, so lock it to use it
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
    
    /// <summary>
    /// Hosting must run WCF in ASP.NET compatibility mode, or the service fails to activate.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class Notifications : INotifications
    {
        public void RegisterChannel(string channelUri)
        {
            lock (ChannelRegistrations.ChannelUris)
            {
                // A repeated registration is a no-op, so each URI appears once. The match is
                // case-sensitive, so "x" and "X" are both kept.
                if (!ChannelRegistrations.ChannelUris.Contains(channelUri))
                    ChannelRegistrations.ChannelUris.Add(channelUri);
            }
        }

        public void RemoveChannel(string channelUri)
        {
            lock (ChannelRegistrations.ChannelUris)
            {
                // Removing an unregistered URI leaves the list unchanged and raises no error.
                ChannelRegistrations.ChannelUris.Remove(channelUri);
            }
        }

        public string[] GetRegisteredChannels()
        {
            lock (ChannelRegistrations.ChannelUris)
            {
                // The copy is made inside the lock, so callers get a snapshot that later changes
                // don't affect.
                return ChannelRegistrations.ChannelUris.ToArray();
            }
        }
    }
}
