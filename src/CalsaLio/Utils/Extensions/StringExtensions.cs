/*
 * Extension forms of string.IsNullOrEmpty; extension methods accept a null receiver, so both work
 * on null strings.
 */
namespace CalsaLio.Utils.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNotEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }
}
