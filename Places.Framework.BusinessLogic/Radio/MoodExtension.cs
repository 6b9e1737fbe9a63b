/*
 * Extension methods on Mood that each create a new JSON data-access object, await one call on it
 * and return its ResponseDocument. The two track methods also write this mood's Name into each
 * returned track's StationName, but only when the status is Ok and both levels of the track list
 * are non-null.
 */
using Places.Framework.DataAccess.Radio;
using Places.Framework.Model;
using Places.Framework.Model.Radio;
using System;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Radio
{
	public static class MoodExtension
	{
		public static async Task<ResponseDocument<MoodsResponse>> Get(this Mood mood)
		{
			var dal = new MoodJsonDal();
			return await dal.Get();
		}

		public static async Task<ResponseDocument<MoodsResponse>> Get(this Mood mood, string genre)
		{
			var dal = new MoodJsonDal();
			return await dal.Get(genre);
		}

		public static async Task<ResponseDocument<GenresResponse>> GetGenres(this Mood mood)
		{
			var dal = new GenreJsonDal();
			// Genres are looked up by the mood's Name, whereas GetTracks below queries by its Id.
			return await dal.Get(mood.Name);
		}

		public static async Task<ResponseDocument<TracksResponse>> GetTracks(this Mood mood)
		{
			var dal = new MoodJsonDal();
			ResponseDocument<TracksResponse> result = await dal.GetTracks(mood.Id);

			// Otherwise the result is returned untouched, so a failed or empty response reaches
			// the caller with no StationName edits.
			if (result.Response.Status == ResponseStatusType.Ok && result.Response.Tracks != null && result.Response.Tracks.Tracks != null)
			{
				foreach (var track in result.Response.Tracks.Tracks)
				{
					track.StationName = mood.Name;
				}
			}
			return result;
		}

		public static async Task<ResponseDocument<TracksResponse>> GetAllMoodsTracks(this Mood mood, string genre)
		{
			var dal = new MoodJsonDal();
			// Tracks here are fetched by genre across moods, yet every one is still labelled with
			// this mood's name.
			ResponseDocument<TracksResponse> result = await dal.GetAllMoodsTracks(genre);

			if (result.Response.Status == ResponseStatusType.Ok && result.Response.Tracks != null && result.Response.Tracks.Tracks != null)
			{
				foreach (var track in result.Response.Tracks.Tracks)
				{
					track.StationName = mood.Name;
				}
			}
			return result;
		}
	}
}
