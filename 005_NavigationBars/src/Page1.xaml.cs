/*
 * A second page that writes each navigation step and its Loaded event to debug output, and offers
 * a button that goes back through the frame's history.
 */
namespace NavigationBars
{
    public partial class Page1 : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        public Page1()
        {
            InitializeComponent();
            // Loaded is subscribed in code, so its log line can be compared in order with the
            // navigation overrides' lines.
            this.Loaded += new System.Windows.RoutedEventHandler(Page1_Loaded);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Navigated to page1.");
        }


        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // The event args could cancel the navigation, but this override only logs, so leaving
            // the page always proceeds.
            System.Diagnostics.Debug.WriteLine("NavigatING from page1.");
        }


        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Navigated From page1.");
        }

        private void Page1_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("Page1 was loaded.");
        }

        private void backButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // GoBack needs an entry in the back stack; the check makes the click do nothing when
            // there is none.
            if (this.NavigationService.CanGoBack) this.NavigationService.GoBack();
        }
    }
}
