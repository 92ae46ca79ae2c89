using System.Collections.Generic;

namespace Tools
{
    /// <summary>
    /// One invoice item: the line data it fills and the lines it reads them from.
    /// </summary>
    public abstract class PacketBase
    {
        protected readonly List<string> lines;

        protected PacketBase(LineDataBase result)
        {
            Data = result;
            lines = new List<string> { result.line };
        }

        public LineDataBase Data { get; }

        public abstract void Process();
    }
}
