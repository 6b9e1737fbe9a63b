using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Windows.ApplicationModel.Resources;

using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Service;
using Places.Framework.BusinessLogic.Product;
using Places.Framework.BusinessLogic.Software;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.BusinessLogic.Support;
using Places.Framework.Model;
using Places.Framework.Model.Client;
using Places.Framework.Model.Game;
using Places.Framework.Model.Product;
using Places.Framework.Model.Service;
using Places.Framework.Model.Software;
using Places.Framework.Model.Support;

using Application = Places.Framework.Model.Software.Application;
using System.Runtime.CompilerServices;


namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        /// <summary>
        /// Returns the full http URL when content is false, or the response body when content is
        /// true; any failure, from building the URI to reading the stream, gives null instead of an
        /// exception.
        /// </summary>
        public static async Task<string> CheckWebResource(string host, string uri, bool content)
        {
            try
            {
                // The scheme is always plain http and no port is set, so the request uses the
                // default http port.
                UriBuilder builder = new UriBuilder();
                builder.Host = host;
                builder.Scheme = "http";
                builder.Path = uri;

                WebRequest request = WebRequest.Create(builder.Uri);

                // The response is awaited even when only the URL is wanted, so a resource is
                // reported as present only after the server answers it.
                using WebResponse wresp = await request.GetResponseAsync();
                string res = builder.Uri.ToString();

                if (content)
                {
                    using (StreamReader sr = new StreamReader(wresp.GetResponseStream()))
                    {
                        res = sr.ReadToEnd();
                    }
                }

                return res;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get the about channel
        /// </summary>
        /// <returns>AboutChannel object</returns>
        public async Task<Channel> GetAboutChannel()
        {
            ResourceLoader loader = new ResourceLoader();

            AboutChannel channel = new AboutChannel();
            channel.Name = loader.GetString("SpotlightAbout");
            channel.ImageUrl = "/Assets/Images/tile_about.png";

            // Starts from the bundled tile image so the tile still has a picture when the server
            // has no welcome image for this country or cannot be reached.
            string imgUrl = await CheckWebResource(Places.Framework.Model.Client.Settings.Host, "/tp-api/resource/tapas/welcome/welcome_" + Places.Framework.Model.Client.Settings.Country + ".png", false);
            // A null result means the request failed, so the local image is kept; otherwise the
            // server URL replaces it and the image is loaded from there.
            if (imgUrl != null) channel.ImageUrl = imgUrl;

            // The label file name is built from the country the same way as the image, and its
            // body is read as text so the server can override the localized tile name.
            string imgLbl = await CheckWebResource(Places.Framework.Model.Client.Settings.Host, "/tp-api/resource/tapas/welcome/welcomelabel_" + Places.Framework.Model.Client.Settings.Country + ".txt", true);
            if (imgLbl != null) channel.Name = imgLbl;

            return channel;
        }

        /// <summary>
        /// Get all the channels for group services
        /// </summary>
        /// <param name="theme">The theme of the tile</param>
        /// <returns>IEnumerable of channel groups</returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetServiceGroup(object theme)
        {
            Service service = new Service();

            Task<ResponseDocument<ServicesResponse>> task = service.Get();
            await Task.WhenAll(task);


            // The service group is built with no title and at most MAX_GENERIC_ITEMS_OCCURENCES
            // items, taken from the services list of the response.
            var groups = new ChannelGroup<HubItem>[] { LoadGroup(task.Result, o => o.Response.Services.Services, "", Place.Service, ChannelsType.ArvatoService, Provider.Arvato, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES) };
            // A group that could not be built or has no items is removed, so an empty catalogue
            // yields an empty sequence rather than a blank tile group.
            var filledGroups =  groups.Where(o => o != null && o.Items.Count() > 0).ToList();

            return filledGroups.Where(o => o != null && o.Items.Count() > 0).ToList();
        }

        /// <summary>
        /// Get all the channels for group support
        /// </summary>
        /// <param name="theme">The theme of the tile</param>
        /// <returns>IEnumerable of the channel groups</returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetSupportGroup(object theme)
        {
            SupportItem item = new SupportItem();
            Task<ResponseDocument<SupportItemsResponse>> task = item.Get();
            await Task.WhenAll(task);


            // The support group has no title and no More item, and keeps at most
            // MAX_GENERIC_ITEMS_OCCURENCES items.
            var groups = new ChannelGroup<HubItem>[] {
                LoadGroup(task.Result, o => o.Response.SupportItems.SupportItems, "", Place.Support, ChannelsType.SolvimexSupport, Provider.Solvimex, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES)
            };

            var filledGroups =  groups.Where(o => o != null && o.Items.Count() > 0).ToList();
            return filledGroups.Where(o => o != null && o.Items.Count() > 0);
        }

        /// <summary>
        /// Get all channels for group product / notebook
        /// </summary>
        /// <param name="theme">The theme to display</param>
        /// <returns>IEnumerable of channel group</returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetProductGroup(object theme)
        {
            Product product = new Product();
            Task<ResponseDocument<ProductsResponse>> task = product.Get();
            await Task.WhenAll(task);

            ResourceLoader loader = new ResourceLoader();

            // Notebooks get a localized title from the ChannelNotebooks resource, unlike news and
            // support which have none.
            var groups = new ChannelGroup<HubItem>[] {
                LoadGroup(task.Result, o => o.Response.Products.Products, loader.GetString("ChannelNotebooks"), Place.Product, ChannelsType.ArvatoProduct, Provider.Arvato, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES),
            };
            
            var filledGroups = groups.Where(o => o != null && o.Items.Count() > 0).ToList();

            return filledGroups.Where(o => o != null && o.Items.Count() > 0);
        }

        /// <summary>
        /// Get all software category for software group
        /// </summary>
        /// <param name="theme">The theme to display</param>
        /// <returns>IEnumerable of channel group</returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetSoftwareGroup(object theme)
        {
            Application app = new Application();
            Task<ResponseDocument<ApplicationsResponse>> task = app.Get();
            await Task.WhenAll(task);


            List<ChannelGroup<HubItem>> groups = new List<ChannelGroup<HubItem>>();
            var loader = new ResourceLoader();
            // Categories are read only when the catalogue reports Ok; any other status gives an
            // empty sequence instead of an error.
            if (task.Result.Response.Status == ResponseStatusType.Ok)
            {
                foreach(Category category in task.Result.Response.Categories)
                {
                    List<Application> apps = category.Applications;
                    // Each category becomes its own group, named after the category, so the hub
                    // shows one software group per category.
                    groups.Add(LoadGroupFromList(apps, category.Name, Place.App, ChannelsType.ArvatoSoftware, Provider.Arvato, string.Empty, theme, true));
                }
            }

            // Categories without applications, or whose group could not be built, are dropped so
            // no empty group reaches the hub.
            return groups.Where(o => o != null && o.Count() > 0);
        }

        /// <summary>
        /// Get all channels for group games
        /// </summary>
        /// <param name="theme">The theme to display</param>
        /// <returns>IEnumerable of channel group</returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetGameGroup(object theme)
        {

            Game game = new Game();

            Task<ResponseDocument<GamesResponse>> task = game.GetNew();

            await Task.WhenAll(new[] {task});

            ResourceLoader loader = new ResourceLoader();

            // Top games are the new games list under the ChannelTopGames title, with no More
            // item.
            var groups = new ChannelGroup<HubItem>[] {
                    LoadGroup(task.Result, o => o.Response.Games.Games, loader.GetString("ChannelTopGames"), Place.Game, ChannelsType.WildtangentNew, Provider.Wildtangent, string.Empty, theme, false, MAX_GENERIC_ITEMS_OCCURENCES),  
                 };

            var filledGroups = groups.Where(o => o != null && o.Items.Count() > 0).ToList();

            return filledGroups.Where(o => o != null && o.Items.Count() > 0);
        }

    }
}
