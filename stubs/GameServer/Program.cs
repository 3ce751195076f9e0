// Stand-in for the game's server: an HTTP server on loopback that answers the .php paths the
// scripts post to from one in-memory world. Settings (command line --Name value, or environment):
// urls (default http://127.0.0.1:5080), Version (the current client version, default 1.0),
// Maintenance (0 or 1), MaintenanceEta, MaintenanceMessage.
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            IConfiguration settings = new ConfigurationBuilder().AddEnvironmentVariables().AddCommandLine(args).Build();
            World world = new World
            {
                Version = settings["Version"] ?? "1.0",
                Maintenance = settings["Maintenance"] == "1",
                MaintenanceEta = settings["MaintenanceEta"] ?? string.Empty,
                MaintenanceMessage = settings["MaintenanceMessage"] ?? string.Empty,
            };
            WebApplication app = Start(world, settings["urls"] ?? "http://127.0.0.1:5080");
            System.Console.WriteLine("Game server stand-in listening on " + app.Urls.First());
            app.WaitForShutdown();
        }

        /// <summary>Starts the server for the world on the url (port 0 picks a free one).</summary>
        public static WebApplication Start(World world, string url)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            WebApplication app = builder.Build();
            app.MapPost("/{page}", async (HttpContext context, string page) =>
            {
                IFormCollection form = await context.Request.ReadFormAsync();
                string reply = world.Answer(page, form.ToDictionary(f => f.Key, f => f.Value.ToString()));
                if (reply == null) return Results.NotFound();
                return Results.Text(reply);
            });
            app.Start();
            return app;
        }
    }
}
