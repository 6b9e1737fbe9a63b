using Places.Framework.DataAccess.Endpoint.Utils;
using Places.Framework.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Places.Framework.DataAccess.Utils
{
	/// <summary>
    /// Implementation that handles the flow of retrieving the available utils
    /// </summary>
	public sealed class UtilsJsonDal : IUtilsDal
	{
        /// <summary>
        /// Method to retrieve the supported cultures
        /// </summary>
        /// <param name="place">Place for which the supported cultures are requested</param>
        /// <returns>The cultures as a Task</returns>
		public async Task<ResponseDocument<CulturesResponse>> GetCultures(string place)
		{
            // Each call builds a new request object, so no state is shared between calls and
            // concurrent lookups for different places do not interfere.
            var request = new PlacesRequest<CulturesResponse>(new CulturesEndpoint(place));
			return await request.GetResponse();
		}

        /// <summary>
        /// Method to retrieve available providers
        /// </summary>
        /// <returns>Available providers list as a Task</returns>
		public async Task<ResponseDocument<PlacesResponse>> GetAvailableProviders()
		{
            // This takes no place argument; the result covers every place, and callers pick the
            // entry for their own place from the response.
            var request = new PlacesRequest<PlacesResponse>(new ProvidersPerPlaceEndpoint());
			return await request.GetResponse();
		}

        /// <summary>
        /// Method to track commercial transactions
        /// </summary>
        /// <param name="place">Requested place</param>
        /// <param name="provider">Service provider</param>
        /// <param name="transactionType">Requested transaction type</param>
        /// <param name="resource">Type of resource</param>
        /// <param name="transactionData">Data about the transaction</param>
        /// <returns>Transaction data as a Task</returns>
		public async Task<ResponseDocument<Response>> CommercialTrack( Place? place, Provider? provider, TrackingTransactionType? transactionType, TrackingResourceType? resource, Dictionary<string, string> transactionData )
		{
            // The nullable place, provider, transaction type and resource are passed on unchecked,
            // so any null handling is left to the endpoint that builds the tracking request.
            var request = new PlacesRequest<Response>(new CommercialTrackingEndpoint(place, provider, transactionType,
				resource, transactionData));
			// The raw response is returned as it is, so a caller that reports a purchase must
			// inspect it itself to learn whether tracking succeeded.
			return await request.GetResponse();
		}
	}
}
