using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Xunit;
using ZalviVex.Phone;
using ZalviVex.Server;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalviVex.Tests
{
    /// <summary>
    /// Base of the app's tests: each test gets the server stand-in on a free port with a fresh
    /// copy of stubs/Server/seed.json, and the phone stand-in with a fresh data folder. Nothing
    /// runs until the test calls Start.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        protected readonly WebApplication Server;
        protected readonly string BaseUrl;
        /// <summary>Temp folder of this test: seed.json (the server's copy) and phone/ (the app's data folder).</summary>
        protected readonly string Folder;
        protected App App;

        protected PhoneTest()
        {
            Folder = Path.Combine(Path.GetTempPath(), "zalvivex-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            var seed = Path.Combine(Folder, "seed.json");
            File.Copy(SeedFile(), seed);
            // Off the UI thread: the server's start must not post to the phone's queue.
            Server = Task.Run(() => StandInServer.Start(seed, "http://127.0.0.1:0")).GetAwaiter().GetResult();
            BaseUrl = StandInServer.BaseUrl(Server);
            PhoneHost.Init(BaseUrl, Path.Combine(Folder, "phone"));
            ResetStatics(); // after Init: reading the statics runs the app's static constructors
        }

        /// <summary>
        /// Starts the app signed in as the given account, then waits until it is idle. A new
        /// account ("Registered" login) sees the walkthrough; active: true stores the login as
        /// "Active" first, so the main tabs open directly.
        /// </summary>
        protected App Start(string user = "1", string session = "sess-demo", string username = "demo", bool active = false)
        {
            if (active)
                using (var login = new LoginFunctions())
                    login.InsertLoginCredentials(new LoginTableDB { UserID = user, Session = session, Username = username, Status = "Active" });
            App = PhoneHost.StartApp(user, session, username);
            PhoneHost.Wait();
            return App;
        }

        /// <summary>The server's data now (GET /debug/state); works while the phone is offline.</summary>
        protected JsonElement ServerState()
        {
            using var client = new HttpClient(new HttpClientHandler { UseProxy = false });
            var text = Task.Run(() => client.GetStringAsync(BaseUrl + "/debug/state")).GetAwaiter().GetResult();
            using var doc = JsonDocument.Parse(text);
            return doc.RootElement.Clone();
        }

        /// <summary>The page on screen as text (see PhoneHost.Screen).</summary>
        protected string Screen => PhoneHost.Screen();

        /// <summary>One typed command, as on the phone's terminal, then waits until the app is idle.</summary>
        protected void Do(string cmd)
        {
            PhoneHost.Do(cmd);
            PhoneHost.Wait();
        }

        /// <summary>Pumps the app until <paramref name="c"/> holds (15 s at most), else fails.</summary>
        protected void WaitFor(Func<bool> c) => Assert.True(PhoneHost.WaitUntil(c), "timed out waiting; screen:\n" + PhoneHost.Screen());

        public virtual void Dispose()
        {
            try { Task.Run(async () => { await Server.StopAsync(); await Server.DisposeAsync(); }).GetAwaiter().GetResult(); } catch (Exception) { }
            try { Directory.Delete(Folder, true); } catch (Exception) { }
        }

        static string SeedFile()
        {
            var beside = Path.Combine(AppContext.BaseDirectory, "seed.json");
            if (File.Exists(beside)) return beside;
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                var path = Path.Combine(dir.FullName, "stubs", "Server", "seed.json");
                if (File.Exists(path)) return path;
            }
            throw new FileNotFoundException("stubs/Server/seed.json not found");
        }

        /// <summary>
        /// Puts the app's static state back as at process start, so tests don't leak into each
        /// other: for every static field of the ZalviVex assembly (Settings aside), collections
        /// are emptied, bools set false, numbers 0, strings and the app's own objects null;
        /// readonly fields and other types are left. Settings gets back the values it had when the
        /// first test started (the signed-in account is null then), Website aside (Init sets it).
        /// </summary>
        protected static void ResetStatics()
        {
            var app = typeof(App).Assembly;
            Type[] types;
            try { types = app.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (var type in types)
            {
                if (type == typeof(Settings) || type.ContainsGenericParameters || type.Name == "AppResources") continue;
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsInitOnly || f.Name.StartsWith("<>")) continue;
                    var value = f.GetValue(null);
                    var t = f.FieldType;
                    if (value is IList list && !list.IsFixedSize && !list.IsReadOnly) list.Clear();
                    else if (value is IDictionary dict && !dict.IsReadOnly) dict.Clear();
                    else if (value != null && !(value is string) && t.GetMethod("Clear", Type.EmptyTypes) is MethodInfo clear && value is IEnumerable) clear.Invoke(value, null);
                    else if (t == typeof(bool)) f.SetValue(null, false);
                    else if (t == typeof(int) || t == typeof(long) || t == typeof(double)) f.SetValue(null, Convert.ChangeType(0, t));
                    else if (t == typeof(string) || (!t.IsValueType && t.Assembly == app)) f.SetValue(null, null);
                }
            }
            var settings = typeof(Settings).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => !f.IsLiteral && !f.IsInitOnly && f.Name != nameof(Settings.Website)).ToList();
            settingsAtStart ??= settings.ToDictionary(f => f, f => f.GetValue(null));
            foreach (var f in settings)
                f.SetValue(null, settingsAtStart.TryGetValue(f, out var v) ? v : null);
        }

        static System.Collections.Generic.Dictionary<FieldInfo, object> settingsAtStart;
    }
}
