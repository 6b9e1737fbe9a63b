/*
 * Release image sizes, each tagged with its numeric size as a StringValue string.
 */
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Each member name matches its StringValue text, e.g. ImageSize_175 carries "175"; members run
    /// in ascending size, and their positional enum values follow that order.
    /// </summary>
    internal enum ReleaseImageSize
    {
        [StringValue("33")]
        ImageSize_33,
        [StringValue("50")]
        ImageSize_50,
        [StringValue("52")]
        ImageSize_52,
        [StringValue("75")]
        ImageSize_75,
        [StringValue("100")]
        ImageSize_100,
        [StringValue("175")]
        ImageSize_175,
        [StringValue("180")]
        ImageSize_180,
        [StringValue("182")]
        ImageSize_182,
        [StringValue("200")]
        ImageSize_200,
        [StringValue("350")]
        ImageSize_350
    }
}
