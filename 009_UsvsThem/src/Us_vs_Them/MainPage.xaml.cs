/*
 * Code-behind for the app's main page, whose constructor just builds its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Us_vs_Them
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            // Creates the page's elements from its XAML markup.
            InitializeComponent();
        }
    }
}
