/*
 * Turns the lines of one item into its fields, reading each line's words from the right because
 * the description in the middle can have any number of words. Parsing uses Greek number formatting
 * and stops at the first field that fails, so the fields after it keep their earlier values. Each
 * line overwrites the same Data fields, while description words gather across all lines and are
 * joined once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Tools;



namespace com.bratanix
{
    internal sealed class Packet : PacketBase
    {
        public Packet(LineDataBase result) : base(result)
        {
        }

        public override void Process()
        {
            List<string> descriptionWords = new List<string>();

            var ec = CultureInfo.GetCultureInfo("el-GR");

            var st = NumberStyles.AllowLeadingWhite |
                     NumberStyles.AllowTrailingWhite |
                     NumberStyles.AllowLeadingSign |
                     NumberStyles.AllowDecimalPoint |
                     NumberStyles.AllowThousands;


            foreach (string line in lines)
            {
                // Splitting on spaces and tabs with empty entries removed treats a run of
                // whitespace as a single separator.
                string[] ls = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                int ll = ls.Length;


                // For "12345 AB123 Widget PCS 2 10,00 X 5 0,50 9,50 24" (11 words) this gives
                // vatperc 24, finalvalue 9.50, discount 0.50, discountper 5, price 10.00, quantity
                // 2, unit PCS and code "12345 AB123". The word at ll - 5, "X" here, is never read.
                if (decimal.TryParse(ls[ll - 1], st, ec, out decimal value))
                {
                    Data.vatperc = value;
                    if (decimal.TryParse(ls[ll - 2], st, ec, out value))
                    {
                        Data.finalvalue = value;
                        if (decimal.TryParse(ls[ll - 3], st, ec, out value))
                        {
                            Data.discount = value;
                            if (decimal.TryParse(ls[ll - 4], st, ec, out value))
                            {
                                Data.discountper = value;
                                if (decimal.TryParse(ls[ll - 6], st, ec, out value))
                                {
                                    Data.price = value;
                                    if (decimal.TryParse(ls[ll - 7], st, ec, out value))
                                    {
                                        Data.quantity = value;
                                        Data.unit = ls[ll - 8];
                                        Data.code = ls[0] + " " + ls[1];
                                        // Words between the code and the unit form the
                                        // description; on an 11-word line that is word 2 only.
                                        for (int i = 2; i < ll - 8; i++)
                                        {
                                            descriptionWords.Add(ls[i]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                
            }
            // Joined after the loop, so the description covers every line of the packet; when no
            // line reaches the quantity step it is an empty string.
            Data.description = string.Join(" ", descriptionWords);
        }

    }
}
