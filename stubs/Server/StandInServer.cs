// Stand-in for the app's server: a local test/run double, not the real server. Hosting, routing and request reading.
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.WebUtilities;

namespace ZalviVex.Server;

public sealed record FilePart(string Name, string FileName, string ContentType, byte[] Data);

/// <summary>One API request: form fields (urlencoded or multipart text parts), file parts, query, and the base URL it came to.</summary>
public sealed class Req
{
    public Dictionary<string, string> Form { get; } = new();
    public Dictionary<string, FilePart> Files { get; } = new();
    public IQueryCollection Query { get; init; } = QueryCollection.Empty;
    public string Base { get; init; } = "";
    public string F(string k) => Form.V(k);
    public string Q(string k) => Query[k].ToString();
}

public static class StandInServer
{
    /// <summary>Builds and starts the server on <paramref name="url"/> (port 0 allowed) with data from the seed file.</summary>
    public static WebApplication Start(string seedPath, string url)
    {
        var builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions());
        builder.WebHost.UseKestrelCore().UseUrls(url);
        builder.Services.AddRoutingCore();
        var app = builder.Build();
        var api = new Api(Store.Load(seedPath));

        app.MapMethods("/app_api.php", new[] { "GET", "POST" }, async ctx =>
        {
            var req = await Read(ctx);
            await WriteJson(ctx, api.Handle(ctx.Request.Query["type"].ToString(), req));
        });
        app.MapGet("/media/{file}", async ctx =>
        {
            var path = "media/" + ctx.Request.RouteValues["file"];
            var up = api.Media(path);
            ctx.Response.ContentType = up != null && up.ContentType != "" ? up.ContentType : up != null ? "application/octet-stream" : "image/png";
            var data = up?.Data ?? Store.TinyPng;
            ctx.Response.ContentLength = data.Length;
            await ctx.Response.Body.WriteAsync(data);
        });
        app.MapGet("/debug/state", ctx => WriteJson(ctx, api.Snapshot()));

        app.StartAsync().GetAwaiter().GetResult();
        return app;
    }

    /// <summary>The address actually bound, e.g. "http://127.0.0.1:41234" (no trailing slash).</summary>
    public static string BaseUrl(WebApplication app)
    {
        var addrs = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()?.Addresses;
        var a = addrs?.FirstOrDefault() ?? app.Urls.First();
        return a.TrimEnd('/');
    }

    /// <summary>
    /// Writes the whole answer with its length, so the client has it all once the headers arrive
    /// (chunked, its end would wait for this handler to finish on a busy thread pool).
    /// </summary>
    static async Task WriteJson(HttpContext ctx, object body)
    {
        var data = JsonSerializer.SerializeToUtf8Bytes(body, Store.Json);
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength = data.Length;
        await ctx.Response.Body.WriteAsync(data);
    }

    static async Task<Req> Read(HttpContext ctx)
    {
        var rq = ctx.Request;
        var r = new Req { Query = rq.Query, Base = $"{rq.Scheme}://{rq.Host}" };
        var ct = rq.ContentType ?? "";
        if (ct.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
        {
            var reader = new MultipartReader(Param(ct, "boundary") ?? "", rq.Body);
            MultipartSection? s;
            while ((s = await reader.ReadNextSectionAsync()) != null)
            {
                var cd = s.Headers != null && s.Headers.TryGetValue("Content-Disposition", out var v) ? v.ToString() : "";
                var name = Param(cd, "name");
                var file = Param(cd, "filename") ?? Param(cd, "filename*")?.Split("''").Last();
                using var ms = new MemoryStream();
                await s.Body.CopyToAsync(ms);
                if (file != null) r.Files[name ?? "image"] = new FilePart(name ?? "image", file, s.ContentType ?? "", ms.ToArray());
                else if (name != null) r.Form[name] = Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        else
        {
            using var sr = new StreamReader(rq.Body, Encoding.UTF8);
            foreach (var kv in QueryHelpers.ParseQuery(await sr.ReadToEndAsync())) r.Form[kv.Key] = kv.Value.ToString();
        }
        return r;
    }

    /// <summary>Lenient header parameter lookup: `key=value` or `key="value"` among `;`-separated parts.</summary>
    static string? Param(string header, string key)
    {
        foreach (var part in header.Split(';'))
        {
            var i = part.IndexOf('=');
            if (i < 0 || !part[..i].Trim().Equals(key, StringComparison.OrdinalIgnoreCase)) continue;
            var v = part[(i + 1)..].Trim();
            return v.Length >= 2 && v[0] == '"' && v[^1] == '"' ? v[1..^1] : v;
        }
        return null;
    }
}

public static class Program
{
    /// <summary>Runs the stand-in until killed. Options: --seed PATH (default seed.json beside the program), --urls URL.</summary>
    public static void Main(string[] args)
    {
        string seed = Path.Combine(AppContext.BaseDirectory, "seed.json"), urls = "http://127.0.0.1:5080";
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--seed") seed = args[++i];
            else if (args[i] == "--urls") urls = args[++i];
        }
        var app = StandInServer.Start(seed, urls);
        Console.WriteLine("stand-in server listening on " + StandInServer.BaseUrl(app));
        app.WaitForShutdown();
    }
}
