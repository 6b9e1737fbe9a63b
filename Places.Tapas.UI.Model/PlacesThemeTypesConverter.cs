/*
 * Maps a model type to the Place area it belongs to, so that type-based channel requests can be
 * routed by place. Matching uses exact type equality, so a derived type matches no branch and ends
 * in the exception.
 */
using System;
using Places.Framework.Model;
using Places.Framework.Model.Game;
using Places.Framework.Model.Music;
using Places.Framework.Model.MyMusic;
using Places.Framework.Model.Book;
using Places.Framework.Model.Video;
using Places.Framework.Model.Software;
using Places.Framework.Model.Radio;
using Places.Framework.Model.Product;
using Places.Framework.Model.Support;
using Places.Framework.Model.Service;
using Places.Framework.Model.Forecast;

namespace Places.Tapas.UI.Model
{
    public static class PlacesThemeTypesConverter
    {

        /// <summary>
        /// Each type appears in only one branch, so the order of the checks does not change the
        /// result; null matches no branch and throws NotSupportedException.
        /// </summary>
        public static Place GetPlaceByType(Type type)
        {
            if(type == typeof(Game))
            {
                return Place.Game;
            }
            if (type == typeof(Release) || type == typeof(Places.Framework.Model.Tag) || type == typeof(Places.Framework.Model.Music.Track) || type == typeof(PlayList))
            {
                return Place.Music;
            }
            if (type == typeof(MyMusic))
            {
                return Place.MyMusic;
            }
            if (type == typeof(Book) || type == typeof(Subject))
            {
                return Place.Book;
            }
            // Genre is named with its namespace because both the Video and Radio namespaces supply
            // one, and each maps to its own Place.
            if (type == typeof(Video) || type == typeof(Places.Framework.Model.Video.Genre))
            {
                return Place.Video;
            }
            if(type == typeof(Application) || type == typeof(Category))
            {
                return Place.App;
            }
            if (type == typeof(Station) || type == typeof(Places.Framework.Model.Radio.Artist) || type == typeof(Places.Framework.Model.Radio.Genre))
            {
                return Place.Radio;
            }
            if(type == typeof(Product))
            {
                return Place.Product;
            }
            if (type == typeof(SupportItem))
            {
                return Place.Support;
            }
            if (type == typeof(Service))
            {
                return Place.Service;
            }
            // Search here resolves to the Search class in this namespace; ChannelDataService has
            // no Search case, so requests for it return empty.
            if (type == typeof(Search))
            {
                return Place.Search;
            }
            if (type == typeof(Forecast))
            {
                return Place.Weather;
            }

            throw new NotSupportedException(string.Format("Type '{0}' is not supported", type));
        }
        

    }
}
