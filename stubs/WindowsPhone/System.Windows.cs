// Stand-in for the phone's Silverlight runtime, which no registry serves: the System.Windows types that
// the app and its XAML use, with only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// These arguments carry only Handled, not the ExceptionObject that Silverlight's have, so a
    /// handler here cannot see which exception was thrown.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>
    /// The element base: a name, the Loaded event and the names that its XAML registered.
    /// </summary>
    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        /// <summary>
        /// This stub looks only in names this very element registered while its own XAML loaded, so
        /// child elements find nothing, unlike Silverlight, which searches the element's whole
        /// namescope.
        /// </summary>
        public object FindName(string name)
        {
            return Names.TryGetValue(name, out object element) ? element : null;
        }

        /// <summary>
        /// Loaded is raised only when the handset or frame calls this, not by layout as in
        /// Silverlight.
        /// </summary>
        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Application
    {
        internal static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public System.Windows.Interop.SilverlightHost Host { get; } = new System.Windows.Interop.SilverlightHost();

        public FrameworkElement RootVisual { get; set; }

        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            UnhandledException?.Invoke(this, e);
        }

        /// <summary>
        /// Builds the XAML resource at "/Assembly;component/File.xaml" onto the component: elements are
        /// made from their XML namespace, attributes set properties or hook events to the component's
        /// methods, x:Name is registered for FindName, children and property elements are put in place.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using System.IO.Stream xaml = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            var names = (component as FrameworkElement)?.Names ?? new Dictionary<string, object>();
            Build(component, XDocument.Load(xaml).Root, component, names);
        }

        private static void Build(object target, XElement element, object component, Dictionary<string, object> names)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == Xaml + "Name")
                {
                    names[attribute.Value] = target;
                    ((FrameworkElement)target).Name = attribute.Value;
                }
                // Namespace declarations, x:Class and attached properties such as shell:SystemTray.IsVisible
                // name nothing here, nor do properties that no stand-in has.
                if (attribute.Name.Namespace != XNamespace.None)
                {
                    continue;
                }
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (handler != null)
                {
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
                else
                {
                    // An attribute naming no property is skipped silently here, where
                    // Silverlight's XAML parser throws. Values go through Convert.ChangeType only,
                    // so a property needing a type converter, such as a Uri, throws here.
                    property?.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType));
                }
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 1)
                {
                    AddContent(target, Create(child, component, names));
                    continue;
                }
                // A property element: a collection is added to, an attached property goes through its Set method.
                PropertyInfo property = type.GetProperty(name[1]);
                foreach (XElement item in child.Elements())
                {
                    object value = Create(item, component, names);
                    if (property == null)
                    {
                        TypeOf(child.Name).GetMethod("Set" + name[1]).Invoke(null, new[] { target, value });
                    }
                    else if (property.GetValue(target) is IList list)
                    {
                        list.Add(value);
                    }
                    else
                    {
                        property.SetValue(target, value);
                    }
                }
            }
        }

        private static object Create(XElement element, object component, Dictionary<string, object> names)
        {
            object created = Activator.CreateInstance(TypeOf(element.Name));
            Build(created, element, component, names);
            return created;
        }

        private static void AddContent(object parent, object child)
        {
            Type type = parent.GetType();
            if ((type.GetProperty("Children") ?? type.GetProperty("Items"))?.GetValue(parent) is IList list)
            {
                list.Add(child);
            }
            else
            {
                type.GetProperty("Content").SetValue(parent, child);
            }
        }

        /// <summary>
        /// The presentation namespace is System.Windows.Controls, clr-namespace:N;assembly=A is N.
        /// </summary>
        private static Type TypeOf(XName name)
        {
            string xmlNamespace = name.NamespaceName;
            string clrNamespace = xmlNamespace.StartsWith("clr-namespace:")
                ? xmlNamespace.Split(':', ';')[1]
                : "System.Windows.Controls";
            return typeof(Application).Assembly.GetType(clrNamespace + "." + name.LocalName.Split('.')[0], true);
        }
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

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }

        public bool Handled { get; set; }
    }

    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool CanGoBack => frame.CanGoBack;

        public void GoBack()
        {
            frame.GoBack();
        }
    }
}
