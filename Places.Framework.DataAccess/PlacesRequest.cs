/*
 * Fetches a typed response document from a Places endpoint, signing the URL with stored client
 * credentials and recovering when the server rejects them. GetResponse builds the URL with
 * GetSignedEndpointUri, invokes RequestHelper and checks the reply with HasCredentialsErrors. On
 * an invalid-client error it takes SharedAsyncLocks.CredentialsAcquireLock and retries with the
 * stored credentials. If that also fails, it clears them, registers a new device client and tries
 * a third time. Key and secret live in Settings, are shared by every request and are only fetched
 * under that lock. A WebException from any attempt becomes a synthetic error document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Places.Framework.DataAccess.Client;
using Places.Framework.DataAccess.Endpoint;
using Places.Framework.DataAccess.Endpoint.Client;
using Places.Framework.DataAccess.Helpers;
using Places.Framework.Model;
using Places.Framework.Model.Client;

using Ixrinor.Foundation.Core.Task;
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.DataAccess
{
    public class PlacesRequest<T>
    {
        const string ERRORS = "errors";
        const string INVALID_CLIENT_ERROR_CODE = "places.command.invalid.client";  
        const string MODEL = "tapas";

        /// <summary>
        /// Set to Json by the one-argument constructor and appended to every URL as
        /// response-format.
        /// </summary>
        ResponseFormat responseFormat;

        public PlacesRequest(PlacesEndpoint endpoint)
        {
            this.endpoint = endpoint;
            this.responseFormat = ResponseFormat.Json;
        }

        public PlacesRequest(PlacesEndpoint endpoint, ResponseFormat responseFormat)
        {
            this.endpoint = endpoint;
            this.responseFormat = responseFormat;
        }

        PlacesEndpoint endpoint;

        public PlacesEndpoint Endpoint
        {
            get { return endpoint; }
            set { endpoint = value; }
        }

        /// <summary>
        /// Appends the response format and, unless the endpoint has no security, the client key,
        /// plus the secret for protected endpoints. For example, "…/x" becomes
        /// "…/x?response-format=…&amp;clientKey=…". A caller that holds the credentials lock signs
        /// with the stored credentials as they are.
        /// </summary>
        async Task<string> GetSignedEndpointUri(bool credentialsLockHeld = false)
        {
            Uri uri = endpoint.ToUri(
                Settings.Host, Settings.ContentLanguage);
            string url = uri.ToString();
            int index = url.IndexOf('?');
            // Joins with '&' when the endpoint URI already has a query, so "…/x?a=1" gets
            // "&response-format=…".
            string suffix = index.Equals(-1) ? "?" : "&";
            url += suffix + "response-format=" + responseFormat.GetStringValue();
            if (SecurityType.None.Equals(endpoint.SecurityType))
                return url;
            // Credentials are fetched only when one of them is missing. With the lock already
            // held, the stored values are used as they are, even if empty.
            if (!credentialsLockHeld && (string.IsNullOrEmpty(Settings.Key) ||
                string.IsNullOrEmpty(Settings.Secret)))
            {
                // The lock stops concurrent requests from each registering a client.
                using (await SharedAsyncLocks.CredentialsAcquireLock.LockAsync())
                    await RetrieveCredentials();
            }
            url += "&clientKey=" + Settings.Key;
            if (SecurityType.Protected.Equals(endpoint.SecurityType))
                url += "&clientSecret=" + Settings.Secret;
            return url;
        }

        async Task RetrieveCredentials()
        {
            // Checked again under the lock because another request may have stored credentials
            // while this one waited.
            if (!string.IsNullOrEmpty(Settings.Key) && 
                !string.IsNullOrEmpty(Settings.Secret))
                return;
            IClientDal dal = new ClientJsonDal();
            ResponseDocument<Model.Client.ClientResponse> doc =
                await dal.Register(ClientType.Device, 
                    "tapas_" + Settings.DeviceModel, 
                    Guid.NewGuid().ToString(), Platform.Tapas);
            // On a non-Ok status or a missing client, Settings stay unchanged, so the next URL is
            // signed with whatever is stored.
            if (!ResponseStatusType.Ok.Equals(doc.Response.Status) || 
                doc.Response.Client == null)
                return;
            Settings.Key = doc.Response.Client.Key;
            Settings.Secret = doc.Response.Client.Secret;
        }

        public async Task<ResponseDocument<T>> GetResponse()
        {
            ResponseDocument<T> responseDocument;
            try
            {
                 string url = await GetSignedEndpointUri();
                 responseDocument = 
                     await RequestHelper<T>.Invoke(url);
             
                 // The first attempt was rejected as an invalid client.
                 if (HasCredentialsErrors(responseDocument))
                 {
                     using (await SharedAsyncLocks.CredentialsAcquireLock.LockAsync())
                     {
                         // Retries with the current stored values first, since another request
                         // holding the lock may already have replaced them.
                         url = await GetSignedEndpointUri(true);
                         responseDocument =
                             await RequestHelper<T>.Invoke(url);
                     
                         if (HasCredentialsErrors(responseDocument))
                         {
                             // Clearing both values makes RetrieveCredentials skip its early
                             // return and register anew.
                             Settings.Key = null;
                             Settings.Secret = null;
                            
                             await RetrieveCredentials();
                             
                             // The third attempt's result is returned as it is, even if it is
                             // still an error.
                             url = await GetSignedEndpointUri(true);
                    
                             responseDocument =
                                 await RequestHelper<T>.Invoke(url);
                         }
                     }
                 }
            }
            catch (WebException)
            {
                // Only network failures are mapped here. Other exceptions reach the caller.
                responseDocument = GetNewErrorResponseDocument();
            }
            return responseDocument; 
        }

        bool HasCredentialsErrors(ResponseDocument<T> responseDocument)
        {
            // T can be any type, so a missing response, or one that is not a Response, counts as
            // no credentials error.
            if (responseDocument.Response == null)
                return false;

            Response response = responseDocument.Response as Response;

            if (response == null)
                return false;

            if (!ResponseStatusType.Error.Equals(response.Status))
                return false;

            ErrorsList errors = response.Errors;

            if (errors == null || errors.Errors == null)
                return false;

            // True when at least one error carries the invalid-client code.
            return errors.Errors.Count(
                error => error.Code.Equals(INVALID_CLIENT_ERROR_CODE)) > 0;
        }

        ResponseDocument<T> GetNewErrorResponseDocument()
        {
            Type type = typeof(ResponseDocument<>);
            // Builds the document by reflection. CreateInstance<T> needs T to have a public
            // parameterless constructor.
            Type genericType = type.MakeGenericType(typeof(T)); 
            ResponseDocument<T> responseDocument = 
                Activator.CreateInstance(genericType) as
                ResponseDocument<T>;
            responseDocument.Response = Activator.CreateInstance<T>();
            Response response = responseDocument.Response as Response;
            // When T is not a Response, the document holds a default T with no error details.
            if (response != null)
            {
                response.Status = ResponseStatusType.Error;
                response.Errors = new ErrorsList();
                response.Errors.Errors = new List<Model.Error>();
                response.Errors.Errors.Add(new Error()
                {
                    Code = "tvs.net.error", Message = "tvs.net.error"
                });
            }
            return responseDocument;
        }
    }
}
