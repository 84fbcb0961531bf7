using System.Windows;
using Microsoft.Phone.Controls;

namespace SmartClientDemo
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();

            Loaded += MainPage_Loaded;
        }

        /// <summary>
        /// Shows the view model's lists and starts their downloads; each list fills when its feed
        /// arrives.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            VideosList.ItemsSource = App.ViewModel.Videos;
            BlogList.ItemsSource = App.ViewModel.BlogPosts;
            TweetsList.ItemsSource = App.ViewModel.Tweets;

            App.ViewModel.LoadVideos();
            App.ViewModel.LoadBlog();
            App.ViewModel.LoadTweets();
        }
    }
}
