// Stand-in for the Silverlight application model of the phone (System.Windows): the application,
// its dispatcher, message boxes and the small value types that the apps use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Phone;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public Application()
        {
            Current = this;
            Host = new Interop.SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
        }

        public Interop.SilverlightHost Host { get; private set; }

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Reads the XAML that the URI names ("/Assembly;component/Path.xaml") onto the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/", StringComparison.Ordinal) + ";component/".Length);
            XamlLoader.Load(component, ReadXaml(component.GetType().Assembly, path));
        }

        internal static XElement ReadXaml(Reflection.Assembly assembly, string path)
        {
            using (Stream stream = assembly.GetManifestResourceStream(path))
                return stream == null ? null : XDocument.Load(stream).Root;
        }

        /// <summary>Offers an exception to the app's handler; true when the app marked it handled.</summary>
        internal bool OnUnhandledException(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(exception, false);
            if (UnhandledException != null)
                UnhandledException(this, e);
            return e.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        static readonly Deployment current = new Deployment();

        public static Deployment Current { get { return current; } }

        public Threading.Dispatcher Dispatcher { get; } = new Threading.Dispatcher();
    }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        /// <summary>The phone shows a box; the stand-in prints its caption and text.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("MessageBox: " + caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public struct Point
    {
        public Point(double x, double y) : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Threading
{
    /// <summary>The UI thread's queue: the host runs it, and BeginInvoke posts to it from any thread.</summary>
    public class Dispatcher
    {
        readonly Collections.Concurrent.BlockingCollection<Action> queue = new Collections.Concurrent.BlockingCollection<Action>();
        int pending;

        /// <summary>Once the app has closed, what is posted is dropped.</summary>
        public void BeginInvoke(Action a)
        {
            lock (queue)
            {
                if (queue.IsAddingCompleted)
                    return;
                System.Threading.Interlocked.Increment(ref pending);
                queue.Add(a);
            }
        }

        /// <summary>The actions posted and not yet finished.</summary>
        internal int Pending { get { return pending; } }

        internal void Run()
        {
            foreach (Action a in queue.GetConsumingEnumerable())
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    if (Application.Current == null || !Application.Current.OnUnhandledException(e))
                    {
                        // Unhandled, the phone closes the app.
                        Console.WriteLine("Unhandled exception: " + e);
                        Environment.Exit(1);
                    }
                }
                System.Threading.Interlocked.Decrement(ref pending);
            }
        }

        internal void Stop()
        {
            lock (queue)
                queue.CompleteAdding();
        }
    }
}
