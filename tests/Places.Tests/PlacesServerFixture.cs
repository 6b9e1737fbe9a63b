// Fixture of the xunit collection "Places": every test that talks to the stub server carries
// [Collection("Places")], so those tests run one at a time against one server.
//  - Starts stubs/PlacesServer in-process once (Places web service on localhost:80/443, notification
//    service on localhost:9090) and stops it after the collection.
//  - Points the code at it: Settings.Host = "localhost", Settings.NotificationUrl = "http://localhost:9090/".
//  - Clears the stored client key and secret, so the first keyed request registers the device.
//  - What the services received: Places.Server.PlacesServer.Subscriptions, .TrackingMessages,
//    .Registrations (each entry a dictionary of the members or query parameters sent).
//  - Users of the data file (stubs/PlacesServer/places-data.json): PlacesServerFixture.User /
//    .Password ("anna", whose locker and playlists hold items), and "marco" / "tapas-2" (empty locker).
using System;
using Places.Framework.Model.Client;
using Places.Server;
using Xunit;

namespace Places.Tests
{
    public sealed class PlacesServerFixture : IDisposable
    {
        public const string User = "anna";
        public const string Password = "tapas-1";

        public PlacesServerFixture()
        {
            PlacesServer.Start();
            Settings.Host = "localhost";
            Settings.NotificationUrl = "http://localhost:9090/";
            Settings.Key = null;
            Settings.Secret = null;
        }

        public void Dispose()
        {
            PlacesServer.Stop();
        }
    }

    [CollectionDefinition("Places")]
    public class PlacesCollection : ICollectionFixture<PlacesServerFixture>
    {
    }
}
