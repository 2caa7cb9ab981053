// Stand-in for the Xam.Plugin.Media package: photo picking as ZalviVex uses it.
// CrossMedia.Current is settable so a host can supply an implementation (null by default).
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsPickPhotoSupported { get; }
        Task<MediaFile> PickPhotoAsync();
    }

    public class MediaFile
    {
        public MediaFile(string path) { Path = path; }

        public string Path { get; }

        /// <summary>Opens the file at Path for reading.</summary>
        public Stream GetStream() => new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static Plugin.Media.Abstractions.IMedia Current { get; set; }
    }
}
