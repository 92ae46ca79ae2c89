/*
 * Wires the bratanix reader into InvoiceBase: MakeChildren creates the header, an empty packet
 * list and the footer, each input line is trimmed into a LineData, and packets are built as Packet
 * objects.
 */
using System;
using System.Collections.Generic;
using Tools;

namespace com.bratanix
{
    /// <summary>
    /// com.bratanix invoice reader
    /// </summary>
    public sealed class Invoice : InvoiceBase
    {
        protected override Method Method
        {
            get
            {
                return Method.bratanix;
            }
        }

        /// <summary>
        /// Passes a null encoding to the base.
        /// </summary>
        public Invoice() : base(null)
        {
        }

        public Invoice(string encoding) : base(encoding)
        {
        }

        public override LineDataBase GetLineData(string line)
        {
            return new LineData(line.Trim());
        }

        public override PacketBase GetPacket(LineDataBase result)
        {
            return new Packet(result);
        }

        protected override void MakeChildren()
        {
            Header = new HeaderData();
            Packets = new List<PacketBase>();
            Footer = new FooterData();
        }
    }
}
