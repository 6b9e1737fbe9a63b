/*
 * Artist image sizes, each tagged with its size as a StringValue string.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Music
{
    internal enum ArtistImageSize
    {
		[StringValue("150")]
		ImageSize_150,
		[StringValue("200")]
		ImageSize_200,
        [StringValue("300")]
        ImageSize_300
    }
}
