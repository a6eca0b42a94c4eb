// Stand-in for the Windows Phone runtime's Microsoft.Phone and Microsoft.Devices:
// only what the app and its views use. The vibration motor is a device, so it writes a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<object> back = new Stack<object>();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return back.Count > 0; }
        }

        /// <summary>
        /// Creates the x:Class of the view that the Uri's path names, hands it the query, shows it,
        /// and only then raises its Loaded. A view or class that can't be found raises NavigationFailed.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // Navigation here is finished before Navigate returns, unlike the phone runtime, where
            // Navigate only starts it and the page, its events and OnNavigatedTo come later.
            string[] parts = source.OriginalString.Split('?');
            Assembly assembly = Application.Current.GetType().Assembly;
            PhoneApplicationPage page;
            try
            {
                XElement view = Application.View(assembly, parts[0].TrimStart('/'));
                page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType((string)view.Attribute(Application.X + "Class"), true));
            }
            catch (Exception exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs { Uri = source, Exception = exception });
                return false;
            }

            foreach (string[] pair in parts.Skip(1).SelectMany(query => query.Split('&')).Select(pair => pair.Split('=')))
                page.NavigationContext.QueryString[pair[0]] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
            page.NavigationService = new NavigationService(this);

            // The page being left gets no OnNavigatedFrom here, unlike the phone frame, which
            // calls it on any navigation away.
            if (Content != null)
                back.Push(Content);
            Content = page;

            NavigationEventArgs e = new NavigationEventArgs { Uri = source, Content = page };
            Navigated?.Invoke(this, e);
            page.NavigatedTo(e);
            page.RaiseLoaded();
            return true;
        }

        // The page left is removed for good, so it hears of it as a Back navigation.
        public void GoBack()
        {
            ((PhoneApplicationPage)Content).NavigatedFrom(new NavigationEventArgs { NavigationMode = NavigationMode.Back });
            // The page shown again gets no OnNavigatedTo, and Navigated is not raised, unlike the
            // phone frame on a back navigation.
            Content = back.Pop();
        }
    }

    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; } = new NavigationContext();

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        internal void NavigatedTo(NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }

        internal void NavigatedFrom(NavigationEventArgs e)
        {
            OnNavigatedFrom(e);
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
#pragma warning disable CS0067 // The console phone never sends the app to the background.
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
#pragma warning restore CS0067

        internal void Launch()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void Close()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Devices
{
    public class VibrateController
    {
        public static VibrateController Default { get; } = new VibrateController();

        public void Start(TimeSpan duration)
        {
            // No range check on duration here, unlike the device class, which throws for a
            // negative or too long duration.
            Console.WriteLine("vibrate " + duration.TotalMilliseconds + " ms");
        }
    }
}
