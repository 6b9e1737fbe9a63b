/*
 * Downloads the body at a URI as text, then deserializes it as JSON into a ResponseDocument<T>,
 * with T fixed by the generic class. Request failures are written to the debug output and rethrown
 * unchanged.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;
using Places.Framework.Model;

namespace Places.Framework.DataAccess.Helpers
{
    public static class RequestHelper<T>
    {
        public static async Task<ResponseDocument<T>> Invoke(string uri)
        {
            var request = WebRequest.Create(uri);

            WebResponse response = null;

            try
            {
                response = await request.GetResponseAsync();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                // A bare throw keeps the original stack trace, so callers see the network failure
                // itself.
                throw;
            }

            String responseString = null;

            ResponseDocument<T> result = null;

            using (StreamReader responseReader = new StreamReader(response.GetResponseStream()))
            {
                responseString = responseReader.ReadToEnd();
            }

            // The text is re-encoded as UTF-8 bytes because the serializer reads from a stream,
            // not a string.
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(responseString)))
            {
                var serializer = new DataContractJsonSerializer(typeof(ResponseDocument<T>));
                result = (ResponseDocument<T>)serializer.ReadObject(ms);
            }

            return result;
        }
    }
}
