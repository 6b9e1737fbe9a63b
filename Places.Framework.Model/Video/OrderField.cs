using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Video
{
    /// <summary>
    /// Release date and title is currently supported
    /// </summary>
	public enum OrderField
	{
		/// <summary>
		/// StringValue gives the video sort field name sent to the server.
		/// </summary>
		[StringValue("title")]
		Title,
		[StringValue("releaseYear")]
		ReleaseYear
	}
}
