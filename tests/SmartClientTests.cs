/*
 * Checks the SmartClientDemo screen against fixed feeds. Screen writes the chosen feed documents
 * into a temporary folder and serves that folder with the FeedServer program. It then runs the app
 * with http_proxy pointed at that server and returns what the app printed. Expected builds the
 * screen that should result, listing items only under the feeds that were served. Each case uses
 * its own port and folder, and some run under a Thai culture.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>Part 008 as the phone stand-in starts it, its feeds served by the feed replacement.</summary>
    public class SmartClientTests
    {
        /// <summary>
        /// Each document holds two items, in Atom, RSS 2.0 and status-array form. Their titles or
        /// texts match Listed.
        /// </summary>
        static readonly Dictionary<string, string> Feeds = new Dictionary<string, string>
        {
            ["videos"] = "<feed xmlns=\"http://www.w3.org/2005/Atom\"><entry><title>First video</title><content>One</content></entry>" +
                "<entry><title>Second video</title><content>Two</content></entry></feed>",
            ["blog"] = "<rss version=\"2.0\"><channel><item><title>First post</title><pubDate>Wed, 02 Oct 2002 13:00:00 GMT</pubDate></item>" +
                "<item><title>Second post</title><pubDate>Thu, 03 Oct 2002 13:00:00 GMT</pubDate></item></channel></rss>",
            ["tweets"] = "<statuses type=\"array\"><status><created_at>Wed Aug 27 13:08:45 +0000 2008</created_at><text>Hello phone</text></status>" +
                "<status><created_at>Thu Aug 28 09:00:00 +0000 2008</created_at><text>Second tweet</text></status></statuses>"
        };

        /// <summary>
        /// Relative file locations made of host and path, one per feed, under the served folder.
        /// </summary>
        static readonly Dictionary<string, string> Paths = new Dictionary<string, string>
        {
            ["videos"] = "gdata.youtube.com/feeds/api/users/samplechannel/uploads",
            ["blog"] = "feeds.feedburner.com/sampleauthor",
            ["tweets"] = "api.twitter.com/1/statuses/user_timeline.xml"
        };

        /// <summary>
        /// One "- " line per item, in feed order.
        /// </summary>
        static readonly Dictionary<string, string> Listed = new Dictionary<string, string>
        {
            ["videos"] = "- First video\n- Second video\n",
            ["blog"] = "- First post\n- Second post\n",
            ["tweets"] = "- Hello phone\n- Second tweet\n"
        };

        /// <summary>Serves the named feeds (the others answer 404) and returns the app's screen.</summary>
        static string Screen(int port, string culture, params string[] served)
        {
            // The folder is per port so parallel cases do not share files. It is deleted first so
            // feeds from an earlier run cannot be served.
            string folder = Path.Combine(Path.GetTempPath(), "feeds" + port);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            foreach (string feed in served)
            {
                string file = Path.Combine(folder, Paths[feed]);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, Feeds[feed]);
            }
            var log = new StringBuilder();
            using (var server = Programs.Start(Programs.Exe("stubs/FeedServer", "FeedServer"), folder + " " + port, log))
            {
                Programs.WaitFor(log, "Serving");
                // The script tells the app to wait three seconds and then print its screen.
                string output = Programs.Run(Programs.Exe("008_SmartClientDemo", "SmartClientDemo"), "wait 3\nscreen\n",
                    "http://127.0.0.1:" + port, culture);
                server.StandardInput.Close();
                server.WaitForExit(5000);
                // Carriage returns are stripped so that only \n is compared.
                return output.Replace("\r", "");
            }
        }

        static string Expected(params string[] served)
        {
            // For example, Expected("blog") gives "== MainPage\nSMART CLIENT\nvideos\nblog\n-
            // First post\n- Second post\ntweets\n".
            return "== MainPage\nSMART CLIENT\n" + string.Concat(new[] { "videos", "blog", "tweets" }
                .Select(list => list + "\n" + (served.Contains(list) ? Listed[list] : "")));
        }

        [Theory]
        [InlineData("videos", 18081)]
        [InlineData("blog", 18082)]
        [InlineData("tweets", 18083)]
        [InlineData("blog", 18085, "th_TH.UTF-8")]
        [InlineData("tweets", 18086, "th_TH.UTF-8")]
        public void EachFeedListsItsItems(string feed, int port, string culture = null)
        {
            Assert.Equal(Expected(feed), Screen(port, culture, feed));
        }

        [Fact]
        public void AFailedFeedLeavesItsListAsItWas()
        {
            // Tweets is not served, so its heading must be followed by nothing.
            Assert.Equal(Expected("videos", "blog"), Screen(18084, null, "videos", "blog"));
        }
    }
}
