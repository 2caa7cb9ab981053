// Stand-in for the Xam.Plugins.Messaging package: SMS sending as ZalviVex uses it.
// MessagingPlugin.SmsMessenger is settable so a host can supply an implementation (null by default).
namespace Plugin.Messaging
{
    public interface ISmsTask
    {
        bool CanSendSms { get; }
        void SendSms(string recipient, string message);
    }

    public static class MessagingPlugin
    {
        public static ISmsTask SmsMessenger { get; set; }
    }
}
