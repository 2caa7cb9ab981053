namespace ZalviVex.Dependencies
{
    /// <summary>
    /// Keeps pictures downloaded from their URL on the phone, keyed by the URL and the owner's id.
    /// GetPictureFromDisk gives the stored file's path, or the exact text "File Dont Exists".
    /// </summary>
    public interface IPicture
    {
        string GetPictureFromDisk(string url, string ownerId);
        void SavePictureToDisk(string url, string ownerId);
        void DeletePictureFromDisk(string url, string ownerId);
    }
}
