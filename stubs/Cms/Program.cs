// Stand-in for the station's TV CMS, which cannot be reached from here: serves the programme guide
// and takes push device registrations, on 127.0.0.1 only. The app keeps its own URLs; a proxy
// setting (http_proxy, or HttpClient.DefaultProxy in tests) sends them here.
using System.Globalization;

CmsStandIn.Build(args.Length > 0 ? int.Parse(args[0]) : 5080).Run();

public static class CmsStandIn
{
    /// <summary>The devices posted to deviceid/, in the order they came.</summary>
    public static readonly List<Dictionary<string, string?>> Devices = new();

    public static WebApplication Build(int port)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();
        app.MapGet("/app/api/guides.json", () => Guide(DateTime.Today));
        app.MapPost("/app/api/deviceid/", (Dictionary<string, string?> device) =>
        {
            if (!device.TryGetValue("deviceID", out var id) || string.IsNullOrEmpty(id))
                return Results.BadRequest("deviceID is missing");
            lock (Devices)
                Devices.Add(device);
            Console.WriteLine("CMS: device registered: " + string.Join(", ", device.Select(p => $"{p.Key}={p.Value}")));
            return Results.Ok();
        });
        return app;
    }

    /// <summary>The schedule file's programmes for yesterday, today and tomorrow, in time order.</summary>
    static IEnumerable<object> Guide(DateTime today)
    {
        var schedule = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "schedule.txt"))
            .Where(line => line.Length > 6)
            .Select(line => (Time: TimeSpan.ParseExact(line[..5], @"hh\:mm", CultureInfo.InvariantCulture), Name: line[6..]))
            .ToList();
        return from day in new[] { today.AddDays(-1), today, today.AddDays(1) }
               from programme in schedule
               select new { datetime = (day + programme.Time).ToString("s", CultureInfo.InvariantCulture), name = programme.Name };
    }
}
