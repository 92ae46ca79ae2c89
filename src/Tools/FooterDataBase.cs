/*
 * Footer part with net value, VAT and grand total: Process lets the base borrow the header's
 * marked line if none was seen, then calls FindNetValue.
 */
namespace Tools
{
    public abstract class FooterDataBase : BaseData
    {
        public decimal NetValue { get; protected set; }

        public decimal Vat { get; protected set; }

        public decimal GrandTotal { get; protected set; }

        protected abstract void FindNetValue();

        public override void Process(BaseData b = null)
        {
            base.Process(b);
            FindNetValue();
        }
    }
}
