// Stand-in for the phone itself: starts an app as the phone does, runs its UI thread, and takes
// typed commands from standard input in place of the user's taps and keys:
//   tap NAME | back | screen | toast TEXT1 [TEXT2] | raw FILE | wait SECONDS | quit
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Notification;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public static class PhoneHost
    {
        /// <summary>The app's frame, which registers itself here when the app makes it.</summary>
        internal static PhoneApplicationFrame Frame;

        static readonly System.Windows.Threading.Dispatcher dispatcher = Deployment.Current.Dispatcher;

        /// <summary>The entry point of each app (generated from its App.xaml) calls this.</summary>
        public static void Run(Func<Application> createApp)
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            dispatcher.BeginInvoke(() =>
            {
                Application app = createApp();
                foreach (PhoneApplicationService service in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>())
                    service.OnLaunching();
                Frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            });
            new Thread(ReadCommands) { IsBackground = true }.Start();
            dispatcher.Run();
            Environment.Exit(0);
        }

        /// <summary>Runs each command on the UI thread, and reads the next once the UI thread is idle.</summary>
        static void ReadCommands()
        {
            WaitIdle();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                List<string> words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
                    .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
                if (words.Count == 0)
                    continue;
                if (words[0] == "quit")
                    break;
                if (words[0] == "wait")
                {
                    Thread.Sleep(TimeSpan.FromSeconds(double.Parse(words[1], CultureInfo.InvariantCulture)));
                    continue;
                }
                // Pushes arrive off the UI thread, as the push service delivers them; what their
                // handlers throw goes to the app's unhandled exception handler like the rest.
                try
                {
                    if (words[0] == "toast")
                        HttpNotificationChannel.PushToast(words.Skip(1).ToList());
                    else if (words[0] == "raw")
                        HttpNotificationChannel.PushRaw(File.ReadAllBytes(words[1]));
                    else
                        dispatcher.BeginInvoke(() => Execute(words));
                }
                catch (Exception e)
                {
                    dispatcher.BeginInvoke(() => ExceptionDispatchInfo.Capture(e).Throw());
                }
                WaitIdle();
            }
            dispatcher.BeginInvoke(Close);
        }

        static void WaitIdle()
        {
            while (dispatcher.Pending > 0)
                Thread.Sleep(10);
        }

        static void Execute(List<string> words)
        {
            switch (words[0])
            {
                case "tap":
                    var button = Frame.CurrentPage == null ? null : Frame.CurrentPage.FindName(words[1]) as ButtonBase;
                    if (button == null)
                        Console.WriteLine("No button " + words[1] + " on the page.");
                    else
                        button.OnClick();
                    break;
                case "back":
                    var e = new CancelEventArgs();
                    if (Frame.CurrentPage != null)
                        Frame.CurrentPage.OnBackKeyPress(e);
                    if (e.Cancel)
                        break;
                    if (Frame.CanGoBack)
                        Frame.GoBack();
                    else
                        Close();
                    break;
                case "screen":
                    Console.WriteLine("== " + (Frame.Content == null ? "(nothing)" : Frame.Content.GetType().Name));
                    Print(Frame.Content);
                    break;
                default:
                    Console.WriteLine("Unknown command: " + words[0]);
                    break;
            }
        }

        /// <summary>Prints each text, button and list item of the element tree, and the turn of a projection.</summary>
        static void Print(object element)
        {
            if (element is UIElement && ((UIElement)element).Projection is PlaneProjection)
                Console.WriteLine("(RotationY " + ((PlaneProjection)((UIElement)element).Projection).RotationY + ")");
            if (element is TextBlock)
                Console.WriteLine(((TextBlock)element).Text);
            else if (element is ButtonBase)
                Console.WriteLine("[" + ((ButtonBase)element).Content + "]");
            else if (element is ContentControl)
                Print(((ContentControl)element).Content);
            else if (element is UserControl)
                Print(((UserControl)element).Content);
            else if (element is Panel)
                foreach (UIElement child in ((Panel)element).Children)
                    Print(child);
            else if (element is ItemsControl)
            {
                var list = (ItemsControl)element;
                foreach (object item in list.ItemsSource ?? new object[0])
                    Console.WriteLine("- " + (list.DisplayMemberPath == null ? item : item.GetType().GetProperty(list.DisplayMemberPath).GetValue(item)));
            }
        }

        /// <summary>The Back key on the first page, or the end of the input: the app closes.</summary>
        static void Close()
        {
            foreach (PhoneApplicationService service in Application.Current.ApplicationLifetimeObjects.OfType<PhoneApplicationService>())
                service.OnClosing();
            dispatcher.Stop();
        }

        /// <summary>Brings async completions back to the UI thread.</summary>
        class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                dispatcher.BeginInvoke(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
