/*
 * xUnit tests that drive the WiFi app through Handset, much as a user would: launch it, tap
 * buttons and menu items, press Back. After each step they check the page shown, the settings
 * screen, Start, why the app ended, and the tiles pinned. Handset and the tile list are static and
 * shared, so tests run one at a time and each begins by deleting all tiles. Launch then resets the
 * handset and builds a new App.
 */
using System;
using System.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using WindowsPhone;
using Xunit;

// The tests share the handset: the running app and Start's tiles.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WiFi.Tests
{
    public class AppTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one. ActiveTiles
        /// returns a copy, so deleting while iterating is allowed.
        /// </summary>
        public AppTests()
        {
            foreach (ShellTile tile in ShellTile.ActiveTiles)
            {
                tile.Delete();
            }
        }

        /// <summary>
        /// Page is null while a settings screen or Start is up, so call this only with the app in
        /// front.
        /// </summary>
        private static MenuItem Item(string name) => (MenuItem)Handset.Page.FindName(name);

        [Fact]
        public void LaunchShowsTheMainPageInTheRootFrame()
        {
            Handset.Launch(() => new App());

            Assert.IsType<MainPage>(Handset.Page);
            Assert.Same(((App)Handset.App).RootFrame, Handset.App.RootVisual);
            Assert.Contains(PhoneApplicationService.Current, Handset.App.ApplicationLifetimeObjects);
            // All four pin items start on only because the constructor left no tiles.
            Assert.All(new[] { "item1", "item2", "item3", "item4" }, name => Assert.True(Item(name).IsEnabled));
        }

        /// <summary>
        /// FindName matches names exactly, so "Bluetooth" must keep the case of its x:Name.
        /// </summary>
        [Theory]
        [InlineData("Bluetooth", ConnectionSettingsType.Bluetooth)]
        [InlineData("wifi", ConnectionSettingsType.WiFi)]
        [InlineData("cellular", ConnectionSettingsType.Cellular)]
        [InlineData("airplane", ConnectionSettingsType.AirplaneMode)]
        public void EachButtonOpensItsSettingsScreen(string button, ConnectionSettingsType type)
        {
            Handset.Launch(() => new App());

            Assert.True(Handset.Tap(button));

            Assert.Equal(type, Handset.Settings);
            Assert.Null(Handset.Page);
            // Back clears Settings and raises Activated and then the page's Loaded, bringing the
            // app's page back.
            Handset.Back();
            Assert.IsType<MainPage>(Handset.Page);
        }

        [Theory]
        [InlineData("item1", "/bluetooth.xaml?name=bluetooth", "/Images/bluetoothT.jpg")]
        [InlineData("item2", "/wifi.xaml?name=wifi", "/Images/wifiT.jpg")]
        [InlineData("item3", "/cellular.xaml?name=cell", "/Images/cellularT.jpg")]
        [InlineData("item4", "/airplane.xaml?name=airplane", "/Images/airplaneT.jpg")]
        public void EachPinItemPinsItsTile(string item, string link, string image)
        {
            Handset.Launch(() => new App());

            Assert.True(Handset.Tap(item));

            Assert.True(Handset.Start);
            ShellTile tile = Assert.Single(ShellTile.ActiveTiles);
            Assert.Equal(link, tile.NavigationUri.ToString());
            Assert.Equal(image, tile.Data.BackgroundImage.ToString());
            // The tile's title must be an empty string and its count 0, checked together as a
            // tuple.
            Assert.Equal(("", 0), (tile.Data.Title, tile.Data.Count));
        }

        [Fact]
        public void ASecondPinWhileTheTileIsThereDoesNothing()
        {
            Handset.Launch(() => new App());
            Handset.Tap("item2");
            Handset.Back();

            // ShellTile.Create throws for a link already pinned, so Ended staying null means a
            // second pin did not let that exception leave the app.
            Item("item2").IsEnabled = true;
            Assert.True(Handset.Tap("item2"));

            Assert.Single(ShellTile.ActiveTiles);
            Assert.Null(Handset.Ended);
            Assert.IsType<MainPage>(Handset.Page);
        }

        [Fact]
        public void PinItemsFollowStart()
        {
            Handset.Launch(() => new App());
            Handset.Tap("item3");
            Handset.Back();

            // Checked after Back, which raises Activated and the page's Loaded. Here item3 is off
            // because its tile is pinned.
            Assert.False(Item("item3").IsEnabled);
            Assert.True(Item("item1").IsEnabled);

            Handset.Tap("item1");
            // Unpinning the cellular tile while Start is up must turn item3 back on after Back,
            // while item1, now pinned, goes off.
            ShellTile.ActiveTiles.Single(tile => tile.NavigationUri.ToString().Contains("cell")).Delete();
            Handset.Back();

            Assert.True(Item("item3").IsEnabled);
            Assert.False(Item("item1").IsEnabled);
        }

        [Theory]
        [InlineData("/bluetooth.xaml?name=bluetooth", ConnectionSettingsType.Bluetooth)]
        [InlineData("/wifi.xaml?name=wifi", ConnectionSettingsType.WiFi)]
        [InlineData("/cellular.xaml?name=cell", ConnectionSettingsType.Cellular)]
        [InlineData("/airplane.xaml?name=airplane", ConnectionSettingsType.AirplaneMode)]
        public void ATileStartedWithNothingBehindShowsItsScreenAndStaysUp(string link, ConnectionSettingsType type)
        {
            // Only the path before '?' names the XAML resource. The tile page puts its settings
            // screen up on arrival.
            Handset.Launch(() => new App(), link);

            Assert.Equal(type, Handset.Settings);
            Assert.Null(Handset.Ended);
            // The first Back returns from the settings screen to the tile page, which stays. That
            // page is alone on the stack, so the second Back closes the app.
            Handset.Back();
            Handset.Back();
            Assert.Equal("closed by the Back key", Handset.Ended);
        }

        [Fact]
        public void ATilePageWithTheMainPageBehindStepsBackToIt()
        {
            Handset.Launch(() => new App());
            MainPage main = (MainPage)Handset.Page;

            ((App)Handset.App).RootFrame.Navigate(new Uri("/wifi.xaml?name=wifi", UriKind.Relative));
            Assert.Equal(ConnectionSettingsType.WiFi, Handset.Settings);
            Handset.Back();

            // GoBack shows the instance kept on the stack, so the very same MainPage must come
            // back.
            Assert.Same(main, Handset.Page);
            Assert.Null(Handset.Ended);
        }

        [Fact]
        public void AMissingPageFailsNavigationAndEndsTheApp()
        {
            // With no resource, Navigate raises NavigationFailed and throws when it is left
            // unhandled. Run then reports "InvalidOperationException left unhandled:" followed by
            // the message, and Page is null because Ended is set.
            Handset.Launch(() => new App(), "/nosuch.xaml");

            Assert.Null(Handset.Page);
            Assert.Contains("No XAML was found at the location '/nosuch.xaml'", Handset.Ended);
        }
    }
}
