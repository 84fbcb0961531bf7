// Stand-in for the phone's page navigation (System.Windows.Navigation, Microsoft.Phone.Controls):
// the frame, its pages, their lifecycle calls and the back stack.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool CanGoBack { get { return frame.CanGoBack; } }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri)
        {
            Content = content;
            Uri = uri;
        }

        public object Content { get; private set; }

        public Uri Uri { get; private set; }
    }

    public class NavigatingCancelEventArgs : CancelEventArgs
    {
        public NavigatingCancelEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            Uri = uri;
            Exception = exception;
        }

        public Uri Uri { get; private set; }

        public Exception Exception { get; private set; }
    }
}

namespace System.Windows.Controls
{
    public class Page : UserControl
    {
        public NavigationService NavigationService { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page
    {
        /// <summary>The hardware Back key; a handler that sets Cancel keeps the page.</summary>
        public event EventHandler<CancelEventArgs> BackKeyPress;

        internal void OnBackKeyPress(CancelEventArgs e)
        {
            if (BackKeyPress != null)
                BackKeyPress(this, e);
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<KeyValuePair<Uri, PhoneApplicationPage>> backStack = new Stack<KeyValuePair<Uri, PhoneApplicationPage>>();
        readonly NavigationService navigationService;
        Uri currentUri;

        public PhoneApplicationFrame()
        {
            navigationService = new NavigationService(this);
            // As on the phone, the app's frame is the one that the phone shows.
            PhoneHost.Frame = this;
        }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>The page navigated to last; Content may show something else in its place.</summary>
        internal PhoneApplicationPage CurrentPage { get; private set; }

        public bool CanGoBack { get { return backStack.Count > 0; } }

        /// <summary>Navigation happens on the UI thread after the caller returns, as on the phone.</summary>
        public bool Navigate(Uri source)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                PhoneApplicationPage page;
                try
                {
                    page = CreatePage(source);
                }
                catch (Exception e)
                {
                    if (NavigationFailed != null)
                        NavigationFailed(this, new NavigationFailedEventArgs(source, e));
                    return;
                }
                Show(source, page, true);
            });
            return true;
        }

        public void GoBack()
        {
            if (!CanGoBack)
                throw new InvalidOperationException("The back stack is empty.");
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                KeyValuePair<Uri, PhoneApplicationPage> entry = backStack.Peek();
                if (Show(entry.Key, entry.Value, false))
                    backStack.Pop();
            });
        }

        /// <summary>Makes the page of the x:Class that the XAML at the URI names.</summary>
        static PhoneApplicationPage CreatePage(Uri source)
        {
            var assembly = Application.Current.GetType().Assembly;
            // The whole URI text is taken as the resource name, so a query string such as ?id=1
            // finds no XAML and the navigation fails, whereas the phone separates the query and
            // passes it to the page.
            var xaml = Application.ReadXaml(assembly, source.OriginalString.TrimStart('/'));
            if (xaml == null)
                throw new InvalidOperationException("No XAML resource was found at " + source);
            string type = (string)xaml.Attribute(XamlLoader.X + "Class");
            return (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(type, true));
        }

        bool Show(Uri source, PhoneApplicationPage page, bool forward)
        {
            PhoneApplicationPage from = CurrentPage;
            if (from != null)
            {
                var leaving = new NavigatingCancelEventArgs(source);
                // Only the leaving page is asked, because this frame has no Navigating event,
                // which the phone's frame raises before a navigation can be cancelled.
                from.OnNavigatingFrom(leaving);
                if (leaving.Cancel)
                    return false;
                if (forward)
                    backStack.Push(new KeyValuePair<Uri, PhoneApplicationPage>(currentUri, from));
                from.OnNavigatedFrom(new NavigationEventArgs(page, source));
            }
            CurrentPage = page;
            currentUri = source;
            page.NavigationService = navigationService;
            Content = page;
            var arrived = new NavigationEventArgs(page, source);
            page.OnNavigatedTo(arrived);
            if (Navigated != null)
                Navigated(this, arrived);
            page.OnLoaded();
            return true;
        }
    }
}
