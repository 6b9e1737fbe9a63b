/*
 * Loads a radio item's track list by dispatching on its runtime type to that type's GetTracks
 * extension. Only an Ok response with non-null tracks overwrites the item's Tracks.
 */
using Places.Framework.Model.Radio;
using System;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Radio
{
	public static class PlayableRadioItemExtension
	{
		public static async Task FillTracks(this PlayableRadioItem playableRadioItem)
		{
			Model.ResponseDocument<TracksResponse> result = null;

			if (playableRadioItem is Artist)
			{
				result = await (playableRadioItem as Artist).GetTracks();
			}
			else if (playableRadioItem is Station)
			{
				result = await (playableRadioItem as Station).GetTracks();
			}
			else if (playableRadioItem is Genre)
			{
				result = await (playableRadioItem as Genre).GetTracks();
			}
			else if (playableRadioItem is Subgenre)
			{
				result = await (playableRadioItem as Subgenre).GetTracks();
			}
			else if (playableRadioItem is Mood)
			{
				result = await (playableRadioItem as Mood).GetTracks();
			}


			// An unmatched type leaves result null, and a failed or empty response also fails this
			// check, so existing Tracks stay as they were.
			if (result != null && result.Response.Status == Model.ResponseStatusType.Ok && result.Response.Tracks != null && result.Response.Tracks.Tracks != null)
			{
				playableRadioItem.Tracks = result.Response.Tracks.Tracks;
			}
		}
	}
}
