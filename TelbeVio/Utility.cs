using System.Net;
using System.Text.RegularExpressions;

namespace TelbeVio
{
    public class Utility
    {
        /// <summary>
        /// The plain text of an HTML body: line breaks and block ends become new lines, tags are
        /// dropped and entities decoded. A body that is not HTML comes back as it is.
        /// </summary>
        public static string ConvertToText(string Body)
        {
            if (!Email.IsHTMLMail(Body))
                return Body;
            string text = Regex.Replace(Body, @"<br\s*/?>|</(p|div|li|tr|h\d)>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            return WebUtility.HtmlDecode(text);
        }
    }
}
