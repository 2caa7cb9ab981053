/*
 * Declares three platform actions with no return values, for platform code to implement.
 */
namespace ZalviVex.Dependencies
{
    public interface IMethods
    {
        void OpenMessengerApp(string packageName);
        void EnableGPSLocation();
        void ClearWebViewCache();
    }
}
