/*
 * Enumerates the kinds of channel the model distinguishes, from a generic tag channel to
 * provider-specific lists, searches, personal music channels and forecasts.
 */
namespace Places.Framework.Model
{
    public enum ChannelsType
    {
        /// <summary>
        /// None is first, so it is the default value (0) of an unset ChannelsType; members take
        /// implicit positional values, so inserting one renumbers every later member.
        /// </summary>
        None,
        Tag,
        BookTags,
        SevendigitalTags,
        AupeoTags,
        ViewsterTags,
        AcetraxTags,
        ViewsterHighlights,
        ViewsterFree,
        ViewsterTop,
        SevendigitalRecommended,
        SevendigitalNewReleases,
        SevendigitalTop,
        WildtangentNew,
        WildtangentCasual,
        WildtangentFamily,
        WildtangentEnthusiast,
        SevendigitalWeeklyReleaseChart,
        SevendigitalWeeklyArtistChart,
        SevendigitalBestOfYear,
        AupeoStationsBroadcast,
        AupeoStationArtists,
        AupeoStationGenres,
        ArvatoSoftware,
        ArvatoProduct,
        SolvimexSupport,
        ArvatoService,
        SpotlightChannel,
        MusicSearched, 
        VideoSearched,
        BookSearched,
        MyMusicChannel,
        MyPlayListsChannel,
        ForecastDaily,
        ForecastHourly,
        AcetraxToplists
    }
}
