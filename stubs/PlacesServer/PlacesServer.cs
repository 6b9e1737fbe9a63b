// Replacement of the Places web service (http://localhost:80 and https://localhost:443, paths
// /tp-api/1.0/..., see PlacesService.cs) and of the notification service
// (http://localhost:9090/NotificationService.svc/PostSubscription), which can't be had here.
// Alone: `dotnet run --project stubs/PlacesServer` (as root, after stubs/make-cert.sh). In-process
// (tests): PlacesServer.Start() / Stop(), and what the services received through the lists below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Places.Server
{
    public static class PlacesServer
    {
        public const int HttpPort = 80;
        public const int HttpsPort = 443;
        public const int NotificationPort = 9090;

        static readonly object gate = new object();
        static readonly List<Dictionary<string, string>> subscriptions = new List<Dictionary<string, string>>();
        static WebApplication app;
        static PlacesService service;

        public static void Main(string[] args)
        {
            Start();
            Console.WriteLine("Places web service on http://localhost:{0} and https://localhost:{1}, notification service on http://localhost:{2}. Ctrl+C stops.",
                HttpPort, HttpsPort, NotificationPort);
            app.WaitForShutdown();
        }

        /// <summary>Starts both services over places-data.json, with nothing registered; does nothing when they run.</summary>
        public static void Start()
        {
            lock (gate)
            {
                if (app != null)
                    return;
                service = new PlacesService(File.ReadAllText(Find("places-data.json")));
                string certificate = Find("localhost.pfx");
                WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
                builder.Logging.ClearProviders();
                builder.WebHost.ConfigureKestrel(kestrel =>
                {
                    kestrel.ListenLocalhost(HttpPort);
                    kestrel.ListenLocalhost(HttpsPort, listen => listen.UseHttps(certificate, string.Empty));
                    kestrel.ListenLocalhost(NotificationPort);
                });
                app = builder.Build();
                app.Run(context => context.Connection.LocalPort == NotificationPort ? Notify(context) : service.Handle(context));
                app.Start();
                subscriptions.Clear();
            }
        }

        public static void Stop()
        {
            lock (gate)
            {
                if (app == null)
                    return;
                app.StopAsync().Wait();
                ((IDisposable)app).Dispose();
                app = null;
            }
        }

        /// <summary>Each subscription the notification service received, as its JSON members (Url, Country, ApplicationSid, ...).</summary>
        public static IReadOnlyList<IReadOnlyDictionary<string, string>> Subscriptions
        {
            get { lock (subscriptions) return subscriptions.ToList(); }
        }

        /// <summary>Each tracking message (/client/tapas/message) as its query parameters.</summary>
        public static IReadOnlyList<IReadOnlyDictionary<string, string>> TrackingMessages
        {
            get { lock (gate) return service.TrackingMessages.ToList(); }
        }

        /// <summary>Each device registration as its query parameters plus the clientKey issued.</summary>
        public static IReadOnlyList<IReadOnlyDictionary<string, string>> Registrations
        {
            get { lock (gate) return service.Registrations.ToList(); }
        }

        /// <summary>The notification service: POST /NotificationService.svc/PostSubscription stores the JSON Subscription.</summary>
        static async Task Notify(HttpContext context)
        {
            if (context.Request.Method != HttpMethods.Post || context.Request.Path != "/NotificationService.svc/PostSubscription")
            {
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            JsonObject subscription = await JsonNode.ParseAsync(context.Request.Body) as JsonObject;
            if (subscription == null)
            {
                context.Response.StatusCode = StatusCodes.Status400BadRequest;
                return;
            }
            lock (subscriptions)
                subscriptions.Add(subscription.ToDictionary(member => member.Key, member => member.Value?.ToString()));
        }

        /// <summary>A file of this folder, copied beside the assembly by the build or read from the sources.</summary>
        static string Find(string name)
        {
            string path = new[] { AppContext.BaseDirectory, Path.GetDirectoryName(SourceFile()) }
                .Select(folder => Path.Combine(folder, name)).FirstOrDefault(File.Exists);
            if (path == null)
                throw new FileNotFoundException("Missing " + name + " of stubs/PlacesServer (the certificate is made by stubs/make-cert.sh)", name);
            return path;
        }

        static string SourceFile([CallerFilePath] string path = null)
        {
            return path;
        }
    }
}
