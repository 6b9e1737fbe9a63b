/*
 * Fetches catalog lists for the UI (movie genres, movie toplists, audio tags, book tags and book
 * subjects) and sets the app's country settings from the device record. Each list method builds an
 * empty parameter object, calls a static framework lookup, waits for it, and copies the returned
 * items into a new list only when the response status is Ok; any other status yields an empty
 * list. SetCountry writes Settings and clears providersForPlace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Client;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Client;
using Places.Framework.Model.Video;

namespace Places.Tapas.UI.Model
{
    public partial class DataService
    {
        #region Public Member

        public async Task<List<Genre>> GenreListForMovies()
        {
            var allGenres = new List<Genre>();

            // A fresh, empty Genre is passed as the query parameter.
            var genreParam = new Genre();
            var genresDocumentsResult = GenreExtension.GetGenres(genreParam);
            // Awaiting WhenAll on this one task completes it, so reading Result below does not
            // block.
            await Task.WhenAll(genresDocumentsResult);
            if (Places.Framework.Model.ResponseStatusType.Ok.Equals(genresDocumentsResult.Result.Response.Status))
            {
                // Items are copied one by one into the list created above, so callers get a
                // separate list rather than the response's own collection.
                foreach (var g in genresDocumentsResult.Result.Response.Genres.Genres)
                {
                    allGenres.Add(g);
                }
            }

            return allGenres;
        }

        public async Task<List<Toplist>> ToplistListForMovies()
        {
            var allToplists = new List<Toplist>();

            var toplistParam = new Toplist();
            var toplistsDocumentsResult = ToplistExtension.GetToplists(toplistParam);
            await Task.WhenAll(toplistsDocumentsResult);
            // Same Ok-only rule as the genre list: a non-Ok status returns the empty list built
            // above.
            if (Places.Framework.Model.ResponseStatusType.Ok.Equals(toplistsDocumentsResult.Result.Response.Status))
            {
                foreach (var g in toplistsDocumentsResult.Result.Response.Toplists.Toplists)
                {
                    allToplists.Add(g);
                }
            }

            return allToplists;
        }

        public async Task<List<Places.Framework.Model.Tag>> TagsListForAudio()
        {
            var allTags = new List<Places.Framework.Model.Tag>();

            var tagsParam = new Places.Framework.Model.Tag();
            // The tag lookup is passed 9 as its second argument.
            var tagsDocumentsResult = Places.Framework.BusinessLogic.Music.TagExtension.GetTags(tagsParam, 9);
            await Task.WhenAll(tagsDocumentsResult);
            if (Places.Framework.Model.ResponseStatusType.Ok.Equals(tagsDocumentsResult.Result.Response.Status))
            {
                foreach (var g in tagsDocumentsResult.Result.Response.Tags.Tags)
                {
                    allTags.Add(g);
                }
            }

            return allTags;
        }

        public async Task<List<Places.Framework.Model.Tag>> TagListForBooks()
        {
            var allTags = new List<Places.Framework.Model.Tag>();

            var tagParam = new Places.Framework.Model.Tag();
            // Book tags use the Book TagExtension, not the Music one used for audio tags.
            var tagsDocumentsResult = Places.Framework.BusinessLogic.Book.TagExtension.Get(tagParam);
            await Task.WhenAll(tagsDocumentsResult);
            if (Places.Framework.Model.ResponseStatusType.Ok.Equals(tagsDocumentsResult.Result.Response.Status))
            {
                foreach (var g in tagsDocumentsResult.Result.Response.Tags.Tags)
                {
                    allTags.Add(g);
                }
            }

            return allTags;
        }

        public async Task<List<Subject>> SubjectListForBooks()
        {
            var allSubjects = new List<Subject>();

            // The lookup is passed 1 and 20 as its two extra arguments, so the result holds only
            // what that call returns for them.
            var subjectsDocumentsResult = await SubjectExtension.Get(new Subject(), 1, 20);
            // Null Subjects or a null inner list falls through to an empty result instead of
            // failing in AddRange.
            if (Places.Framework.Model.ResponseStatusType.Ok.Equals(subjectsDocumentsResult.Response.Status) && subjectsDocumentsResult.Response.Subjects != null && subjectsDocumentsResult.Response.Subjects.Subjects != null)
            {
                allSubjects.AddRange(subjectsDocumentsResult.Response.Subjects.Subjects);
            }

            return allSubjects;
        }

        public async Task SetCountry()
        {
            var deviceParam = new Device();
            var deviceDocumentsResult = await DeviceExtension.Get(deviceParam);
            // A missing device or an empty country leaves all settings and the provider cache
            // unchanged.
            if (deviceDocumentsResult.Response.Device != null && !string.IsNullOrEmpty(deviceDocumentsResult.Response.Device.Country))
            {
                Settings.Country = deviceDocumentsResult.Response.Device.Country;
                // A country is used as-is only if it is a key in SupportedCountriesToLocales.
                if (Constants.SupportedCountriesToLocales.ContainsKey(Settings.Country))
                {
                    // Locale and ClientLanguage both take the first locale listed for that
                    // country.
                    Settings.Locale = Constants.SupportedCountriesToLocales[Settings.Country].First();
                    Settings.ClientLanguage = Constants.SupportedCountriesToLocales[Settings.Country].First();
                }
                else
                {
                    // Unsupported countries are replaced by the international key and locale;
                    // ClientLanguage keeps its previous value on this path.
                    Settings.Country = Constants.CountryLocaleInternational.Key;
                    Settings.Locale = Constants.CountryLocaleInternational.Value;
                }

                // clear provider for new country
                providersForPlace = null;
            }
        }

        #endregion
    }
}
