/*
 * Sets up the Windows Phone application. The constructor hooks the unhandled-exception handler and
 * turns on the frame-rate counter only when a debugger is attached. It then loads the XAML and
 * builds the root frame. The frame is created once, guarded by a flag, and becomes the visual root
 * only after its first page has navigated. Navigation failures and unhandled exceptions break into
 * an attached debugger and otherwise do nothing here.
 */
namespace NavigationBars
{
    public partial class App : System.Windows.Application
    {
        public Microsoft.Phone.Controls.PhoneApplicationFrame RootFrame { get; private set; }

        private bool phoneApplicationInitialized;

        public App()
        {
            this.phoneApplicationInitialized = false;
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Windows.Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            InitializeComponent();
            InitializePhoneApplication();
        }

        private void Application_Launching(object sender, Microsoft.Phone.Shell.LaunchingEventArgs e)
        {
        }

        private void Application_Activated(object sender, Microsoft.Phone.Shell.ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, Microsoft.Phone.Shell.DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, Microsoft.Phone.Shell.ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, System.Windows.ApplicationUnhandledExceptionEventArgs e)
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
        }

        private void InitializePhoneApplication()
        {
            // The guard makes later calls no-ops, so only one frame is created and its handlers
            // are never attached twice.
            if (phoneApplicationInitialized)
                return;

            RootFrame = new Microsoft.Phone.Controls.PhoneApplicationFrame();
            // The frame is shown only after its first Navigated event, so the screen never shows
            // an empty frame before the first page has arrived.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            // The comparison keeps this from assigning RootVisual again if it is already set to
            // the frame.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Detaching here means this runs for the first navigation only; later page changes
            // leave RootVisual alone.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}
