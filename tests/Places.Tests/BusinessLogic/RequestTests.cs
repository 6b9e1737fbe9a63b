/*
 * Sends PlacesRequest calls straight to endpoints, to check how the request handles the device's
 * stored key and secret. The tests check that a missing key registers once, that a stale key
 * re-registers and retries, and that a service which refuses both gives its own answer within a
 * time limit. An unreachable host is expected to give the network error document. Each test
 * restores the host or setting it changes in a finally block, because the stored settings are
 * shared with every other test in the collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic;
using Places.Framework.DataAccess;
using Places.Framework.DataAccess.Endpoint.Book;
using Places.Framework.DataAccess.Endpoint.User;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Client;
using Places.Framework.Model.User;
using Places.Server;
using Windows.Storage;
using Xunit;
using static Places.Tests.BusinessLogic.Server;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B1: PlacesRequest registers the device, signs Public and Protected calls, re-registers on an
    /// invalid client, gives the service's answer when it refuses the registration too, and turns a failed call into
    /// its error document.</summary>
    [Collection("Places")]
    public class RequestTests
    {
        [Fact]
        public async Task Request_WithNoKeyStored_RegistersOnceAndSignsPublicAndProtectedCalls()
        {
            // Clearing the key and secret forces the first request to register the device; the
            // registration count taken here isolates this test's registrations.
            Settings.Key = null;
            Settings.Secret = null;
            int registered = PlacesServer.Registrations.Count;

            var books = await new PlacesRequest<BooksResponse>(new HighlightsEndpoint(1, 10)).GetResponse();
            var logout = await new PlacesRequest<UserResponse>(new UserLogoutEndpoint()).GetResponse();

            Assert.Equal("b1,b2", Ids(books.Response.Books.Books));
            Assert.Equal(ResponseStatusType.Ok, logout.Response.Status);
            // Two calls make only one registration, so the second call reuses the key the first
            // one stored.
            Assert.Equal(registered + 1, PlacesServer.Registrations.Count);
            // The key stored in the settings is the one sent to the service at registration.
            Assert.Equal(Settings.Key, PlacesServer.Registrations.Last()["clientKey"]);
        }

        [Fact]
        public async Task Request_WithAnUnknownKey_ReRegistersAndRetries_AlsoWithAContentLanguage()
        {
            // A key the service does not know is expected to trigger exactly one new registration
            // and a retry that succeeds.
            Settings.Key = "stale";
            Settings.Secret = "stale";
            Settings.ContentLanguage = "it";
            int registered = PlacesServer.Registrations.Count;
            try
            {
                var book = await new PlacesRequest<BooksResponse>(new DetailEndpoint("b2")).GetResponse();

                Assert.Equal("Roads of Rome", book.Response.Books.Books.Single().Name);
                Assert.Equal(registered + 1, PlacesServer.Registrations.Count);
                Assert.Equal(PlacesServer.Registrations.Last()["clientKey"], Settings.Key);
            }
            finally
            {
                // The content language is undone by removing its settings entry, so later reads
                // find no value, rather than by storing a different one.
                ApplicationData.Current.LocalSettings.Values.Remove("ContentLanguage");
            }
        }

        [Fact]
        public async Task Request_WhenTheServiceRefusesEveryKeyAndTheRegistration_GivesItsAnswerWithoutHanging()
        {
            // A service that rejects every key, and answers the registration with an error of its own.
            var listener = new TcpListener(IPAddress.Parse("127.0.0.2"), 80);
            listener.Start();
            int requests = 0;
            // Handles one connection at a time, for as long as the listener is started; the task
            // is not awaited.
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    using (TcpClient client = await listener.AcceptTcpClientAsync())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream))
                    using (var writer = new StreamWriter(stream))
                    {
                        // Only the request line is looked at. A registration call is refused with
                        // invalid parameters, and any other call with invalid client.
                        string code = (await reader.ReadLineAsync()).Contains("/client/registration") ? "places.command.invalid.parameters" : "places.command.invalid.client";
                        // Reads past the headers up to the blank line, so the request is consumed
                        // before the answer is written.
                        while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                        Interlocked.Increment(ref requests);
                        string refusal = "{\"response\":{\"status\":\"error\",\"errors\":{\"error\":[{\"code\":\"" + code + "\",\"errorMessage\":\"refused\"}]}}}";
                        // The Content-Length is the string's length, which matches its byte count
                        // because the body is ASCII. Connection: close makes the client use a new
                        // connection for each call.
                        await writer.WriteAsync("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + refusal.Length + "\r\nConnection: close\r\n\r\n" + refusal);
                    }
                }
            });
            string host = Settings.Host;
            Settings.Host = "127.0.0.2";
            Settings.Key = null;
            Settings.Secret = null;
            try
            {
                var request = new PlacesRequest<BooksResponse>(new HighlightsEndpoint(1, 10)).GetResponse();

                // Waits at most 30 seconds, so a request that keeps retrying fails the test
                // instead of hanging it.
                Assert.Same(request, await Task.WhenAny(request, Task.Delay(TimeSpan.FromSeconds(30))));
                // The answer given back is the service's invalid-client refusal, not the
                // registration's error.
                Assert.True(request.Result.Response.Errors.HasError("places.command.invalid.client"));
                // The whole exchange, calls and registration attempts together, is expected to
                // take exactly five requests.
                Assert.Equal(5, requests);
            }
            finally
            {
                // Restores the host and stops the listener, so later tests reach the shared
                // service again.
                Settings.Host = host;
                listener.Stop();
            }
        }

        [Fact]
        public async Task Request_ThatCannotReachTheService_GivesTheNetworkErrorDocument()
        {
            string host = Settings.Host;
            // Nothing listens on this address in this test, so the connection fails.
            Settings.Host = "127.0.0.2";
            try
            {
                var books = await new PlacesRequest<BooksResponse>(new HighlightsEndpoint(1, 10)).GetResponse();

                Assert.Equal(ResponseStatusType.Error, books.Response.Status);
                // The failure comes back as an error response carrying the network access code,
                // and no exception reaches the caller.
                Assert.True(books.Response.Errors.HasError(Constants.NetAccessErrorCode));
            }
            finally
            {
                Settings.Host = host;
            }
        }
    }
}
