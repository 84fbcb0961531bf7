/*
 * Main phone page; its constructor only loads its XAML-declared layout.
 */
using System.Windows;
using Microsoft.Phone.Controls;

namespace WindowsPhoneApplication1
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            // Builds the controls declared in XAML.
            InitializeComponent();
        }
    }
}
