/*
 * Artwork sizes; Unknown is first, so it is the default value.
 */
namespace Places.Framework.Model.Video
{
    internal enum ArtworkSize
	{
		Unknown,
        Small,
        Medium,
        Large
	}
}
