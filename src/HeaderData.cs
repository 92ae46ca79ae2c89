/*
 * Reads bratanix header values by position in LineE: the two AFM values come from fields 0 and 1
 * and the invoice number from field 6. Empty strings are returned when LineE is null or too short,
 * and addresses are not read.
 */
using Tools;

namespace com.bratanix
{
    internal sealed class HeaderData : HeaderDataBase
    {
 

        public override Method Method
        {
            get
            {
                return Method.bratanix;
            }
        }

        protected override void FindAddresses()
        {
        }

        protected override (string, string) FindAfms()
        {
            if (LineE != null &&
                LineE.Length > 1)
            {
                return (LineE[0], LineE[1]);
            }
            return (string.Empty, string.Empty);
        }

        protected override string FindInvNum()
        {
            if (LineE != null &&
                LineE.Length > 6)
            {
                return LineE[6];
            }
            return string.Empty;
        }
    }
}
