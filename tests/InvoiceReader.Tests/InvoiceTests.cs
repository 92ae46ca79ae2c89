/*
 * xUnit tests that write invoice lines to a temporary file, read it with Invoice and check the
 * header, item packets and footer. Marked and Totals build marked lines, and Read writes UTF-8 and
 * reads it with a default Invoice. Numbers use a period for thousands and a comma for decimals.
 */
using System.IO;
using System.Linq;
using System.Text;
using com.bratanix;
using Xunit;

public class InvoiceTests
{
    // A marked line: each field between [<] and [>].
    static string Marked(params string[] fields) => string.Concat(fields.Select(f => "[<]" + f + "[>]"));

    // 18 fields: tax numbers 0 and 1, invoice number 6, net value 9, VAT 15, grand total 17.
    static string Totals(string afm1, string afm2, string num, string net, string vat, string total) =>
        Marked(afm1, afm2, "", "", "", "", num, "", "", net, "", "", "", "", "", vat, "", total);

    static string WriteFile(Encoding encoding, params string[] lines)
    {
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, lines, encoding);
        return path;
    }

    static Invoice Read(params string[] lines)
    {
        var invoice = new Invoice();
        invoice.Read(WriteFile(Encoding.UTF8, lines));
        return invoice;
    }

    [Fact]
    public void ReadsHeaderItemsAndTotals()
    {
        var inv = Read(
            "ΤΙΜΟΛΟΓΙΟ 77",
            "00101 AB123 Ελαιόλαδο παρθένο ΤΕΜ 1.000 5,50 5.500,00 10,00 550,00 4.950,00 13",
            "00102 CD456 Φέτα ΚΙΛ 2,5 8,00 20,00 0,00 0,00 20,00 24",
            "Σύνολο",
            Totals("094012345", "099876543", "77", "4.970,00", "648,30", "5.618,30"));

        Assert.Equal(("094012345", "099876543"), inv.Header.Afms);
        Assert.Equal("77", inv.Header.InvNum);
        Assert.Equal(2, inv.Packets.Count);
        var a = inv.Packets[0].Data;
        // The first two words are the code and the word before the numbers is the unit; the third
        // number goes into no field. Worked: 1.000 × 5,50 = 5.500,00, less the 10% discount of
        // 550,00, gives 4.950,00.
        Assert.Equal(("00101 AB123", "Ελαιόλαδο παρθένο", "ΤΕΜ"), (a.code, a.description, a.unit));
        Assert.Equal(new[] { 1000m, 5.50m, 10m, 550m, 4950m, 13m },
                     new[] { a.quantity, a.price, a.discountper, a.discount, a.finalvalue, a.vatperc });
        var b = inv.Packets[1].Data;
        Assert.Equal(("00102 CD456", "Φέτα", "ΚΙΛ"), (b.code, b.description, b.unit));
        Assert.Equal(new[] { 2.5m, 8m, 0m, 0m, 20m, 24m },
                     new[] { b.quantity, b.price, b.discountper, b.discount, b.finalvalue, b.vatperc });
        Assert.Equal((4970m, 648.30m, 5618.30m), (inv.Footer.NetValue, inv.Footer.Vat, inv.Footer.GrandTotal));
    }

    [Fact]
    public void RecognisesItemLines()
    {
        var inv = Read(
            "00100 AA100 Λάδι ΤΕΜ 1 1,00 1,00 0,00 0,00 1,00",
            "00101 ab123 Λάδι ΤΕΜ 1 1,00 1,00 0,00 0,00 1,00 13");

        // Only the second line, which adds a VAT percentage as an eleventh word, becomes a packet;
        // its lower-case code is still accepted.
        Assert.Equal("00101 ab123", Assert.Single(inv.Packets).Data.code);
    }

    [Fact]
    public void UnparsableFieldStopsTheChain()
    {
        var d = Read("00101 AB123 Λάδι ΤΕΜ 3 x 1,00 10,00 2,00 7,00 13").Packets[0].Data;

        // Fields fill from the line's end backwards: 13, 7,00, 2,00 and 10,00 parse and 1,00 takes
        // the unused column, but x in the price place stops the rest, leaving price and quantity
        // 0, unit and code null and description empty.
        Assert.Equal((13m, 7m, 2m, 10m), (d.vatperc, d.finalvalue, d.discount, d.discountper));
        Assert.Equal((0m, 0m, null, null, ""), (d.price, d.quantity, d.unit, d.code, d.description));
    }

    [Fact]
    public void HeaderAndFooterEachReadTheirOwnMarkedLine()
    {
        var inv = Read(
            Totals("111", "222", "5", "9,00", "9,00", "9,00"),
            "00101 AB123 Λάδι ΤΕΜ 1 1,00 1,00 0,00 0,00 1,00 13",
            Totals("333", "444", "6", "1,00", "0,13", "1,13"));

        // A marked line before any item goes to the header and one after the items goes to the
        // footer, so each part reads its own values.
        Assert.Equal((("111", "222"), "5"), (inv.Header.Afms, inv.Header.InvNum));
        Assert.Equal((1m, 0.13m, 1.13m), (inv.Footer.NetValue, inv.Footer.Vat, inv.Footer.GrandTotal));
    }

    [Fact]
    public void ShortOrUnparsableMarkedLineGivesEmptyValues()
    {
        var shortLine = Read(Marked("111"));
        // The single marked line reaches the header and the footer borrows it; the missing fields
        // give empty strings and zero.
        Assert.Equal(((string.Empty, string.Empty), string.Empty), (shortLine.Header.Afms, shortLine.Header.InvNum));
        Assert.Equal((0m, 0m, 0m), (shortLine.Footer.NetValue, shortLine.Footer.Vat, shortLine.Footer.GrandTotal));

        var badTotal = Read(Totals("111", "222", "5", "1,00", "0,13", "σύνολο"));
        // Only the unparsable grand total falls back to zero; net value and VAT still read.
        Assert.Equal((1m, 0.13m, 0m), (badTotal.Footer.NetValue, badTotal.Footer.Vat, badTotal.Footer.GrandTotal));
    }

    [Fact]
    public void SecondReadKeepsNothingOfTheFirst()
    {
        var inv = new Invoice();
        inv.Read(WriteFile(Encoding.UTF8,
            "00101 AB123 Λάδι ΤΕΜ 1 1,00 1,00 0,00 0,00 1,00 13",
            Totals("111", "222", "5", "1,00", "0,13", "1,13")));
        inv.Read(WriteFile(Encoding.UTF8, "κενό"));

        // No packets and no header or footer values survive from the first file.
        Assert.Empty(inv.Packets);
        Assert.Equal(((string.Empty, string.Empty), string.Empty), (inv.Header.Afms, inv.Header.InvNum));
        Assert.Equal(0m, inv.Footer.GrandTotal);
    }

    [Fact]
    public void ReadsNamedCodePage()
    {
        var inv = new Invoice("windows-1253");
        inv.Read(WriteFile(Encoding.GetEncoding("windows-1253"),
            "00101 AB123 Ελαιόλαδο ΤΕΜ 1 1,00 1,00 0,00 0,00 1,00 13"));

        // The file is encoded in windows-1253, so the Greek text only matches when Read decodes it
        // with that code page.
        Assert.Equal("Ελαιόλαδο", inv.Packets[0].Data.description);
    }
}
