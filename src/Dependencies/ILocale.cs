/*
 * Interface exposing a string-returning locale getter and a parameterless setter.
 */
namespace ZalviVex.Dependencies
{
    public interface ILocale
    {
        string GetCurrent ();
        void SetLocale();
    }
}
