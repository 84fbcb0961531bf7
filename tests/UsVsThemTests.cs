/*
 * Runs the Us_vs_Them app with typed scripts and checks what it prints. The first test hosts the
 * notification service on port 8006. It runs the app twice to check channel creation, reuse and
 * registration. The other tests feed the app a toast command or a raw payload file and look for
 * the matching MessageBox line.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Part 009 as the phone stand-in starts it, with the 006 service that its settings name.</summary>
    public class UsVsThemTests
    {
        static readonly string App = Programs.Exe("009_UsvsThem", "Us_vs_Them");

        [Fact]
        public void StartRegistersTheChannelAndASecondStartFindsAndRegistersItAgain()
        {
            // State kept next to the exe lets a second run find the channel. It is deleted first
            // so the first run starts without one.
            string phoneState = Path.Combine(Path.GetDirectoryName(App), "PhoneState");
            if (Directory.Exists(phoneState))
                Directory.Delete(phoneState, true);
            using (new ServiceTests.Site("006_UsVsThemService", 8006))
            {
                string first = Programs.Run(App, "wait 5\n");
                // The channel URI printed by the first run is what the second run must find.
                string uri = Regex.Match(first, "Channel URI updated (\\S+)").Groups[1].Value;
                Assert.Contains("Registering to Toast Notifications", first);
                Assert.Contains("Registering to Tile Notification.", first);
                Assert.Contains("Registered channel URI with notification service.", first);

                string second = Programs.Run(App, "wait 5\n");
                Assert.Contains("Found existing channel at " + uri, second);
                Assert.Contains("Already bound to Toast notification", second);
                Assert.Contains("Registered channel URI with notification service.", second);

                var notifications = new ChannelFactory<UsVsThemService.INotifications>(new BasicHttpBinding(),
                    "http://127.0.0.1:8006/Notifications.svc").CreateChannel();
                // Registering twice must leave exactly one entry for the URI.
                Assert.Equal(1, notifications.GetRegisteredChannels().Count(u => u == uri));
            }
        }

        [Fact]
        public void ToastShowsItsTitleAndMessage()
        {
            // The second toast has no message, so nothing follows "Outbreak: ".
            string output = Programs.Run(App, "toast \"Outbreak\" \"Stay inside\"\ntoast Outbreak\n");
            Assert.Contains("MessageBox: Outbreak: Stay inside" + Environment.NewLine + "MessageBox: Outbreak: " + Environment.NewLine, output);
        }

        [Fact]
        public void RawPushOfSharedDataPayloadShowsThePopulation()
        {
            string file = Path.GetTempFileName();
            using (var stream = File.Create(file))
            {
                new DataContractSerializer(typeof(SharedData.ZombiePopulationPayload))
                    .WriteObject(stream, new SharedData.ZombiePopulationPayload { Humans = 120, Zombies = 45 });
                // Eight zero bytes follow the serialized XML, so the population can only show if
                // the app reads the payload despite the trailing bytes.
                stream.Write(new byte[8], 0, 8);
            }
            string output = Programs.Run(App, "raw " + file + "\n");
            // The file is deleted before the assertion, so it is removed even if the check fails.
            File.Delete(file);
            Assert.Contains("MessageBox: Population Update: Us:120 Them:45", output);
        }
    }
}
