// Phone stand-in: a stand-in for the phone's OS and the app's platform project. This file holds
// what the platform project gives the app: DependencyService implementations and the device
// plug-ins (network, dialogs, media picker, contacts, SMS). Whatever the phone would show or do
// outside the app is written to PhoneHost.Said.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.Contacts.Abstractions;
using Plugin.Media.Abstractions;
using Plugin.Messaging;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using ZalviVex.Dependencies;
using ZalviVex.SQLite;

namespace ZalviVex.Phone
{
    /// <summary>Pictures downloaded from their URL into DataFolder/pictures/OWNER_FILENAME.</summary>
    public sealed class PhonePicture : IPicture
    {
        public const string Missing = "File Dont Exists";

        /// <summary>The file a picture is kept in, or null when the URL is not an absolute URL.</summary>
        public static string PathFor(string url, string ownerId)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri)) return null;
            var name = Path.GetFileName(uri.AbsolutePath);
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                name = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(url)))[..16].ToLowerInvariant();
            var owner = string.Concat((ownerId ?? "").Select(c => char.IsLetterOrDigit(c) ? c : '-'));
            return Path.Combine(PhoneHost.DataFolder, "pictures", owner + "_" + name);
        }

        public string GetPictureFromDisk(string url, string ownerId)
        {
            var path = PathFor(url, ownerId);
            return path != null && File.Exists(path) ? path : Missing;
        }

        /// <summary>Downloads at once (the call returns when the file is written or the download failed).</summary>
        public void SavePictureToDisk(string url, string ownerId)
        {
            var path = PathFor(url, ownerId);
            if (path == null) return;
            try
            {
                using var client = new HttpClient();
                var response = client.GetAsync(url).GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) return;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
            }
            catch (HttpRequestException) { }
        }

        public void DeletePictureFromDisk(string url, string ownerId)
        {
            var path = PathFor(url, ownerId);
            if (path != null && File.Exists(path)) File.Delete(path);
        }
    }

    sealed class PhoneSQLitePlatform : global::SQLite.Net.Interop.ISQLitePlatform { }

    public sealed class PhoneSQLiteData : SQLiteData
    {
        public SQLiteConnectionString GetConnectionString() =>
            new SQLiteConnectionString { Platform = new PhoneSQLitePlatform(), DirectoriDB = PhoneHost.DataFolder };
    }

    public sealed class PhoneMessage : IMessage
    {
        public void LongAlert(string message) => PhoneHost.Say("toast: " + message);
    }

    public sealed class PhoneMethods : IMethods
    {
        public void OpenMessengerApp(string packageName) => PhoneHost.Say("OpenMessengerApp " + packageName);
        public void EnableGPSLocation() => PhoneHost.Say("EnableGPSLocation");
        public void ClearWebViewCache() => PhoneHost.Say("ClearWebViewCache");
    }

    public sealed class PhoneLocale : ILocale
    {
        public string GetCurrent() => "en-US";
        public void SetLocale() => PhoneHost.Say("SetLocale en-US");
    }

    public sealed class PhoneClipboard : IClipboardService
    {
        public void CopyToClipboard(string text) => PhoneHost.Say("clipboard: " + text);
    }

    /// <summary>XLabs' IDevice: only the network, which follows PhoneHost.Online.</summary>
    public sealed class PhoneDevice : IDevice, INetwork
    {
        public INetwork Network => this;

        /// <summary>
        /// Reports Wi-Fi whenever PhoneHost.Online is set and never a carrier connection, which
        /// XLabs can also report.
        /// </summary>
        public NetworkStatus InternetConnectionStatus() =>
            PhoneHost.Online ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.NotReachable;
    }

    public sealed class PhoneDialogs : IUserDialogs, IDisposable
    {
        public void ShowLoading(string title = null, MaskType? maskType = null) => PhoneHost.Say("loading: " + title);
        public void HideLoading() => PhoneHost.Say("loading done");
        /// <summary>
        /// Both toasts ignore timeoutMillis: nothing stays on screen for that time, and the message
        /// only goes to PhoneHost.Said.
        /// </summary>
        public void ShowError(string message, int timeoutMillis = 2000) => PhoneHost.Say("toast error: " + message);
        public void ShowSuccess(string message, int timeoutMillis = 2000) => PhoneHost.Say("toast success: " + message);

        /// <summary>
        /// In Acr.UserDialogs, disposing the returned handle dismisses the toast; here the dialogs
        /// object itself is returned and its Dispose does nothing.
        /// </summary>
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            PhoneHost.Say("toast: " + title);
            return this;
        }

        public void Dispose() { }
    }

    /// <summary>The gallery: the picked picture is PhoneHost.PickedFile (null: the user cancels).</summary>
    public sealed class PhoneMedia : IMedia
    {
        public Task<bool> Initialize() => Task.FromResult(true);
        public bool IsPickPhotoSupported => true;

        public Task<MediaFile> PickPhotoAsync()
        {
            var file = PhoneHost.PickedFile;
            PhoneHost.Say("photo picker: " + (file == null ? "cancelled" : Path.GetFileName(file)));
            return Task.FromResult(file == null ? null : new MediaFile(file));
        }
    }

    /// <summary>The address book: PhoneHost.ContactsFile, one contact a line "First;Last;phone1,phone2".</summary>
    public sealed class PhoneContacts : IContacts
    {
        public bool PreferContactAggregation { get; set; }
        /// <summary>
        /// Permission is always granted without asking the user, and PreferContactAggregation is
        /// stored but never read.
        /// </summary>
        public Task<bool> RequestPermission() => Task.FromResult(true);

        public IQueryable<Contact> Contacts
        {
            get
            {
                var file = PhoneHost.ContactsFile;
                if (file == null || !File.Exists(file)) return Enumerable.Empty<Contact>().AsQueryable();
                return File.ReadAllLines(file)
                    .Where(line => line.Trim().Length > 0)
                    .Select(line => line.Split(';'))
                    .Select(p => new Contact
                    {
                        FirstName = p[0].Trim(),
                        LastName = p.Length > 1 ? p[1].Trim() : "",
                        Phones = (p.Length > 2 ? p[2] : "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                            .Select(n => new Plugin.Contacts.Abstractions.Phone { Number = n }).ToList(),
                    })
                    .ToList().AsQueryable();
            }
        }
    }

    public sealed class PhoneSms : ISmsTask
    {
        /// <summary>
        /// Always true here, whereas the Messaging plug-in reports whether the device can send SMS.
        /// </summary>
        public bool CanSendSms => true;
        public void SendSms(string recipient, string message) => PhoneHost.Say($"SMS to {recipient}: {message}");
    }
}
