namespace Places.Tapas.UI.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Places.Framework.BusinessLogic;
    using Places.Framework.BusinessLogic.Client;
    using Places.Framework.Model;
    using Places.Framework.Model.Book;
    using Places.Framework.Model.Client;
    using Places.Framework.Model.Game;
    using Places.Framework.Model.Music;
    using Places.Framework.Model.MyMusic;
    using Places.Framework.Model.Product;
    using Places.Framework.Model.Radio;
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
        /// Доступна ли моя музыка
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsMyMusicAvailable() 
        {
            return (await this.AvailablePlaces()).Exists(p => p.Place == Place.Music);
        }

        /// <summary>
        /// Регистрация девайса
        /// </summary>
        private async Task RegisterDevice() 
        {
            await new Device().Get();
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

                if (Place.Weather == type && items.Result.Response.Channels.Channels.Count == 1)
                {
                    return new PlaceholderChannel(type) { Name = name, DetailUrl = items.Result.Response.Channels.Channels[0].DetailUrl };
                }

                if (spotlights.Count() > 0) 
                {
                    if (type != Place.Service) 
                    {
                        foreach (var spotlightItem in spotlights) 
                        {
                            spotlightItem.Name = name;
                        }
                    }

                    var spotlight = new SpotlightChannel(type, spotlights) { Name = name };
                    switch (type) 
                    {
                        case Place.Book:
                        case Place.App:
                        case Place.Product:
                        case Place.Weather:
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
                    case Place.Book:
                    case Place.App:
                    case Place.Product:
                    case Place.Weather:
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

            return new PlaceholderChannel(type) { Name = name, Hidden = items == null };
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
                }, ChannelsType.None, "", theme)
                {
                    StaticItemType = StaticHubItemType.MyMusicStaticTile
                });
            }
            if (myplaylist)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoPlaylist.png",
                    Name = "Playlists"
                }, ChannelsType.None, "", theme)
                {
                    StaticItemType = StaticHubItemType.MyPlayListStaticTile
                });
            }
            if (myplaylistmanage)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoPlaylist.png",
                    Name = "Playlists: " + resourceLoader.GetString("PlaylistsManage"),
                    DetailUrl = Constants.GetProxyUrl("playlisthelp", true)
                }, ChannelsType.None, "", theme)
                {
                    StaticItemType = StaticHubItemType.MyPlayListStaticTile
                });

            }
            if (loginTile)
            {
                hubitems.Add(new StaticHubItem(new StaticPlaceItem()
                {
                    ImageHqUrl = "ms-appx:///Assets/Images/icoLoginRound.png",
                    Name = resourceLoader.GetString("LoginAndContinueStaticTile"),
                }, ChannelsType.None, "", theme)
                {
                    StaticItemType = StaticHubItemType.LoginAndContinueStaticTyle
                });
            }
            return hubitems;
        }
    }
}
