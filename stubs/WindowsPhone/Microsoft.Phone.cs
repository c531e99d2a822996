// Stand-in for the phone's Microsoft.Phone assembly and the Windows Phone Toolkit, which no registry serves:
// the types that the app and its XAML use, with only the members they call, working on the stand-in handset.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    /// <summary>
    /// The app's frame: the back stack of pages, navigation by the x:Class of the XAML at a link's path.
    /// </summary>
    public class PhoneApplicationFrame : System.Windows.FrameworkElement
    {
        private readonly List<PhoneApplicationPage> stack = new List<PhoneApplicationPage>();

        public PhoneApplicationFrame()
        {
            WindowsPhone.Handset.Frame = this;
        }

        public event EventHandler<System.Windows.Navigation.NavigationEventArgs> Navigated;

        public event EventHandler<System.Windows.Navigation.NavigationFailedEventArgs> NavigationFailed;

        public object Content => stack.LastOrDefault();

        public bool CanGoBack => stack.Count > 1;

        /// <summary>
        /// Puts the page of the XAML at the link's path (the query is passed over) on top of the back stack
        /// and shows it. No such page: NavigationFailed, and an exception where that leaves it unhandled.
        /// </summary>
        public bool Navigate(Uri source)
        {
            System.Reflection.Assembly assembly = System.Windows.Application.Current.GetType().Assembly;
            using System.IO.Stream xaml = assembly.GetManifestResourceStream(source.OriginalString.Split('?')[0].TrimStart('/'));
            if (xaml == null)
            {
                var failed = new System.Windows.Navigation.NavigationFailedEventArgs(
                    new InvalidOperationException("No XAML was found at the location '" + source + "'."));
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                {
                    throw failed.Exception;
                }
                return false;
            }
            string name = (string)XDocument.Load(xaml).Root.Attribute(System.Windows.Application.Xaml + "Class");
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(name, true));
            page.NavigationService = new System.Windows.Navigation.NavigationService(this);
            stack.Add(page);
            Show(page);
            return true;
        }

        /// <summary>
        /// Shows the page behind again, the same instance; with nothing behind it throws, as the phone's does.
        /// </summary>
        public void GoBack()
        {
            if (!CanGoBack)
            {
                throw new InvalidOperationException("There is no page to go back to.");
            }
            stack.RemoveAt(stack.Count - 1);
            Show(stack.Last());
        }

        private void Show(PhoneApplicationPage page)
        {
            var e = new System.Windows.Navigation.NavigationEventArgs();
            Navigated?.Invoke(this, e);
            page.NavigatedTo(e);
            // A page that navigated on from OnNavigatedTo is not the one shown.
            if (Content == page)
            {
                page.OnLoaded();
            }
        }
    }

    public class PhoneApplicationPage : System.Windows.FrameworkElement
    {
        public object Content { get; set; }

        public System.Windows.Navigation.NavigationService NavigationService { get; internal set; }

        protected virtual void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
        }

        internal void NavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }
    }

    public static class ContextMenuService
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.FrameworkElement, ContextMenu> menus =
            new System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.FrameworkElement, ContextMenu>();

        public static ContextMenu GetContextMenu(System.Windows.FrameworkElement element)
        {
            return menus.TryGetValue(element, out ContextMenu menu) ? menu : null;
        }

        public static void SetContextMenu(System.Windows.FrameworkElement element, ContextMenu value)
        {
            menus.AddOrUpdate(element, value);
        }
    }

    public class ContextMenu : System.Windows.FrameworkElement
    {
        public List<MenuItem> Items { get; } = new List<MenuItem>();
    }

    public class MenuItem : System.Windows.FrameworkElement
    {
        public object Header { get; set; }

        public bool IsEnabled { get; set; } = true;

        public event System.Windows.RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new System.Windows.RoutedEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled,
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The app's lifetime object, made by App.xaml; the handset raises its four events.
    /// </summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnActivated() => Activated?.Invoke(this, new ActivatedEventArgs());

        internal void OnDeactivated() => Deactivated?.Invoke(this, new DeactivatedEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class StandardTileData
    {
        public Uri BackgroundImage { get; set; }

        public string Title { get; set; }

        public int? Count { get; set; }

        public string BackTitle { get; set; }

        public string BackContent { get; set; }

        public Uri BackBackgroundImage { get; set; }
    }

    /// <summary>
    /// A tile on Start; Start's tiles are kept in memory for one run.
    /// </summary>
    public class ShellTile
    {
        private static readonly List<ShellTile> tiles = new List<ShellTile>();

        private ShellTile(Uri navigationUri, StandardTileData data)
        {
            NavigationUri = navigationUri;
            Data = data;
        }

        public static IEnumerable<ShellTile> ActiveTiles => tiles.ToArray();

        public Uri NavigationUri { get; }

        public StandardTileData Data { get; }

        /// <summary>
        /// Pins a tile and shows Start, which sends the app to the background.
        /// </summary>
        public static void Create(Uri navigationUri, StandardTileData initialData)
        {
            if (tiles.Any(tile => tile.NavigationUri == navigationUri))
            {
                throw new InvalidOperationException("A tile with this link is pinned already.");
            }
            tiles.Add(new ShellTile(navigationUri, initialData));
            WindowsPhone.Handset.Start = true;
            PhoneApplicationService.Current?.OnDeactivated();
        }

        public void Delete()
        {
            tiles.Remove(this);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum ConnectionSettingsType
    {
        WiFi,
        Bluetooth,
        Cellular,
        AirplaneMode,
    }

    public class ConnectionSettingsTask
    {
        public ConnectionSettingsType ConnectionSettingsType { get; set; }

        /// <summary>
        /// Puts that settings screen up, which sends the app to the background.
        /// </summary>
        public void Show()
        {
            WindowsPhone.Handset.Settings = ConnectionSettingsType;
            Microsoft.Phone.Shell.PhoneApplicationService.Current?.OnDeactivated();
        }
    }
}
