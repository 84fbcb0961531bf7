using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Silverlight.Testing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Mnemuse.Tests.Tests;
using Microsoft.Phone.Shell;

namespace Mnemuse.Tests
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            Loaded += MainPage_Loaded;
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            SystemTray.IsVisible = false;
            // The test page replaces the app's own content, which is why the tray is hidden first
            // and the frame's Content is overwritten below.
            IMobileTestPage testPage = UnitTestSystem.CreateTestPage() as IMobileTestPage;

            // override the back button handler in case a message box is shown
            BackKeyPress += (x, xe) => xe.Cancel = testPage.NavigateBack();

            // display test page, overriding whatever app content was displayed
            (Application.Current.RootVisual as PhoneApplicationFrame).Content = testPage;
        }
    }
}
