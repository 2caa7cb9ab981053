namespace ZalviVex.Dependencies
{
    /// <summary>
    /// IClipboardService
    /// </summary>
    public interface IClipboardService
    {
        /// <summary>
        /// Copies to clipboard.
        /// </summary>
        /// <param name="text">The text.</param>
        void CopyToClipboard(string text);
    }
}
