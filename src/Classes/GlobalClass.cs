/*
 * Declares an empty static class that holds no state or members.
 */
namespace ZalviVex.Classes
{
    public static class GlobalClass
    {
    }
}
