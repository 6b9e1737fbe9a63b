/*
 * Builds the public video search request, sending the query, the sort field and the sort direction
 * as their string values, paging as text, and an optional offer type filter.
 */
using System;
using Ixrinor.Foundation.Core.Enumeration;
using Places.Framework.Model;
using Places.Framework.Model.Video;

namespace Places.Framework.DataAccess.Endpoint.Video.Acetrax
{
    public sealed class SearchEndpoint : PlacesEndpoint
    {
        public SearchEndpoint(string query, OfferType? offerType, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
            : base(SecurityType.Public, "/places/video/acetrax/search")
        {
            Parameters.Add("q", query);
            // orderField is sent under the key orderBy, and the enum's string value, not its
            // member name, is what goes out.
            Parameters.Add("orderBy", orderField.GetStringValue());
            Parameters.Add("orderDirection", orderDirection.GetStringValue());
            Parameters.Add("page", page.ToString());
            Parameters.Add("pageSize", pageSize.ToString());

            // offerType is sent only when given: "1" for Rent, "2" for any other offer type.
            if (offerType != null)
            {
                Parameters.Add("offerType", offerType.Equals(OfferType.Rent) ? "1" : "2");
            }
        }
    }
}
