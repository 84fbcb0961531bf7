// Stand-in for the Silverlight element tree of the phone (System.Windows, .Controls, .Media,
// .Media.Animation): the elements that the apps' XAML and code name, with no rendering or layout.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace System.Windows
{
    public class DependencyObject
    {
        /// <summary>The names of the XAML that made this object, as its x:Name attributes gave them.</summary>
        internal Dictionary<string, object> NameScope;
    }

    public class UIElement : DependencyObject
    {
        public Projection Projection { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        /// <summary>
        /// This stub raises Loaded only through OnLoaded, which the frame calls after a navigation,
        /// whereas Silverlight raises it when the element enters the live visual tree.
        /// </summary>
        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object found = null;
            if (NameScope != null)
                NameScope.TryGetValue(name, out found);
            return found;
        }

        internal void OnLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Button : Primitives.ButtonBase
    {
    }

    public class Panel : FrameworkElement
    {
        /// <summary>
        /// A plain list, so an element that already has a parent can be added again here, which
        /// Silverlight's collection rejects with an exception.
        /// </summary>
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ItemsControl : Control
    {
        /// <summary>
        /// Only stored: no item views are made and changes to an observable collection are not
        /// followed, unlike Silverlight's ItemsControl.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public string DisplayMemberPath { get; set; }
    }

    public class ListBox : ItemsControl
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Media
{
    public class Projection : DependencyObject
    {
    }

    public class PlaneProjection : Projection
    {
        public double RotationY { get; set; }

        public double CenterOfRotationX { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Timeline : DependencyObject
    {
        internal string TargetName;
        internal string TargetProperty;

        public TimeSpan Duration { get; set; }

        public event EventHandler Completed;

        internal void OnCompleted()
        {
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }
    }

    public class DoubleAnimation : Timeline
    {
        public double? To { get; set; }
    }

    public class Storyboard : Timeline
    {
        public List<Timeline> Children { get; } = new List<Timeline>();

        public static void SetTargetName(Timeline element, string name)
        {
            element.TargetName = name;
        }

        public static void SetTargetProperty(Timeline element, string path)
        {
            element.TargetProperty = path;
        }

        /// <summary>
        /// Sets each animation's target to its end value, and raises Completed on the UI thread once
        /// the longest animation's Duration has passed.
        /// </summary>
        public void Begin()
        {
            TimeSpan length = TimeSpan.Zero;
            foreach (DoubleAnimation animation in Children)
            {
                object target = NameScope[animation.TargetName];
                target.GetType().GetProperty(animation.TargetProperty).SetValue(target, animation.To.Value);
                if (animation.Duration > length)
                    length = animation.Duration;
            }
            System.Threading.Tasks.Task.Delay(length).ContinueWith(t => Deployment.Current.Dispatcher.BeginInvoke(OnCompleted));
        }
    }
}

// Namespaces that the apps' using directives name, of which they use no type.
namespace System.Windows.Ink { internal class Placeholder { } }
namespace System.Windows.Resources { internal class Placeholder { } }
