// Stand-in for the app's server: a local test/run double, not the real server. The /app_api.php calls.
using System.Globalization;
using System.Text.Json;

namespace ZalviVex.Server;

public sealed class Api
{
    readonly Store S;
    public Api(Store store) => S = store;

    public static readonly string[] Categories =
    {
        "Other", "Cars and Vehicles", "Comedy", "Economics and Trade", "Education", "Entertainment",
        "Movies & Animation", "Gaming", "History and Facts", "Live Style", "Natural", "News and Politics",
        "People and Nations", "Places and Regions", "Science and Technology", "Sport", "Travel and Events",
    };

    static readonly string[] ProfileKeys = Keys(@"name user_id username email first_name last_name avatar cover address working
        about school gender birthday website facebook google twitter linkedin youtube vk instagram phone_number url
        following_number followers_number");
    static readonly string[] FollowerKeys = Keys(@"user_id username email first_name last_name avatar cover background_image
        background_image_status relationship_id address working working_link about school gender birthday country_id website
        facebook google twitter linkedin youtube vk instagram language email_code src ip_address follow_privacy friend_privacy
        post_privacy message_privacy confirm_followers show_activities_privacy birth_privacy visit_privacy verified lastseen
        showlastseen emailNotification e_liked e_wondered e_shared e_followed e_commented e_visited e_liked_page e_mentioned
        e_joined_group e_accepted e_profile_wall_post e_sentme_msg e_last_notif status active admin type registered start_up
        start_up_info startup_follow startup_image last_email_sent phone_number sms_code is_pro pro_time pro_type joined
        css_file timezone referrer balance paypal_email notifications_sound order_posts_by social_login device_id
        web_device_id wallet lat lng last_location_update share_my_location avatar_org cover_org cover_full id url name
        family_member");
    static readonly string[] GroupKeys = Keys(@"id user_id group_name group_title avatar cover about category privacy
        join_privacy active registered group_id url name category_id type username");
    static readonly string[] PageKeys = Keys(@"page_id user_id page_name page_title page_description avatar cover
        page_category website facebook google vk twitter linkedin company phone address call_action_type
        call_action_type_url background_image background_image_status instgram youtube verified active registered boosted
        about id type url name rating category is_page_onwer username");
    static readonly string[] MovieKeys = Keys("id name genre stars producer country release quality duration description cover source iframe video views url");
    static readonly string[] UserEditable = Keys("first_name last_name about address facebook google linkedin vk instagram twitter youtube");
    static readonly string[] ReportTypes = Keys("harassment suicide pretending inappropriate hate sales other");

    static string[] Keys(string s) => s.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);

    public static string CategoryLabel(string raw) =>
        int.TryParse(raw, out var n) && n >= 1 && n <= Categories.Length ? Categories[n - 1] : "";

    static object Ok() => new Dictionary<string, object> { ["api_status"] = "200" };
    static object Fail(string why) => new Dictionary<string, object>
        { ["api_status"] = "400", ["api_text"] = "error", ["errors"] = new Dictionary<string, string> { ["error_text"] = why } };
    static object Success(string nameKey, string name, string idKey, string id) => new Dictionary<string, object>
        { ["api_status"] = "200", ["api_text"] = "success", [nameKey] = name, [idKey] = id };

    public Upload? Media(string path) { lock (S) return S.Media(path); }
    public JsonElement Snapshot() { lock (S) return JsonSerializer.SerializeToElement(S, Store.Json); }

    public object Handle(string type, Req r)
    {
        lock (S)
        {
            if (type == "report") return Report(r);
            Func<Req, string, object>? h = type switch
            {
                "get_user_data" => GetUserData,
                "get_my_community" => GetMyCommunity,
                "get_stories" => GetStories,
                "delete_story" => DeleteStory,
                "create_story" => CreateStory,
                "get_movies" => GetMovies,
                "follow_user" => FollowUser,
                "create_group" => CreateGroup,
                "create_page" => CreatePage,
                "get_events" => GetEvents,
                "create_event" => CreateEvent,
                "u_group" => (q, b) => UpdateCommunity(q, true),
                "u_page" => (q, b) => UpdateCommunity(q, false),
                "u_user" => UpdateUser,
                "get_chat_contacts" => GetChatContacts,
                _ => null,
            };
            if (h == null) return new Dictionary<string, object> { ["api_status"] = "404", ["api_text"] = "unknown type" };
            var me = S.User(r.F("user_id"));
            if (me == null || me.V("session") == "" || me.V("session") != r.F("s"))
                return new Dictionary<string, object> { ["api_status"] = "400", ["errors"] = new Dictionary<string, string> { ["error_text"] = "bad session" } };
            return h(r, r.Base);
        }
    }

    // ---- shaping helpers -------------------------------------------------------------------------

    static string Abs(string b, string path, string fallback = "")
    {
        if (path == "") path = fallback;
        if (path == "" || path.StartsWith("http://") || path.StartsWith("https://")) return path;
        return b + "/" + path.TrimStart('/');
    }

    static string Name(Dictionary<string, string>? u)
    {
        if (u == null) return "";
        var n = (u.V("first_name") + " " + u.V("last_name")).Trim();
        return n == "" ? u.V("username") : n;
    }

    static string UserUrl(string b, Dictionary<string, string>? u) => b + "/u/" + u?.V("username");
    static string Avatar(string b, Dictionary<string, string>? u) => Abs(b, u?.V("avatar") ?? "", "media/d-avatar.jpg");

    /// <summary>Every key from the source map ("" when missing), then the overrides.</summary>
    static Dictionary<string, object> Row(string[] keys, Dictionary<string, string> src, Dictionary<string, object> over)
    {
        var d = new Dictionary<string, object>();
        foreach (var k in keys) d[k] = over.TryGetValue(k, out var o) ? o : src.V(k);
        return d;
    }

    Dictionary<string, object> FollowerRow(string b, Dictionary<string, string> u) => Row(FollowerKeys, u, new()
    {
        ["user_id"] = u.V("id"), ["id"] = u.V("id"), ["name"] = Name(u), ["url"] = UserUrl(b, u),
        ["avatar"] = Avatar(b, u), ["cover"] = Abs(b, u.V("cover"), "media/d-cover.jpg"),
    });

    Dictionary<string, object> GroupRow(string b, Dictionary<string, string> g) => Row(GroupKeys, g, new()
    {
        ["group_id"] = g.V("id"), ["name"] = g.V("group_name"), ["username"] = g.V("group_name"), ["type"] = "group",
        ["category"] = CategoryLabel(g.V("category")), ["category_id"] = g.V("category"),
        ["url"] = b + "/g/" + g.V("group_name"),
        ["avatar"] = Abs(b, g.V("avatar"), "media/d-group.jpg"), ["cover"] = Abs(b, g.V("cover"), "media/d-cover.jpg"),
    });

    Dictionary<string, object> PageRow(string b, Dictionary<string, string> p, string viewer) => Row(PageKeys, p, new()
    {
        ["id"] = p.V("page_id"), ["name"] = p.V("page_name"), ["username"] = p.V("page_name"), ["type"] = "page",
        ["about"] = p.V("page_description"), ["category"] = CategoryLabel(p.V("page_category")), ["rating"] = "0",
        ["is_page_onwer"] = p.V("user_id") == viewer ? "1" : "0", ["url"] = b + "/p/" + p.V("page_name"),
        ["avatar"] = Abs(b, p.V("avatar"), "media/d-page.jpg"), ["cover"] = Abs(b, p.V("cover"), "media/d-cover.jpg"),
    });

    IEnumerable<Dictionary<string, string>> GroupsOf(string uid) => S.Groups.Where(g =>
        g.V("user_id") == uid || S.GroupMembers.Any(m => m.UserId == uid && m.GroupId == g.V("id")));

    IEnumerable<Dictionary<string, string>> PagesOf(string uid, bool liked) => S.Pages.Where(p =>
        p.V("user_id") == uid || (liked && S.PageLikes.Any(l => l.UserId == uid && l.PageId == p.V("page_id"))));

    static Dictionary<string, string?>? ParseData(string json)
    {
        try
        {
            using var doc = JsonDocument.Parse(json);
            if (doc.RootElement.ValueKind != JsonValueKind.Object) return null;
            return doc.RootElement.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.ValueKind switch
            {
                JsonValueKind.Null => null,
                JsonValueKind.String => p.Value.GetString(),
                _ => p.Value.GetRawText(),
            });
        }
        catch (JsonException) { return null; }
    }

    // ---- calls ------------------------------------------------------------------------------------

    object GetUserData(Req r, string b)
    {
        var u = S.User(r.F("user_profile_id"));
        if (u == null) return Fail("unknown user");
        var id = u.V("id");
        var d = Row(ProfileKeys, u, new()
        {
            ["name"] = Name(u), ["user_id"] = id, ["url"] = UserUrl(b, u), ["avatar"] = Avatar(b, u),
            ["cover"] = Abs(b, u.V("cover"), "media/d-cover.jpg"),
            ["following_number"] = S.Follows.Count(f => f.FollowerId == id).ToString(),
            ["followers_number"] = S.Follows.Count(f => f.FollowingId == id).ToString(),
        });
        d["followers"] = S.Follows.Where(f => f.FollowingId == id).Select(f => S.User(f.FollowerId))
            .Where(x => x != null).Select(x => FollowerRow(b, x!)).ToList();
        d["groups"] = GroupsOf(id).Select(g => GroupRow(b, g)).ToList();
        d["liked_pages"] = PagesOf(id, true).Select(p => PageRow(b, p, r.F("user_id"))).ToList();
        return new Dictionary<string, object> { ["api_status"] = "200", ["user_data"] = d };
    }

    object GetMyCommunity(Req r, string b)
    {
        var uid = r.F("user_profile_id") != "" ? r.F("user_profile_id") : r.F("user_id");
        return new Dictionary<string, object>
        {
            ["api_status"] = "200",
            ["mypage"] = PagesOf(uid, false).Select(p => PageRow(b, p, r.F("user_id"))).ToList(),
            ["mygroups"] = GroupsOf(uid).Select(g => GroupRow(b, g)).ToList(),
        };
    }

    object GetStories(Req r, string b)
    {
        var me = r.F("user_id");
        var seen = S.Follows.Where(f => f.FollowerId == me).Select(f => f.FollowingId).Append(me).ToHashSet();
        var list = S.Stories.Where(s => seen.Contains(s.UserId)).Select(s =>
        {
            var u = S.User(s.UserId);
            return new Dictionary<string, object>
            {
                ["id"] = s.Id, ["user_id"] = s.UserId, ["title"] = s.Title, ["description"] = s.Description,
                ["thumbnail"] = Abs(b, s.Thumbnail, "media/d-story.jpg"), ["is_owner"] = s.UserId == me ? "True" : "False",
                ["images"] = s.Images.Select(i => new Dictionary<string, string> { ["filename"] = Abs(b, i) }).ToList(),
                ["videos"] = s.Videos.Select(v => new Dictionary<string, string> { ["filename"] = Abs(b, v.Filename), ["type"] = v.Type }).ToList(),
                ["user_data"] = new Dictionary<string, string> { ["name"] = Name(u), ["avatar"] = Avatar(b, u), ["url"] = UserUrl(b, u) },
            };
        }).ToList();
        return new Dictionary<string, object> { ["api_status"] = "200", ["stories"] = list };
    }

    object DeleteStory(Req r, string b)
    {
        var s = S.Stories.FirstOrDefault(x => x.Id == r.F("story_id"));
        if (s == null || s.UserId != r.F("user_id")) return Fail("not your story");
        S.Stories.Remove(s);
        return Ok();
    }

    object CreateStory(Req r, string b)
    {
        if (!r.Files.TryGetValue("image", out var f) || r.F("title") == "") return Fail("title and image are required");
        var s = new Story { Id = S.NextStoryId(), UserId = r.F("user_id"), Title = r.F("title"), Description = r.F("description"), Thumbnail = S.Keep(f) };
        S.Stories.Add(s);
        return new Dictionary<string, object> { ["api_status"] = "200", ["api_text"] = "success", ["story_title"] = s.Title, ["story_id"] = s.Id };
    }

    object GetMovies(Req r, string b) => new Dictionary<string, object>
    {
        ["api_status"] = "200",
        ["movies"] = S.Movies.Select(m => Row(MovieKeys, m, new()
        {
            ["cover"] = Abs(b, m.V("cover")), ["video"] = Abs(b, m.V("video")),
            ["url"] = m.V("url") != "" ? m.V("url") : b + "/movies/" + m.V("id"),
        })).ToList(),
    };

    object FollowUser(Req r, string b)
    {
        var me = r.F("user_id");
        var to = S.User(r.F("recipient_id"));
        if (to == null) return Fail("unknown user");
        var f = S.Follows.FirstOrDefault(x => x.FollowerId == me && x.FollowingId == to.V("id"));
        if (f != null) S.Follows.Remove(f);
        else S.Follows.Add(new Follow { FollowerId = me, FollowingId = to.V("id") });
        return new Dictionary<string, object> { ["api_status"] = "200", ["follow_status"] = f == null ? "followed" : "unfollowed" };
    }

    static string Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

    object CreateGroup(Req r, string b)
    {
        if (r.F("group_name") == "") return Fail("group_name is required");
        var id = S.NextCommunityId();
        S.Groups.Add(new()
        {
            ["id"] = id, ["user_id"] = r.F("user_id"), ["group_name"] = r.F("group_name"), ["group_title"] = r.F("group_title"),
            ["about"] = r.F("about"), ["category"] = r.F("category"), ["privacy"] = "1", ["join_privacy"] = "1",
            ["active"] = "1", ["registered"] = Now(), ["avatar"] = "", ["cover"] = "",
        });
        S.GroupMembers.Add(new GroupMember { GroupId = id, UserId = r.F("user_id") });
        return Success("group_name", r.F("group_name"), "group_id", id);
    }

    object CreatePage(Req r, string b)
    {
        if (r.F("page_name") == "") return Fail("page_name is required");
        var id = S.NextCommunityId();
        S.Pages.Add(new()
        {
            ["page_id"] = id, ["user_id"] = r.F("user_id"), ["page_name"] = r.F("page_name"), ["page_title"] = r.F("page_title"),
            ["page_description"] = r.F("page_description"), ["page_category"] = r.F("page_category"),
            ["active"] = "1", ["verified"] = "0", ["boosted"] = "0", ["registered"] = Now(), ["avatar"] = "", ["cover"] = "",
        });
        return Success("page_name", r.F("page_name"), "page_id", id);
    }

    object GetEvents(Req r, string b)
    {
        var me = r.F("user_id");
        int? before = int.TryParse(r.F("offset"), out var o) ? o : null;
        IEnumerable<Event> Page(IEnumerable<Event> src) => src
            .Select(e => (e, n: int.TryParse(e.Id, out var n) ? n : 0))
            .Where(x => before == null || x.n < before).OrderByDescending(x => x.n).Take(10).Select(x => x.e);
        Dictionary<string, object> Common(Event e) => new()
        {
            ["id"] = e.Id, ["name"] = e.Name, ["location"] = e.Location, ["description"] = e.Description,
            ["start_date"] = e.StartDate, ["start_time"] = e.StartTime, ["end_date"] = e.EndDate, ["end_time"] = e.EndTime,
            ["poster_id"] = e.PosterId, ["cover"] = Abs(b, e.Cover, "media/d-event.jpg"),
            ["is_interested"] = e.Interested.Contains(me) ? "1" : "0",
            ["going_count"] = e.Going.Count.ToString(), ["interested_count"] = e.Interested.Count.ToString(),
            ["url"] = b + "/events/" + e.Id,
        };
        var events = Page(S.Events).Select(e =>
        {
            var d = Common(e);
            var u = S.User(e.PosterId);
            d["is_going"] = e.Going.Contains(me) ? "1" : "0";
            d["user_data"] = new Dictionary<string, string>
                { ["name"] = Name(u), ["last_name"] = u?.V("last_name") ?? "", ["avatar"] = Avatar(b, u), ["url"] = UserUrl(b, u) };
            return d;
        }).ToList();
        var mine = Page(S.Events.Where(e => e.PosterId == me)).Select(e =>
        {
            var d = Common(e);
            var u = S.User(e.PosterId);
            d["is_owner"] = "1";
            d["user_data"] = new Dictionary<string, string> { ["name"] = Name(u), ["avatar"] = Avatar(b, u), ["url"] = UserUrl(b, u) };
            return d;
        }).ToList();
        return new Dictionary<string, object> { ["api_status"] = "200", ["events"] = events, ["my_events"] = mine };
    }

    static string NormDate(string s, out bool ok)
    {
        ok = DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d);
        return ok ? d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : s;
    }

    object CreateEvent(Req r, string b)
    {
        var start = NormDate(r.F("event_start_date"), out var ok);
        if (r.F("event_name") == "" || !ok) return Fail("event_name and a valid event_start_date are required");
        var e = new Event
        {
            Id = S.NextEventId(), PosterId = r.F("user_id"), Name = r.F("event_name"), Location = r.F("event_location"),
            Description = r.F("event_description"), StartDate = start, StartTime = r.F("event_start_time"),
            EndDate = NormDate(r.F("event_end_date"), out _), EndTime = r.F("event_end_time"),
        };
        S.Events.Add(e);
        return Success("event_name", e.Name, "event_id", e.Id);
    }

    object UpdateCommunity(Req r, bool isGroup)
    {
        var row = isGroup ? S.Group(r.F("group_id")) : S.Page(r.F("page_id"));
        if (row == null) return Fail(isGroup ? "unknown group" : "unknown page");
        if (row.V("user_id") != r.F("user_id")) return Fail("not the owner");
        switch (r.F("type"))
        {
            case "general_settings":
                var data = ParseData(r.F("data"));
                if (data == null) return Fail("bad data");
                var map = isGroup
                    ? new[] { ("group_name", "group_name"), ("group_title", "group_title"), ("about", "about"), ("group_category", "category") }
                    : new[] { ("page_name", "page_name"), ("page_title", "page_title"), ("page_description", "page_description"), ("page_category", "page_category") };
                foreach (var (from, to) in map)
                    if (data.TryGetValue(from, out var v) && v != null) row[to] = v;
                return Ok();
            case "avatar_cover":
                var which = r.F("image_type");
                if (which != "avatar" && which != "cover") return Fail("bad image_type");
                if (!r.Files.TryGetValue("image", out var f)) return Fail("no image");
                row[which] = S.Keep(f);
                return Ok();
            default:
                return Fail("bad update type");
        }
    }

    object UpdateUser(Req r, string b)
    {
        if (r.F("type") != "general_settings") return Fail("bad update type");
        var data = ParseData(r.F("data"));
        if (data == null) return Fail("bad data");
        var me = S.User(r.F("user_id"))!;
        foreach (var k in UserEditable)
            if (data.TryGetValue(k, out var v) && v != null) me[k] = v;
        return Ok();
    }

    object GetChatContacts(Req r, string b)
    {
        var me = r.F("user_id");
        var ids = S.Follows.Where(f => f.FollowerId == me).Select(f => f.FollowingId)
            .Concat(S.Follows.Where(f => f.FollowingId == me).Select(f => f.FollowerId)).Distinct();
        var users = ids.Select(S.User).OfType<Dictionary<string, string>>().Select(u => new Dictionary<string, string>
        {
            ["user_id"] = u.V("id"), ["username"] = u.V("username"), ["name"] = Name(u), ["avatar"] = Avatar(b, u), ["url"] = UserUrl(b, u),
        }).ToList();
        return new Dictionary<string, object> { ["api_status"] = "200", ["users"] = users };
    }

    object Report(Req r)
    {
        string user = r.Q("report_user"), type = r.Q("report_type"), text = r.Q("other_text");
        string? err = S.User(user) == null ? "unknown user"
            : !ReportTypes.Contains(type) ? "unknown report type"
            : type == "other" && text.Trim() == "" ? "please describe the reason" : null;
        if (err != null) return new Dictionary<string, object> { ["error"] = true, ["message"] = err };
        S.Reports.Add(new Report { ReportUser = user, ReportType = type, OtherText = text, Time = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) });
        return new Dictionary<string, object> { ["error"] = false };
    }
}
