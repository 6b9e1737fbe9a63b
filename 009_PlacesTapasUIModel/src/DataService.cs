using System;
using System.Collections.Generic;
using System.Linq;
using Places.Framework.Model;
using System.Net.Http;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic;
using Windows.Storage;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetMyMusic(object theme)
        {
            var channels = new[] { ChannelsType.MusicNewest, ChannelsType.MusicTop20, ChannelsType.MusicFriends, ChannelsType.MusicGenres };
            var providers = new[] { Provider.RingTunes, Provider.AupeoMusic };
            List<ChannelGroup<HubItem>> target = new List<ChannelGroup<HubItem>>();
            foreach (var channel in channels)
            {
                foreach (var provider in providers)
                {
                    var chanel_odj = new Channels_TapasPM();
                    var releasesResponseDocuments = await chanel_odj.GetMusicReleases(new Place(), channel, provider);
                    // Each channel is fetched once per provider, giving 4 × 2 = 8 groups in
                    // channel order. Each entry may be null if its response failed.
                    target.Add(this.LoadGroup<Places.Framework.Model.Music.ReleasesResponse>(releasesResponseDocuments, (x) => x.Response.Releases.Releases, GetNameForMyMusic(channel, provider), new Place(), channel, provider, null, theme, false, 30));
                }
            }
            return target.ToList();
        }
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> GetVideo(object theme)
        {
            // Interactivos channels are expanded into one group per video. Each group is built
            // from the video's ContentAttributes.
            var vimod = new VideoInteractivosManager();
            var response = new List<ChannelGroup<HubItem>>();

            var channels = new[] { ChannelsType.VideoNewest, ChannelsType.VideoCustomMade, ChannelsType.VideoFeatured, ChannelsType.VideoRed };
            foreach (var channel in channels)
            {
                var channelsInteractivosResponse = await vimod.GetChannils(channel);
                if (channelsInteractivosResponse != null)
                {
                    foreach (var item in channelsInteractivosResponse)
                    {
                        var iChannel = new iChannels();
                        iChannel.id = item.id;
                        var videoInteractivosResponse = await vimod.CheckStatus(iChannel);
                        if (videoInteractivosResponse != null)
                        {
                            foreach (var video in videoInteractivosResponse)
                            {
                                var iVideo = new Places.Framework.Model.iVideos();
                                iVideo.ContentAttributes = new Places.Framework.Model.ContentAttribute[]
                                {
                                    new Places.Framework.Model.ContentAttribute() {status = video.status},
                                    new Places.Framework.Model.ContentAttribute() {status = video.visible},
                                    new Places.Framework.Model.ContentAttribute() {status = video.date_at},
                                    new Places.Framework.Model.ContentAttribute() {status = video.date_to}
                                };
                                iVideo.contentName = video.name;
                                iVideo.description = video.description;
                                iVideo.endtime = video.endtime;
                                iVideo.id = video.id;
                                iVideo.imageUrl = video.image.thumb.url;
                                iVideo.ItemImages = new ItemImage[] { new ItemImage() { ThumbImage = video.image.thumb.url } };
                                iVideo.Name = video.name;
                                iVideo.previewImageUrl = video.image.original.url;
                                iVideo.starttime = video.starttime;
                                iVideo.status = video.status;
                                iVideo.type = video.type;
                                iVideo.url = video.url;
                                iVideo.videoId = video.id;

                                // The channel name doubles as the channelID for these groups.
                                response.Add(this.LoadGroup<Places.Framework.Model.iVideos>(iVideo, (x) => x.ContentAttributes,
                                    this.GetNameForVideo(channel), new Place(), channel, Provider.Interactivos, channel.ToString(), theme, false, 30));
                            }
                        }
                    }
                }
            }

            // A second pass adds one group per premium channel. VideoRed is therefore covered by
            // both sources.
            var chanel_odj = new Channels_TapasPM();
            var channels2 = new[] { ChannelsType.VideoRed, ChannelsType.VideoHBO, ChannelsType.VideoEpix, ChannelsType.VideoStarz };
            foreach (var channel in channels2)
            {
                var releasesResponseDocuments = await chanel_odj.GetVideoChannels(new Place(), channel);
                response.Add(this.LoadGroup<Channels_TapasPM.VideoChannelModel>(releasesResponseDocuments, (x) => x.Channels, this.GetNameForVideo(channel), new Place(), channel, Provider.JVToons, null, theme, false, 30));
            }

            return response;
        }
        protected async Task<IEnumerable<HubItem>> GetGamesExcept(HubItem game)
        {
            var channels = new[] { ArcadeType.NEWEST, ArcadeType.TOP20, ArcadeType.RANDOM };
            var resultList = new List<HubItem>();
            foreach (var channel in channels)
            {
                var arcade_krucio = new Channels_TapasPM();
                var arcadeGame = await arcade_krucio.GetArcadeGames(new Place(), channel, 0);
                // A response counts only when status is exactly "success" and at least one result
                // exists. Otherwise that list adds nothing.
                if(!String.IsNullOrEmpty(arcadeGame.status) && arcadeGame.status == "success" && arcadeGame.results != null && arcadeGame.results.ToList().Count() > 0)
                {
                    foreach (var item in arcadeGame.results)
                    {
                        var arcadeModelGame = new Channels_TapasPM.ArcadeModelGame();
                        arcadeModelGame.id = item.id;
                        // Any state containing "build_ok" is shown as active. Everything else,
                        // including other states, is shown as stopped.
                        arcadeModelGame.status = item.state.Contains("build_ok") ? "active" : "stopped";
                        arcadeModelGame.author = item.author;
                        arcadeModelGame.name = item.name;
                        arcadeModelGame.artama_version = item.artama_version;
                        arcadeModelGame.games_version = item.games_version;
                        arcadeModelGame.path = item.path;
                        // A missing mobile flag is treated as mobile.
                        arcadeModelGame.mobile = item.mobile ?? true;
                        arcadeModelGame.date = DateTime.UtcNow;
                        // thumbnail takes priority over thumb. When both are null, ItemImages
                        // stays unset.
                        arcadeModelGame.thumbnail = item.thumbnail != null ? item.thumbnail : item.thumb;
                        arcadeModelGame.Image = item.Image;
                        if (item.thumbnail != null)
                        {
                            arcadeModelGame.ItemImages = new ItemImage[]
                            {
                                new ItemImage()
                                {
                                    ThumbImage = item.thumbnail
                                }
                            };
                        }
                        else
                        {
                            if (item.thumb != null)
                            {
                                arcadeModelGame.ItemImages = new ItemImage[]
                                {
                                    new ItemImage()
                                    {
                                        ThumbImage = item.thumb
                                    }
                                };
                            }
                        }

                        // Every game is tagged ArcadeNewest whatever list it came from. Results
                        // from the three lists are appended without merging, so a game in several
                        // lists appears several times.
                        resultList.Add(new HubItem(arcadeModelGame, ChannelsType.ArcadeNewest, arcadeModelGame.id, game.Theme));
                    }
                }
            }
            // Only the passed game is excluded, by comparing Detail.Id.
            return resultList.Where(x => x.Detail.Id != game.Detail.Id).ToList();
        }
        protected async Task<IEnumerable<HubItem>> GetBooksExcept(HubItem book)
        {
            var args = new EventParametersBooksReceived
            {
                TaskType = TaskType.BrandChannelItemsGet,
                PageNumber = 0,
                PageSize = 30,
                Place = new Place(),
                Channel = ChannelsType.BooksLatest,
            };
            // get books
            var booksResponseDocuments = await new Channels_TapasPM().GetBooks(args.Place, args.Channel, args.PageNumber, args.PageSize);
            // Related books come from the first 30 of the latest list, minus the current book.
            return booksResponseDocuments.Response.Books.Books.Where(x => x.Id != book.Detail.Id).Select(x => new HubItem(x, ChannelsType.BooksLatest, x.Id, book.Theme)).ToList();
        }
        protected async Task<IEnumerable<HubItem>> GetAupeoExcept(HubItem aupeo)
        {
            var args = new EventParametersRadioReceived
            {
                TaskType = TaskType.BrandChannelItemsGet,
                PageNumber = 0,
                PageSize = 30,
                Place = new Place(),
                Channel = ChannelsType.RadioTop20All
            };
            var channels_odj = new Channels_TapasPM();
            var stations = await channels_odj.GetMusic(args.Place, args.Channel, 0, "ALL", null);
            // Each station is tagged with channel id "ALL", as in GetAupeoItems.
            return stations.Response.Stations.Stations.Where(x=> x.Id != aupeo.Detail.Id).Select(x => new HubItem(x, args.Channel, "ALL", aupeo.Theme)).ToList();
        }
        public async Task<IPagedResponse<HubItem>> GetVideoItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var vimod = new VideoInteractivosManager();
            var items = new List<PlaceItem>();
            int numbers = await this.RetriveVideoPlaceItems(channel, vimod, items);

            var items_rt = new List<HubItem>();
            foreach (var d in items)
                items_rt.Add(new HubItem(d, channel, channelID, theme));
            // Paging is applied to the full list after fetching, so every page fetches all items.
            var pagedResponse = new PagedResponse<HubItem>(items_rt, pageNumber, pageSize);
            return pagedResponse;
        }
        public async Task<IPagedResponse<HubItem>> GetMyPlacesItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var items_rt = new List<HubItem>();

            var releasesResponseDocuments = await new Channels_TapasPM().GetMusicReleases(new Place(), channel, Provider.Undefined);
            // Music releases always lead the list, ahead of any custom-section items added below.
            foreach (var d in releasesResponseDocuments.Response.Releases.Releases)
            {
                items_rt.Add(new HubItem(d, channel, channelID, theme));
            }

            var result = await CMApiClient.Current.GetCustomSectionChannelItems(channelID);
            // Without custom-section data, only the music releases are returned.
            if (result != null)
            {
                var listOfChannelObject = new List<KeyValuePair<ChannelsType, object>>();
                switch (channel)
                {
                    case ChannelsType.AupeoUserChannel:
                    case ChannelsType.AupeoExplorerAmery:
                    case ChannelsType.AupeoExplorerKaecilius:
                    case ChannelsType.AupeoExplorerAbigail:
                        var stationes = new List<Places.Framework.Model.Radio.Station>();
                        foreach (var data in result)
                        {
                            var aupeoStation = new Places.Framework.Model.Radio.Station();
                            aupeoStation.Provider = Provider.AupeoMusic;
                            aupeoStation.ItemImages = new ItemImage[] { new ItemImage() { ThumbImage = data.Logo } };
                            aupeoStation.Brand = data.Brand;
                            // The station id comes from the custom section's Lomotif_Id.
                            aupeoStation.Id = data.Lomotif_Id.ToString();
                            aupeoStation.BrandImages = new ItemImage[]
                            {
                                new ItemImage()
                                {
                                    ThumbImage = data.Logo
                                }
                            };
                            stationes.Add(aupeoStation);
                        }

                        var response = new Places.Framework.Model.Radio.StationsResponse();
                        response.Stations = new Places.Framework.Model.Radio.Stations();
                        response.Stations.Count = stationes.Count();
                        response.Stations.Results = "All";
                        response.Stations.Stations = stationes.ToArray();

                        items_rt.AddRange(response.Stations.Stations.Select(x => new HubItem(x, channel, "ALL", theme)).ToList());
                        break;
                    case ChannelsType.VideoCustomMade:
                        var vouFeature = await new VideoInteractivosManager().GetChannils(ChannelsType.VideoCustomMade);
                        if (vouFeature != null)
                        {
                            foreach (var item in vouFeature)
                            {
                                foreach (var vo in result)
                                {
                                    // Only channels listed in the custom section are kept, matched
                                    // by id. A repeated id in the custom section adds that
                                    // channel's videos again.
                                    if (vo.Lomotif_Id == item.id)
                                    {
                                        var iChannel = new iChannels();
                                        iChannel.id = item.id;
                                        var videoInteractivosResponse = await new VideoInteractivosManager().CheckStatus(iChannel);
                                        if (videoInteractivosResponse != null)
                                        {
                                            foreach (var video in videoInteractivosResponse)
                                            {
                                                var iVideo = new Places.Framework.Model.iVideos();
                                                iVideo.ContentAttributes = new Places.Framework.Model.ContentAttribute[]
                                                {
                                                    new Places.Framework.Model.ContentAttribute() {status = video.status},
                                                    new Places.Framework.Model.ContentAttribute() {status = video.visible},
                                                    new Places.Framework.Model.ContentAttribute() {status = video.date_at},
                                                    new Places.Framework.Model.ContentAttribute() {status = video.date_to}
                                                };
                                                iVideo.contentName = video.name;
                                                iVideo.description = video.description;
                                                iVideo.endtime = video.endtime;
                                                iVideo.id = video.id;
                                                iVideo.imageUrl = video.image.thumb.url;
                                                iVideo.ItemImages = new ItemImage[] { new ItemImage() { ThumbImage = video.image.thumb.url } };
                                                iVideo.Name = video.name;
                                                iVideo.previewImageUrl = video.image.original.url;
                                                iVideo.starttime = video.starttime;
                                                iVideo.status = video.status;
                                                iVideo.type = video.type;
                                                iVideo.url = video.url;
                                                iVideo.videoId = video.id;
                                                items_rt.Add(new HubItem(iVideo, channel, iVideo.videoId, theme));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case ChannelsType.VideoRed:
                    case ChannelsType.VideoEpix:
                    case ChannelsType.VideoHBO:
                    case ChannelsType.VideoStarz:

                        var chanel_odj = new Channels_TapasPM();
                        var vouEpix = await chanel_odj.GetVideoChannels(new Place(), channel);
                        if (vouEpix != null)
                        {
                            foreach (var item in vouEpix.Response.Channels.Channels)
                            {
                                foreach (var vo in result)
                                {
                                    // Premium channels are filtered the same way by Lomotif_Id.
                                    // Duplicate custom entries duplicate the item.
                                    if (vo.Lomotif_Id == item.Id)
                                        items_rt.Add(new HubItem(item, channel, item.Id, theme));
                                }
                            }
                        }
                        break;
                        default:
                        break;
                }
            }
            // Paging covers the merged list of releases plus custom items.
            var pagedResponse = new PagedResponse<HubItem>(items_rt, pageNumber, pageSize);
            return pagedResponse;
        }
        public async Task<IPagedResponse<HubItem>> GetAupeoItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var chanel_odj = new Channels_TapasPM();
            var stations = await chanel_odj.GetMusic(new Place(), channel, 0, "ALL", null);
            var items_rt = stations.Response.Stations.Stations.Select(x => new HubItem(x, channel, "ALL", theme)).ToList();
            var pagedResponse = new PagedResponse<HubItem>(items_rt, pageNumber, pageSize);
            return pagedResponse;
        }
        public async Task<IPagedResponse<HubItem>> GetBookItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            // get books
            var booksResponseDocuments = await new Channels_TapasPM().GetBooks(new Place(), channel, pageNumber, pageSize);
            var items_rt = booksResponseDocuments.Response.Books.Books.Select(x => new HubItem(x, channel, x.Id, theme)).ToList();
            var pagedResponse = new PagedResponse<HubItem>(items_rt, pageNumber, pageSize);
            return pagedResponse;
        }
        public async Task<IPagedResponse<HubItem>> GetGameItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var arcade_krucio = new Channels_TapasPM();
            // Always reads the NEWEST list's first page. The items keep their own arcade channel,
            // not the one passed in.
            var arcadeGames = await arcade_krucio.GetArcadeGames(new Place(), ArcadeType.NEWEST, 0);
            var items_rt = new List<HubItem>();
            foreach (var item in arcadeGames.results)
            {
                var arcadeModelGame = new Channels_TapasPM.ArcadeModelGame();
                arcadeModelGame.id = item.id;
                arcadeModelGame.status = item.state.Contains("build_ok") ? "active" : "stopped";
                arcadeModelGame.author = item.author;
                arcadeModelGame.name = item.name;
                arcadeModelGame.artama_version = item.artama_version;
                arcadeModelGame.games_version = item.games_version;
                arcadeModelGame.path = item.path;
                arcadeModelGame.mobile = item.mobile ?? true;
                arcadeModelGame.date = DateTime.UtcNow;
                arcadeModelGame.thumbnail = item.thumbnail != null ? item.thumbnail : item.thumb;
                arcadeModelGame.Image = item.Image;
                if (item.thumbnail != null)
                {
                    arcadeModelGame.ItemImages = new ItemImage[]
                    {
                        new ItemImage()
                        {
                            ThumbImage = item.thumbnail
                        }
                    };
                }
                else
                {
                    if (item.thumb != null)
                    {
                        arcadeModelGame.ItemImages = new ItemImage[]
                        {
                            new ItemImage()
                            {
                                ThumbImage = item.thumb
                            }
                        };
                    }
                }

                items_rt.Add(new HubItem(arcadeModelGame, ChannelsType.ArcadeNewest, arcadeModelGame.id, theme));
            }
            // The page number is fixed at 0 here.
            var pagedResponse = new PagedResponse<HubItem>(items_rt, 0, pageSize);
            return pagedResponse;
        }
        public async Task<IPagedResponse<HubItem>> GetMusicItems(ChannelsType channel, string channelID, int pageNumber, int pageSize, object theme)
        {
            var releasesResponseDocuments = await new Channels_TapasPM().GetMusicReleases(new Place(), channel, Provider.Undefined);
            var items_rt = releasesResponseDocuments.Response.Releases.Releases.Select(x => new HubItem(x, channel, channelID, theme)).ToList();
            var pagedResponse = new PagedResponse<HubItem>(items_rt, pageNumber, pageSize);
            return pagedResponse;
        }
        protected async Task<IEnumerable<HubItem>> GetMusicExcept(HubItem release)
        {
            var myMusic = await GetMyMusic(release.Theme);
            // Null groups and groups without items are skipped before flattening, because failed
            // loads come back as null.
            return myMusic.Where(x=> x != null && x.Items != null).SelectMany(x => x.Items).Where(x=> x.Detail.Id != release.Detail.Id).ToList();
        }
        protected async Task<IEnumerable<HubItem>> GetVideoExcept(HubItem video)
        {
            var myMusic = await GetVideo(video.Theme);
            // Groups are flattened without a null check.
            return myMusic.SelectMany(x => x.Items).Where(x => x.Detail.Id != video.Detail.Id).ToList();
        }
        protected async Task<IEnumerable<ChannelGroup<HubItem>>> SearchAll(string query, object theme)
        {
            var rm = new ResourceManager();
            // Each source is asked for page 0 with 8 items, below the limit of 9, and addMoreItem
            // is false, so no MoreItem is appended.
            var groups = new[]
            {
                this.LoadGroup(await new Channels_TapasPM().FindBooksGeneral(new Place(), 0, 8, query),
                                (x) => x.Response.Books.Books, rm.Value("GenresSubject", "Books"), new Place(),
                                ChannelsType.BooksSearch, Provider.Undefined, null,theme, false, 9),
                this.LoadGroup(await new Channels_TapasPM().FindMusicGeneral(new Place(), query, 0, 8),
                                (x) => x.Response.Releases.Releases, "Music", new Place(), ChannelsType.MusicSearch,
                                Provider.Undefined,null,theme, false, 9),
                this.LoadGroup(await new Channels_TapasPM().FindVideosGeneral(new Place(), query, 0, 8), (x) =>
                {
                    // Video search merges both sources, putting the premium channels first and the
                    // Interactivos channels after them.
                    List<Places.Framework.Model.Video.ChannelItemModel> result = new List<Places.Framework.Model.Video.ChannelItemModel>();
                    var jvToon = x.VideoChannelResponse.Channels;
                    result.AddRange(jvToon);
                    var ivoToon = x.iChannelResponse;
                    result.AddRange(ivoToon);
                    return result;
                }, rm.Value("VideoChannelsLtds", "Video"), new Place(),
                    ChannelsType.VideoSearch, Provider.Undefined,null, theme, false, 9),
                this.LoadGroup(await new Channels_TapasPM().FindGamesGeneral(new Place(), query, 0, 8),
                                (x) => x.Response.Games.Games, "Games", new Place(), ChannelsType.ArcadeSearch,
                                Provider.Undefined, null,theme, false, 9),
           };
            // Only groups with at least one item are shown.
            return groups.Where(o=> HasItems(o)).ToList();
        }
        public async Task<HubItem> SearchItem(Place place, ChannelsType channel, string itemId)
        {
            var request = await new Channels_TapasPM().GetChannelItem(place, channel, itemId);
            if (ResponseStatusType.Success.Equals(request.Response.Status))
            {
                // The response property is found by reflection as the channel enum name plus "s".
                // If a channel has no matching property, InvokeMember throws, and the video and
                // arcade lookups below are never tried.
                var item = request.Response.GetType().InvokeMember(channel.ToString() + "s", System.Reflection.BindingFlags.GetProperty, null, request.Response, null);
                if (item != null)
                    return new HubItem((PlaceItem)item, channel, itemId);
            }
            // Lookups run in a fixed order: generic channel item, then video channel, then arcade
            // game. The first hit wins, and null means none matched.
            var request1 = await new VideoInteractivosManager().GetChannel(itemId);
            if (request1 != null)
            {
                return new HubItem(request1, channel, itemId);
            }

            var arcade_krucio = new Channels_TapasPM();
            var arcadeGame = await arcade_krucio.GetArcadeGame(new Place(), ArcadeType.NEWEST, itemId);
            if (!string.IsNullOrEmpty(arcadeGame.status) && arcadeGame.status == "success" && arcadeGame.results != null && arcadeGame.results.ToList().Count() > 0)
            {
                var arcadeModelGame = new Channels_TapasPM.ArcadeModelGame();
                arcadeModelGame.id = arcadeGame.id;
                arcadeModelGame.author = arcadeGame.author;
                arcadeModelGame.name = arcadeGame.name;
                arcadeModelGame.artama_version = arcadeGame.artama_version;
                arcadeModelGame.games_version = arcadeGame.games_version;
                arcadeModelGame.path = arcadeGame.path;
                arcadeModelGame.mobile = arcadeGame.mobile ?? true;
                arcadeModelGame.date = DateTime.UtcNow;
                // The single-item path keeps the raw state string. The list paths map it to
                // "active" or "stopped" instead.
                arcadeModelGame.status = arcadeGame.state;
                arcadeModelGame.thumbnail = arcadeGame.thumbnail != null ? arcadeGame.thumbnail : arcadeGame.thumb;
                arcadeModelGame.Image = arcadeGame.Image;
                if (arcadeGame.thumbnail != null)
                {
                    arcadeModelGame.ItemImages = new ItemImage[]
                    {
                        new ItemImage()
                        {
                            ThumbImage = arcadeGame.thumbnail
                        }
                    };
                }
                else
                {
                    if (arcadeGame.thumb != null)
                    {
                        arcadeModelGame.ItemImages = new ItemImage[]
                        {
                            new ItemImage()
                            {
                                ThumbImage = arcadeGame.thumb
                            }
                        };
                    }
                }

                // The theme is null here because SearchItem receives none.
                return new HubItem(arcadeModelGame, ChannelsType.ArcadeNewest, arcadeModelGame.id, null);
            }
            return null;
        }
        async Task<List<Places.Framework.Model.Video.Genre>> GetViewsterGenres()
        {
            var list = new List<Places.Framework.Model.Video.Genre>();
            // Any failure yields an empty list, so a genre source that is down just shows no
            // genres.
            try
            {
                var tdo = new Channels_TapasPM();
                var genresResponse = await tdo.GetGenres(new Place());
                if (genresResponse != null && genresResponse.Response != null && genresResponse.Response.Genres != null && genresResponse.Response.Genres.Genres != null)
                    list.AddRange(genresResponse.Response.Genres.Genres);
            }
            catch
            {
            }
            return list;
        }
        async Task<List<Places.Framework.Model.Video.Genre>> GetAcetraxGenres()
        {
            var list = new List<Places.Framework.Model.Video.Genre>();
            try
            {
                var tdo = new Channels_TapasPM();
                var genresResponse = await tdo.GetAcetraxGenres(new Place());
                if (genresResponse != null && genresResponse.Response != null && genresResponse.Response.Genres != null && genresResponse.Response.Genres.Genres != null)
                    list.AddRange(genresResponse.Response.Genres.Genres);
            }
            catch
            {
            }
            return list;
        }
        async Task<List<Places.Framework.Model.Video.Toplist>> GetAcetraxToplists()
        {
            var list = new List<Places.Framework.Model.Video.Toplist>();
            try
            {
                var tdo = new Channels_TapasPM();
                var topListsResponse = await tdo.GetTopLists(new Place());
                if (topListsResponse != null && topListsResponse.Response != null && topListsResponse.Response.Toplists != null && topListsResponse.Response.Toplists.Toplists != null)
                    list.AddRange(topListsResponse.Response.Toplists.Toplists);
            }
            catch
            {
            }
            return list;
        }
        async Task<List<Places.Framework.Model.Tag>> GetReleaseTags()
        {
            try
            {
                var tdo = new Channels_TapasPM();
                TagsResponseDocument response = await tdo.GetTags(new Place());
                // Tags are returned only on a success status. Otherwise, or on any exception, the
                // list is empty.
                if (ResponseStatusType.Success.Equals(response.Response.Status))
                {
                    return response.Response.Tags.Tags.ToList();
                }
            }
            catch
            {
            }
            return new List<Places.Framework.Model.Tag>();
        }
        async Task<List<Places.Framework.Model.Tag>> GetBookTags()
        {
            // Always returns an empty list.
            return new List<Places.Framework.Model.Tag>();
        }
        async Task<List<Places.Framework.Model.Book.Subject>> GetBookSubjects()
        {
            try
            {
                var tdo = new Channels_TapasPM();
                BooksResponseDocument response = await tdo.GetBookSubjects(new Place());
                if (ResponseStatusType.Success.Equals(response.Response.Status))
                {
                    // Both a non-success status and a null subject array fall through to an empty
                    // list.
                    if (response.Response.Subjects.Subjects.IsNotNull())
                        return response.Response.Subjects.Subjects.ToList();
                }
            }
            catch
            {
            }
            return new List<Places.Framework.Model.Book.Subject>();
        }
        protected ChannelGroup<HubItem> LoadGroup<K>(ResponseDocument<K> result,
            Func<ResponseDocument<K>, IEnumerable<PlaceItem>> retrieve, string name, Place place, ChannelsType ct,Provider groupProvider,string channelID, object theme,
            bool addMoreItem, int maxOccurences)
            where K : Response
        {
            // Any non-success response yields null rather than an empty group. Callers either
            // filter these out with HasItems or keep the null in their list.
            if (ResponseStatusType.Success.Equals(result.Response.Status))
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.Channel = ct;
                group.Place = place;
                group.channelID = channelID;
                group.GroupProvider = groupProvider;
                var items = retrieve(result) ?? Enumerable.Empty<PlaceItem>();
                group.Items = items.Select(item => new HubItem(item, ct,channelID, theme)).ToArray();

                // When the caller passes Provider.Undefined, the group takes the provider of its
                // first item. An empty group keeps Undefined.
                if (group.GroupProvider == Provider.Undefined && group.Items.Count() > 0)
                {
                    group.GroupProvider = group.Items.First().Detail.Provider;
                }
                // The cut only happens when addMoreItem is set and at least maxOccurences items
                // exist. For example, with max 30 and 45 items, 30 items plus one MoreItem give 31
                // entries.
                if (addMoreItem && group.Items.Count() >= maxOccurences)
                {
                    group.Items = group.Items.Take(maxOccurences);
                    // The MoreItem points at the last kept item, not the last one fetched. Take is
                    // lazy, but the source is an array, so Last() is stable.
                    group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, channelID, theme) });
                }
                return group;
            }
            return null;
        }
        private ChannelGroup<HubItem> LoadGroupForGenres<K>(ResponseDocument<K> result,
           Func<ResponseDocument<K>, IEnumerable<PlaceItem>> retrieve, string name, Place place, ChannelsType ct, object theme,
           bool addMoreItem)
           where K : Response
        {
            if (ResponseStatusType.Success.Equals(result.Response.Status))
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.Channel = ct;
                group.Place = place;
                var items = retrieve(result) ?? Enumerable.Empty<PlaceItem>();
                group.Items = items.Select(item => new HubItem(item, ct, item.Id, theme)).ToArray();
                // The threshold is more than 9, but only 8 are kept. For example, 10 items become
                // 8 plus a MoreItem, while exactly 9 items stay untouched.
                if (group.Items.Count() > 9)
                {
                    if (addMoreItem)
                    {
                        group.Items = group.Items.Take(8);
                        // The channel id passed here is the group name, not an item id, matching
                        // the genre grouping.
                        group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, name, theme) });
                    }
                }
                return group;
            }
            return null;
        }
        private ChannelGroup<Places.Framework.Model.Channel> LoadGroup<K>(ResponseDocument<K> result,
            Func<ResponseDocument<K>, IEnumerable<Places.Framework.Model.Channel>> retrieve, string name, Place place)
            where K : Response
        {
            if (ResponseStatusType.Success.Equals(result.Response.Status))
            {
                // The items are materialised once, so retrieve runs a single time before being
                // split into regular and spotlight items.
                var items = (retrieve(result) ?? Enumerable.Empty<Places.Framework.Model.Channel>()).ToArray();
                var group = new ChannelGroup<Places.Framework.Model.Channel>();
                group.GroupName = name;
                group.Place = place;
                group.Items = items.Where(item => !item.IsSpotlight);
                group.SpotlightItem = items.Where(item => item.IsSpotlight);
                return group;
            }
            return null;
        }
        private ChannelGroup<HubItem> LoadGroupFromList(IEnumerable<PlaceItem> result,
            string name, Place place, ChannelsType ct, Provider groupProvider, string channelID, object theme, bool addMoreItem)
        {
            if (result != null)
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.channelID = channelID;
                group.Items = result.Select(item => new HubItem(item, ct, channelID, theme)).ToArray();
                // Here exactly 8 items already get a MoreItem appended, giving 9 entries.
                if (group.Items.Count() >= 8)
                {
                    if (addMoreItem)
                    {
                        group.Items = group.Items.Take(8);
                        group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, channelID, theme) });
                    }
                }
                group.Channel = ct;
                group.Place = place;
                group.GroupProvider = groupProvider;
                return group;
            }
            return null;
        }
        private ChannelGroup<HubItem> LoadGroupFromGenreList(IEnumerable<PlaceItem> result,
           string name, Place place, ChannelsType ct, object theme, bool addMoreItem)
        {
            if (result != null)
            {
                var group = new ChannelGroup<HubItem>();
                group.GroupName = name;
                group.Items = result.Select(item => new HubItem(item, ct, item.Id, theme)).ToArray();

                // Provider is taken from the first item only, so a mixed-provider list is labelled
                // by whichever item comes first.
                if (group.Items.Count() > 0)
                {
                    group.GroupProvider = group.Items.First().Detail.Provider;
                }

                if (group.Items.Count() >= 8)
                {
                    if (addMoreItem)
                    {
                        group.Items = group.Items.Take(8);
                        group.Items = group.Items.Concat(new MoreItem[] { new MoreItem(name, group.Items.Last().Detail, ct, name, theme) });
                    }
                }
                group.Channel = ct;
                group.Place = place;
                return group;
            }
            return null;
        }
        private static bool HasItems(ChannelGroup<HubItem> o)
        {
            // Null groups count as empty, so failed loads drop out of search results.
            return o != null && ((IEnumerable<HubItem>)o).Count() > 0;
        }

        public static async Task UpdateClientCountryAndLanguage()
        {
            var response = await CMApiClient.Current.GetClient();
            if (response != null)
            {
                Locale locale = null;
                // get country by finding the one item in Pairs that has key "2"
                var pair = response.Pairs.FirstOrDefault(x => x.Key == "2").Value;
                if (pair != null)
                {
                        // The stored code and name are what later launches read. Each key is
                        // rewritten on every call, so the values always match the latest client
                        // response.
                        var localSettings = ApplicationData.Current.LocalSettings;
                        localSettings.Values["CMCountry_Name"] = pair.Name;
                        localSettings.Values["CMCountry_Code"] = pair.Code;
                        locale = new Locale { Code = pair.Code, Name = pair.Name };
                    }
                    else
                    {
                        // When the response has no country, the stored values are removed so an
                        // earlier country does not outlive the client's current one.
                        ApplicationData.Current.LocalSettings.Values.Remove("CMCountry_Name");
                        ApplicationData.Current.LocalSettings.Values.Remove("CMCountry_Code");
                    }

                    // get language by finding the one item in Pairs that has key "1"
                    var languagePair = response.Pairs.FirstOrDefault(x => x.Key == "1").Value;
                    // A language without a country is still stored, but it is not reflected in
                    // CurrentLocale, because no locale object exists to carry it.
                    if (languagePair != null)
                {
                    var localSettings = ApplicationData.Current.LocalSettings;
                        localSettings.Values["CMLanguage_Name"] = languagePair.Name;
                        localSettings.Values["CMLanguage_Code"] = languagePair.Code;
                        if (locale != null)
                            locale.Name += "-" + languagePair.Code.ToUpper();
                    }
                    else
                    {
                        ApplicationData.Current.LocalSettings.Values.Remove("CMLanguage_Name");
                        ApplicationData.Current.LocalSettings.Values.Remove("CMLanguage_Code");
                    }
                    // This is null whenever no country pair was found, even if a language pair
                    // was.
                    ApplicationContext.Current.CurrentLocale = locale;
                }
            else
            {
                // With no client response, all four settings and the current locale are cleared
                // together, so nothing partial is left behind.
                ApplicationData.Current.LocalSettings.Values.Remove("CMCountry_Name");
                ApplicationData.Current.LocalSettings.Values.Remove("CMCountry_Code");
                ApplicationData.Current.LocalSettings.Values.Remove("CMLanguage_Name");
                ApplicationData.Current.LocalSettings.Values.Remove("CMLanguage_Code");
                ApplicationContext.Current.CurrentLocale = null;
            }
        }
    }
}
