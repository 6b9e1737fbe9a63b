using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.Model;
using Places.Framework.Model.Music;
using Places.Framework.Model.Radio;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Common.Lifetime;
using Places.Tapas.UI.Controls;
using Places.Tapas.UI.Model;
using Places.Tapas.UI.UserControls;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Places.Tapas.UI.Pages
{
    /// <summary>
    /// The hub of one place, opened by its content type (tapas://ChannelHubPage/?type=[type full
    /// name]), in the place's theme.
    /// </summary>
    public sealed partial class ChannelHubPage : ThemePage
    {
        private Type type;

        public ChannelHubPage()
        {
            this.InitializeComponent();
            this.TopBar.MyMusic += (s, e) => this.Frame.Navigate("tapas://ChannelHubPage/?type=" + typeof(Places.Framework.Model.MyMusic.MyMusic).FullName);
        }

        /// <summary>
        /// The groups are kept in the session state under the type's name, so going back to the
        /// page or a restart after a termination shows them without loading them again.
        /// </summary>
        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            this.type = typeof(PlaceItem).GetTypeInfo().Assembly.GetType(((IDictionary<string, string>)e.Parameter)["type"]);
            LoadTheme(this.type);
            this.DataContext = this.Theme;
            CommercialTrackingManager.TrackPlaceLoad(this.type);
            object groups;
            if (!SuspensionManager.SessionState.TryGetValue(this.type.FullName, out groups))
            {
                this.ProgressRing.Start();
                groups = (await new ChannelDataService().GetChannelItems(this.type, this.Theme)).ToList();
                SuspensionManager.SessionState[this.type.FullName] = groups;
                this.ProgressRing.Stop();
            }
            this.ProgressRing.Visibility = Visibility.Collapsed;
            this.GroupsView.ItemsSource = groups;
        }

        private void Item_ActionRaised(object sender, EventArgs e)
        {
            var item = (HubItem)((ContentWrapper)sender).Content;
            var staticItem = item as StaticHubItem;
            if (staticItem != null && staticItem.StaticItemType == StaticHubItemType.LoginAndContinueStaticTyle)
            {
                this.TopBar.OpenLoginPanel();
            }
            else
            {
                OpenItem(item, this.PlayerHost);
            }
        }

        /// <summary>
        /// The user's releases and playlists play in the my music player, other releases as
        /// previews in the music player, radio items in the radio player; any other item opens
        /// its detail link.
        /// </summary>
        internal static async void OpenItem(HubItem item, ContentControl playerHost)
        {
            CommercialTrackingManager.TrackDetail(item.Detail);
            await item.FillItem();
            if (item.Channel == ChannelsType.MyMusicChannel || item.Channel == ChannelsType.MyPlayListsChannel)
            {
                playerHost.Content = new MyMusicPlayer { Item = item.Detail };
            }
            else if (item.Detail is Release)
            {
                playerHost.Content = new MusicPlayer { Item = item.Detail };
            }
            else if (item.Detail is PlayableRadioItem)
            {
                playerHost.Content = new RadioPlayer { Item = item.Detail };
            }
            else
            {
                MetroBridgeUtility.LaunchUriAsync(item.DetailUrl);
            }
        }

        /// <summary>
        /// Pins the place to Start; its tile starts the app on this page.
        /// </summary>
        private async void PinButton_Click(object sender, RoutedEventArgs e)
        {
            var tile = new SecondaryTile(this.type.FullName, this.Theme.Title, this.Theme.Title, "fromsecondary", TileOptions.ShowNameOnLogo, new Uri("ms-appx:///Assets/Logo.png"));
            await tile.RequestCreateAsync();
        }
    }
}
