// Stand-in for the phone's push notification channel (Microsoft.Phone.Notification). A channel
// that an app opens keeps its URI and bindings on this phone (a file in the app's folder), so
// Find returns it on a later start; the host's toast and raw commands push to the open channels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Microsoft.Phone.Notification
{
    public class HttpNotificationChannel
    {
        static readonly string Store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PhoneState");
        static readonly List<HttpNotificationChannel> opened = new List<HttpNotificationChannel>();
        readonly string serviceName;

        public HttpNotificationChannel(string channelName, string serviceName)
        {
            ChannelName = channelName;
            this.serviceName = serviceName;
        }

        public string ChannelName { get; private set; }

        public Uri ChannelUri { get; private set; }

        public bool IsShellToastBound { get; private set; }

        public bool IsShellTileBound { get; private set; }

        public event EventHandler<NotificationChannelUriEventArgs> ChannelUriUpdated;

        public event EventHandler<HttpNotificationEventArgs> HttpNotificationReceived;

        public event EventHandler<NotificationEventArgs> ShellToastNotificationReceived;

        public event EventHandler<NotificationChannelErrorEventArgs> ErrorOccurred;

        /// <summary>The channel of that name that an app opened earlier on this phone, or null.</summary>
        public static HttpNotificationChannel Find(string channelName)
        {
            string file = Path.Combine(Store, channelName);
            if (!File.Exists(file))
                return null;
            string[] saved = File.ReadAllLines(file);
            var channel = new HttpNotificationChannel(channelName, saved[1])
            {
                ChannelUri = new Uri(saved[0]),
                IsShellToastBound = bool.Parse(saved[2]),
                IsShellTileBound = bool.Parse(saved[3])
            };
            lock (opened)
                opened.Add(channel);
            return channel;
        }

        /// <summary>
        /// The push service answers with the channel's URI once the UI thread's current work is
        /// done, and off the UI thread, as on the phone.
        /// </summary>
        public void Open()
        {
            lock (opened)
                opened.Add(this);
            System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() => Task.Run(() =>
            {
                Save(() => ChannelUri = new Uri("http://localhost/push/" + Guid.NewGuid().ToString("N")));
                if (ChannelUriUpdated != null)
                    ChannelUriUpdated(this, new NotificationChannelUriEventArgs(ChannelUri));
            }));
        }

        public void BindToShellToast()
        {
            Save(() => IsShellToastBound = true);
        }

        public void BindToShellTile()
        {
            Save(() => IsShellTileBound = true);
        }

        void Save(Action change)
        {
            lock (this)
            {
                change();
                Directory.CreateDirectory(Store);
                File.WriteAllLines(Path.Combine(Store, ChannelName),
                    new[] { ChannelUri == null ? "" : ChannelUri.ToString(), serviceName, IsShellToastBound.ToString(), IsShellTileBound.ToString() });
            }
        }

        static List<HttpNotificationChannel> Opened(Func<HttpNotificationChannel, bool> which)
        {
            lock (opened)
                return opened.Where(which).ToList();
        }

        /// <summary>A toast, as the push service hands it to the toast-bound channels: wp:Text1 and wp:Text2.</summary>
        internal static void PushToast(List<string> texts)
        {
            var collection = new Dictionary<string, string>();
            for (int i = 0; i < texts.Count; i++)
                collection["wp:Text" + (i + 1)] = texts[i];
            foreach (HttpNotificationChannel channel in Opened(c => c.IsShellToastBound))
                if (channel.ShellToastNotificationReceived != null)
                    channel.ShellToastNotificationReceived(channel, new NotificationEventArgs(collection));
        }

        /// <summary>A raw notification: the bytes as the body, with the headers the push service sends.</summary>
        internal static void PushRaw(byte[] body)
        {
            foreach (HttpNotificationChannel channel in Opened(c => c.ChannelUri != null))
            {
                var notification = new HttpNotification { Body = new MemoryStream(body), Headers = new WebHeaderCollection() };
                notification.Headers[HttpRequestHeader.ContentLength] = body.Length.ToString();
                notification.Headers["X-NotificationClass"] = "3";
                if (channel.HttpNotificationReceived != null)
                    channel.HttpNotificationReceived(channel, new HttpNotificationEventArgs(notification));
            }
        }
    }

    public class NotificationChannelUriEventArgs : EventArgs
    {
        public NotificationChannelUriEventArgs(Uri channelUri)
        {
            ChannelUri = channelUri;
        }

        public Uri ChannelUri { get; private set; }
    }

    public enum ChannelErrorType { Unknown, ChannelOpenFailed, PayloadFormatError, MessageBadContent, NotificationRateTooHigh, PowerLevelChanged }

    public class NotificationChannelErrorEventArgs : EventArgs
    {
        public ChannelErrorType ErrorType { get; internal set; }

        public int ErrorCode { get; internal set; }

        public string Message { get; internal set; }
    }

    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(IDictionary<string, string> collection)
        {
            Collection = collection;
        }

        public IDictionary<string, string> Collection { get; private set; }
    }

    public class HttpNotification
    {
        public Stream Body { get; internal set; }

        public WebHeaderCollection Headers { get; internal set; }
    }

    public class HttpNotificationEventArgs : EventArgs
    {
        public HttpNotificationEventArgs(HttpNotification notification)
        {
            Notification = notification;
        }

        public HttpNotification Notification { get; private set; }
    }
}
