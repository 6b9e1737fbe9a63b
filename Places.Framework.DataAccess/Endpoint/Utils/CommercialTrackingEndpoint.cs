/*
 * Builds the public tracking message request from a fixed place value, the tracking place mapped
 * from the caller's place, an optional provider, transaction type and resource in lower case, and
 * any number of transaction data entries.
 */
using System;
using System.Collections.Generic;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Endpoint.Utils
{
    public sealed class CommercialTrackingEndpoint : PlacesEndpoint
    {
        public CommercialTrackingEndpoint(Place? place, Provider? provider, TrackingTransactionType? transactionType, TrackingResourceType? resource, Dictionary<string, string> transactionData)
            : base(SecurityType.Public, "/client/tapas/message")
        {
            Parameters.Add("place", "tapas");
            TrackingPlace? tapasPlace = null;
            if (place != null)
            {
                tapasPlace = TrackingData.TrackingPlaceFromPlace(place);
            }
            // Unlike the other optional keys, tapasPlace is always present, and it is an empty
            // string when no place was given or the mapping returned null.
            Parameters.Add("tapasPlace", tapasPlace != null ? tapasPlace.ToString().ToLower() : string.Empty);
               
            if (provider != null)
            {
                Parameters.Add("provider", provider.ToString().ToLower());
            }

            if (transactionType != null)
            {
                Parameters.Add("transactionType", transactionType.ToString().ToLower());
            }

            if (resource != null)
            {
                Parameters.Add("resource", resource.ToString().ToLower());
            }

            if (transactionData != null && transactionData.Count > 0)
            {
                foreach (string key in transactionData.Keys)
                {
                    // Each entry becomes its own key, with the dictionary key in brackets, so the
                    // entry ("id", "42") adds the parameter transactionData[id] with the value 42.
                    Parameters.Add("transactionData[" + key + "]", transactionData[key]);
                }
            }
        }
    }
}
