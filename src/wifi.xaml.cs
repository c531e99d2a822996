#pragma warning disable 1591

namespace WiFi
{
    public partial class wifi : Microsoft.Phone.Controls.PhoneApplicationPage
    {
        /// <summary>
        /// Page behind the pinned wifi tile. The settings screen is shown from the constructor, so
        /// it opens before this empty page is ever drawn.
        /// </summary>
        public wifi()
        {
            Microsoft.Phone.Tasks.ConnectionSettingsTask connectionSettingsTask = new Microsoft.Phone.Tasks.ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = Microsoft.Phone.Tasks.ConnectionSettingsType.WiFi;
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
