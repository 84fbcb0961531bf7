/*
 * Downloads three XML feeds (an Atom video feed, a feed of item elements, and a timeline of status
 * elements) and turns them into observable collections for data binding. Each Load method starts
 * an asynchronous download on its own WebClient. The matching completion handler parses the string
 * into an XDocument, clears the target collection on App.ViewModel, adds one object per matched
 * element, and sets a loaded flag. The three loads are independent and can be called in any order.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Xml.Linq;
using System.Linq;
using SmartClientDemo.ViewModels;

namespace SmartClientDemo
{
    /// <summary>
    /// Only the constructor assigns the three collections, which are afterwards just cleared and
    /// refilled, so bindings made to them early stay attached.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        public MainViewModel()
        {
            this.Videos = new ObservableCollection<VideoViewModel>();
            this.BlogPosts = new ObservableCollection<BlogViewModel>();
            this.Tweets = new ObservableCollection<Tweet>();
        }

        /// <summary>
        /// A collection for VideoViewModel objects.
        /// </summary>
        public ObservableCollection<VideoViewModel> Videos { get; private set; }

        public ObservableCollection<BlogViewModel> BlogPosts { get; private set; }

        public ObservableCollection<Tweet> Tweets { get; private set; }

        /// <summary>
        /// Set to true after a successful parse; nothing here sets it back to false.
        /// </summary>
        public bool VideosLoaded { get; private set; }

        public bool BlogLoaded { get; private set; }

        public bool TweetsLoaded { get; private set; }

        /// <summary>
        /// Each call creates a new WebClient, so overlapping calls run separate downloads, and the
        /// one that completes last decides the collection contents.
        /// </summary>
        public void LoadVideos()
        {
            WebClient wc = new WebClient();
            wc.DownloadStringAsync(new Uri("http://gdata.youtube.com/feeds/api/users/samplechannel/uploads"));
            wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(wc_DownloadStringCompleted);
        }

        public void LoadBlog()
        {
            WebClient wcBlog = new WebClient();
            wcBlog.DownloadStringAsync(new Uri("http://feeds.feedburner.com/sampleauthor?format=xml"));
            wcBlog.DownloadStringCompleted += new DownloadStringCompletedEventHandler(wcBlog_DownloadStringCompleted);
        
        }

        public void LoadTweets()
        {

            WebClient wcTweets = new WebClient();
            wcTweets.DownloadStringAsync(new Uri("http://api.twitter.com/1/statuses/user_timeline.xml?screen_name=sampleauthor"));
            wcTweets.DownloadStringCompleted += new DownloadStringCompletedEventHandler(wcTweets_DownloadStringCompleted);
        }

        void wcTweets_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // Reading e.Result after a failure or cancellation would throw, so returning here
            // leaves the previous tweets and TweetsLoaded unchanged.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }
            var data = e.Result;
            var txtReader = new System.IO.StringReader(data);
            var xmlReader = System.Xml.XmlReader.Create(txtReader);
            var xd = XDocument.Load(xmlReader);
            // Descendants matches status elements at any depth, not only direct children of the
            // root.
            var items = from tweet in xd.Descendants("status")
                        select tweet;

            App.ViewModel.Tweets.Clear();

            foreach (var tweet in items)
            {
                // In the format, zz takes the sign and hours of the offset and "00" must match
                // literally, so "+0000" parses but an offset with nonzero minutes raises
                // FormatException. A missing created_at casts to null and also throws, which stops
                // the loop partway, leaving the items already added.
                Tweet tweetObj = new Tweet
                {
                    Text = (string)tweet.Element("text"),
                    CreatedAt = DateTime.ParseExact((string)tweet.Element("created_at"), "ddd MMM dd HH:mm:ss zz00 yyyy", CultureInfo.InvariantCulture)
                };
                App.ViewModel.Tweets.Add(tweetObj);

            }
            this.TweetsLoaded = true;
        
        }

        void wcBlog_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                return;
            }
            var data = e.Result;
            var txtReader = new System.IO.StringReader(data);
            var xmlReader = System.Xml.XmlReader.Create(txtReader);
            var xd = XDocument.Load(xmlReader);

            var items = from item in xd.Descendants("item")
                        select item;

            App.ViewModel.BlogPosts.Clear();

            foreach (var item in items)
            {
                // Casting a missing element to string gives null, so Title or Description may be
                // null, while a missing pubDate makes DateTime.Parse throw.
                BlogViewModel blogPost = new BlogViewModel
                {
                    Title = (string)item.Element("title"),
                    Description = (string)item.Element("description"),
                    PublishDate = DateTime.Parse((string)item.Element("pubDate"), CultureInfo.InvariantCulture)
                };
                App.ViewModel.BlogPosts.Add(blogPost);
                
            }
            this.BlogLoaded = true;
        }

        void wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                return;
            }
            var data = e.Result;
            var txtReader = new System.IO.StringReader(data);
            var xmlReader = System.Xml.XmlReader.Create(txtReader);
            var xd = XDocument.Load(xmlReader);
            // Atom elements are in this namespace, so each name below must be qualified with ns or
            // nothing matches.
            XNamespace ns = "http://www.w3.org/2005/Atom";
            var items = from entry in xd.Descendants(ns + "entry")
                        select entry;

            // Clearing first makes a reload replace the list rather than append; CollectionChanged
            // fires once for the reset and once per add.
            App.ViewModel.Videos.Clear();
            
            foreach (var entry in items)
            {
                App.ViewModel.Videos.Add(new VideoViewModel
                {
                    Title = (string)entry.Element(ns + "title"),
                    Description = (string)entry.Element(ns + "content")
                });
            }
            this.VideosLoaded = true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
