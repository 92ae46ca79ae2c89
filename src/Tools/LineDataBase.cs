using System;

namespace Tools
{
    /// <summary>
    /// One line of the invoice, split into words; an item line's fields are filled by its packet.
    /// </summary>
    public abstract class LineDataBase
    {
        internal readonly string line;

        protected readonly string[] words;

        /// <summary>
        /// True until the derived class recognises an item line.
        /// </summary>
        internal bool error = true;

        public string code;
        public string description;
        public string unit;
        public decimal quantity;
        public decimal price;
        public decimal discountper;
        public decimal discount;
        public decimal finalvalue;
        public decimal vatperc;

        protected LineDataBase(string line)
        {
            this.line = line;
            words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public abstract Method Method { get; }
    }
}
