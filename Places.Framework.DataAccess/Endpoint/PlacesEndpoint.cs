using System;
using System.Collections.Generic;

namespace Places.Framework.DataAccess.Endpoint
{
    /// <summary>
    /// Wrapper class for places endpoint.
    /// </summary>
    public abstract class PlacesEndpoint
    {
        /// <summary>
        /// Context of the places web service.
        /// </summary>
        private string context = "tp-api";

        /// <summary>
        /// Version of the places web service. 
        /// </summary>
        private string version = "1.0";

        /// <summary>
        /// Gets or sets the relative URL of the APIs (ex.: /weather/get) 
        /// </summary>
        protected string Path { get; set; }

        /// <summary>
        /// Dictionary of params and value
        /// </summary>
        protected Dictionary<string, string> Parameters { get; set; }

        /// <summary>
        /// Gets the security type of the endpoint
        /// </summary>
        public SecurityType SecurityType { get; set; }

        /// <summary>
        /// Parameters starts empty here, so subclasses can add to it from their own constructors,
        /// which run after this one.
        /// </summary>
        protected PlacesEndpoint(SecurityType securityType, string path)
        {
            this.Path = path;
            this.SecurityType = securityType;
            this.Parameters = new Dictionary<string, string>();
        }

        /// <summary>
        /// Converts an endpoint instance to a URI to be used to call a place api
        /// </summary>
        /// <param name="host">Host of the API</param>
        /// <param name="language">The language</param>
        /// <returns>URI to be used to call a place api</returns>
        public Uri ToUri(string host, string language)
        {
            // Initialize URI builder to create URI
            UriBuilder uriBuilder = new UriBuilder();

            // Host passed as parameter
            uriBuilder.Host = host;

            // Apply appropriate scheme. Use HTTPS for protected methods. Http for public methods
            uriBuilder.Scheme = SecurityType.Equals(SecurityType.Protected) ? "https" : "http";

            // Construct path
            uriBuilder.Path = string.Format("/{0}/{1}{2}", context, version, this.Path);

            // Append updated query string. If language is supplied update the query string 
            string query = string.Empty;

            // Setting "userlanguage" mutates Parameters; the indexer replaces an earlier value, so
            // ToUri can be called again on the same instance when a request is re-signed.
            if (!string.IsNullOrEmpty(language))
            {
                this.Parameters["userlanguage"] = language;
            }

            // Only values are escaped, not keys, so keys must stay URI-safe. Key order follows the
            // dictionary and is not guaranteed. For example, page=1 and pageSize=20 give
            // "page=1&pageSize=20".
            foreach (var key in this.Parameters.Keys)
            {
                // The "&" goes before every pair except the first. A null value makes
                // Uri.EscapeDataString throw.
                query += (string.Empty.Equals(query) ? string.Empty : "&") + key + "=" + Uri.EscapeDataString(this.Parameters[key]);
            }

            // Replace query string with newly constructed one
            uriBuilder.Query = query;

            // return the created uri
            return uriBuilder.Uri;
        }
    }
}
