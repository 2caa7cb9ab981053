// Phone stand-in: a stand-in for the phone's OS and the app's platform project. This file is the
// start (Main, Init, StartApp), the UI thread's pump and what the OS does around pages: showing
// them (Appearing/Disappearing), alerts and action sheets.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZalviVex.Dependencies;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;

namespace ZalviVex.Phone
{
    public static partial class PhoneHost
    {
        public static string DataFolder { get; private set; }

        /// <summary>The phone's network: off makes IDevice report NotReachable and HttpClient requests fail.</summary>
        public static bool Online { get; set; } = true;

        /// <summary>The file the photo picker returns; null: the user cancels the picker.</summary>
        public static string PickedFile { get; set; }

        /// <summary>The address book: a text file, one contact a line "First;Last;phone1,phone2".</summary>
        public static string ContactsFile { get; set; }

        /// <summary>Every line the phone showed or did outside the app's pages (dialogs, toasts, SMS...).</summary>
        public static List<string> Said { get; } = new List<string>();

        /// <summary>How long the app must stay quiet for Wait() to call it idle.</summary>
        public static int QuietMs { get; set; } = 800;

        internal static UiLoop Ui = new UiLoop { ThreadId = Environment.CurrentManagedThreadId };
        static List<Page> shown = new List<Page>();
        static bool once;

        public static void Say(string line)
        {
            lock (Said) Said.Add(line);
        }

        /// <summary>Sets up the phone for a run with <paramref name="dataFolder"/> as the app's data folder; callable again.</summary>
        public static void Init(string website, string dataFolder)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            Ui = new UiLoop();
            Adopt();
            lock (Said) Said.Clear();
            saidShown = 0;
            shown = new List<Page>();
            Online = true;
            PickedFile = null;
            ContactsFile = null;
            HttpWatch.Reset();

            var english = CultureInfo.GetCultureInfo("en-US");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = english;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = english;

            Device.PlatformServices = new PhonePlatformServices();
            Device.Info = new PhoneDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(Array.Empty<string>());
            Ticker.SetDefault(null);
            Application.ClearCurrent();

            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new PhoneSystemResources());
            DependencyService.RegisterSingleton<IPicture>(new PhonePicture());
            DependencyService.RegisterSingleton<SQLiteData>(new PhoneSQLiteData());
            DependencyService.RegisterSingleton<IMessage>(new PhoneMessage());
            DependencyService.RegisterSingleton<IMethods>(new PhoneMethods());
            DependencyService.RegisterSingleton<ILocale>(new PhoneLocale());
            DependencyService.RegisterSingleton<IClipboardService>(new PhoneClipboard());
            XLabs.Ioc.Resolver.Register<XLabs.Platform.Device.IDevice>(new PhoneDevice());
            Acr.UserDialogs.UserDialogs.Instance = new PhoneDialogs();
            Plugin.Media.CrossMedia.Current = new PhoneMedia();
            Plugin.Contacts.CrossContacts.Current = new PhoneContacts();
            Plugin.Messaging.MessagingPlugin.SmsMessenger = new PhoneSms();
            ZalviVex.Settings.Website = website.TrimEnd('/');

            if (once) return;
            once = true;
            HttpClient.DefaultProxy = new PhoneRadio();
            HttpWatch.Start();
            MessagingCenter.Subscribe<Page, AlertArguments>(Said, Page.AlertSignalName, (page, a) =>
            {
                Say($"alert: {a.Title}: {a.Message}");
                a.SetResult(a.Accept != null);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Said, Page.ActionSheetSignalName, (page, a) =>
            {
                Say($"action sheet: {a.Title}: {string.Join(" | ", a.Buttons ?? Enumerable.Empty<string>())}");
                a.SetResult(a.Cancel);
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(Said, Page.PromptSignalName, (page, a) =>
            {
                Say($"prompt: {a.Title}: {a.Message}");
                a.SetResult(null);
            });
        }

        /// <summary>
        /// Starts the app as the phone's launcher would, with the given account signed in: when no
        /// login is stored it stores this one as "Registered", as the sign-in screen does.
        /// </summary>
        public static App StartApp(string user, string session, string username)
        {
            Adopt();
            using (var login = new LoginFunctions())
            {
                if (login.GetLoginCredentialsStatus() == null)
                    login.InsertLoginCredentials(new LoginTableDB { UserID = user, Session = session, Username = username, Status = "Registered" });
            }
            var app = new App();
            Application.Current = app;
            app.SendStart();
            RunPending();
            return app;
        }

        /// <summary>Makes the calling thread the UI thread (tests may hop threads between calls).</summary>
        static void Adopt()
        {
            Ui.ThreadId = Environment.CurrentManagedThreadId;
            if (SynchronizationContext.Current != Ui) SynchronizationContext.SetSynchronizationContext(Ui);
        }

        /// <summary>Runs the work queued for the UI thread; true when there was some.</summary>
        static bool RunPending()
        {
            Adopt();
            bool any = false;
            while (Ui.TryTake(out var work))
            {
                any = true;
                try { work.Callback(work.State); }
                catch (Exception e)
                {
                    Say($"crash: {e.GetType().Name}: {e.Message}");
                    Console.Error.WriteLine("crash on the UI thread: " + e);
                }
                SyncPages();
            }
            SyncPages();
            return any;
        }

        /// <summary>Pumps the UI thread until <paramref name="cond"/> holds; false on timeout.</summary>
        public static bool WaitUntil(Func<bool> cond, int timeoutMs = 15000)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                RunPending();
                if (cond()) return true;
                if (clock.ElapsedMilliseconds > timeoutMs) return false;
                Ui.WaitForWork(20);
            }
        }

