/*
 * Builds the public streaming address request for a free or advertised video from its id,
 * streaming type, language, price and currency.
 */
using System.Globalization;
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.DataAccess.Endpoint.Video.Viewster
{
    public sealed class FreeOrAdvertisedStreamingUrlEndpoint : PlacesEndpoint
    {
        public FreeOrAdvertisedStreamingUrlEndpoint(string videoId, StreamingUrlType streamingUrlType, string language, double price, string currency)
            : base(SecurityType.Public, "/places/video/viewster/freeoradvstreaming")
        {
            Parameters.Add("videoId", videoId);
            // Price uses two decimals and the invariant culture, so the separator is always a dot:
            // 3.5 becomes 3.50 whatever the current culture is.
            Parameters.Add("price", price.ToString("0.00", CultureInfo.InvariantCulture));
            Parameters.Add("language", language);
            Parameters.Add("currency", currency);
            Parameters.Add("type", streamingUrlType.GetStringValue());
        }
    }
}
