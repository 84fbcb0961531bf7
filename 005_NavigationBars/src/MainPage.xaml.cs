/*
 * The main page plays a door-opening animation before moving to Page1, and on return plays the
 * closing animation if the door was left rotated.
 */
namespace NavigationBars
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        private void navigateButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Declaring the variable before the lambda lets the lambda unsubscribe itself, so it
            // runs for one Completed event only.
            System.EventHandler completedHandler = null;
            completedHandler = (s, ev) => {
                this.openDoorStoryBoard.Completed -= completedHandler;
                this.NavigationService.Navigate(new System.Uri("/Page1.xaml", System.UriKind.Relative));
            };
            this.openDoorStoryBoard.Completed += completedHandler;
            this.openDoorStoryBoard.Begin();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {                
            // The close animation plays only when the projection is rotated exactly 90 degrees
            // about Y; at any other angle, arriving here starts no animation.
            if (gridPlaneProjection.RotationY == 90)
            this.closeDoorStoryBoard.Begin();
        }
    }
}
