/*
 * Picks a MIME type for an upload. The leading bytes are checked first; only when none match does
 * the file extension decide, and an unknown extension gives a generic binary type.
 */
using System.IO;

namespace ZalviVex.Controls
{
    public static class MimeType
    {
        /// <summary>
        /// The picture's MIME type from its first bytes, else from the file's extension.
        /// </summary>
        public static string GetMimeType(byte[] fileBytes, string filePath)
        {
            // Byte tests run before the extension check, so a JPEG file named with ".png" still
            // comes out as image/jpeg.
            if (StartsWith(fileBytes, 0x89, 0x50, 0x4E, 0x47)) return "image/png";
            if (StartsWith(fileBytes, 0xFF, 0xD8, 0xFF)) return "image/jpeg";
            if (StartsWith(fileBytes, 0x47, 0x49, 0x46, 0x38)) return "image/gif";
            if (StartsWith(fileBytes, 0x42, 0x4D)) return "image/bmp";
            // A null path becomes "", which has no extension and so reaches the default;
            // ToLowerInvariant lets ".JPG" match.
            switch (Path.GetExtension(filePath ?? "").ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".gif": return "image/gif";
                case ".bmp": return "image/bmp";
                case ".webp": return "image/webp";
                case ".mp4": return "video/mp4";
                default: return "application/octet-stream";
            }
        }

        private static bool StartsWith(byte[] bytes, params byte[] head)
        {
            // A null array, or one shorter than the signature, never matches, so a two-byte array
            // can pass only the two-byte test.
            if (bytes == null || bytes.Length < head.Length) return false;
            for (int i = 0; i < head.Length; i++)
                if (bytes[i] != head[i]) return false;
            return true;
        }
    }
}
