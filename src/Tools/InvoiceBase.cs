using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tools
{
    /// <summary>
    /// Reads an invoice text file into its header, item packets and footer.
    /// </summary>
    public abstract class InvoiceBase
    {
        private readonly Encoding encoding;

        /// <summary>
        /// encoding: null reads UTF-8, else the named code page, e.g. "windows-1253".
        /// </summary>
        protected InvoiceBase(string encoding)
        {
            if (encoding == null)
            {
                this.encoding = Encoding.UTF8;
            }
            else
            {
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                this.encoding = Encoding.GetEncoding(encoding);
            }
        }

        protected abstract Method Method { get; }

        public HeaderDataBase Header { get; protected set; }

        public List<PacketBase> Packets { get; protected set; }

        public FooterDataBase Footer { get; protected set; }

        public abstract LineDataBase GetLineData(string line);

        public abstract PacketBase GetPacket(LineDataBase result);

        protected abstract void MakeChildren();

        /// <summary>
        /// Each item line becomes a packet; other lines go to the header until the first item
        /// line and to the footer after it.
        /// </summary>
        public void Read(string path)
        {
            MakeChildren();
            foreach (string line in File.ReadLines(path, encoding))
            {
                LineDataBase data = GetLineData(line);
                if (!data.error)
                {
                    Packets.Add(GetPacket(data));
                }
                else if (Packets.Count == 0)
                {
                    Header.AddLine(line);
                }
                else
                {
                    Footer.AddLine(line);
                }
            }
            foreach (PacketBase packet in Packets)
            {
                packet.Process();
            }
            Header.Process(Footer);
            Footer.Process(Header);
        }
    }
}
