/*
 * Tests the REST and SOAP endpoints of two web folders, each run by the ServiceHost program
 * through Site. Every test uses its own port, so sites that run at the same time do not collide.
 * Responses are checked as XML in the data-contract namespace or through WCF channel proxies. The
 * service also writes a log, which is captured in Site.Output and checked in the tests.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Parts 001 and 006 as the IIS stand-in opens them.</summary>
    public class ServiceTests
    {
        /// <summary>Hosts a web folder on a port for the time of one test.</summary>
        public sealed class Site : IDisposable
        {
            public readonly StringBuilder Output = new StringBuilder();
            readonly Process process;
            public readonly string Address;

            /// <summary>
            /// The constructor blocks until the host prints "Listening at", or until WaitFor gives
            /// up after 20 seconds.
            /// </summary>
            public Site(string folder, int port)
            {
                process = Programs.Start(Programs.Exe("stubs/ServiceHost", "ServiceHost"),
                    System.IO.Path.Combine(Programs.Root, folder) + " " + port, Output);
                Address = "http://127.0.0.1:" + port + "/";
                Programs.WaitFor(Output, "Listening at");
            }

            public void Dispose()
            {
                // Closes the host's input and kills it if it is still running after 10 seconds.
                process.StandardInput.Close();
                if (!process.WaitForExit(10000)) process.Kill();
            }
        }

        /// <summary>
        /// Data-contract namespace used both for the XML read from the service and for the bodies
        /// posted to it.
        /// </summary>
        static readonly XNamespace Contract = "http://schemas.datacontract.org/2004/07/Chapter15ServiceHost";

        [Fact]
        public void RestGetCustomersGivesTenCustomersWithAddresses()
        {
            using (var site = new Site("001_Chapter15ServiceHost", 18015))
            {
                // The customers are read as direct children of the response's root element.
                var customers = XDocument.Parse(new WebClient().DownloadString(site.Address + "RESTfulService.svc/Customers"))
                    .Root.Elements(Contract + "Customer");
                Assert.Equal(10, System.Linq.Enumerable.Count(customers));
                // Expected numbering starts at 1, so in document order the last names run "Number
                // 1" to "Number 10".
                int i = 1;
                foreach (XElement customer in customers)
                {
                    Assert.Equal("Customer", (string)customer.Element(Contract + "FirstName"));
                    Assert.Equal("Number " + i++, (string)customer.Element(Contract + "LastName"));
                    Assert.Equal("CustomerVille", (string)customer.Element(Contract + "Address").Element(Contract + "City"));
                }
            }
        }

        [Fact]
        public void RestPostedCustomersAreLoggedByTheDebugBuild()
        {
            using (var site = new Site("001_Chapter15ServiceHost", 18016))
            {
                var client = new WebClient();
                // The first post carries real names and the second carries empty name elements.
                foreach (string names in new[] { "<FirstName>Ann</FirstName><LastName>Lee</LastName>", "<FirstName/><LastName/>" })
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/xml";
                    client.UploadString(site.Address + "RESTfulService.svc/UploadedCustomers",
                        "<Customer xmlns=\"" + Contract.NamespaceName + "\">" + names + "</Customer>");
                }
                // The empty-named customer logs "Received customer" followed by two spaces, so
                // this waits for the second post's line.
                Programs.WaitFor(site.Output, "Received customer  ");
                // The Ann Lee post should produce "Received customer Ann Lee".
                Assert.Contains("Received customer Ann Lee", site.Output.ToString());
                // The newline check makes sure nothing follows the two spaces.
                Assert.Contains("Received customer  " + Environment.NewLine, site.Output.ToString());
            }
        }

        [Fact]
        public void SoapGetSomeStringAnswers()
        {
            using (var site = new Site("001_Chapter15ServiceHost", 18017))
            {
                // The proxy is built from the shared IRegularService contract over a plain
                // BasicHttpBinding.
                var factory = new ChannelFactory<Chapter15ServiceHost.IRegularService>(new BasicHttpBinding(),
                    site.Address + "RegularService.svc");
                Assert.Equal("You sent x to a regular web service.", factory.CreateChannel().GetSomeString("x"));
            }
        }

        [Fact]
        public void SoapNotificationsRegisterListAndRemoveChannels()
        {
            using (var site = new Site("006_UsVsThemService", 18006))
            {
                var notifications = new ChannelFactory<UsVsThemService.INotifications>(new BasicHttpBinding(),
                    site.Address + "Notifications.svc").CreateChannel();
                notifications.RegisterChannel("http://localhost/push/one");
                notifications.RegisterChannel("http://localhost/push/two");
                // The list must keep registration order.
                Assert.Equal(new[] { "http://localhost/push/one", "http://localhost/push/two" }, notifications.GetRegisteredChannels());
                notifications.RemoveChannel("http://localhost/push/one");
                // Removing one channel must leave the other in place.
                Assert.Equal(new[] { "http://localhost/push/two" }, notifications.GetRegisteredChannels());

                // This half uses an in-process Notifications instance, not the site. It makes 4000
                // concurrent registrations of distinct URIs and expects none to be lost.
                var service = new UsVsThemService.Notifications();
                System.Threading.Tasks.Parallel.For(0, 4000, i => service.RegisterChannel("http://localhost/push/" + i));
                Assert.Equal(4000, service.GetRegisteredChannels().Length);
            }
        }
    }
}
