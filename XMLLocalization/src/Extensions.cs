using System.Text.RegularExpressions;

namespace XMLLocalization
{
    public static class Extensions
    {
        public static string CleanupText(this string s)
        {
            s = Regex.Replace(s, @"\r\n?|\n", System.Environment.NewLine);
            s = Regex.Replace(s, @"[^\S\r\n]+", " ");
            // Each pass depends on the one before it. Line breaks are first normalized to the
            // platform form, spaces and tabs are then collapsed to one space, and finally
            // spaces and tabs after a line break are stripped, so indented XML lines lose their
            // leading spaces while blank lines stay.
            s = Regex.Replace(s, @"(\r\n?|\n)[^\S\r\n]+", "$1");          
            return s;
        }
    }
}
