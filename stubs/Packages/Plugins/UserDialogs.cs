// Stand-in for the Acr.UserDialogs package (5.x/6.x API line): the members ZalviVex calls.
// Instance is settable so a host can supply its implementation; by default it does nothing.
using System;

namespace Acr.UserDialogs
{
    public enum MaskType { Black, Gradient, None }

    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        void ShowError(string message, int timeoutMillis = 2000);
        void ShowSuccess(string message, int timeoutMillis = 2000);
        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new SilentDialogs();

        private sealed class SilentDialogs : IUserDialogs, IDisposable
        {
            public void ShowLoading(string title = null, MaskType? maskType = null) { }
            public void HideLoading() { }
            public void ShowError(string message, int timeoutMillis = 2000) { }
            public void ShowSuccess(string message, int timeoutMillis = 2000) { }
            public IDisposable Toast(string title, TimeSpan? dismissTimer = null) => this;
            public void Dispose() { }
        }
    }
}
