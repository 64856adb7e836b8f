using System.Globalization;

namespace Bralerio.Shared
{
    public static class StringLibrary
    {
        /// <summary>
        /// Upper-cases the first letter of each word and lower-cases the rest: "sMITH" gives
        /// "Smith".
        /// </summary>
        public static string ConvertToTitleCase(string value)
        {
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(value.ToLowerInvariant());
        }
    }
}
