// Phone stand-in: a stand-in for the phone's OS and the app's platform project. This file is the
// platform under Xamarin.Forms: the UI thread's queue, timers, Device services, the network switch.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZalviVex.Phone
{
    /// <summary>
    /// The UI thread's message queue. Work posted by awaits, Device.BeginInvokeOnMainThread and
    /// Device.StartTimer lands here and runs when the host pumps. Counts async void methods in
    /// flight and timers not yet due, so the host can tell when the app is idle.
    /// </summary>
    sealed class UiLoop : SynchronizationContext
    {
        readonly ConcurrentQueue<(SendOrPostCallback Callback, object State)> queue = new();
        readonly AutoResetEvent signal = new(false);
        readonly HashSet<Timer> timers = new();
        public int ThreadId;
        public int Operations, PendingTimers;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Enqueue((d, state));
            signal.Set();
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Environment.CurrentManagedThreadId == ThreadId) { d(state); return; }
            using var done = new ManualResetEventSlim();
            Post(_ => { try { d(state); } finally { done.Set(); } }, null);
            done.Wait();
        }

        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => Interlocked.Increment(ref Operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref Operations);

        public bool TryTake(out (SendOrPostCallback Callback, object State) work) => queue.TryDequeue(out work);

        public void WaitForWork(int ms) => signal.WaitOne(ms);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Interlocked.Increment(ref PendingTimers);
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (timers) timers.Remove(timer);
                timer.Dispose();
                Post(__ =>
                {
                    Interlocked.Decrement(ref PendingTimers);
                    if (callback()) StartTimer(interval, callback);
                }, null);
            });
            lock (timers) timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }
    }

    /// <summary>Device.PlatformServices for a phone without a screen: Android, en-US, one UI thread.</summary>
    sealed class PhonePlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => Environment.CurrentManagedThreadId != PhoneHost.Ui.ThreadId;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => PhoneHost.Ui.Post(_ => action(), null);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => PhoneHost.Ui.StartTimer(interval, callback);
        public Ticker CreateTicker() => new PhoneTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        public Color GetNamedColor(string name) => Color.Default;
        public IIsolatedStorageFile GetUserStoreForApplication() => new PhoneStorage();
        public void OpenUriAction(Uri uri) => PhoneHost.Say("open uri: " + uri);
        public void QuitApplication() => PhoneHost.Say("quit application");
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Medium => 17, NamedSize.Large => 22,
            NamedSize.Body => 14, NamedSize.Header => 24, NamedSize.Title => 22, NamedSize.Subtitle => 16,
            NamedSize.Caption => 12, _ => 14,
        };

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using var client = new HttpClient();
            var response = await client.GetAsync(uri, cancellationToken);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync() : null;
        }
    }

    /// <summary>
    /// There is no screen refresh: SystemEnabled is false, so Xamarin.Forms jumps each animation
    /// to its end at once (as it does on a phone with animations turned off).
    /// </summary>
    sealed class PhoneTicker : Ticker
    {
        public override bool SystemEnabled => false;
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    sealed class PhoneDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    sealed class PhoneSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>The application's private storage: a folder "isolated" in the data folder.</summary>
    sealed class PhoneStorage : IIsolatedStorageFile
    {
        static string Full(string path) => Path.Combine(PhoneHost.DataFolder, "isolated", path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>
    /// The phone's radio. While PhoneHost.Online is false every HttpClient request of the process
    /// (without an explicit proxy setting) goes to a closed port and fails, as with no network.
    /// </summary>
    sealed class PhoneRadio : IWebProxy
    {
        static readonly Uri Nowhere = new Uri("http://127.0.0.1:9");
        public ICredentials Credentials { get; set; }
        public Uri GetProxy(Uri destination) => PhoneHost.Online ? destination : Nowhere;
        public bool IsBypassed(Uri host) => PhoneHost.Online;
    }

    /// <summary>Counts HttpClient requests in flight (through the runtime's diagnostic events).</summary>
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static readonly HashSet<object> InFlight = new();
        static bool started;

        public static int Count { get { lock (InFlight) return InFlight.Count; } }

        public static void Reset() { lock (InFlight) InFlight.Clear(); }

        public static void Start()
        {
            if (started) return;
            started = true;
            DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
        }

        public void OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this, (name, a, b) => name.StartsWith("System.Net.Http.HttpRequestOut"));
        }

        public void OnNext(KeyValuePair<string, object> e)
        {
            var request = e.Value?.GetType().GetProperty("Request")?.GetValue(e.Value);
            if (request == null) return;
            lock (InFlight)
            {
                if (e.Key.EndsWith(".Start")) InFlight.Add(request);
                else if (e.Key.EndsWith(".Stop")) InFlight.Remove(request);
            }
        }

        public void OnCompleted() { }
        public void OnError(Exception error) { }
    }
}
