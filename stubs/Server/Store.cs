// Stand-in for the app's server: a local test/run double, not the real server. In-memory data and media.
using System.IO.Compression;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ZalviVex.Server;

public sealed class Follow { public string FollowerId { get; set; } = ""; public string FollowingId { get; set; } = ""; }
public sealed class GroupMember { public string GroupId { get; set; } = ""; public string UserId { get; set; } = ""; }
public sealed class PageLike { public string PageId { get; set; } = ""; public string UserId { get; set; } = ""; }
public sealed class StoryVideo { public string Filename { get; set; } = ""; public string Type { get; set; } = ""; }

public sealed class Story
{
    public string Id { get; set; } = "";
    public string UserId { get; set; } = "";
    public string Title { get; set; } = "";
    public string Description { get; set; } = "";
    public string Thumbnail { get; set; } = "";
    public List<string> Images { get; set; } = new();
    public List<StoryVideo> Videos { get; set; } = new();
}

public sealed class Event
{
    public string Id { get; set; } = "";
    public string PosterId { get; set; } = "";
    public string Name { get; set; } = "";
    public string Location { get; set; } = "";
    public string Description { get; set; } = "";
    public string StartDate { get; set; } = "";
    public string StartTime { get; set; } = "";
    public string EndDate { get; set; } = "";
    public string EndTime { get; set; } = "";
    public string Cover { get; set; } = "";
    public List<string> Going { get; set; } = new();
    public List<string> Interested { get; set; } = new();
}

public sealed class Report
{
    public string ReportUser { get; set; } = "";
    public string ReportType { get; set; } = "";
    public string OtherText { get; set; } = "";
    public string Time { get; set; } = "";
}

/// <summary>A kept upload; the bytes are served at /{Path} but left out of /debug/state.</summary>
public sealed class Upload
{
    public string Path { get; set; } = "";
    public string Field { get; set; } = "";
    public string FileName { get; set; } = "";
    public string ContentType { get; set; } = "";
    public int Size { get; set; }
    [JsonIgnore] public byte[] Data { get; set; } = Array.Empty<byte>();
}

/// <summary>All data. Users, groups, pages and movies are flat string maps keyed like the API's JSON keys.</summary>
public sealed class Store
{
    public List<Dictionary<string, string>> Users { get; set; } = new();
    public List<Follow> Follows { get; set; } = new();
    public List<Dictionary<string, string>> Groups { get; set; } = new();
    public List<GroupMember> GroupMembers { get; set; } = new();
    public List<Dictionary<string, string>> Pages { get; set; } = new();
    public List<PageLike> PageLikes { get; set; } = new();
    public List<Story> Stories { get; set; } = new();
    public List<Dictionary<string, string>> Movies { get; set; } = new();
    public List<Event> Events { get; set; } = new();
    public List<Report> Reports { get; set; } = new();
    public List<Upload> Uploads { get; set; } = new();

    public static readonly JsonSerializerOptions Json = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
        PropertyNameCaseInsensitive = true,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    public static Store Load(string path) =>
        JsonSerializer.Deserialize<Store>(File.ReadAllText(path), Json) ?? new Store();

    public Dictionary<string, string>? User(string id) => Users.FirstOrDefault(u => u.V("id") == id && id != "");
    public Dictionary<string, string>? Group(string id) => Groups.FirstOrDefault(g => g.V("id") == id && id != "");
    public Dictionary<string, string>? Page(string id) => Pages.FirstOrDefault(p => p.V("page_id") == id && id != "");

    static int Max(IEnumerable<string> ids) => ids.Select(i => int.TryParse(i, out var n) ? n : 0).DefaultIfEmpty(0).Max();

    /// <summary>Groups and pages share one id sequence so the client's id-keyed community list never mixes them up.</summary>
    public string NextCommunityId() =>
        (Math.Max(Max(Groups.Select(g => g.V("id"))), Max(Pages.Select(p => p.V("page_id")))) + 1).ToString();
    public string NextStoryId() => (Max(Stories.Select(s => s.Id)) + 1).ToString();
    public string NextEventId() => (Max(Events.Select(e => e.Id)) + 1).ToString();

    /// <summary>Keeps an uploaded file and returns its media path, e.g. "media/up3.jpg".</summary>
    public string Keep(FilePart f)
    {
        var ext = System.IO.Path.GetExtension(f.FileName);
        if (ext.Length > 10 || !ext.Skip(1).All(char.IsLetterOrDigit)) ext = "";
        var path = $"media/up{Uploads.Count + 1}{ext.ToLowerInvariant()}";
        Uploads.Add(new Upload { Path = path, Field = f.Name, FileName = f.FileName, ContentType = f.ContentType, Size = f.Data.Length, Data = f.Data });
        return path;
    }

    public Upload? Media(string path) => Uploads.FirstOrDefault(u => u.Path == path);

    /// <summary>A valid 1x1 PNG (one grey pixel), built in code.</summary>
    public static readonly byte[] TinyPng = BuildPng();

    static byte[] BuildPng()
    {
        var ms = new MemoryStream();
        ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
        // width 1, height 1, bit depth 8, colour type 2 (RGB), compression/filter/interlace 0
        Chunk(ms, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 2, 0, 0, 0 });
        var raw = new MemoryStream();
        using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true)) z.Write(new byte[] { 0, 0x99, 0x99, 0x99 });
        Chunk(ms, "IDAT", raw.ToArray());
        Chunk(ms, "IEND", Array.Empty<byte>());
        return ms.ToArray();
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        WriteBE(s, (uint)data.Length);
        s.Write(body);
        WriteBE(s, Crc32(body));
    }

    static void WriteBE(Stream s, uint v) => s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });

    static uint Crc32(byte[] data)
    {
        uint c = 0xFFFFFFFF;
        foreach (var b in data)
        {
            c ^= b;
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
        }
        return c ^ 0xFFFFFFFF;
    }
}

public static class MapExt
{
    /// <summary>Value of a key, "" when absent or null.</summary>
    public static string V(this IDictionary<string, string> d, string k) => d.TryGetValue(k, out var v) && v != null ? v : "";
}
