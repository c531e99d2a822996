// Stand-in for the handset itself, which can't be had here: what it shows, its Back key, taps on the page,
// and starting and ending an app.
using System;

namespace WindowsPhone
{
    public static class Handset
    {
        internal static Microsoft.Phone.Controls.PhoneApplicationFrame Frame;

        /// <summary>
        /// The app last started, running or ended.
        /// </summary>
        public static System.Windows.Application App { get; private set; }

        /// <summary>
        /// The settings screen that is up, or null.
        /// </summary>
        public static Microsoft.Phone.Tasks.ConnectionSettingsType? Settings { get; internal set; }

        /// <summary>
        /// Whether Start is shown.
        /// </summary>
        public static bool Start { get; internal set; }

        /// <summary>
        /// Why the app ended, or null while it runs.
        /// </summary>
        public static string Ended { get; private set; }

        /// <summary>
        /// The page shown: the app is in front and has set its RootVisual.
        /// </summary>
        public static Microsoft.Phone.Controls.PhoneApplicationPage Page =>
            Ended == null && Settings == null && !Start && App?.RootVisual is Microsoft.Phone.Controls.PhoneApplicationFrame frame
                ? frame.Content as Microsoft.Phone.Controls.PhoneApplicationPage
                : null;

        /// <summary>
        /// Starts the app that create makes, as from Start (at /MainPage.xaml) or from a tile (at its link).
        /// </summary>
        public static void Launch(Func<System.Windows.Application> create, string link = "/MainPage.xaml")
        {
            App = null;
            Settings = null;
            Start = false;
            Ended = null;
            Run(() =>
            {
                App = create();
                Microsoft.Phone.Shell.PhoneApplicationService.Current.OnLaunching();
                Frame.Navigate(new Uri(link, UriKind.Relative));
            });
        }

        /// <summary>
        /// Taps the button or menu item of that name on the page shown; false where there is none to tap, or
        /// the item is off.
        /// </summary>
        public static bool Tap(string name)
        {
            switch (Page?.FindName(name))
            {
                case System.Windows.Controls.Button button:
                    Run(button.OnClick);
                    return true;
                case Microsoft.Phone.Controls.MenuItem item when item.IsEnabled:
                    Run(item.OnClick);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The Back key: from a settings screen or Start back into the app, in the app to the page behind, and
        /// on the first page it closes the app.
        /// </summary>
        public static void Back()
        {
            if (App == null || Ended != null)
            {
                return;
            }
            if (Settings != null || Start)
            {
                Settings = null;
                Start = false;
                Run(() =>
                {
                    Microsoft.Phone.Shell.PhoneApplicationService.Current.OnActivated();
                    Page?.OnLoaded();
                });
            }
            else if (Frame.CanGoBack)
            {
                Run(Frame.GoBack);
            }
            else
            {
                Run(Microsoft.Phone.Shell.PhoneApplicationService.Current.OnClosing);
                Ended ??= "closed by the Back key";
            }
        }

        /// <summary>
        /// Runs the app's code; an exception that leaves it goes to Application.UnhandledException and, unless
        /// a handler marks it handled, ends the app.
        /// </summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                var e = new System.Windows.ApplicationUnhandledExceptionEventArgs();
                System.Windows.Application.Current?.OnUnhandledException(e);
                if (!e.Handled)
                {
                    Ended = ex.GetType().Name + " left unhandled: " + ex.Message;
                }
            }
        }
    }
}
