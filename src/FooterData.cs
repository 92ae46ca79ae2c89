/*
 * Reads the footer amounts of a bratanix invoice from the split fields in LineE, parsing each with
 * Greek number formatting through ecult. Process runs the base processing first and only then
 * reads the grand total from field 17 and the VAT from field 15; FindNetValue reads the net value
 * from field 9. Each amount is set only when its field exists and parses, so a short or malformed
 * line leaves the earlier value in place.
 */
using System.Web;
using System.Globalization;
using Tools;

namespace com.bratanix
{
    internal sealed class FooterData : FooterDataBase
    {

        public override Method Method { get { return Method.bratanix; } }

        /// <summary>
        /// Returns the Greek culture in both slots, so either use parses with a comma as the
        /// decimal separator and a dot for thousands.
        /// </summary>
        protected override CultureInfo[] GetCult()
        {
            var ec = CultureInfo.GetCultureInfo("el-GR");
            return new CultureInfo[] { ec, ec };
        }

        public override void Process(BaseData b = null)
        {
            base.Process(b);
            if (LineE != null)
            {
                // Zero-based field indexes; the length check before each parse keeps a short line
                // from being read past its end.
                int tpos = 17;
                int fpos = 15;
                // For example "1.234,56" parses to 1234.56, while text such as "abc" fails and
                // GrandTotal keeps its prior value.
                if (LineE.Length > tpos &&
                    decimal.TryParse(LineE[tpos],
                                     NumberStyles.AllowLeadingWhite |
                                     NumberStyles.AllowTrailingWhite |
                                     NumberStyles.AllowLeadingSign |
                                     NumberStyles.AllowDecimalPoint |
                                     NumberStyles.AllowThousands,
                                     ecult, out var dtot))
                {
                    GrandTotal = dtot;
                }
                
                if (LineE.Length > fpos &&
                    decimal.TryParse(LineE[fpos],
                                     NumberStyles.AllowLeadingWhite |
                                     NumberStyles.AllowTrailingWhite |
                                     NumberStyles.AllowLeadingSign |
                                     NumberStyles.AllowDecimalPoint |
                                     NumberStyles.AllowThousands,
                                     ecult, out var dfpa))
                {
                    Vat = dfpa;
                }
            }
        }

        protected override void FindNetValue()
        {
            var ipos = 9;

            if (LineE != null &&
                LineE.Length > ipos  &&
                decimal.TryParse(LineE[ipos],
                                 NumberStyles.AllowLeadingWhite |
                                 NumberStyles.AllowTrailingWhite |
                                 NumberStyles.AllowLeadingSign |
                                 NumberStyles.AllowDecimalPoint |
                                 NumberStyles.AllowThousands,
                                 ecult, out var dd))
            {
                NetValue = dd;
            }
        }

        protected override string GetEPattern()
        {
            // Lazily captures the text between a literal "[<]" and the next "[>]".
            return @"\[\<\](.*?)\[>\]";
        }
    }
}
