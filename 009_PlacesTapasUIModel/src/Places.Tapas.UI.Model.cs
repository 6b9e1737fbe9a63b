namespace Places.Tapas.UI.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Services;
    using Places.Framework.BusinessLogic;
    using Places.Framework.BusinessLogic.Cache;
    using Places.Framework.BusinessLogic.Commands;
    using Places.Framework.BusinessLogic.Device;
    using Places.Framework.BusinessLogic.Interfaces;
    using Places.Framework.Model;
    using Places.Framework.Model.Book;
    using Places.Framework.Model.Client;
    using Places.Framework.Model.Commands;
    using Places.Framework.Model.Game;
    using Places.Framework.Model.Interfaces;
    using Places.Framework.Model.Log;
    using Places.Framework.Model.Music;
    using Places.Framework.Model.MyMusic;
    using Places.Framework.Model.Product;
    using Places.Framework.Model.Radio;
    using Places.Framework.Model.Search;
    using Places.Framework.Model.Service;
    using Places.Framework.Model.Support;
    using Places.Framework.Model.Video;
#if WINDOWS_PHONE_APP
    using UI.Services;
#endif

    /// <summary>
    /// Концетратор данных
    /// </summary>
    public partial class DataService
    {
        /// <summary>
        /// Получение списка доступныйх сервисов
        /// </summary>
        /// <returns>Список</returns>
        private async Task<List<PlaceProvider>> AvailabePlaces() 
        {
            var places = new List<PlaceProvider>();
            var cm = new CommandManager(new PlachesAvailabeCommand(null));
            //Music
            var music = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.MUSIC, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", (int)Place.MUSIC + "Theme"), 1));
            places.Add(
                    music?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.MUSIC && temp.Place != null && temp.Place.Available));
            //Video
            var video = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.VIDEO, ProviderType.LOCAL, (int)Place.VIDEO + "Item", (int)Place.VIDEO + "Group", (int)Place.VIDEO + "Provider", (int)Place.VIDEO + "EmptyResult", (int)Place.VIDEO + "Theme"), 1));
            places.Add(
                    video?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.VIDEO && temp.Place != null && temp.Place.Available));
            //Radio
            var radio = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.RADIO, ProviderType.LOCAL, (int)Place.RADIO + "Item", (int)Place.RADIO + "Group", (int)Place.RADIO + "Provider", (int)Place.RADIO + "EmptyResult", (int)Place.RADIO + "Theme"), 1));
            places.Add(
                    radio?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.RADIO && temp.Place != null && temp.Place.Available));
            //Games
            var games = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.GAME, ProviderType.LOCAL, (int)Place.GAME + "Item", (int)Place.GAME + "Group", (int)Place.GAME + "Provider", (int)Place.GAME + "EmptyResult", (int)Place.GAME + "Theme"), 1));
            places.Add(
                    games?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.GAME && temp.Place != null && temp.Place.Available));
            //Books
            var book = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.BOOK, ProviderType.LOCAL, (int)Place.BOOK + "Item", (int)Place.BOOK + "Group", (int)Place.BOOK + "Provider", (int)Place.BOOK + "EmptyResult", (int)Place.BOOK + "Theme"), 1));
            places.Add(
                    book?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.BOOK && temp.Place != null && temp.Place.Available));
            //Software
            var software = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.SOFT, ProviderType.LOCAL, (int)Place.SOFT + "Item", (int)Place.SOFT + "Group", (int)Place.SOFT + "Provider", (int)Place.SOFT + "EmptyResult", (int)Place.SOFT + "Theme"), 1));
            places.Add(
                    software?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.SOFT && temp.Place != null && temp.Place.Available));
            //Forecast
            var  forecast = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.WEATHER, ProviderType.LOCAL, (int)Place.WEATHER + "Item", (int)Place.WEATHER + "Group", (int)Place.WEATHER + "Provider", (int)Place.WEATHER + "EmptyResult", (int)Place.WEATHER + "Theme"), 1));
            places.Add(
                    forecast?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.WEATHER && temp.Place != null && temp.Place.Available));

            return places;
        }

        /// <summary>
        /// Доступна ли моя музыка
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsMyMusicAvailable() 
        {
            var cm = new CommandManager(new PlachesAvailabeCommand(null));
            var music = await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.MUSIC, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", (int)Place.MUSIC + "Theme"), 1));
            return (
                    music?.Response?.Places.FirstOrDefault(
                        temp => temp.Type == Place.MUSIC && temp.Place != null && temp.Place.Available)) != null;
        }

        /// <summary>
        /// Получение списка провайдеров
        /// </summary>
        /// <param name="place">Место</param>
        /// <returns>Список</returns>
        private async Task<List<Provider>> ProvidersForPlaces(Place place) 
        {
            var providers = new List<Provider>();
            var cm = new CommandManager(new PlachesAvailabeCommand(null));
            switch (place)
            {
                case Place.MUSIC:
                case Place.VIDEO:
                case Place.GAME:
                case Place.BOOK:
                case Place.RADIO:
                case Place.SOFT:
                    if (MusicService.Instance.IsAllowMyMusic())
                    {
                        this.GetStaticMyMusicTiles(true, true, false, false, this.ThemeService.Theme);
                    }
                    else
                    {
                        this.GetStaticMyMusicTiles(false, false, true, false, this.ThemeService.Theme);
                    }
                    var availables =
                        await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.ANY, ProviderType.LOCAL, (int)place + "Item", (int)place + "Group", (int)place + "Provider", (int)place + "EmptyResult", (int)place + "Theme"), 1));

                    if (availables != null && availables.Response != null && availables.Response.Places != null)
                    {
                        var plachesAvailabeResult = availables.Response.Places.FirstOrDefault(temp => temp.Type == place);

                        if (plachesAvailabeResult != null && plachesAvailabeResult.Place != null && plachesAvailabeResult.Place.Domain != null) 
                        {
                            providers.Add(new Provider((Place)plachesAvailabeResult.Place.Id, ProviderType.CATALOG, (int)place + "Item", (int)place + "Group", (int)place + "Provider", (int)place + "EmptyResult", (int)place + "Theme"));
                        }
                    }
                    else 
                    {
                        //Вдруг сервис недоступен. Проверка по сопоставлениям CityProvedersModel
                        foreach (KeyValuePair<int, Place> kvp in Cred.ProvedersPlaces) 
                        {
                            if (kvp.Value != place) 
                            {
                                continue;
                            }

                            var pid = kvp.Key;

                            var hostUri = Constants.GetStaticUrl(StaticMethods.PING);
                            if (pid == (int)StaticDomains.ZAO_WILDBERRIES) 
                            {
                                hostUri = Constants.GetApplicationResourceUrl(ApplicationResources.WILDBERRIES_WEBAPI_IMAGES_PATH);
                            }

                            var ping = await DataService.CheckWebResource("http://" + Constants.GetDomain(pid, WebLocation.APP) + "/" + Constants.GetRestVersion(), hostUri);

                            if (string.IsNullOrEmpty(ping))
                            {
                                providers.Add(new Provider((Place)pid, ProviderType.CATALOG, (int)place + "Item", (int)place + "Group", (int)place + "Provider", (int)place + "EmptyResult", (int)place + "Theme"));
                                Log.Instance.Warn($"Rest Api is not available. Using static place {kvp.Key}");
                            }
                        }
                    }
                    break;
                case Place.WEATHER:
                    providers.Add(new Provider(Place.WEATHER, ProviderType.WEATHER, (int)Place.WEATHER + "Item", (int)Place.WEATHER + "Group", (int)Place.WEATHER + "Provider", (int)Place.WEATHER + "EmptyResult", (int)Place.WEATHER + "Theme"));
                    break;
                default:
                    break;
            }
            return providers;
        }

        /// <summary>
        /// Регистрация девайса
        /// </summary>
        private async Task RegisterDevice() 
        {
            var cm = new CommandManager(new RegistrationCommand(DeviceProperties.Instance));
            await cm.ExecuteCommandAsync(new GetCommand(new Provider(Place.ANY, ProviderType.LOCAL), paging: 1));
        }

        /// <summary>
        /// Получение списка сервисов
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<Channel>>> GetPlacesHub() 
        {
            var places = new List<ChannelGroup<Channel>>();
            var music = Constants.GetProxyUrl("Music").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            var video = Constants.GetProxyUrl("Video").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            var book = Constants.GetProxyUrl("Book").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            var game = Constants.GetProxyUrl("Game").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            var radio = Constants.GetProxyUrl("Radio").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            var software = Constants.GetProxyUrl("Software").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            var forecast = Constants.GetProxyUrl("Weather").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            await Task.WhenAll(music, video, book, game, radio, software, forecast);
            places.AddRange(
                new List<ChannelGroup<Channel>>
                    {
                        new ChannelGroup<Channel>
                            {
                                this.Create(StaticScope.Music, Place.MUSIC, music),
                                this.Create(StaticScope.Videos, Place.VIDEO, video),
                                this.Create(StaticScope.Books, Place.BOOK, book), 
                                this.Create(StaticScope.Games, Place.GAME, game), 
                                this.Create(StaticScope.RadioChannels, Place.RADIO, radio), 
                                this.Create(StaticScope.Software, Place.SOFT, software), 
                                this.Create(StaticScope.Products, Place.GOODS, null), 
                                this.Create(StaticScope.Service, Place.SERVICE, null)
                            }, 
                        new ChannelGroup<Channel> { this.Create(StaticScope.Weather, Place.WEATHER, forecast) }
                    });

            return places;
        }

        /// <summary>
        /// Проверка доступности HTTP-ресурса
        /// </summary>
        /// <param name="host">Хост-сервера</param>
        /// <param name="uri">Полный URI</param>
        /// <returns>Успех проверки</returns>
        public static async Task<string> CheckWebResource(string host, string uri, bool content = false) 
        {
            var ping = await HttpService.SendAsync<string>(null, host);
            if (content)
            {
                return ping;
            }
            return !(string.IsNullOrWhiteSpace(ping)) ? ping : string.Empty;
        }

        /// <summary>
        /// Создание приветсвенного канала
        /// </summary>
        /// <returns></returns>
        private async Task<Channel> CreateWelcome() 
        {
            var type = Place.ANY;
            string name = StaticScope.Welcome;
            var places = await this.AvailabePlaces();
            var provederType = ProviderType.CATALOG;

            if (StaticMethods.PING_CONTENT != null)
            {
                return new Channel(type, provederType) { Name = name, DetailUrl = StaticMethods.PING_CONTENT.Sites.FirstOrDefault(site => site.Place == type).Favicon.Href };
            }

            var channels = new List<Channel>();
            var temp = new PlaceholderChannel(type) { Name = name };
            foreach (var p in places.Where(p => p != null && p.Place != null))
            {
                if (Constants.STATIC_CONTENT != null)
                {
                    var site = Constants.STATIC_CONTENT.Sites.FirstOrDefault(s => s.Place == p.Place.Type);
                    if (site == null)
                    {
                        Log.Instance.Warn($"Site type is {p.Place.Type} avaliable is {p.Place.Available}: Not in static content");
                        continue;
                    }
                    temp.Images.Body.Href = site.Favicon.Href;
                }
            }
            channels.Add(temp);
            return channels.FirstOrDefault();
        }

        /// <summary>
        /// Создает канал из переданных данных
        /// </summary>
        /// <param name="name">Имя</param>
        /// <param name="type">Тип</param>
        /// <param name="items">Элементы</param>
        /// <returns>Канал</returns>
        private Channel Create(string name, Place type, Task<ResponseDocument<ChannelsResponse>> items) 
        {
            if (items != null && items.Result.Response != null && items.Result.Response.Channels != null
                && items.Result.Response.Channels.Channels != null) 
            {
                var spotlights = items.Result.Response.Channels.Channels.Where(item => item.IsSpotlight);

                if (Place.WEATHER == type && items.Result.Response.Channels.Channels.Count == 1)
                {
                    return new PlaceholderChannel(type) { Name = name, DetailUrl = items.Result.Response.Channels.Channels[0].DetailUrl };
                }

                if (spotlights.Count() > 0) 
                {
                    if (type != Place.SERVICE) 
                    {
                        foreach (var spotlightItem in spotlights) 
                        {
                            spotlightItem.Name = name;
                        }
                    }

                    var spotlight = new SpotlightChannel(type, spotlights) { Name = name };
                    switch (type) 
                    {
                        case Place.BOOK:
                        case Place.SOFT:
                        case Place.GOODS:
                        case Place.WEATHER:
                            if (items.Result.Response.Channels.Channels.Count() > 0) 
                            {
                                spotlight.DetailUrl = items.Result.Response.Channels.Channels.First().DetailUrl;
                            }
                            break;
                        default:
                            break;
                    }

                    return spotlight;
                }

                var channel = new PlaceholderChannel(type) { Name = name };
                switch (type) 
                {
                    case Place.BOOK:
                    case Place.SOFT:
                    case Place.GOODS:
                    case Place.WEATHER:
                        if (items.Result.Response.Channels.Channels.Count() > 0) 
                        {
                            channel.DetailUrl = items.Result.Response.Channels.Channels.First().DetailUrl;
                        }
                        break;
                    default:
                        break;
                }

                return channel;
            }

            return new PlaceholderChannel(type) { Name = name };
        }

        /// <summary>
        /// Получение списка сервисов
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetServices(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Service").GetJsonUri<ResponseDocument<ServicesResponse>>();
            if (results != null && results.Response != null && results.Response.Services != null
                && results.Response.Services.Services != null)
            {
                var spotlights = results.Response.Services.Services.Where(item => item.IsSpotlight);

                if (spotlights.Count() > 0)
                {
                    var spotlight = new SpotlightChannel(Place.SERVICE);
                    foreach (var serv in spotlight)
                    {
                        serv.Results = results.Response.Services.Services.Where(item => item.Presets != null && item.Presets[0] == serv.Id).Select(service => (PlaceItem)service);
                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(serv, ProviderType.LOCAL, (int)Place.SERVICE + "Item", (int)Place.SERVICE + "Group", (int)Place.SERVICE + "Provider", (int)Place.SERVICE + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка поддержки
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetSupports(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Support").GetJsonUri<ResponseDocument<SupportItemsResponse>>();
            if (results != null && results.Response != null && results.Response.Items != null
                && results.Response.Items.Companies != null) 
            {
                var spotlights = results.Response.Items.Companies.Where(item => item.IsSpotlight);
                if (spotlights.Count() > 0)
                {
                    var spotlight = new SpotlightChannel(Place.SUPPORT);
                    foreach (var serv in spotlight) 
                    {
                        if (serv.Type == "website") 
                        {
                            Constants.OPENER_SITE_URL = serv.Url;
                            continue;
                        }

                        try 
                        {
                            var domainsService = await DataService.CheckWebResource("http://" + new Uri(serv.Url).Host + "/" + Constants.GetRestVersion(), Constants.GetProxyUrl(ProvedersMethods.SUPPORT, false, serv.SubType));
                            if (string.IsNullOrWhiteSpace(domainsService)) 
                            {
                                continue;
                            }

                            serv.Results = results.Response.Items.Companies.Where(item => item.SubType == serv.SubType).Select(service => (PlaceItem)service);
                            var channelGroup = new ChannelGroup<HubItem>() { new HubItem(serv, ProviderType.LOCAL, (int)Place.SERVICE + "Item", (int)Place.SERVICE + "Group", (int)Place.SERVICE + "Provider", (int)Place.SERVICE + "EmptyResult", theme) };
                            hubItems.Add(channelGroup);
                        }
                        catch 
                        {
                            continue;
                        }
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка продуктов
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetProducts(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Goods").GetJsonUri<ResponseDocument<ProductsResponse>>();
            if (results != null && results.Response != null && results.Response.Product != null
                && results.Response.Product.Products != null)
            {
                var spotlights = results.Response.Product.Products.Where(item => item.IsSpotlight);

                if (spotlights.Count() > 0)
                {
                    var spotlight = new SpotlightChannel(Place.GOODS);
                    foreach (var serv in spotlight)
                    {
                        serv.Results = results.Response.Product.Products.Where(item => item.Presets != null && item.Presets[0] == serv.Id).Select(service => (PlaceItem)service);
                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(serv, ProviderType.LOCAL, (int)Place.GOODS + "Item", (int)Place.GOODS + "Group", (int)Place.GOODS + "Provider", (int)Place.GOODS + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка ПО
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetSoftware(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Software").GetJsonUri<ResponseDocument<GamesResponse>>();
            if (results != null && results.Response != null && results.Response.Apps1 != null 
                && results.Response.Apps2 != null && results.Response.Apps3 != null && results.Response.Apps4 != null)
            {
                if (results.Response.Apps1.Count > 0)
                {
                    var postTypeApps = new PostTypeChannel(Place.SOFT);
                    foreach (var app in postTypeApps) 
                    {
                        switch (app.Presets[0]) 
                        {
                            case "new":
                                app.Results = results.Response.Apps4.Select(soft => (PlaceItem)soft);
                                break;
                            case "top":
                                app.Results = results.Response.Apps3.Select(soft => (PlaceItem)soft);
                                break;
                            case "top_free":
                                app.Results = results.Response.Apps2.Select(soft => (PlaceItem)soft);
                                break;
                            case "top_paid":
                                app.Results = results.Response.Apps1.Select(soft => (PlaceItem)soft);
                                break;
                            default:
                                app.Results = results.Response.Apps1.Select(soft => (PlaceItem)soft);
                                break;
                        }

                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(app, ProviderType.LOCAL, (int)Place.SOFT + "Item", (int)Place.SOFT + "Group", (int)Place.SOFT + "Provider", (int)Place.SOFT + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка игр
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetGames(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Game").GetJsonUri<ResponseDocument<GamesResponse>>();
            if (results != null && results.Response != null && results.Response.Games1 != null 
                && results.Response.Games2 != null && results.Response.Games3 != null && results.Response.Games4 != null)
            {
                if (results.Response.Games1.Count > 0)
                {
                    var postTypeGames = new PostTypeChannel(Place.GAME);
                    foreach (var game in postTypeGames) 
                    {
                        switch (game.Presets[0]) 
                        {
                            case "new": 
                                game.Results = results.Response.Games4.Select(soft => (PlaceItem)soft);
                                break;
                            case "top": 
                                game.Results = results.Response.Games2.Select(soft => (PlaceItem)soft);
                                break;
                            case "top_free": 
                                game.Results = results.Response.Games3.Select(soft => (PlaceItem)soft);
                                break; 
                            case "top_paid": 
                                game.Results = results.Response.Games4.Select(soft => (PlaceItem)soft);
                                break; 
                            default: 
                                game.Results = results.Response.Games1.Select(soft => (PlaceItem)soft);
                                break;
                        }

                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(game, ProviderType.LOCAL, (int)Place.GAME + "Item", (int)Place.GAME + "Group", (int)Place.GAME + "Provider", (int)Place.GAME + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка книг
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetBooks(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Book").GetJsonUri<ResponseDocument<BooksResponse>>();
            if (results != null && results.Response != null && results.Response.Books1 != null 
                && results.Response.Books2 != null && results.Response.Books3 != null && results.Response.Books4 != null)
            {
                if (results.Response.Books1.Count > 0)
                {
                    var spotlights = results.Response.Books1.Where(item => item.IsSpotlight);
                    if (spotlights.Count() > 0) 
                    {
                        var spotlight = new SpotlightChannel(Place.BOOK);
                        foreach (var serv in spotlight) 
                        {
                            serv.Results = results.Response.Books1.Where(item => item.Presets != null && item.Presets[0] == serv.Id).Select(service => (PlaceItem)service);
                            var channelGroup = new ChannelGroup<HubItem>() { new HubItem(serv, ProviderType.LOCAL, (int)Place.BOOK + "Item", (int)Place.BOOK + "Group", (int)Place.BOOK + "Provider", (int)Place.BOOK + "EmptyResult", theme) };
                            hubItems.Add(channelGroup);
                        }
                    }

                    var postTypeMusics = new PostTypeChannel(Place.BOOK);
                    foreach (var music in postTypeMusics) 
                    {
                         switch (music.Presets[0]) 
                         {
                            case "new": 
                                music.Results = results.Response.Books4.Select(soft => (PlaceItem)soft);
                                break;
                            case "top": 
                                music.Results = results.Response.Books2.Select(soft => (PlaceItem)soft);
                                break;
                            case "top_free": 
                                music.Results = results.Response.Books3.Select(soft => (PlaceItem)soft);
                                break; 
                            case "top_paid": 
                                music.Results = results.Response.Books4.Select(soft => (PlaceItem)soft);
                                break; 
                            default: 
                                music.Results = results.Response.Books1.Select(soft => (PlaceItem)soft);
                                break;
                        }

                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(music, ProviderType.LOCAL, (int)Place.BOOK + "Item", (int)Place.BOOK + "Group", (int)Place.BOOK + "Provider", (int)Place.BOOK + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка статистики
        /// </summary>
        /// <returns>Список</returns>
        public async Task<IEnumerable<ChannelGroup<HubItem>>> GetForecast(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Weather").GetJsonUri<ResponseDocument<ChannelsResponse>>();
            if (results != null && results.Response != null && results.Response.Channels != null
                && results.Response.Channels.Channels != null && results.Response.Channels.Channels.Count > 0)
            {
                var spotlight = results.Response.Channels.Channels.FirstOrDefault(item => item.DetailUrl != null && item.DetailUrl.Contains(StaticMethods.GIDROMET));
                spotlight = spotlight ?? results.Response.Channels.Channels.FirstOrDefault(item => item.DetailUrl != null);
                if (spotlight != null && spotlight.DetailUrl != null) 
                {
                    var forecasts = await spotlight.DetailUrl.GetJsonUri<ResponseDocument<ForecastResponse>>();
                    if (forecasts.Response != null && forecasts.Response.Forecasts != null) 
                    {
                        if (forecasts.Response.Forecasts.Count > 0)
                        {
                            var forecastFirst = forecasts.Response.Forecasts[0];
                            forecastFirst.SubType = StaticMethods.FORECAST;
                            var stats = await spotlight.DetailUrl.GetJsonUri<ResponseDocument<StatisticsResponse>>();
                            var statsCounters = stats != null && stats.Response != null && stats.Response.Statistics?.Reports?.Report != null && stats.Response.Statistics.Reports.Report.Count > 0 
                                ? stats.Response.Statistics.Reports.Report[0]
                                : new Statistic() { SubType = StaticMethods.COUNTERS };
                            var maps = await new ProxyUrl(new UriBuilder("http", new Uri(forecastFirst.DetailUrl).Host) { Path = Constants.GetRestVersion() }.Uri, false) { SubType = StaticMethods.GIDROMET }.Append(StaticMethods.GIDROMET)
                                .Append("map_radar").GetJsonUri<ForecastResponse>();

                            var channelGroup = new ChannelGroup<HubItem> { new HubItem(forecastFirst, ProviderType.LOCAL, (int)Place.WEATHER + "Item", (int)Place.WEATHER + "Group", (int)Place.WEATHER + "Provider", (int)Place.WEATHER + "EmptyResult", theme) };
                            
                            if (stats != null && stats.Response != null && stats.Response.Statistics?.Reports?.Report != null && stats.Response.Statistics.Reports.Report.Count > 0) 
                            {
                                channelGroup.Add(new HubItem(statsCounters, ProviderType.LOCAL, (int)Place.WEATHER + "Item", (int)Place.WEATHER + "Group", (int)Place.WEATHER + "Provider", (int)Place.WEATHER + "EmptyResult", theme));
                            }

                            hubItems.Add(channelGroup);

                            if (maps != null && maps.Forecasts != null && maps.Forecasts.Count > 0)
                            {
                                var mapFirst = (PlaceItem)maps.Forecasts[0];
                                mapFirst.SubType = StaticMethods.MAPS;
                                channelGroup = new ChannelGroup<HubItem> { new HubItem(mapFirst, ProviderType.LOCAL, (int)Place.WEATHER + "Item", (int)Place.WEATHER + "Group", (int)Place.WEATHER + "Provider", (int)Place.WEATHER + "EmptyResult", theme) };
                                hubItems.Add(channelGroup);
                            }
                        }
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка музыки
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetMusic(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Music").GetJsonUri<ResponseDocument<ReleasesResponse>>(customParse: StaticMethods.ParseF(nameof(ReleasesResponse)));

            hubItems.AddRange(this.GetStaticMyMusicTiles(
                                        MusicService.Instance.IsAllowMyMusic(),
                                        MusicService.Instance.IsAllowMyMusic(),
                                        !(MusicService.Instance.IsAllowMyMusic()),
                                        !(MusicService.Instance.IsAllowMyMusic()), theme)
                                        .Select(item =>
                                        new ChannelGroup<HubItem>() { item }));

            if (results != null && results.Response != null && results.Response.Releases != null && results.Response.Releases.Releases != null)
            {
                var spotlights = results.Response.Releases.Releases.Where(item => item.IsSpotlight);

                var channel = results.Response.Channels.Channels.FirstOrDefault();
                if (channel != null)
                {
                    var hubResult = results.Response.Releases.Releases.Select(soft => (PlaceItem)soft);
                    var channelGroup = new ChannelGroup<HubItem>() { new HubItem(channel, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", theme) { Results = hubResult } };
                    hubItems.Add(channelGroup);
                }

                if (spotlights.Count() > 0)
                {
                    var spotlight = new SpotlightChannel(Place.MUSIC);
                    foreach (var serv in spotlight)
                    {
                        serv.Results = results.Response.Releases.Releases.Where(item => item.Presets != null && item.Presets[0] == serv.Id).Select(service => (PlaceItem)service);
                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(serv, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            if (MusicService.Instance.IsAllowMyMusic()) 
            {
                var stationsResult = await Constants.GetProxyUrl("Radio").Append("stations").GetJsonUri<ResponseDocument<StationsResponse>>();

                if (stationsResult != null && stationsResult.Response != null && stationsResult.Response.Stations != null)
                {
                    hubItems.Add(new ChannelGroup<HubItem>() { new HubItem((PlaceItem)stationsResult.Response.Stations.Stations, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", theme) });
                }
            }

            var postTypeMusics = new PostTypeChannel(Place.MUSIC);

            foreach (var music in postTypeMusics) 
            {
                 switch (music.Presets[0]) 
                 {
                    case "new": 
                        music.Results = results.Response.Releases.Releases1.Select(soft => (PlaceItem)soft);
                        break;
                    case "artist": 
                        music.Results = results.Response.Releases.Releases2.Select(soft => (PlaceItem)soft);
                        break;
                    case "rating": 
                        music.Results = results.Response.Releases.Releases3.Select(soft => (PlaceItem)soft);
                        break; 
                    case "top_charts": 
                        music.Results = results.Response.Releases.Releases4.Select(soft => (PlaceItem)soft);
                        break; 
                    case "top_songs": 
                        music.Results = results.Response.Releases.Releases5.Select(soft => (PlaceItem)soft);
                        break;
                    default: 
                        music.Results = results.Response.Releases.Releases1.Select(soft => (PlaceItem)soft);
                        break;
                }

                var channelGroup = new ChannelGroup<HubItem>() { new HubItem(music, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", theme) };
                hubItems.Add(channelGroup);
            }

            var statsArtists = await Constants.GetProxyUrl("Radio").Append("artists").Append("popular_artists").GetJsonUri<ResponseDocument<ArtistsResponse>>();
            var statsGenres = await Constants.GetProxyUrl("Radio").Append("genres").Append("popular_genres").GetJsonUri<ResponseDocument<GenresResponse>>();
            if (statsArtists != null && statsArtists.Response != null && statsArtists.Response.Artists != null && statsArtists.Response.Artists.Artists != null && statsGenres != null && statsGenres.Response != null && statsGenres.Response.Genres != null && statsGenres.Response.Genres.Genres != null)
            {
                if (statsArtists.Response.Artists.Artists.Count > 0 && statsGenres.Response.Genres.Genres.Count > 0)
                {
                    var postTypes = new PostTypeChannel(Place.RADIO);
                    foreach (var post in postTypes) 
                    {
                        switch (post.Presets[0]) 
                        {
                            case "artist":
                                post.Results = statsArtists.Response.Artists.Artists.Select(soft => (PlaceItem)soft);
                                break;
                            case "genre":
                                post.Results = statsGenres.Response.Genres.Genres.Select(soft => (PlaceItem)soft);
                                break;
                            default:
                                post.Results = statsArtists.Response.Artists.Artists.Select(soft => (PlaceItem)soft);
                                break;
                        }

                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(post, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            if (MusicService.Instance.IsAllowMyMusic()) 
            {
                var playlistsResult = await Constants.GetProxyUrl("MyMusic").Append("Folder").Append("Favorites", true, true).GetJsonUri<ResponseDocument<PlayListResponse>>();

                if (playlistsResult != null && playlistsResult.Response != null && playlistsResult.Response.Folder != null && playlistsResult.Response.Folder.Playlists != null)
                {
                    hubItems.Add(new ChannelGroup<HubItem>() { new HubItem((PlaceItem)playlistsResult.Response.Folder.Playlists, ProviderType.LOCAL, (int)Place.MUSIC + "Item", (int)Place.MUSIC + "Group", (int)Place.MUSIC + "Provider", (int)Place.MUSIC + "EmptyResult", theme) });
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списка видео
        /// </summary>
        /// <returns>Список</returns>
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetVideos(object theme) 
        {
            var hubItems = new List<ChannelGroup<HubItem>>();
            var results = await Constants.GetProxyUrl("Video").GetJsonUri<ResponseDocument<VideosResponse>>();
            if (results != null && results.Response != null && results.Response.Videos != null
                && results.Response.Videos.Videos != null) 
            {
                var spotlights = results.Response.Videos.Videos.Where(item => item.IsSpotlight);
                if (spotlights.Count() > 0) 
                {
                    var spotlight = new SpotlightChannel(Place.VIDEO);
                    foreach (var serv in spotlight) 
                    {
                        serv.Results = results.Response.Videos.Videos.Where(item => item.Presets != null && item.Presets[0] == serv.Id).Select(service => (PlaceItem)service);
                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(serv, ProviderType.LOCAL, (int)Place.VIDEO + "Item", (int)Place.VIDEO + "Group", (int)Place.VIDEO + "Provider", (int)Place.VIDEO + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }

                if (results.Response.Videos.Videos.Count > 0)
                {
                    var postTypeMusics = new PostTypeChannel(Place.VIDEO);
                    foreach (var music in postTypeMusics) 
                    {
                         switch (music.Presets[0]) 
                         {
                            case "new": 
                                music.Results = results.Response.Videos.Videos1.Select(soft => (PlaceItem)soft);
                                break;
                            case "update": 
                                music.Results = results.Response.Videos.Videos2.Select(soft => (PlaceItem)soft);
                                break;
                            case "top_charts": 
                                music.Results = results.Response.Videos.Videos3.Select(soft => (PlaceItem)soft);
                                break; 
                            default: 
                                music.Results = results.Response.Videos.Videos4.Select(soft => (PlaceItem)soft);
                                break;
                        }

                        var channelGroup = new ChannelGroup<HubItem>() { new HubItem(music, ProviderType.LOCAL, (int)Place.VIDEO + "Item", (int)Place.VIDEO + "Group", (int)Place.VIDEO + "Provider", (int)Place.VIDEO + "EmptyResult", theme) };
                        hubItems.Add(channelGroup);
                    }
                }
            }

            return hubItems;
        }

        /// <summary>
        /// Получение списока встроенный плейлоистов
        /// </summary>
        /// <param name="mymusictile">Моя музыка</param>
        /// <param name="myplaylist">Плейлист</param>
        private List<HubItem> GetStaticMyMusicTiles(bool mymusictile, bool myplaylist, bool loginTile, bool myplaylistmanage, object theme)
        {
            var hubitems = new List<HubItem>();
            var resourceLoader = new Windows.ApplicationModel.Resources.ResourceLoader();
            if (mymusictile)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoMyMusic.png",
                    Name = resourceLoader.GetString("MyMusicStaticTile"),
                }, ChannelsType.ALL, "", theme)
                {
                    StaticItemType = StaicHubItemType.MyMusicStaticTile
                });
            }
            if (myplaylist)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoPlaylist.png",
                    Name = "Playlists"
                }, ChannelsType.ALL, "", theme)
                {
                    StaticItemType = StaicHubItemType.MyPlayListStaticTile
                });
            }
            if (myplaylistmanage)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoPlaylist.png",
                    Name = "Playlists: " + resourceLoader.GetString("PlaylistsManage"),
                    DetailUrl = Constants.GetProxyUrl("playlisthelp", true)
                }, ChannelsType.ALL, "", theme)
                {
                    StaticItemType = StaicHubItemType.MyPlayListStaticTile
                });

            }
            if (loginTile)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoLoginRound.png",
                    Name = resourceLoader.GetString("LoginAndContinueStaticTile"),
                }, ChannelsType.ALL, "", theme)
                {
                    StaticItemType = StaicHubItemType.LoginAndContinueStaticTyle
                });
            }
            return hubitems;
        }
    }
}
