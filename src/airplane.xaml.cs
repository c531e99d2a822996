#pragma warning disable 1591

namespace WiFi
{
    public partial class airplane : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        /// <summary>
        /// Page behind the pinned airplane tile. The settings screen is shown from the constructor,
        /// so it opens before this empty page is ever drawn.
        /// </summary>
        public airplane()
        {
            Microsoft.Phone.Tasks.ConnectionSettingsTask connectionSettingsTask = new Microsoft.Phone.Tasks.ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = Microsoft.Phone.Tasks.ConnectionSettingsType.AirplaneMode;
            connectionSettingsTask.Show();
            this.InitializeComponent();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Steps straight back so this blank page does not stay on the stack; started from the tile,
            // there is no page behind it to go back to.
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
            base.OnNavigatedTo(e);
        }
    }
}
