// Replacement of the Places web service (paths /tp-api/1.0/..., and the about tile's welcome image
// and label under /tp-api/resource/tapas/welcome/), which can't be had here: one generic handler over
// a route table (path -> data collection, filters, envelope names) and the data file
// places-data.json. Every answer is {"response":{"status":"ok"|"error",...}}, errors as
// {"errors":{"error":[{"code":...,"errorMessage":...}]}}, the shapes the model's DataContracts read.
// Members of the data items that start with "_" are the service's own (lists, tags, genres an item
// belongs to) and are not sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace Places.Server
{
    /// <summary>None: no key (registration, cultures); Public: a known clientKey; Protected: https,
    /// clientKey and its clientSecret; User: Protected with a user logged in on that client.</summary>
    internal enum Access { None, Public, Protected, User }

    /// <summary>
    /// One path: the items of Collection ("user.x" is the logged-in user's own list x) that are in
    /// List (their "_lists"), pass every filter ("param=field": a text under field equals the param's
    /// value, any of its comma-separated values; "param~a|b": a text under a or b contains it; a
    /// filter whose param is not sent is skipped) and, for Owned, are in the user's locker; answered
    /// as {Outer:{Inner:[...],page,pageSize,totalItems}}, or {Outer: first item} with no Inner, or
    /// {"url": the item's Url member}. Then adds a second part to the same answer.
    /// </summary>
    internal sealed class Route
    {
        public Access Access = Access.Public;
        public string Collection, Outer, Inner, List, Pick, Owned, Url;
        public string[] Filters;
        public bool Paged = true, Required;
        public Route Then;
        public Func<IQueryCollection, Client, JsonObject> Action;

        public Route(string collection, string outer, string inner, params string[] filters)
        {
            Collection = collection; Outer = outer; Inner = inner; Filters = filters;
        }

        public Route(Access access, Func<IQueryCollection, Client, JsonObject> action)
        {
            Access = access; Action = action;
        }
    }

    /// <summary>A registered device: its credentials, its countries and the user logged in on it.</summary>
    internal sealed class Client
    {
        public string Key, Secret, SerialNumber, Model, PresenceCountry, PurchaseCountry;
        public JsonObject User;
    }

    internal sealed class PlacesService
    {
        public const string Root = "/tp-api/1.0";
        public const string Welcome = "/tp-api/resource/tapas/welcome/";
        public const string InvalidClient = "places.command.invalid.client";
        public const string NotFound = "places.command.item.notfound";
        public const string InvalidParameters = "places.command.invalid.parameters";

        public readonly List<Dictionary<string, string>> Registrations = new List<Dictionary<string, string>>();
        public readonly List<Dictionary<string, string>> TrackingMessages = new List<Dictionary<string, string>>();

        static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        readonly object gate = new object();
        readonly Dictionary<string, Client> clients = new Dictionary<string, Client>();
        readonly JsonObject data;
        readonly Dictionary<string, Route> routes;

        public PlacesService(string json)
        {
            data = JsonNode.Parse(json).AsObject();
            const string radio = "/places/music/personalradio";
            routes = new Dictionary<string, Route>
            {
                ["/client/registration"] = new Route(Access.None, Register),
                ["/client/device"] = new Route(Access.Public, (q, c) => Device(c)),
                ["/client/device/presenceCountry/update"] = new Route(Access.Protected, (q, c) =>
                {
                    c.PresenceCountry = Text(data["device"]["presenceCountry"]);
                    return Device(c);
                }),
                ["/client/device/presenceCountry/force"] = new Route(Access.Protected, ForceCountry),
                ["/client/tapas/message"] = new Route(Access.Public, (q, c) =>
                {
                    TrackingMessages.Add(q.ToDictionary(p => p.Key, p => p.Value.ToString()));
                    return Ok();
                }),
                ["/client/provider/place"] = new Route("places", "places", "place"),
                ["/places/cultures"] = new Route("cultures", "cultures", "culture", "place=_places") { Access = Access.None },
                ["/user/login"] = new Route(Access.Protected, Login),
                ["/user/logout"] = new Route(Access.Protected, (q, c) => { c.User = null; return Ok(); }),
                ["/user/get"] = new Route(Access.User, (q, c) => Ok("user", c.User["user"].DeepClone())),

                ["/places/tapas/home/channels/music"] = new Route("channels", "channels", "channel") { List = "music" },
                ["/places/tapas/home/channels/video"] = new Route("channels", "channels", "channel") { List = "video" },
                ["/places/tapas/home/channels/book"] = new Route("channels", "channels", "channel") { List = "book" },
                ["/places/tapas/home/channels/game"] = new Route("channels", "channels", "channel") { List = "game" },
                ["/places/tapas/home/channels/toppics"] = new Route("channels", "channels", "channel") { List = "toppics" },
                ["/places/tapas/home/channels/software"] = new Route("channels", "channels", "channel") { List = "software" },
                ["/places/tapas/home/channels/product"] = new Route("channels", "channels", "channel") { List = "product" },
                ["/places/tapas/home/channels/support"] = new Route("channels", "channels", "channel") { List = "support" },
                ["/places/tapas/home/channels/service"] = new Route("channels", "channels", "channel") { List = "service" },

                ["/places/forecast/get"] = new Route("forecasts", "forecast", null) { List = "geo", Required = true },
                ["/places/forecast/get/bylocation"] = new Route("forecasts", "forecast", null, "location=location.id") { Required = true },
                ["/places/forecast/locations"] = new Route("forecasts", "locations", "location", "location~location.city") { Pick = "location" },

                ["/places/book/highlights"] = new Route("books", "books", "book") { List = "highlights" },
                ["/places/book/search"] = new Route("books", "books", "book", "q~title|contributors"),
                ["/places/book/searchbytitle"] = new Route("books", "books", "book", "q~title"),
                ["/places/book/searchbyauthor"] = new Route("books", "books", "book", "q~contributors"),
                ["/places/book/detail"] = new Route("books", "books", "book", "id=id") { Required = true },
                ["/places/book/getbysubject"] = new Route("books", "books", "book", "subjectId=_subjects"),
                ["/places/book/getbytags"] = new Route("books", "books", "book", "tags=_tags"),
                ["/places/book/subject/get"] = new Route("bookSubjects", "subjects", "subject"),
                ["/places/book/tags"] = new Route("bookTags", "tags", "tag"),

                ["/places/music/tags"] = new Route("musicTags", "tags", "tag"),
                ["/places/music/artist/search"] = new Route("artists", "artists", "artist", "q~name"),
                ["/places/music/artist/chart"] = new Route("artists", "artists", "artist") { List = "chart" },
                ["/places/music/artist/releases"] = new Route("releases", "releases", "release", "artistId=artist_id"),
                ["/places/music/release/search"] = new Route("releases", "releases", "release", "q~title|artist_name"),
                ["/places/music/release/details"] = new Route("releases", "releases", "release", "releaseId=id")
                {
                    Required = true, Paged = false, Then = new Route("tracks", "tracks", "track", "releaseId=release_id")
                },
                ["/places/music/release/chart/lastperiod"] = new Route("releases", "releases", "release", "period=_charts"),
                ["/places/music/release/top/bytag"] = new Route("releases", "releases", "release", "tags=_tags") { List = "top" },
                ["/places/music/release/new/bytag"] = new Route("releases", "releases", "release", "tags=_tags") { List = "new" },
                ["/places/music/release/bytag"] = new Route("releases", "releases", "release", "tag=_tags"),
                ["/places/music/release/recommend"] = new Route("releases", "releases", "release", "releaseId=_recommendedFor", "artistId=artist_id"),
                ["/places/music/track/search"] = new Route("tracks", "tracks", "track", "q~title|artist_name"),
                ["/places/music/track/chart"] = new Route("tracks", "tracks", "track") { List = "chart" },
                ["/places/music/track/price"] = new Route("tracks", "tracks", "track", "releaseId=release_id", "trackId=id"),
                ["/places/music/track/preview"] = new Route("tracks", null, null, "trackId=id") { Url = "_preview" },
                ["/places/user/locker/streaming"] = new Route("tracks", null, null, "trackId=id", "releaseId=release_id")
                {
                    Access = Access.User, Owned = "tracks", Url = "urls.streamingUrl"
                },
                ["/places/user/locker/download"] = new Route("tracks", null, null, "trackId=id", "releaseId=release_id")
                {
                    Access = Access.User, Owned = "tracks", Url = "urls.downloadUrl"
                },
                ["/places/user/locker"] = new Route("tracks", "tracks", "track") { Access = Access.User, Owned = "tracks" },
                ["/places/user/locker/byrelease"] = new Route("releases", "releases", "release") { Access = Access.User, Owned = "releases" },
                ["/places/user/playlist"] = new Route("user.playlists", "playlists", "playlist") { Access = Access.User },
                ["/places/user/playlist/get"] = new Route("user.playlists", "playlists", "playlist", "id=id") { Access = Access.User, Required = true },

                [radio + "/artist/search"] = new Route("radioArtists", "artists", "artist", "q~name"),
                [radio + "/artist/featured"] = new Route("radioArtists", "artists", "artist") { List = "featured" },
                [radio + "/artist/station"] = new Route("radioTracks", "tracks", "track", "artistId=artist_id"),
                [radio + "/broadcast/featured"] = new Route("stations", "stations", "station") { List = "featured" },
                [radio + "/broadcast/bygenre"] = new Route("stations", "stations", "station", "genre=genres"),
                [radio + "/broadcast/station"] = new Route("radioTracks", "tracks", "track", "stationId=_station"),
                [radio + "/genre"] = new Route("radioGenres", "genres", "genre", "mood=_moods"),
                [radio + "/genre/station"] = new Route("radioTracks", "tracks", "track", "genre=_genre"),
                [radio + "/genre/subgenre"] = new Route("radioSubgenres", "subgenres", "subgenre", "genreId=_genre"),
                [radio + "/genre/subgenre/station"] = new Route("radioTracks", "tracks", "track", "subgenreId=_subgenre"),
                [radio + "/mood"] = new Route("moods", "moods", "mood", "genre=_genres"),
                [radio + "/mood/station"] = new Route("radioTracks", "tracks", "track", "mood=_mood"),
                [radio + "/mood/station/bygenre"] = new Route("radioTracks", "tracks", "track", "genre=_genre") { List = "mood" },

                ["/places/video/acetrax/genres"] = new Route("acetraxGenres", "videoGenres", "videoGenre"),
                ["/places/video/acetrax/bygenre"] = new Route("acetraxVideos", "videos", "video", "genreId=_genres", "offerType=_offerTypes"),
                ["/places/video/acetrax/search"] = new Route("acetraxVideos", "videos", "video", "q~title", "offerType=_offerTypes"),
                ["/places/video/acetrax/detail"] = new Route("acetraxVideos", "videos", "video", "id=id") { Required = true },
                ["/places/video/acetrax/highlights/toplist"] = new Route("acetraxToplists", "toplists", "toplist"),
                ["/places/video/acetrax/highlights"] = new Route("acetraxVideos", "videos", "video", "toplist=_toplists"),
                ["/places/video/viewster/genres"] = new Route("viewsterGenres", "videoGenres", "videoGenre"),
                ["/places/video/viewster/bygenre"] = new Route("viewsterVideos", "videos", "video", "genreId=_genres"),
                ["/places/video/viewster/topofweek"] = new Route("viewsterVideos", "videos", "video") { List = "topofweek" },
                ["/places/video/viewster/free"] = new Route("viewsterVideos", "videos", "video") { List = "free" },
                ["/places/video/viewster/highlights"] = new Route("viewsterVideos", "videos", "video") { List = "highlights" },
                ["/places/video/viewster/search"] = new Route("viewsterVideos", "videos", "video", "q~title"),
                ["/places/video/viewster/similar"] = new Route("viewsterVideos", "videos", "video", "movieId=_similar"),
                ["/places/video/viewster/detail"] = new Route("viewsterVideos", "videos", "video", "videoId=id") { Required = true },
                ["/places/video/viewster/freeoradvstreaming"] = new Route(Access.Public, Stream),

                ["/places/tapas/game/new"] = new Route("games", "applications", "application", "type=_type"),
                ["/places/tapas/software"] = new Route("applications", "applications", "application"),
                ["/places/tapas/product"] = new Route("products", "products", "product"),
                ["/places/tapas/service"] = new Route("services", "services", "service"),
                ["/places/tapas/support"] = new Route("supportItems", "supportItems", "supportItem"),
            };
        }

        /// <summary>Answers one request; an unknown path gets 404, as from any web server.</summary>
        public async Task Handle(HttpContext context)
        {
            string path = context.Request.Path.Value ?? string.Empty;
            if (path.StartsWith(Welcome))
            {
                await WelcomeResource(context, path.Substring(Welcome.Length));
                return;
            }
            Route route = null;
            if (!path.StartsWith(Root) || !routes.TryGetValue(path.Substring(Root.Length), out route))
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            JsonObject answer;
            lock (gate)
            {
                answer = Answer(route, context.Request.Query, context.Request.IsHttps);
            }
            context.Response.ContentType = "application/json; charset=utf-8";
            await context.Response.WriteAsync(new JsonObject { ["response"] = answer }.ToJsonString());
        }

        /// <summary>welcome_[country].png (a blank image) and welcomelabel_[country].txt (the label as text)
        /// for a country that the data file gives a welcome label; 404 for the others.</summary>
        async Task WelcomeResource(HttpContext context, string name)
        {
            bool label = name.StartsWith("welcomelabel_") && name.EndsWith(".txt");
            string country = label || name.StartsWith("welcome_") && name.EndsWith(".png") ? name[(name.IndexOf('_') + 1)..^4] : null;
            string text = null;
            if (country != null)
            {
                lock (gate)
                    text = Text(data["welcome"][country]);
            }
            if (text == null)
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            context.Response.ContentType = label ? "text/plain; charset=utf-8" : "image/png";
            if (label)
                await context.Response.WriteAsync(text);
            else
                await context.Response.Body.WriteAsync(BlankPng);
        }

        JsonObject Answer(Route route, IQueryCollection query, bool https)
        {
            Client client = null;
            if (route.Access != Access.None)
            {
                clients.TryGetValue(Value(query, "clientKey") ?? string.Empty, out client);
                if (client == null || route.Access >= Access.Protected && client.Secret != Value(query, "clientSecret"))
                    return Error(InvalidClient, "Unknown client key or secret");
                if (route.Access >= Access.Protected && !https)
                    return Error("places.command.https.required", "This command is served over https only");
                if (route.Access == Access.User && client.User == null)
                    return Error("places.user.not.logged", "No user is logged in on this client");
            }
            return route.Action != null ? route.Action(query, client) : Build(route, query, client);
        }

        JsonObject Build(Route route, IQueryCollection query, Client client)
        {
            List<JsonObject> items = Items(route.Collection, client).Where(item => Keeps(route, item, query, client)).ToList();
            if (route.Required && items.Count == 0)
                return Error(NotFound, "Nothing matches " + query.ToString());
            string orderBy = Value(query, "orderBy");
            // The release year is the year of the items' release_date, a book's author its first contributor's name
            // and its price its first price's value; other fields are members of that name.
            Func<JsonObject, string> key = orderBy == "releaseYear" ? item => Text(item["release_date"])?.Substring(0, 4)
                : orderBy == "author" ? item => Text((Member(item, "contributors.contributor") as JsonArray)?.FirstOrDefault()?["name"])
                : orderBy == "price" ? item => Text((Member(item, "prices.price") as JsonArray)?.FirstOrDefault()?["value"])
                : item => Text(item[orderBy]);
            if (orderBy != null && items.All(item => key(item) != null))
            {
                items = orderBy == "price"
                    ? items.OrderBy(item => double.Parse(key(item), CultureInfo.InvariantCulture)).ToList()
                    : items.OrderBy(key, StringComparer.OrdinalIgnoreCase).ToList();
                if (Value(query, "orderDirection") == "desc")
                    items.Reverse();
            }
            if (route.Url != null)
            {
                string url = UrlOf(items.FirstOrDefault(), route.Url, Value(query, "formatId"));
                return url == null ? Error(NotFound, "No url for " + query.ToString()) : Ok("url", url);
            }
            JsonObject answer = Ok();
            if (route.Inner == null)
            {
                answer[route.Outer] = Out(items[0], route, query);
            }
            else
            {
                JsonObject page = new JsonObject { ["totalItems"] = items.Count };
                int pageNumber, pageSize;
                if (route.Paged && int.TryParse(Value(query, "pageSize"), out pageSize) && pageSize > 0)
                {
                    pageNumber = int.TryParse(Value(query, "page"), out pageNumber) && pageNumber > 1 ? pageNumber : 1;
                    items = items.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
                    page["page"] = pageNumber;
                    page["pageSize"] = pageSize;
                }
                page[route.Inner] = new JsonArray(items.Select(item => Out(item, route, query)).ToArray());
                answer[route.Outer] = page;
            }
            if (route.Then != null)
            {
                foreach (var member in Build(route.Then, query, client).ToList().Where(member => member.Key != "status"))
                    answer[member.Key] = member.Value.DeepClone();
            }
            return answer;
        }

        IEnumerable<JsonObject> Items(string collection, Client client)
        {
            JsonNode list = collection.StartsWith("user.") ? client.User[collection.Substring(5)] : data["collections"][collection];
            return list == null ? Enumerable.Empty<JsonObject>() : list.AsArray().Select(item => item.AsObject());
        }

        static bool Keeps(Route route, JsonObject item, IQueryCollection query, Client client)
        {
            if (route.List != null && !Texts(item["_lists"]).Contains(route.List))
                return false;
            if (route.Owned != null && !Texts(client.User["locker"][route.Owned]).Contains(Text(item["id"])))
                return false;
            foreach (string filter in route.Filters)
            {
                bool contains = filter.Contains('~');
                string[] parts = filter.Split('=', '~');
                string value = Value(query, parts[0]);
                if (value == null)
                    continue;
                IEnumerable<string> texts = parts[1].Split('|').SelectMany(field => Texts(Member(item, field)));
                bool kept = contains
                    ? texts.Any(text => text.Contains(value, StringComparison.OrdinalIgnoreCase))
                    : value.Split(',').Any(v => texts.Any(text => text.Equals(v.Trim(), StringComparison.OrdinalIgnoreCase)));
                if (!kept)
                    return false;
            }
            return true;
        }

        /// <summary>The item as sent: without the service's "_" members, and without images when
        /// showImages=0 is asked.</summary>
        static JsonNode Out(JsonObject item, Route route, IQueryCollection query)
        {
            if (route.Pick != null)
                return item[route.Pick].DeepClone();
            JsonObject copy = item.DeepClone().AsObject();
            foreach (string key in copy.Select(member => member.Key).Where(key => key.StartsWith("_")).ToList())
                copy.Remove(key);
            if (Value(query, "showImages") == "0")
                copy.Remove("imageUrl");
            return copy;
        }

        /// <summary>A url member, or from a list of {url, format} the entry of the asked format (else the first).</summary>
        static string UrlOf(JsonObject item, string member, string formatId)
        {
            JsonNode node = item == null ? null : Member(item, member);
            if (node is JsonArray entries)
                node = (entries.FirstOrDefault(entry => Text(entry["format"]?["id"]) == formatId) ?? entries.FirstOrDefault())?["url"];
            return node == null ? null : Text(node);
        }

        JsonObject Register(IQueryCollection query, Client unused)
        {
            string[] needed = { "type", "serialNumber", "model", "platform" };
            if (needed.Any(name => string.IsNullOrEmpty(Value(query, name))))
                return Error(InvalidParameters, "type, serialNumber, model and platform are required");
            Client client = new Client
            {
                Key = Guid.NewGuid().ToString("N"),
                Secret = Guid.NewGuid().ToString("N"),
                SerialNumber = Value(query, "serialNumber"),
                Model = Value(query, "model"),
                PresenceCountry = Text(data["device"]["presenceCountry"]),
                PurchaseCountry = Text(data["device"]["purchaseCountry"])
            };
            clients[client.Key] = client;
            Dictionary<string, string> registration = needed.ToDictionary(name => name, name => Value(query, name));
            registration["clientKey"] = client.Key;
            Registrations.Add(registration);
            return Ok("client", new JsonObject { ["clientKey"] = client.Key, ["clientSecret"] = client.Secret });
        }

        static JsonObject Device(Client client)
        {
            return Ok("device", new JsonObject
            {
                ["presenceCountry"] = client.PresenceCountry,
                ["purchaseCountry"] = client.PurchaseCountry,
                ["serialNumber"] = client.SerialNumber,
                ["model"] = client.Model
            });
        }

        JsonObject ForceCountry(IQueryCollection query, Client client)
        {
            string country = Value(query, "presenceCountry");
            if (!Texts(data["countries"]).Contains(country))
                return Error(InvalidParameters, "Unknown country " + country);
            client.PresenceCountry = country;
            return Device(client);
        }

        JsonObject Login(IQueryCollection query, Client client)
        {
            JsonObject user = data["users"].AsArray().Select(node => node.AsObject()).FirstOrDefault(node =>
                Text(node["username"]) == Value(query, "username") && Text(node["password"]) == Value(query, "password"));
            if (user == null)
                return Error("places.user.invalid.credentials", "Wrong username or password");
            client.User = user;
            return Ok("user", user["user"].DeepClone());
        }

        /// <summary>The streaming url of a Viewster video for the asked type ("fre" or "adv"), in the
        /// video itself.</summary>
        JsonObject Stream(IQueryCollection query, Client client)
        {
            JsonObject video = Items("viewsterVideos", client).FirstOrDefault(item => Text(item["id"]) == Value(query, "videoId"));
            JsonNode url = video?["_streams"]?[Value(query, "type") ?? string.Empty];
            if (url == null)
                return Error(NotFound, "No stream of this type for this video");
            JsonObject copy = Out(video, new Route(null, null, null), query).AsObject();
            copy["streaming_url"] = Text(url);
            return Ok("videos", new JsonObject { ["totalItems"] = 1, ["video"] = new JsonArray(copy) });
        }

        static JsonObject Ok(string member = null, JsonNode value = null)
        {
            JsonObject answer = new JsonObject { ["status"] = "ok" };
            if (member != null)
                answer[member] = value;
            return answer;
        }

        static JsonObject Error(string code, string message)
        {
            return new JsonObject
            {
                ["status"] = "error",
                ["errors"] = new JsonObject { ["error"] = new JsonArray(new JsonObject { ["code"] = code, ["errorMessage"] = message }) }
            };
        }

        static string Value(IQueryCollection query, string name)
        {
            return query.TryGetValue(name, out var values) ? values.ToString() : null;
        }

        static JsonNode Member(JsonObject item, string path)
        {
            JsonNode node = item;
            foreach (string name in path.Split('.'))
                node = node is JsonObject member ? member[name] : null;
            return node;
        }

        static string Text(JsonNode node)
        {
            return node == null ? null : node.ToString();
        }

        /// <summary>Every text and number under a node, e.g. the ids and names of a genres list.</summary>
        static IEnumerable<string> Texts(JsonNode node)
        {
            if (node is JsonObject members)
                return members.SelectMany(member => Texts(member.Value));
            if (node is JsonArray entries)
                return entries.SelectMany(Texts);
            return node == null ? Enumerable.Empty<string>() : new[] { node.ToString() };
        }
    }
}
