// Stand-in for the Windows Phone runtime's controls, navigation and dispatcher timer:
// only what the app and its views use.
using System.Collections.Generic;
using Microsoft.Phone.Controls;

namespace System.Windows.Controls
{
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public double FontSize { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        internal override IEnumerable<object> Below()
        {
            return new[] { Content };
        }
    }

    public class Button : ContentControl
    {
        public bool IsEnabled { get; set; } = true;
        public event RoutedEventHandler Click;

        // A tap on the button.
        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<object> Below()
        {
            return Children;
        }
    }

    public class StackPanel : Panel
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public enum NavigationMode
    {
        New,
        Back
    }

    public class NavigationEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        public object Content { get; set; }
        public NavigationMode NavigationMode { get; set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Uri Uri { get; set; }
        public Exception Exception { get; set; }
        public bool Handled { get; set; }
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// Ticks are raised only when something calls RaiseDueTicks, and every tick that fell due since
    /// Start comes at once. The phone's DispatcherTimer instead raises each tick on the UI thread
    /// as its interval passes.
    /// </summary>
    public class DispatcherTimer
    {
        private static readonly List<DispatcherTimer> started = new List<DispatcherTimer>();
        private DateTime start;
        private long raised;

        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        public void Start()
        {
            start = DateTime.UtcNow;
            raised = 0;
            if (!started.Contains(this))
                started.Add(this);
        }

        public void Stop()
        {
            started.Remove(this);
        }

        /// <summary>
        /// Raises, on the calling thread, one Tick for each whole Interval since a started timer's
        /// Start that has not been raised yet. The phone's host loop calls it between inputs.
        /// </summary>
        internal static void RaiseDueTicks()
        {
            foreach (DispatcherTimer timer in started.ToArray())
            {
                long due = (DateTime.UtcNow - timer.start).Ticks / timer.Interval.Ticks;
                while (timer.raised < due)
                {
                    timer.raised++;
                    timer.Tick?.Invoke(timer, EventArgs.Empty);
                }
            }
        }
    }
}
