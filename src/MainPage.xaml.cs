/*
 * Lets the user open the phone's Bluetooth, Wi-Fi, cellular or airplane-mode settings, either with
 * the four buttons here or from Start-screen tiles that this page pins. Each pinned tile points to
 * its own page and carries a name= query tag. The Loaded handler and the four menu handlers look
 * for that tag in the active tiles, so the tag passed to ShellTile.Create must match the text they
 * search for. Loaded disables the menu item for a kind that is already pinned, and a menu handler
 * pins only when no tile of its kind exists.
 */
#pragma warning disable 1591

using System;
using System.Linq;

namespace WiFi
{
    public partial class MainPage : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
        //blu
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each button builds a fresh task, sets which settings page it targets and shows it;
            // nothing is kept between clicks.
            Microsoft.Phone.Tasks.ConnectionSettingsTask connectionSettingsTask = new Microsoft.Phone.Tasks.ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = Microsoft.Phone.Tasks.ConnectionSettingsType.Bluetooth;
            connectionSettingsTask.Show();

        }
       //wi
        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same steps as the Bluetooth button, with only the settings type changed.
            Microsoft.Phone.Tasks.ConnectionSettingsTask connectionSettingsTask = new Microsoft.Phone.Tasks.ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = Microsoft.Phone.Tasks.ConnectionSettingsType.WiFi;
            connectionSettingsTask.Show();
        }
        //cell
        private void Button_Click_2(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Phone.Tasks.ConnectionSettingsTask connectionSettingsTask = new Microsoft.Phone.Tasks.ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = Microsoft.Phone.Tasks.ConnectionSettingsType.Cellular;
            connectionSettingsTask.Show();
        }
        //air
        private void Button_Click_3(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Phone.Tasks.ConnectionSettingsTask connectionSettingsTask = new Microsoft.Phone.Tasks.ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = Microsoft.Phone.Tasks.ConnectionSettingsType.AirplaneMode;
            connectionSettingsTask.Show();
        }
        private void PhoneApplicationPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // FirstOrDefault returns null when no active tile's navigation URI contains the tag,
            // and item1 is enabled only in that case.
            Microsoft.Phone.Shell.ShellTile tile = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=bluetooth"));


         
            if (tile != null)
            {
                item1.IsEnabled = false;
            }
            else
            {
                item1.IsEnabled = true;
            }

            // The same lookup is repeated for each tag: item2 pairs with wifi, item3 with cell and
            // item4 with airplane. The menu handlers below never set IsEnabled, so this method is
            // the only place the items change.
            Microsoft.Phone.Shell.ShellTile tile2 = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=wifi"));



            if (tile2 != null)
            {
                item2.IsEnabled = false;
            }
            else
            {
                item2.IsEnabled = true;
            }

            // The tag is "name=cell", not "name=cellular", to match the query built in
            // MenuItem_Click_2 even though that page is cellular.xaml.
            Microsoft.Phone.Shell.ShellTile tile3 = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=cell"));



            if (tile3 != null)
            {
                item3.IsEnabled = false;
            }
            else
            {
                item3.IsEnabled = true;
            }

            Microsoft.Phone.Shell.ShellTile tile4 = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=airplane"));



            if (tile4 != null)
            {
                item4.IsEnabled = false;
            }
            else
            {
                item4.IsEnabled = true;
            }
         }


        /// <summary>
        /// Pins a Bluetooth tile only when none exists, so a second click adds nothing even while
        /// the item is still enabled.
        /// </summary>
        private void MenuItem_Click(object sender, System.Windows.RoutedEventArgs e)//////bluetooth
        {
            Microsoft.Phone.Shell.ShellTile tile = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=bluetooth"));
            if (tile == null)
            {
                // The tile shows only its background image; the title, back texts and count are
                // left empty or zero.
                Microsoft.Phone.Shell.StandardTileData secondaryTile = new Microsoft.Phone.Shell.StandardTileData
                {
                    BackgroundImage = new Uri("/Images/bluetoothT.jpg", UriKind.Relative),
                    Title = "",
                    Count = 0,
                    BackTitle = "",
                    BackContent = "",
                    BackBackgroundImage = null,

                };
                // The target page opens the Bluetooth settings as soon as it is constructed, and
                // "name=bluetooth" is the text that the lookups in this file search for.
                Microsoft.Phone.Shell.ShellTile.Create(new Uri("/bluetooth.xaml?name=bluetooth", UriKind.Relative), secondaryTile);
            }
        }

        private void MenuItem_Click_1(object sender, System.Windows.RoutedEventArgs e)           //wifi
        {
            Microsoft.Phone.Shell.ShellTile tile = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=wifi"));
            if (tile == null)
            {
                Microsoft.Phone.Shell.StandardTileData secondaryTile = new Microsoft.Phone.Shell.StandardTileData
                {
                    BackgroundImage = new Uri("/Images/wifiT.jpg", UriKind.Relative),
                    Title = "",
                    Count = 0,
                    BackTitle = "",
                    BackContent = "",
                    BackBackgroundImage = null,

                };
                // Example: this URI contains "name=wifi", so on the next load
                // PhoneApplicationPage_Loaded finds the tile and disables item2.
                Microsoft.Phone.Shell.ShellTile.Create(new Uri("/wifi.xaml?name=wifi", UriKind.Relative), secondaryTile);
            }


        }

        private void MenuItem_Click_2(object sender, System.Windows.RoutedEventArgs e)        //cell
        {
            Microsoft.Phone.Shell.ShellTile tile = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=cell"));
            if (tile == null)
            {
                Microsoft.Phone.Shell.StandardTileData secondaryTile = new Microsoft.Phone.Shell.StandardTileData
                {
                    BackgroundImage = new Uri("/Images/cellularT.jpg", UriKind.Relative),
                    Title = "",
                    Count = 0,
                    BackTitle = "",
                    BackContent = "",
                    BackBackgroundImage = null,

                };
                // Page and tag differ here: the tile opens cellular.xaml but carries "name=cell",
                // which is what the cell lookups search for.
                Microsoft.Phone.Shell.ShellTile.Create(new Uri("/cellular.xaml?name=cell", UriKind.Relative), secondaryTile);
            }
        
        }

        private void MenuItem_Click_3(object sender, System.Windows.RoutedEventArgs e)      //air
        {
            Microsoft.Phone.Shell.ShellTile tile = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("name=airplane"));
            if (tile == null)
            {
                Microsoft.Phone.Shell.StandardTileData secondaryTile = new Microsoft.Phone.Shell.StandardTileData
                {
                    BackgroundImage = new Uri("/Images/airplaneT.jpg", UriKind.Relative),
                    Title = "",
                    Count = 0,
                    BackTitle = "",
                    BackContent = "",
                    BackBackgroundImage = null,

                };
                // Changing this tag without also changing the two "name=airplane" lookups would
                // break both the duplicate check and the disabling of item4.
                Microsoft.Phone.Shell.ShellTile.Create(new Uri("/airplane.xaml?name=airplane", UriKind.Relative), secondaryTile);
            }
        }

        
    }
}