        /// <summary>
        /// Pumps until the app is idle: nothing queued, no timer or HTTP request pending, no async
        /// void method running (one stuck for 5 s is let be), all for QuietMs; 30 s at most.
        /// </summary>
        public static void Wait()
        {
            var clock = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 30000)
            {
                if (RunPending() || Ui.PendingTimers > 0 || HttpWatch.Count > 0) quiet.Restart();
                var q = quiet.ElapsedMilliseconds;
                if (q >= QuietMs && (Ui.Operations <= 0 || q >= 5000)) return;
                Ui.WaitForWork(20);
            }
        }

        /// <summary>
        /// What the OS does when pages come and go: the pages on screen (the modal on top, else
        /// the main page, and the current page of each navigation/tabbed/carousel page in it) get
        /// Appearing once shown and Disappearing once gone; they are marked platform-enabled so
        /// alerts they raise are shown; a modal page gets the app as its parent.
        /// </summary>
        static void SyncPages()
        {
            var app = Application.Current;
            if (app?.MainPage != null)
            {
                foreach (var modal in app.NavigationProxy.ModalStack)
                {
                    if (modal.Parent == null) modal.Parent = app;
                    if (modal.Navigation is NavigationProxy proxy && proxy.Inner == null) proxy.Inner = app.NavigationProxy;
                }
            }
            var now = Chain();
            var before = shown;
            shown = now;
            for (int i = before.Count - 1; i >= 0; i--)
                if (!now.Contains(before[i])) before[i].SendDisappearing();
            foreach (var page in now)
            {
                if (!page.IsPlatformEnabled) page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
        }

        /// <summary>The page shown inside a navigation, tabbed or carousel page, else null.</summary>
        static Page Inner(Page page)
        {
            var inner = Property(page, "CurrentPage")?.GetValue(page) as Page;
            return inner == page ? null : inner;
        }

        static System.Reflection.PropertyInfo Property(object o, string name) =>
            o.GetType().GetProperties().FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

        /// <summary>The page on screen: the top modal page, else the main page, descended into.</summary>
        public static Page CurrentPage => Chain().LastOrDefault();

        static List<Page> Chain()
        {
            var list = new List<Page>();
            var app = Application.Current;
            if (app?.MainPage == null) return list;
            var modals = app.NavigationProxy.ModalStack;
            for (Page p = modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage; p != null; p = Inner(p))
                list.Add(p);
            return list;
        }

        /// <summary>
        /// The phone from a terminal: options --website URL --data FOLDER --user ID --session S
        /// --username NAME --picture FILE --contacts FILE; then one command a line on standard
        /// input (tap, type, pick, refresh, scroll, back, offline, online, wait, quit).
        /// </summary>
        public static int Main(string[] args)
        {
            string website = "http://127.0.0.1:5080", data = "./phone-data", user = "1", session = "sess-demo", username = "demo";
            string picture = null, contacts = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                var value = args[i + 1];
                switch (args[i])
                {
                    case "--website": website = value; break;
                    case "--data": data = value; break;
                    case "--user": user = value; break;
                    case "--session": session = value; break;
                    case "--username": username = value; break;
                    case "--picture": picture = Path.GetFullPath(value); break;
                    case "--contacts": contacts = Path.GetFullPath(value); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            Init(website, data);
            PickedFile = picture;
            ContactsFile = contacts;
            StartApp(user, session, username);
            Wait();
            Console.WriteLine(Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                if (line == "quit") break;
                Console.WriteLine("> " + line);
                try { Do(line); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
                Wait();
                Console.WriteLine(Screen());
            }
            return 0;
        }
    }
}
