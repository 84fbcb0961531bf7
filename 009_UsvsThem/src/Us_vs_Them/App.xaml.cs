using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Navigation;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Notification;
using Us_vs_Them.NotificationService;


namespace Us_vs_Them
{
    public partial class App : Application
    {
        const string NOTIFY_CHANNEL_NAME = "us_vs_them_channel";
        const string NOTIFY_SERVICE_NAME = "www.usversusthemsampleapp.example";
        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Gets the current push notification channel URI
        /// </summary>
        public HttpNotificationChannel NotificationChannel {get; private set;}
        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions.
            UnhandledException += Application_UnhandledException;

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Enabled only under a debugger so release runs do not show the counter.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();
            InitializeNotifications();
        }
        private void InitializeNotifications()
        {
            // Reuses a channel that survived an earlier run, so the same channel name must stay
            // stable across versions.
            NotificationChannel = HttpNotificationChannel.Find(NOTIFY_CHANNEL_NAME);
            if (NotificationChannel == null)
            {
                NotificationChannel = new HttpNotificationChannel(NOTIFY_CHANNEL_NAME, NOTIFY_SERVICE_NAME);
                // Handlers are attached before Open so the first ChannelUriUpdated event is not
                // missed.
                SetupDelegates();
                NotificationChannel.Open();
            }
            else
            {
                // A found channel comes back without this instance's handlers, so they are
                // attached again here.
                SetupDelegates();
                Debug.WriteLine("Found existing channel at {0}", NotificationChannel.ChannelUri);
            }
            SubscribeToNotifications();
            // A newly opened channel may not have its URI yet; in that case registration happens
            // later in NotificationChannel_ChannelUriUpdated.
            if (NotificationChannel.ChannelUri != null)
            {
            // Registers on every start, so the service may receive the same URI more than once.
            RegisterNotificationChannelWithService(NotificationChannel.ChannelUri.ToString());
            }
        }
        private void SubscribeToNotifications()
        {
            // Binding is checked first because binding an already-bound channel throws.
            if (NotificationChannel.IsShellToastBound)
            {
                Debug.WriteLine("Already bound to Toast notification");
            }
            else
            {
                Debug.WriteLine("Registering to Toast Notifications");
                NotificationChannel.BindToShellToast();
            }
            if (NotificationChannel.IsShellTileBound)
            {
                Debug.WriteLine("Already bound to tile");
            }
            else
            {
                Debug.WriteLine("Registering to Tile Notification.");
                NotificationChannel.BindToShellTile();
            }
        }
        void NotificationChannel_ErrorOccurred(object sender, NotificationChannelErrorEventArgs e)
        {
            Debug.WriteLine(e.ErrorType.ToString() + ":" + e.ErrorCode.ToString() + ":\n" + e.Message);
        }
        void NotificationChannel_ShellToastNotificationReceived(object sender, NotificationEventArgs e)
        {
            // First() throws on a toast with no values; the message falls back to empty when only
            // a title is present.
            var title = e.Collection.Values.First();
            var message = e.Collection.Values.Skip(1).FirstOrDefault() ?? string.Empty;
            Deployment.Current.Dispatcher.BeginInvoke(
                () => MessageBox.Show(message, title, MessageBoxButton.OK));
        }
        void NotificationChannel_HttpNotificationReceived(object sender, HttpNotificationEventArgs e)
        {
            if (e.Notification.Body != null && e.Notification.Headers != null)
            {
                using (var reader = new BinaryReader(e.Notification.Body))
                {
                    // The cast to int limits the body to int.MaxValue bytes; the whole body is
                    // read into memory at once.
                    byte[] read_bytes = reader.ReadBytes((int)e.Notification.Body.Length);
                    int trunc_data_len = read_bytes.Length;
                    // Trailing zero bytes are trimmed before deserializing, since the serializer
                    // would reject them as content after the root element. For example, a 40-byte
                    // body ending in 3 zero bytes leaves 37 bytes. A body of only zeros leaves 0
                    // bytes, which the serializer then fails to read.
                    for (int i = read_bytes.Length - 1; i >= 0; i--)
                    {
                        if (read_bytes[i] == 0)
                        {
                            trunc_data_len -= 1;
                            continue;
                        }
                        break;
                    }
                    byte[] truncated_bytes = new byte[trunc_data_len];
                    Array.Copy(read_bytes, truncated_bytes, trunc_data_len);
                    var ds = new DataContractSerializer(typeof(SharedData.ZombiePopulationPayload));
                    using (var stream = new MemoryStream(truncated_bytes))
                    {
                        // A body that is not a valid ZombiePopulationPayload throws here, and
                        // nothing in this handler catches it.
                        var zombiePopulation = (SharedData.ZombiePopulationPayload)ds.ReadObject(stream);
                        // Notifications arrive off the UI thread, so the message box is marshalled
                        // to the dispatcher.
                        Deployment.Current.Dispatcher.BeginInvoke(
                            () => MessageBox.Show(string.Format("Us:{0} Them:{1}", zombiePopulation.Humans, zombiePopulation.Zombies), "Population Update", MessageBoxButton.OK));
                    }
                }
            }
        }
        void NotificationChannel_ChannelUriUpdated(object sender, NotificationChannelUriEventArgs e)
        {
            Debug.WriteLine("Channel URI updated " + e.ChannelUri.ToString());
            // Each URI change is sent to the service because the previous URI stops receiving
            // pushes.
            RegisterNotificationChannelWithService(e.ChannelUri.ToString());
        }
        private void RegisterNotificationChannelWithService(string channelUri)
        {
            // Creates a new client per registration; the completion handler is attached after the
            // call starts, which works because completion is posted back asynchronously.
            NotificationsClient client = new NotificationsClient();
            client.RegisterChannelAsync(channelUri);
            client.RegisterChannelCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(client_RegisterChannelCompleted);
        }
        void client_RegisterChannelCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Failures are silently ignored; the only outcome is a debug line on success.
            if (e.Error == null)
            {
                Debug.WriteLine("Registered channel URI with notification service.");
            }
        }
        void SetupDelegates()
        {
            NotificationChannel.ChannelUriUpdated += new EventHandler<NotificationChannelUriEventArgs>(NotificationChannel_ChannelUriUpdated);
            NotificationChannel.HttpNotificationReceived += new EventHandler<HttpNotificationEventArgs>(NotificationChannel_HttpNotificationReceived);
            NotificationChannel.ShellToastNotificationReceived += new EventHandler<NotificationEventArgs>(NotificationChannel_ShellToastNotificationReceived);
            NotificationChannel.ErrorOccurred += new EventHandler<NotificationChannelErrorEventArgs>(NotificationChannel_ErrorOccurred);
        }
        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            // Guards against a second call creating another frame and attaching its handlers
            // twice.
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // RootVisual is set only after the first navigation, which keeps the splash screen up
            // until then.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
        #endregion
    }
}
