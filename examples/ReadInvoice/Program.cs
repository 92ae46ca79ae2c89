// Reads one invoice text file: dotnet run --project examples/ReadInvoice -- FILE [ENCODING]
using System;
using com.bratanix;
using static System.FormattableString;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: ReadInvoice FILE [ENCODING]");
    // Exit code 2 marks a usage error; the final return 0 marks success.
    return 2;
}

// The optional second argument is handed to Invoice as the encoding name, e.g. windows-1253.
var invoice = args.Length > 1 ? new Invoice(args[1]) : new Invoice();
invoice.Read(args[0]);

Console.WriteLine($"AFMs: {invoice.Header.Afms.Item1} {invoice.Header.Afms.Item2}");
Console.WriteLine($"Invoice: {invoice.Header.InvNum}");
foreach (var packet in invoice.Packets)
{
    var d = packet.Data;
    // Invariant formats the decimal fields with the invariant culture, so the output is the same
    // under any current culture.
    Console.WriteLine(Invariant($"Item: {d.code} | {d.description} | {d.unit} | {d.quantity} | {d.price} | {d.discountper} | {d.discount} | {d.finalvalue} | {d.vatperc}"));
}
var f = invoice.Footer;
Console.WriteLine(Invariant($"Net value: {f.NetValue}  VAT: {f.Vat}  Grand total: {f.GrandTotal}"));
return 0;
