/*
 * The home hub page loads its groups of channels from PlacesDataService each time it is navigated
 * to, with a progress ring running until they arrive. Each tile button carries its group in its
 * Tag. A click opens an address found for the group's place in RollingTileSharedInfo in the
 * browser; otherwise it opens ChannelHubPage for the place's content type, taken from PlaceTypes.
 */
using System;
using System.Collections.Generic;
using Places.Framework.Model;
using Places.Tapas.UI.Common;
using Places.Tapas.UI.Controls;
using Places.Tapas.UI.Model;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Places.Tapas.UI.Pages
{
    /// <summary>
    /// The home hub: a rolling tile for each group of channels.
    /// </summary>
    public sealed partial class PlacesHubPage : LayoutAwarePage
    {
        /// <summary>
        /// The content type of each place; a place's hub is opened by its type.
        /// </summary>
        private static readonly Dictionary<Place, Type> PlaceTypes = new Dictionary<Place, Type>
        {
            { Place.Music, typeof(Places.Framework.Model.Music.Release) },
            { Place.MyMusic, typeof(Places.Framework.Model.MyMusic.MyMusic) },
            { Place.Video, typeof(Places.Framework.Model.Video.Video) },
            { Place.Book, typeof(Places.Framework.Model.Book.Book) },
            { Place.Game, typeof(Places.Framework.Model.Game.Game) },
            { Place.App, typeof(Places.Framework.Model.Software.Application) },
            { Place.Product, typeof(Places.Framework.Model.Product.Product) },
            { Place.Service, typeof(Places.Framework.Model.Service.Service) },
            { Place.Support, typeof(Places.Framework.Model.Support.SupportItem) },
            { Place.Radio, typeof(Places.Framework.Model.Radio.Station) },
            { Place.Weather, typeof(Places.Framework.Model.Forecast.Forecast) }
        };

        public PlacesHubPage()
        {
            this.InitializeComponent();
            // ChannelHubPage looks up the type parameter, a full type name, in the model assembly.
            this.TopBar.MyMusic += (s, e) => this.Frame.Navigate("tapas://ChannelHubPage/?type=" + typeof(Places.Framework.Model.MyMusic.MyMusic).FullName);
        }

        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            this.ProgressRing.Start();
            // Unlike ChannelHubPage, nothing is stored in session state, so every visit loads the
            // groups again.
            this.GroupsView.ItemsSource = await new PlacesDataService().GetPlacesHubItems();
            this.ProgressRing.Stop();
            this.ProgressRing.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// A tile showing one of its channels opens that channel's link; on its title page it opens
        /// the hub of its place.
        /// </summary>
        private void Tile_Click(object sender, RoutedEventArgs e)
        {
            var group = (ChannelGroup<Channel>)((Button)sender).Tag;
            string detailUrl;
            Type type;
            if (RollingTileSharedInfo.RollingPlaceToDetailUrl.TryGetValue(group.Place, out detailUrl) && !string.IsNullOrEmpty(detailUrl))
            {
                MetroBridgeUtility.LaunchUriAsync(detailUrl);
            }
            else if (PlaceTypes.TryGetValue(group.Place, out type))
            {
                this.Frame.Navigate("tapas://ChannelHubPage/?type=" + type.FullName);
            }
        }
    }
}
