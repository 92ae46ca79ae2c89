/*
 * Decides whether a trimmed line is a bratanix item line, clearing the error flag only when it has
 * at least 11 words and starts like "12345 AB123" (case-insensitive).
 */
using System.Text.RegularExpressions;
using Tools;
using System.Xml.Serialization;

namespace com.bratanix
{
    internal sealed class LineData : LineDataBase
    {
        const string pattern = @"^\s*\d{5}\s[A-Z]{2}\d{3}";
        public override Method Method { get { return Method.bratanix; } }

        public LineData(string line) : base(line)
        {
            if (words.Length >= 11 && Regex.Match(line, pattern, RegexOptions.IgnoreCase).Success)
            {
                error = false;
            }
        }

    }
}
