namespace ZalviVex.Dependencies
{
    /// <summary>
    /// Shows a toast on the phone.
    /// </summary>
    public interface IMessage
    {
        void LongAlert(string message);
    }
}
