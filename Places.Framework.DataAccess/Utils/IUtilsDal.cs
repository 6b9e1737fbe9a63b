/*
 * Declares utility calls: cultures for a place string, the available providers, and commercial
 * tracking.
 */
namespace Places.Framework.DataAccess.Utils
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Places.Framework.Model;

    public interface IUtilsDal
    {
        Task<ResponseDocument<CulturesResponse>> GetCultures(string place);
        Task<ResponseDocument<PlacesResponse>> GetAvailableProviders();
        /// <summary>
        /// Every filter is nullable, so a call may leave any of place, provider, transaction type
        /// or resource unset. transactionData carries extra key-value pairs.
        /// </summary>
        Task<ResponseDocument<Response>> CommercialTrack(Place? place, Provider? provider, TrackingTransactionType? transactionType, TrackingResourceType? resource, Dictionary<string, string> transactionData);
    }
}
