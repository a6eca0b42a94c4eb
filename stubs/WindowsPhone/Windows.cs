// Stand-in for the Windows Phone runtime's System.Windows, which no machine here has:
// only what the app and its views use, and a reader of the views in place of the XAML parser.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Hands an exception that escaped the app's code to UnhandledException; true when a handler handled it.
        internal bool Handle(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>
        /// Builds the view that the Uri names after ";component/" onto the component: the root's
        /// attributes and children apply to the component itself.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string uri = resourceLocator.OriginalString;
            Build(component, View(component.GetType().Assembly, uri.Substring(uri.IndexOf(";component/") + 11)), component);
        }

        internal static XElement View(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                    throw new IOException("No view " + name);
                return XElement.Load(stream);
            }
        }

        // An attribute naming an event hooks the component's method of that name; any other sets a property.
        private static void Build(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                string name = attribute.Name == X + "Name" ? "Name" : attribute.Name.LocalName;
                EventInfo handler = target.GetType().GetEvent(name);
                PropertyInfo property = target.GetType().GetProperty(name);

                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                else
                    property.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }

            foreach (XElement child in element.Elements())
            {
                // A Type.Property element adds its children to that collection.
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    IList collection = (IList)target.GetType().GetProperty(parts[1]).GetValue(target);
                    foreach (XElement item in child.Elements())
                        collection.Add(Create(item, component));
                }
                else if (target is Panel)
                    (target as Panel).Children.Add((UIElement)Create(child, component));
                else
                    (target as ContentControl).Content = Create(child, component);
            }
        }

        private static object Create(XElement element, object component)
        {
            string space = element.Name.NamespaceName;
            string[] spaces = space.StartsWith("clr-namespace:")
                ? new[] { space.Substring(14).Split(';')[0] }
                : new[] { "System.Windows.Controls", "System.Windows" };
            Type type = spaces.Select(s => typeof(Application).Assembly.GetType(s + "." + element.Name.LocalName)).First(t => t != null);

            object created = Activator.CreateInstance(type);
            Build(created, element, component);
            return created;
        }
    }

    public class SilverlightHost
    {
        public HostSettings Settings { get; } = new HostSettings();
    }

    public class HostSettings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            return Tree().FirstOrDefault(element => element.Name == name);
        }

        // The element and every element below it, in order.
        internal IEnumerable<FrameworkElement> Tree()
        {
            yield return this;
            foreach (FrameworkElement child in Below().OfType<FrameworkElement>())
                foreach (FrameworkElement element in child.Tree())
                    yield return element;
        }

        internal virtual IEnumerable<object> Below()
        {
            return Enumerable.Empty<object>();
        }

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}

// App.xaml.cs imports these and uses nothing from them.
namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
