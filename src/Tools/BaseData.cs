using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tools
{
    /// <summary>
    /// Base of the invoice's header and footer: keeps the fields of the part's marked line.
    /// </summary>
    public abstract class BaseData
    {
        /// <summary>
        /// Culture for the marked line's numbers: the first of GetCult().
        /// </summary>
        protected CultureInfo ecult;

        protected BaseData()
        {
            ecult = GetCult()[0];
        }

        public abstract Method Method { get; }

        /// <summary>
        /// Fields of the first line handed to this part that matches GetEPattern(), or null while
        /// none has.
        /// </summary>
        protected string[] LineE { get; private set; }

        /// <summary>
        /// Hands the part one line of the invoice.
        /// </summary>
        public void AddLine(string line)
        {
            if (LineE != null)
            {
                return;
            }
            var matches = Regex.Matches(line, GetEPattern());
            if (matches.Count > 0)
            {
                LineE = matches.Select(m => m.Groups[1].Value).ToArray();
            }
        }

        /// <summary>
        /// Each field of the marked line is written between "[&lt;]" and "[&gt;]".
        /// </summary>
        protected virtual string GetEPattern()
        {
            return @"\[\<\](.*?)\[>\]";
        }

        protected virtual CultureInfo[] GetCult()
        {
            return new CultureInfo[] { CultureInfo.InvariantCulture };
        }

        /// <summary>
        /// b is the invoice's other part; a part that was handed no marked line takes b's.
        /// </summary>
        public virtual void Process(BaseData b = null)
        {
            if (LineE == null && b != null)
            {
                LineE = b.LineE;
            }
        }
    }
}
